/*
 * Drives the dispensing side of the pending-prescriptions panel. It fetches a patient's pending
 * prescriptions from the prescription service into the grid, shows details of the selected
 * medicine, checks codes typed into the grid, lets the user place an order, and dispenses prepared
 * prescriptions. Dispensing first offers to change unit counts and then pauses robot refreshes. It
 * then compares prepared and dispensed counts, and either closes or resets the panel on full
 * success or focuses the first row with a service alert. Robot pause state is kept in estadoRobot
 * and estadoRobotF5 between the paired PausarRobot(true) and PausarRobot(false) calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using qualeRex.Classes;
using qualeRex.Model;
using eRGenForms;
using eRGenComponents;
using valsaVia;
using eRGenFunctions;
using eRGenForms.Utilidades;
using eRGenComponents.Robot;
using qualeRex.Controller;
using qualeRex.Services.CustomException;
using eRGenForms.Clases;
using eRGenForms.Busquedas;

// Librerias DevExpress
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        #region Constructores
        #endregion

        #region Funciones y procedimientos públicos
        #region Procedimientos privados

        /// <summary>
        /// Fills the selected-medicine labels for one prescription. Each value comes from the
        /// dispensed medicine when CodigoDispensado is set, and from the prescribed one otherwise,
        /// so the panel follows whatever the user has scanned. Any exception, such as a null
        /// medicine or a non-numeric stock, is logged, and labels already set keep their new text.
        /// </summary>
        private void LoadInfoMedicineSelected(qualeRex.Model.CreditoPrescripcion prescripcion)
        {
            try
            {
                String codigo = String.IsNullOrEmpty(prescripcion.CodigoDispensado) ? prescripcion.CodigoPrescrito : prescripcion.CodigoDispensado;

                String caducidad = String.IsNullOrEmpty(prescripcion.CodigoDispensado) ?
                                     prescripcion.MedicamentoPRESCRITO.ExtendedInfo.Fecha_Caducidad :
                                          prescripcion.MedicamentoDISPENSADO.ExtendedInfo.Fecha_Caducidad;

                decimal p_pvp = 0;
                String valor = String.Empty;
                // A prescription by active ingredient with nothing dispensed has no single product
                // price, so -1 is used. It fails the p_pvp > 0 test below, and the price label
                // shows the no-info text.
                if (prescripcion.MedicamentoPRESCRITO.PrincipioActivo && String.IsNullOrEmpty(prescripcion.CodigoDispensado))
                    p_pvp = -1;
                else
                {
                    // The price is requested with the negation of EsTratadaComoRecetaBlanca, so a
                    // prescription treated as a white prescription asks for the other price
                    // variant.
                    valor = String.IsNullOrEmpty(prescripcion.CodigoDispensado) ? prescripcion.MedicamentoPRESCRITO.ExtendedInfo.GetPrecioNotificado(!CUtilReceta.EsTratadaComoRecetaBlanca(prescripcion)) :
                        prescripcion.MedicamentoDISPENSADO.ExtendedInfo.GetPrecioNotificado(!CUtilReceta.EsTratadaComoRecetaBlanca(prescripcion));
                    // If the text does not parse, TryParse leaves p_pvp at 0, which also ends in
                    // the no-info text. The text is read with the current culture's separators.
                    decimal.TryParse(valor, out p_pvp);
                }
                // Stock (Información - Manual)
                String stock = String.IsNullOrEmpty(prescripcion.CodigoDispensado) ? prescripcion.MedicamentoPRESCRITO.ExtendedInfo.Stock :
                    prescripcion.MedicamentoDISPENSADO.ExtendedInfo.Stock;
                // pMenor stays null when there is no credit or no prescribed element, and the
                // label then shows the no-info text.
                String pMenor = null;
                if (prescripcion.credito != null && prescripcion.credito.elementoPrescrito != null)
                {
                    // Formatted with group separators and two decimals in the current culture; for
                    // example, 1234.5 becomes 1.234,50 under a Spanish culture.
                    pMenor = prescripcion.credito.elementoPrescrito.precioMenor.ToString("#,##0.00");
                }

                String infoSituacion = String.IsNullOrEmpty(prescripcion.CodigoDispensado) ? prescripcion.MedicamentoPRESCRITO.ExtendedInfo.Situacion :
                    prescripcion.MedicamentoDISPENSADO.ExtendedInfo.Situacion;

                lblInfoSel02.Text = !String.IsNullOrEmpty(codigo) ? codigo : GlobalProperties.STR_NOINFO_TEXT;

                // The raw expiry text is shown first and is replaced below only when it parses as
                // a date, so an unparsable value stays visible as received, with the label's color
                // unchanged.
                lblInfoSel04.Text = !String.IsNullOrEmpty(caducidad) ? caducidad : GlobalProperties.STR_NOINFO_TEXT;
                DateTime n_caducidad;
                if (!String.IsNullOrEmpty(caducidad))
                {
                    if (DateTime.TryParse(caducidad, out n_caducidad))
                    {
                        // A date later than now keeps the normal color, and anything else uses the
                        // error color. The comparison includes the time of day, so a date-only
                        // value equal to today counts as expired once midnight has passed.
                        lblInfoSel04.ForeColor = n_caducidad > DateTime.Now ? GlobalProperties.COLOR_INFO_MEDICINE_TEXT : GlobalProperties.COLOR_INFO_MEDICINE_ERROR;

                        // Only the two-digit month and the four-digit year are shown; the day is
                        // dropped.
                        lblInfoSel04.Text = n_caducidad.ToString("MM/yyyy");
                    }
                }
                else
                {
                    lblInfoSel04.Text = GlobalProperties.STR_NOINFO_TEXT;
                }

                if (p_pvp > 0)
                {
                    // Two decimals with group separators, followed by a literal euro sign.
                    lblInfoSel06.Text = p_pvp.ToString("#,##0.00 €");
                }
                else
                {
                    lblInfoSel06.Text = GlobalProperties.STR_NOINFO_TEXT;
                }

                if (!String.IsNullOrEmpty(stock))
                {
                    // This conversion throws on non-numeric stock. Control then goes to the catch
                    // before the stock, lowest-price and situation labels are set.
                    Convert.ToInt32(stock);
                    lblInfoSel08.Text = stock + " Und.";
                    // Zero or negative stock is shown in the error color, and positive stock in
                    // the normal color.
                    lblInfoSel08.ForeColor = Convert.ToInt32(stock) > 0 ? GlobalProperties.COLOR_INFO_MEDICINE_TEXT : GlobalProperties.COLOR_INFO_MEDICINE_ERROR;
                }
                else
                {
                    lblInfoSel08.Text = GlobalProperties.STR_NOINFO_TEXT;
                }

                lblInfoSelPMenor.Text = !string.IsNullOrEmpty(pMenor) ? pMenor + " €" : GlobalProperties.STR_NOINFO_TEXT;

                lblInfoSelSituacion.Text = !string.IsNullOrEmpty(infoSituacion) ? infoSituacion : GlobalProperties.STR_NOINFO_TEXT;

            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LoadInfoMedicineSelected", "Error al tratar de cargar la información recuperada de la Base de Datos de Farmatic de la Prescripción seleccionada.", null, ex);
            }
        }
        /// <summary>
        /// Función que se encarga de detener y arrancar los refrescos del Robot (F5 y barra de estado)
        /// </summary>
        /// <param name="pause">Indicador de detención del Robot</param>
        private void PausarRobot(Boolean pause)
        {
            // Nothing happens unless a robot form exists and its robot is managed. Without a
            // robot, both pause and resume do nothing and the saved flags stay untouched.
            Boolean existsRobot = this.fRobot != null && this.fRobot.Robot != null && this.fRobot.Robot.GestionRobot;
            if (!existsRobot) return;

            if (pause)
            {
                // The refresh state returned by DetenerRefresco, and whether the F5 timer was
                // running, are saved so that the matching resume restarts only what was active
                // before.
                this.estadoRobot = this.fRobot.DetenerRefresco();
                this.estadoRobotF5 = timerRobotF5.Enabled;
                timerRobotF5.Stop();
            }
            else
            {
                // Refresh is reactivated only if it was active at pause time, and the flag takes
                // whatever ActivarRefresco returns.
                if (this.estadoRobot) this.estadoRobot = this.fRobot.ActivarRefresco();
                if (this.estadoRobotF5) timerRobotF5.Start();
            }
        }

        /// <summary>
        /// Función que permite modificar el número de envases que se desean preparar.
        /// Esta función utiliza la información del webservice de créditos.
        /// </summary>
        private Boolean ModificarUnidadesDispensadas()
        {
            // Returns true only when at least one prepared prescription has fewer dispensed units
            // than its credit allows and the user answers yes; Dispensar then stops without
            // dispensing. It returns false when the warning setting is null or false, or when no
            // row qualifies.
            Boolean resultadoB = false;
            try
            {
                List<CreditoPrescripcion> presc_preparadas = Context.Service.PrescripcionService.GetPrescripcionesPreparadas();
                StringBuilder nombres = new StringBuilder();
                if (Context.MostrarAvisoMasDeUnaUnidadDispensable != null && (Boolean)Context.MostrarAvisoMasDeUnaUnidadDispensable)
                {
                    foreach (CreditoPrescripcion presc in presc_preparadas)
                    {
                        int unidadesDispensables = 0;
                        // Rows whose numeroEnvases is not an integer are skipped. For example, 1
                        // unit dispensed against a credit of "3" adds a row showing 1 and 3, while
                        // 3 against "3" adds nothing.
                        if (Int32.TryParse(presc.credito.numeroEnvases, out unidadesDispensables))
                        {
                            if (presc.MedicamentoDISPENSADO.Unidades < unidadesDispensables)
                            {
                                // An empty builder marks the first qualifying row, so the style
                                // block and the header row are written once, before that row.
                                if (String.IsNullOrEmpty(nombres.ToString()))
                                {
                                    nombres.Append("<style>");
                                    nombres.Append("table, th, td {");
                                    nombres.Append("border: 1px solid black;");
                                    nombres.Append("border-collapse: collapse;");
                                    nombres.Append("font-size: 10px;");
                                    nombres.Append("}");

                                    nombres.Append("th, td {");
                                    nombres.Append("padding: 5px;");
                                    nombres.Append("text-align: left;");
                                    nombres.Append("}");

                                    nombres.Append("td.column1 { text-align: right; }");
                                    nombres.Append("</style>");


                                    nombres.Append("<table style='width:100%'>");
                                    nombres.Append("<tr>");
                                    nombres.Append("<th>Producto Dispensado" + "</th>");
                                    nombres.Append("<th>U. Dispens." + "</th>");
                                    nombres.Append("<th>U. Posibles" + "</th>");
                                    nombres.Append("</tr>");
                                }

                                nombres.Append("<tr>");
                                nombres.Append("<td>" + presc.MedicamentoDISPENSADO.Descripcion + "</td>");
                                nombres.Append("<td class='column1'>" + presc.MedicamentoDISPENSADO.Unidades.ToString() + "</td>");
                                nombres.Append("<td class='column1'>" + unidadesDispensables.ToString() + "</td>");
                                nombres.Append("</tr>");
                            }
                        }
                    }
                    // The table is closed only after the loop, and the question appears only if
                    // some row was added.
                    if (!String.IsNullOrEmpty(nombres.ToString()))
                    {
                        nombres.Append("</table>");
                        // The HTML table goes into the detail part of the dialog, and the user's
                        // answer becomes the method's result.
                        resultadoB = CMessageFunctions.ShowExtAskingMessage("Las siguientes prescripciones preparadas contienen más unidades dispensables de las que está intentando dispensar.", nombres.ToString() + "\n\n<b>¿Desea modificar las unidades a dispensar?</b>", "Existen más unidades dispensables");
                    }
                }
                return resultadoB;
            }
            catch (Exception ex)
            {
                // On any error the method logs it and returns the value reached so far, normally
                // false, so dispensing carries on.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "ModificarUnidadesDispensadas", "Ha ocurrido un error inesperado al tratar de mostrar el mensaje de múltiples unidades pendientes.", null, ex);
            }

            return resultadoB;
        }

        /// <summary>
        /// Dispenses all prepared prescriptions through the prescription service after the user
        /// checks pass and the grid has rows.
        /// </summary>
        internal void Dispensar()
        {
            // The main form checks requirements at the Auxiliar profile level; on failure this
            // method returns without further action.
            if (!((Frm_Principal)this.FindForm()).CheckRequirements(this.Context, true, true, Model.enPerfilUsuario.Auxiliar)) return;
            if (gViewPrescPendientes.RowCount <= 0)
            {
                CMessageFunctions.ShowInfoMessage("No hay Prescripciones en la lista.\n\nSi desea utilizar esta opción, por favor, cargue y prepare primero las Prescripciones deseadas.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones", this);
            }
            else
            {
                // The amounts tab is shown before dispensing begins.
                this.xTabInfoPrescripcion.SelectedTabPage = this.xTabImportes;
                try
                {
                    // If the user chooses to change units, dispensing is abandoned. This return is
                    // inside the try, so the finally block still calls PausarRobot(false), which
                    // then acts on the flags left by the previous pause.
                    if (this.ModificarUnidadesDispensadas())
                    {
                        return;
                    }
                    // Robot refreshes are paused while the service dispenses, and the finally
                    // block resumes them.
                    this.PausarRobot(true);

                    Int32 totalpreparadas = Context.Service.PrescripcionService.GetNumPrescripcionesPreparadas();
                    // The robot form is passed by reference, so the service can replace
                    // this.fRobot.
                    Int32 totaldispensadas = Context.Service.PrescripcionService.Dispensar(false, ref this.fRobot);

                    // Si las Prescripciones que había se han dispensado correctamente, se cierra la aplicación
                    if (totalpreparadas == totaldispensadas)
                    {
                        // Full success means the dispensed count equals the count prepared before
                        // the call; any shortfall goes to the error path below.
                        ManageDispensacionRealizadaCorrectamente();
                        return;
                    }

                    // Si no, se refresca la grid, seleccionando la primera prescripción errónea y ...
                    gViewPrescPendientes.RefreshData();
                    // Refreshing first lets the grid show the alerts set during dispensing before
                    // the first failing row is selected.
                    SeleccionarError();

                    SetFocusInPrescripciones();
                    gViewPrescPendientes.GridControl.Focus();
                }
                catch (ProcessingException pEx)
                {
                    // Only these three exception types are shown here; any other exception
                    // propagates after the finally block has run.
                    pEx.Show(this);
                }
                catch (CopagoException c)
                {
                    c.Show(this);
                }
                catch (PrescripcionException p)
                {
                    p.Show(this);
                }
                finally
                {
                    // A successful dispensation can close the main form and so dispose this panel,
                    // which is why the robot is resumed only while the panel still exists.
                    if (!this.IsDisposed)
                    {
                        this.PausarRobot(false);
                    }
                }
            }
        }
        
        /// <summary>
        /// Método encargado de cerrar la aplicación o de preparar una nueva dispensación tras una dispensación correcta.
        /// </summary>
        private void ManageDispensacionRealizadaCorrectamente()
        {
            // When EvitarCierre is false, the main form is flagged to close without its
            // confirmation and is then closed. Otherwise the panel stays open for a new
            // dispensation.
            if (!Context.Configuracion.Parametros.EvitarCierre)
            {
                ((Frm_Principal)this.ParentForm).CERRAR_SIN_PREGUNTAR = true;
                ((Frm_Principal)this.ParentForm).Close();
            }
            else
            {
                if (gViewPrescPendientes.RowCount > 0)
                {
                    // Clicking the add button runs its handler, and then the first visible row is
                    // focused in the dispensed-code column.
                    sBtnAdd.PerformClick();
                    Int32 focusedRowHandle = -1;
                    if (focusedRowHandle < 0)
                    {
                        // GetVisibleRowHandle(0) gives the handle of the top row as the grid is
                        // currently sorted and filtered.
                        focusedRowHandle = gViewPrescPendientes.GetVisibleRowHandle(0);
                    }
                    // Damos el foco a la primera fila de la grid.
                    XtraGridUtils.SelectRowByHandle(gViewPrescPendientes, focusedRowHandle, gColCodigoDispensado.Name);
                    gViewPrescPendientes.RefreshRow(focusedRowHandle);
                    this.gridControlPendientes.Refresh();
                }
            }
        }

        /// <summary>
        /// Switches to the errors tab and selects the first row whose service alert text is not
        /// empty, using each index from 0 to RowCount - 1 as a row handle. If no row has an alert,
        /// the selection is left unchanged.
        /// </summary>
        private void SeleccionarError()
        {
            xTabInfoPrescripcion.SelectedTabPage = this.xTabErrores;
            this.SelectionChange();
            for (Int32 idx = 0; idx < gViewPrescPendientes.RowCount; idx++)
            {
                CreditoPrescripcion prescripcion = gViewPrescPendientes.GetRow(idx) as CreditoPrescripcion;
                if (!String.IsNullOrEmpty((prescripcion).AlertasServicio.Text))
                {
                    XtraGridUtils.SelectRowByHandle(gViewPrescPendientes, idx, gColCodigoDispensado.Name);
                    return;
                }
            }
        }

        /// <summary>
        /// Función que permite al Usuario solicitar un Encargo.
        /// </summary>
        internal void SolicitarEncargo()
        {
            // Opens the order form modally, prefilled from the focused pending prescription when
            // the pending tab is active, and then adds the order result to the context. The form
            // is disposed in finally, even when an error is logged.
            FrmEncargo fEncargo = null;
            try
            {
                fEncargo = new FrmEncargo();
                fEncargo.CadConexionBD = this.Context.Configuracion.Parametros.CadenaConexionBD;
                fEncargo.PreciosMaximos = this.Context.Configuracion.Parametros.PreciosMaximos;
                fEncargo.NombrePaciente = this.Context.Configuracion.Paciente.Nombre;

                // Prefill happens only on the pending tab with a valid focused row. Otherwise the
                // form opens with just the connection, price, patient, client and seller data.
                if (((Frm_Principal)this.FindForm()).xTabControl.SelectedTabPage == ((Frm_Principal)this.FindForm()).xTPagePendientes)
                {
                    if (gViewPrescPendientes.IsValidRowHandle(this.gViewPrescPendientes.FocusedRowHandle))
                    {
                        CreditoPrescripcion prescri = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;
                        String strCodigoABuscar = String.Empty;
                        String strDescripcionABuscar = String.Empty;
                        if (prescri.MedicamentoPRESCRITO != null)
                        {
                            // A brand-name prescribed medicine is ordered by its own prescribed
                            // code, while the search code comes from its lowest-price generic
                            // group when that group is known.
                            if (prescri.MedicamentoPRESCRITO.MarcaComercial)
                            {
                                fEncargo.CodigoProducto = prescri.CodigoPrescrito;
                            }

                            if (prescri.MedicamentoPRESCRITO.ExtendedInfo != null && prescri.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor != null)
                            {
                                string codigoOficial = prescri.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.CodigoOficial.TrimStart(' ');
                                // Spaces are trimmed at both ends, so " 123 " gives "123".
                                strCodigoABuscar = codigoOficial.TrimEnd(' ');
                            }
                        }
                        else if (prescri.PrescripcionObj != null || prescri.PrescripcionObjV2 != null)

                        {
                            // && binds tighter than ||, so this is true when either the first or
                            // the second version of the prescription object marks the element as a
                            // product.
                            if (prescri.PrescripcionObj != null && prescri.PrescripcionObj.elementoPrescrito.tipoElemento.esProducto
                                || prescri.PrescripcionObjV2 != null && prescri.PrescripcionObjV2.elementoPrescrito.tipoElemento.esProducto)
                            {
                                fEncargo.CodigoProducto = prescri.CodigoPrescrito;
                            }
                            // When both versions exist, the first one supplies the code.
                            if (prescri.PrescripcionObj != null)
                            {
                                String sss = prescri.PrescripcionObj.elementoPrescrito.codigoNacional.TrimStart(' ');
                                string codigoNacional = sss.TrimEnd(' ');
                                // Spaces at both ends are removed first and then leading zeros, so
                                // " 0012345 " becomes "12345".
                                strCodigoABuscar = codigoNacional.TrimStart('0');
                            }
                            else if (prescri.PrescripcionObjV2 != null)
                            {
                                String sss = prescri.PrescripcionObjV2.elementoPrescrito.codigoNacional.TrimStart(' ');
                                string codigoNacional = sss.TrimEnd(' ');
                                strCodigoABuscar = codigoNacional.TrimStart('0');
                            }
                        }

                        // Both search fields are set even when no code was found; the code is then
                        // empty.
                        fEncargo.CodigoABuscar = strCodigoABuscar;
                        fEncargo.DescripcionABuscar = prescri.DescripcionPrescrito;
                    }
                }

                fEncargo.Cliente = Context.Configuracion.Cliente;
                // With maximum prices enabled the dialog opens on the PVL articles page; otherwise
                // it opens on the orders page.
                fEncargo.ActivePage = this.Context.Configuracion.Parametros.PreciosMaximos ? SearchFrm_Articulo.ActivePage.ArticulosPVL : SearchFrm_Articulo.ActivePage.Encargos;
                fEncargo.Vendedor = Context.Configuracion.Vendedor;

                fEncargo.ShowDialog(this);
                // The order result is added only after the modal dialog has closed.
                this.Context.Encargos += fEncargo.EncargoRealizado;
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "SolicitarEncargo", "Ha ocurrido un error inesperado al tratar de solicitar el encargo.", null, ex);
            }
            finally
            {
                if (fEncargo != null) fEncargo.Dispose();
            }
        }

        /// <summary>
        /// Loads the patient's pending prescriptions into the grid and shows warnings and copayment
        /// data, then resizes the icon and mark columns and optionally sorts.
        /// </summary>
        internal void SolicitarPrescripciones()
        {
            // On the first launch with no logged-in patient, the request is dropped without any
            // message.
            if (((Frm_Principal)this.FindForm()).IsFirstLaunch && !CtrlCPaciente.IsLogged(this.Context.Paciente))
                return;

            if (!((Frm_Principal)this.FindForm()).CheckRequirements(Context, true, true, Model.enPerfilUsuario.Auxiliar))
                return;

            CUtilReceta.EventRegister(Context, RegisterType.Suceso, String.Empty, "SolicitarPrescripciones", "Se va a proceder a la solicitud de prescripciones pendientes del paciente.");

            // The patient's health card must have been read; otherwise an error is shown and
            // nothing is requested.
            if (!Context.Paciente.IsReaded())
            {
                CMessageFunctions.ShowErrorMessage("No se pueden solicitar las Prescripciones Pendientes si no se ha leído la tarjeta TSE de un Paciente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando prescripciones", this);
                return;
            }
            try
            {
                // Any non-empty text returned here is shown as an alert before the empty-list
                // check.
                String advertencia = Context.Service.PrescripcionService.ObtenerPrescripcionesPendientes(Context.Paciente.TIS, this.Context.Paciente.TipoIdPaciente, ref fRobot);
                if (!String.IsNullOrEmpty(advertencia))
                    CMessageFunctions.ShowExtAlertMessage("Existen Advertencias y/o Alertas en el paciente.", advertencia, "Información Importante Recibida");

                // Both the empty-list message and the copayment message appear only when
                // PacienteAPI is set.
                if (this.Context.Binding.Prescripciones.Count <= 0 && Context.Paciente.PacienteAPI != null)
                {
                    CMessageFunctions.ShowAlertMessage("El Paciente no tiene ninguna prescripción pendiente de dispensar.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Prescripciones Pendientes");
                }
                if (Context.Paciente.PacienteAPI != null)
                {
                    String copago;

                    // Without copayment data only "SIN TSI" is shown. Otherwise the text lists the
                    // TSI with its percentage, the monthly cap and the remaining balance, each
                    // shown as SIN LÍMITE when its Specified flag is false. For example, a
                    // percentage of 40 appears as "(40,00 %)" under a Spanish culture.
                    if (Context.DatosCopago == null)
                    {
                        copago = "<b>&nbsp; TSI:</b> " + "SIN TSI";
                    }
                    else
                    {
                        copago = "<b>&nbsp; TSI:</b> " + Context.DatosCopago.TSI + "  (" + Context.DatosCopago.Porcentaje.ToString("#,##0.00") + " %)" +
                                       "\n<b>&nbsp; Tope Mensual:</b> " + (Context.DatosCopago.TopeSpecified ? Context.DatosCopago.Tope.ToString("#,##0.00") + " €" : "SIN LÍMITE") +
                                        "\n<b>&nbsp; Saldo Restante:</b> " + (Context.DatosCopago.SaldoSpecified ? Context.DatosCopago.Saldo.ToString("#,##0.00") + " €" : "SIN LÍMITE");
                    }

                    CMessageFunctions.ShowExtInfoMessage("Se han obtenido los datos relativos al copago.", copago, "Datos copago");
                }

                gViewPrescPendientes.RefreshData();

                // Width and MinWidth get the same value through a chained assignment, so these
                // columns cannot be shrunk below the size their contents need.
                gViewPrescPendientes.Columns[this.gColIconosCred.FieldName].Width = gViewPrescPendientes.Columns[this.gColIconosCred.FieldName].MinWidth = this.GetBiggestColumnCred();
                gViewPrescPendientes.Columns[this.gColIconosPresc.FieldName].Width = gViewPrescPendientes.Columns[this.gColIconosPresc.FieldName].MinWidth = this.GetBiggestColumnPresc();
                gViewPrescPendientes.Columns[this.gColMarcas.FieldName].Width = gViewPrescPendientes.Columns[this.gColMarcas.FieldName].MinWidth = this.GetBiggestColumnMarcas();
                // Sorting by start date is applied only when the stored configuration value is
                // exactly "Sí".
                if (Classes.DBGateway.GetConfig(this.Context, "OrdenPrescFechaIni") == "Sí")
                    OrdenaPrescripcionesPorFechaInicio();

                this.SelectionChange();
            }
            catch (ProcessingException pEx)
            {
                // ProcessingException is shown without an owner window, unlike the other handled
                // types; unexpected errors show their message in an error box.
                pEx.Show();
            }
            catch (CopagoException c)
            {
                c.Show(this);
            }
            catch (PrescripcionException p)
            {
                p.Show(this);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error inesperado al tratar de solicitar las Prescripciones Pendientes del Paciente al Servicio:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando prescripciones", this);
            }
        }

        /// <summary>
        /// When there are rows, replaces any sorting with ascending ordenacion and then ascending
        /// fechaInicioTratamiento as the second key. BeginSort and EndSort batch the changes so the
        /// view sorts once, and the finally block makes sure EndSort runs even if setting a column
        /// fails.
        /// </summary>
        private void OrdenaPrescripcionesPorFechaInicio()
        {
            if (this.gViewPrescPendientes.RowCount > 0)
            {
                var view = this.gridControlPendientes.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView;
                view.BeginSort();
                try
                {
                    view.ClearSorting();
                    view.Columns["ordenacion"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                    view.Columns["fechaInicioTratamiento"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                }
                finally
                {
                    view.EndSort();
                }
            }
        }

        /// <summary>
        /// Función que devuelve el tamaño necsario de una columna para mostrar todas las marcas de las prescripciones.
        /// </summary>
        /// <returns>El tamaño de la columna.</returns>
        private int GetBiggestColumnMarcas()
        {
            // The width is the largest column-plus-icon size over all prescriptions plus a margin
            // of 5. The test compares sums without the margin, so sums of 30 then 33 leave 35,
            // while 30 then 38 give 43. An empty list gives 0.
            int tamCol = 0;
            List<CreditoPrescripcion> prescripciones = Context.Service.PrescripcionService.GetPrescripciones();
            foreach (CreditoPrescripcion prescripcion in prescripciones)
            {
                // MarcasVisuales is read for rows whose icon size is still zero, ahead of the
                // comparison that uses that size.
                if (prescripcion.SizeIconMarcas == 0)
                {
                    String marcasVisuales = prescripcion.MarcasVisuales;
                }
                if (prescripcion.SizeColumnMarcas + prescripcion.SizeIconMarcas > tamCol)
                {
                    tamCol = prescripcion.SizeColumnMarcas + prescripcion.SizeIconMarcas + 5;
                }
            }
            return tamCol;
        }

        /// <summary>
        /// Función que devuelve el tamaño necesario para la columna de iconos de crédito.
        /// </summary>
        /// <returns>El tamaño de la columna.</returns>
        private Int32 GetBiggestColumnCred()
        {
            // Takes the largest credit-icon size over all prescriptions. When every size is zero
            // or the list is empty, the designer width of the column is kept.
            Int32 tamCol = 0;
            List<CreditoPrescripcion> prescripcions = Context.Service.PrescripcionService.GetPrescripciones();
            foreach (CreditoPrescripcion prescripcion in prescripcions)
            {
                if (prescripcion.SizeColumnIconosCred == 0)
                {
                    object iconos = prescripcion.IconosCred;
                }
                if (prescripcion.SizeColumnIconosCred > tamCol)
                {
                    tamCol = prescripcion.SizeColumnIconosCred;
                }
            }
            if (tamCol == 0)
                tamCol = this.gColIconosCred.Width;
            return tamCol;
        }

        /// <summary>
        /// Función que devuelve el tamaño necesario para la columna de iconos de Prescripción.
        /// </summary>
        /// <returns>El tamaño de la columna.</returns>
        private Int32 GetBiggestColumnPresc()
        {
            // Takes the largest prescription-icon size in the same way, falling back to the
            // column's designer width when the result is zero.
            Int32 tamCol = 0;
            List<CreditoPrescripcion> prescripcions = Context.Service.PrescripcionService.GetPrescripciones();
            foreach (CreditoPrescripcion prescripcion in prescripcions)
            {
                if (prescripcion.SizeColumnIconosPresc == 0)
                {
                    object iconos = prescripcion.IconosPresc;
                }
                if (prescripcion.SizeColumnIconosPresc > tamCol)
                {
                    tamCol = prescripcion.SizeColumnIconosPresc;
                }
            }
            if (tamCol == 0)
                tamCol = this.gColIconosPresc.Width;
            return tamCol;
        }

        /// <summary>
        /// Handles a code typed into the grid editor; nothing happens when no editor is open.
        /// </summary>
        private void TratarCodigoMedicamentoGrid()
        {
            if (gViewPrescPendientes.IsEditing)
            {
                // An empty entry just closes the editor and moves to the next row.
                if (String.IsNullOrEmpty(gViewPrescPendientes.ActiveEditor.Text))
                {
                    gViewPrescPendientes.CloseEditor();
                    XtraGridUtils.SelectNextRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name);
                }
                else
                {
                    // The code is logged before translation, so the log holds the text as typed. A
                    // synonym is then mapped to a code through the database. A text of 13 or more
                    // characters is cut to the six characters at indexes 6 to 11, so for a
                    // 13-character text the first six characters and the last one are dropped.
                    String[] parametros = new String[] { "Código:" + gViewPrescPendientes.ActiveEditor.Text };
                    CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModPrescripcionesPendientes", "TratarCodigoMedicamentoGrid", "Introducido código de medicamento en el grid 'Prescripciones Pendientes'.", parametros, null);

                    // Primero, traducimos el posible sinónimo, en caso de que fuera correcto se realiza la conversión del código al nacional del medicamento
                    gViewPrescPendientes.ActiveEditor.Text = CBDFarmatic.GetCodeFromSinonimo(gViewPrescPendientes.ActiveEditor.Text, Context.Configuracion.Parametros.CadenaConexionBD);

                    // Cuando el código que se pasa es de la receta electrónica (>= de 13), hay que realizar una serie de tratamientos
                    if (gViewPrescPendientes.ActiveEditor.Text.Length >= 13)
                    {
                        // Si el código es de la Receta Electrónica, anteriormente ya se ha comprobado que estuviera correctamente, ahora
                        // sólo se toman los 6 dígitos intermedios del código
                        gViewPrescPendientes.ActiveEditor.Text = gViewPrescPendientes.ActiveEditor.Text.Substring(6, 6);
                    }

                    // Por último, comprobamos de nuevo la validez del código en caso de ser un código directo o uno que proceda de la
                    // Receta Electrónica ya tratado.
                    if (!CValidaciones.IsValidMedicineCode(gViewPrescPendientes.ActiveEditor.Text))
                    {
                        // On an invalid code the editor is cleared and focus stays on the row so
                        // the code can be entered again; a valid code moves focus to the next row.
                        CMessageFunctions.ShowErrorMessage("Código de medicamento No válido.\n\n" +
                                                            "El código de medicamento '" + gViewPrescPendientes.ActiveEditor.Text + "' No es un código nacional de medicamento válido.",
                                                            GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código de medicamento No válido", this);
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, String.Empty, "TratarCodigoMedicamentoGrid", "Cancelada la introducción del código. El código No es un código de medicamento válido.");
                        gViewPrescPendientes.ActiveEditor.Text = String.Empty;
                    }
                    else
                        XtraGridUtils.SelectNextRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name);
                }
            }
        }

        /// <summary>
        /// Resets the dispensed part of a prescription: combined icons become DBNull, the dispensed
        /// medicine is cleared and mostrarMensajeAporFarmatic is set. With a managed robot, the
        /// spool id is also emptied and the robot is cleared for the prescription's robot state
        /// converted to an integer. Errors are logged together with the prescription id.
        /// </summary>
        private void LimpiarInfoMedicamentoADispensar(Model.CreditoPrescripcion prescripcion)
        {
            try
            {
                prescripcion.IconosConjuntos = DBNull.Value;
                prescripcion.MedicamentoDISPENSADO.Clear();
                prescripcion.mostrarMensajeAporFarmatic = true;

                if (this.fRobot != null && this.fRobot.Robot != null && this.fRobot.Robot.GestionRobot)
                {
                    prescripcion.IdSpool = string.Empty;
                    Int32 estado_robot = Convert.ToInt32(prescripcion.IdEstadoRobot);
                    Context.ComponenteRobot.LimpiarRobot(estado_robot);
                }
            }
            catch (Exception ex)
            {
                String[] parametros = new String[] { "Prescripción:" + prescripcion.IdPrescripcion };
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "LimpiarInfoMedicamentoADispensar", "Error al tratar de limpiar la parte de dispensación de la Prescripción indicada.", parametros, ex);
            }
        }

        /// <summary>
        /// Applies the global focus color and scanner delay to the scanner text box, and logs any
        /// failure.
        /// </summary>
        internal void CargarConfiguracionLectores()
        {
            try
            {
                this.txtBoxLectorCarga.FocusedControlColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                this.txtBoxLectorCarga.ScannerRetard = GlobalProperties.LECTOR_SCANNER_DELAY;
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "CargarConfiguracionLectores", "Error al tratar de cargar la configuración de los controles textBox lectores de scanner de la aplicación.", null, ex);
            }
        }

        /// <summary>
        /// Opens the grid editor if it is allowed and not already open, then focuses it and selects
        /// all its text, so the next scan or keystroke replaces the value. TimerGridDelay is
        /// stopped in finally in every case.
        /// </summary>
        private void SelectTextInEditor(Object sender, EventArgs e)
        {
            try
            {
                if (!this.gViewPrescPendientes.IsEditing) if (this.gViewPrescPendientes.CanShowEditor) this.gViewPrescPendientes.ShowEditor();
                if (this.gViewPrescPendientes.IsEditing)
                {
                    this.gViewPrescPendientes.ActiveEditor.Select();
                    this.gViewPrescPendientes.ActiveEditor.SelectAll();
                }
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "SelectTextInEditor", "Error al tratar de seleccionar el texto del Editor del grid 'Prescripciones Pendientes'.", null, ex);
            }
            finally
            {
                this.TimerGridDelay.Stop();
            }
        }
        #endregion
        #endregion
    }
}
