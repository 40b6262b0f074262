/*
 * Handles the events of a panel that lists a patient's pending prescriptions in a grid bound to a
 * binding source, where the focused grid row is the prescription that every action works on.
 * Buttons, a scanner text box and grid keyboard shortcuts lead to services reached through
 * Context: printing, active-treatment sheets, extended info, dispensation history, price changes
 * and article searches. The article and generic-group search forms are opened with
 * onClose_EventReceiver attached to FormClosed, and that handler detaches itself and disposes the
 * form. When an article search closes with a selection and the robot panel is visible, the article
 * is also requested from the robot. Most handlers catch their own exceptions and then show a
 * message, log an event, or both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using eRGenForms;
using eRGenForms.Clases;
using eRGenForms.Busquedas;
using eRGenFunctions;
using valsaVia;
using valsaVia.Robot;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using eRGenFunctions.Formularios;
using eRGenComponents.Robot;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using qualeRex.Localization;
using qualeRex.View.Forms;
using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes :  BasePanel
    {
        //Medicamento leido por lector
        private string medicamentoLeido = String.Empty;

        #region Constructores y carga inicial
        public ModPrescripcionesPendientes()
        {
            InitializeComponent();
            // The grid's data source is set only after InitializeComponent, because the grid view
            // and the binding source are created there.
            gViewPrescPendientes.GridControl.DataSource = this.bsPrescripcionesDispensables;
        }
        #endregion Constructores y carga inicial

        #region Eventos

        private void sBtnDispensarTodas_Click(object sender, EventArgs e)
        {
            // All dispensing work is delegated to Dispensar; this handler adds no checks of its
            // own.
            Dispensar();
        }
        private void sBtnPrinter_Click(object sender, EventArgs e)
        {
            try {
                // The print request is logged before anything is printed, so the log entry is
                // written even if printing then fails.
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModPrescripcionesPendientes", "sBtnPrinter_Click",
                    "Se van a imprimir todas las Prescripciones pendientes de la lista.");
                

				// Any exception from logging or printing is swallowed by the empty catch below, so
				// the user sees no error message from this handler.
				ImprimirPrescripciones(qualeRex.Classes.Printer.ModoImpresionExt.TodasConUnidades);

            } catch {  
            }
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            // Closes the whole form that hosts this panel, not just the panel.
            this.FindForm().Close();
        }

        private void sBtnLimpiarRP_Click(object sender, EventArgs e)
        {           
            CleanTabPrescripciones();
        }

        private void sBtnAdd_Click(object sender, EventArgs e)
        {
            // Raising the clear button's click runs CleanTabPrescripciones first, so newly
            // requested prescriptions do not mix with the previous list.
            sBtnLimpiarRP.PerformClick();   
            SolicitarPrescripciones();
        }

        private void sBtnCleanErrors_Click(object sender, EventArgs e)
        {
            CreditoPrescripcion prescripcion = null;

            // The error text box is always emptied, even when no row is focused.
            richTxtBoxErrores.Text = String.Empty;

            // Negative row handles mean no data row is focused, so only a real row has its service
            // alerts cleared.
            if (gViewPrescPendientes.FocusedRowHandle >= 0)
            {
                prescripcion = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;
                prescripcion.AlertasServicio.Rtf = string.Empty;
            }
        }

        private void sbtExtendedInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Stops with an alert when no valid row is focused, because every later step needs
                // the focused prescription.
                if (!gViewPrescPendientes.IsValidRowHandle(gViewPrescPendientes.FocusedRowHandle))
                {
                    CMessageFunctions.ShowAlertMessage("No hay ninguna prescripción seleccionada, deberá seleccionar una " +
                        "para poder consultar sus dispensaciones realizadas actualmente.", "No hay prescripción seleccionada", this);
                    return;
                }

                CreditoPrescripcion focusedItem = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;
                if (focusedItem == null) return;

                tipoPrescripcionInfoAdicional extendedInfo = null;
                
                try
                {
					// The lookup uses the patient's TIS and identifier type from Context together
					// with the prescription id. Service exceptions are shown here and leave
					// extendedInfo null, so no report form opens afterwards.
					extendedInfo = this.Context.Service.PrescripcionService.ObtenerInformacionAdicional(this.Context.Paciente.TIS,
					this.Context.Paciente.TipoIdPaciente, focusedItem.IdPrescripcion);
                }
                catch (ProcessingException ex)
                {
                    ex.Show(this);
                }
                catch (PrescripcionException pix)
                {
                    pix.Show(this);
                }

                if (extendedInfo != null)
                {
                    // The report form is created inside the try so that the finally block can
                    // dispose it whether showing it succeeded or threw.
                    FrmExtendedReport FERobject = null;

                    try
                    {
                        FERobject = new FrmExtendedReport(this.Context, extendedInfo);
                        FERobject.ShowDialog(this);
                    }
                    catch (Exception ex2)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "GetExtendedInfo", "Ha ocurrido un error al intentar mostrar la información adicional de la prescripción.", null, ex2);
                        CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al intentar mostrar la información adicional de la prescripción:\n\n" + ex2.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error mostrando información adicional de la prescripción", this);
                    }
                    finally
                    {
                        if (FERobject != null)
                        {
                            FERobject.Dispose();
                        }
                        FERobject = null;
                    }
                }
            }
            catch (Exception ex) {
                // This outer catch covers failures outside the inner handlers, such as reading the
                // focused row, and logs the patient's TIS together with the exception.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "GetExtendedInfo", "Error mostrando información adicional de la prescripción.", new string[] { "TIS:" + Context.Paciente.TIS }, ex);
                CMessageFunctions.ShowErrorMessage("Error mostrando información adicional de la prescripción\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error mostrando información adicional de la prescripción", this);
            }
        }

        /// <summary>
        /// Public so the main form can call it after login with itself as sender. The sender's type
        /// chooses between a three-button dialog that can be cancelled and a two-button language
        /// prompt. The chosen language is passed to ConsultarHTA, and the resulting sheet is
        /// printed as a PDF.
        /// </summary>
        public void sbtnHTA_Click(object sender, EventArgs e)
        {
            try
            {
                // The default button follows the configured language: Spanish preselects the first
                // button (Castellano), and any other language preselects the second (Euskera).
                MessageBoxDefaultButton defaultButtonHta = MessageBoxDefaultButton.Button1;

                // Left unassigned here because every path below either assigns it or returns.
                tipoIdioma idioma;
                if (Context.AGF.idioma == tipoIdioma.ES)
                {
                    defaultButtonHta = MessageBoxDefaultButton.Button1;
                }
                else
                {
                    defaultButtonHta = MessageBoxDefaultButton.Button2;
                }

                //Si viene del login, indica si hay cambios en la Hoja de Tratamiento Activo desde la última impresión
                if (sender.GetType() == typeof(Frm_Principal))
                {
                    // SeleccionarIdiomaHta is nullable. Only an explicit false moves the default
                    // to the third button (Cancelar); null or true keep the language default.
                    if (Context.SeleccionarIdiomaHta != null && (bool)Context.SeleccionarIdiomaHta == false)
                        defaultButtonHta = MessageBoxDefaultButton.Button3;

                    var FormLogin = new FrmAskingHTA("La hoja de tratamiento activo del paciente ha cambiado, ¿desea imprimir la nueva hoja de tratamiento activo?\n\n" +
                        "Seleccione el idioma con el que se recibirá la hoja de tratamiento activo del paciente.", "eReceta - Hoja Tratamiento Activo",
                        ExtMessageBox.MessageType.Asterisk, 3, defaultButtonHta, new string[] { "C&astellano", "&Euskera", "&Cancelar" });
                    FormLogin.ShowDialog(this);


                    // Cancel returns before ShowAskingHta is reset, so the question can be asked
                    // again on a later call.
                    if (FormLogin.DialogResult == DialogResult.Cancel)
                        return;

                    // Only Yes maps to Spanish; any other result except Cancel maps to Euskera.
                    if (FormLogin.DialogResult == DialogResult.Yes)
                        idioma = tipoIdioma.ES;
                    else
                        idioma = tipoIdioma.EU;
                }
                else
                {
                    var FormAskHTA = new FrmAskingHTA("Seleccione el idioma con el que se recibirá la hoja de tratamiento activo del paciente.", "eReceta - Hoja Tratamiento Activo",
                        ExtMessageBox.MessageType.Asterisk, 2, defaultButtonHta, new string[] { "C&astellano", "&Euskera" });
                    FormAskHTA.ShowDialog(this);

                    // The two-button prompt has no cancel, so any result other than Yes, including
                    // closing the dialog, selects Euskera.
                    if (FormAskHTA.DialogResult == DialogResult.Yes)
                        idioma = tipoIdioma.ES;
                    else
                        idioma = tipoIdioma.EU;
                }

                // The sheet is requested in the chosen language for the patient in Context.
                var hta = this.Context.Service.PrescripcionService.ConsultarHTA(this.Context.Paciente.TIS,
                    this.Context.Paciente.TipoIdPaciente, idioma);

                if (hta != null)
                    this.Context.Service.ImprimirDocumentoPDF(hta, true);

                // Reached only when the query and any printing did not throw. It also runs when
                // the service returned no sheet.
                Context.ShowAskingHta = false;
            }
            catch (ProcessingException ex)
            {
                ex.Show();
            }
            catch (PrescripcionException pix)
            {
                pix.Show(this);
            }
            catch (PdfException pdfix)
            {
                pdfix.Show(this);
            }
        }

        private void sbtnPDF_Click(object sender, EventArgs e)
        {
            try
            {
                // Service, processing and PDF failures are each shown by their own exception type;
                // other exceptions are not caught here.
                var pdfCupones = this.Context.Service.PrescripcionService.ImprimirHojaCupones(1);

                if (pdfCupones != null)
                    this.Context.Service.ImprimirDocumentoPDF(pdfCupones);
            }
            catch (ProcessingException ex)
            {
                ex.Show();
            }
            catch (PrescripcionException pix)
            {
                pix.Show(this);
            }
            catch (PdfException pdfix)
            {
                pdfix.Show(this);
            }
        }

        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            // Toggles the detail panel inside the sub split container.
            this.ShowHideDetailPanel(sender, this.PendientesSubSplitContainerControl);
        }

        private void sBtnShowHideActions_Click(object sender, EventArgs e)
        {
            // Toggles the lateral action bar inside the main split container.
            this.ShowHideLateralBar(sender, this.PendientesMainSplitContainerControl);
        }

        private void sBtnDispensacionesPrescripcion_Click(object sender, EventArgs e)
        {
            // A valid focused row is required because the dialog shows that row's dispensations.
            if (!gViewPrescPendientes.IsValidRowHandle(gViewPrescPendientes.FocusedRowHandle))
            {
                CMessageFunctions.ShowAlertMessage("No hay ninguna prescripción seleccionada, deberá seleccionar una " +
                    "para poder consultar sus dispensaciones realizadas actualmente.", "No hay prescripción seleccionada", this);
                return;
            }

            FrmDispensacionesPrescripcion dialog = null;

            try
            {
                CreditoPrescripcion focusedItem = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

                if (focusedItem == null) return;

                // Dispensations are loaded on first use and cached on the row object, so later
                // openings for the same row skip the service call.
                if(focusedItem.ListaDispensaciones == null)
                {
                    try
                    {
                        // If this call throws, the error is shown but the dialog still opens with
                        // the list left null.
                        focusedItem.ListaDispensaciones = Context.Service.PrescripcionService.ObtenerDispensacionesPrescripcion(focusedItem.IdPrescripcion);
                    }
                    catch (PrescripcionException ex)
                    {
                        ex.Show(this);
                    }
                }

                // Context and Row are set before ShowDialog so the dialog has its data when it
                // loads.
                dialog = new FrmDispensacionesPrescripcion();
                dialog.Context = this.Context;
                dialog.Row = focusedItem;

                dialog.ShowDialog(this);

            }
            catch (Exception ex6) {
                // Unexpected errors are only logged here; the user gets no message from this
                // catch.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "sBtnDispensacionesPrescripcion_Click",
                    "Ha ocurrido un error inesperado al tratar de abrir el formulario de información de las dispensaciones de la prescripción.", null, ex6);
            }
            finally
            {
                // Disposing in finally releases the modal dialog whether it closed normally or an
                // exception occurred.
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }

        #endregion Eventos

        #region Gestión ModPrescripcionesPendientes

        /// <summary>
        /// Resolves the scanned or typed text into a medicine code and a possible synonym, then
        /// loads the medicine into the list. cnBuffer holds the code returned by the synonym lookup
        /// in the local database.
        /// </summary>
        private void txtBoxLectorCarga_OnReadedFromScanner(object sender, EventArgs e)
        {
            string Codigo = txtBoxLectorCarga.Text;
            string Sinonimo = String.Empty;

            string cnBuffer = string.Empty;

            try
            {
                if (!string.IsNullOrEmpty(Codigo))
                {
                    // The lookup runs on the raw text first; if it returns the input unchanged,
                    // the text is taken as already being the primary code.
                    cnBuffer = CBDFarmatic.GetCodeFromSinonimo(Codigo, this.Context.Configuracion.Parametros.CadenaConexionBD);

                    // Long codes of 13 or more characters carry the national code in the six
                    // characters starting at index 6. For example, "1234567890123" gives "789012".
                    if (Codigo.Length >= 13 && CValidaciones.IsValidMedicineCode(Codigo, true)) 
                    {
                        // The lookup resolved the long code to a different code, so the six
                        // embedded characters are kept as the synonym.
                        if (cnBuffer != Codigo)
                        {
                            Sinonimo = Codigo.Substring(6, 6);

                        }
                        else
                        {
                            // No mapping was found for the long code, so the embedded
                            // six-character code is looked up on its own.
                            Codigo = Codigo.Substring(6, 6);

                            cnBuffer = CBDFarmatic.GetCodeFromSinonimo(Codigo, this.Context.Configuracion.Parametros.CadenaConexionBD);

                            if (CValidaciones.IsValidMedicineCode(Codigo) && cnBuffer != Codigo)
                            {
                                // The six-character code is recorded as a synonym only when it is
                                // valid and its own lookup returned a different code.
                                Sinonimo = Codigo;
                            }
                        }
                    }
                    else if (CValidaciones.IsValidMedicineCode(Codigo) && CValidaciones.IsValidMedicineCode(Codigo) && cnBuffer != Codigo)
                    {
                        // A short valid code that the lookup resolves to a different code is
                        // itself the synonym.
                        Sinonimo = Codigo;
                    }

                    // From here on, Codigo is whatever the last lookup returned.
                    Codigo = cnBuffer;

                    // Validation and display use the six-character national code when the resolved
                    // code is long, and the whole code otherwise.
                    string cnToShow = Codigo.Length >= 13 ? Codigo.Substring(6, 6) : Codigo;

                    if (!CValidaciones.IsValidMedicineCode(cnToShow))
                    {
                        CMessageFunctions.ShowErrorMessage("Código de medicamento no válido.\n\n" +
                            "El código de medicamento '" + Codigo + "' no es un código nacional válido",
                            GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código No válido", this);

                        string[] datos = new string[] { "Código:" + Codigo };
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, String.Empty, "txtBoxLectorCarga_OnReadedFromScanner",
                            "Leído un código de medicamento No válido desde el TextBox de carga.", datos, null);

                        // On an invalid code the box turns the error colour and is cleared and
                        // refocused, ready for the next read.
                        txtBoxLectorCarga.BackColor = GlobalProperties.LECTOR_READING_ERROR_COLOR;
                        txtBoxLectorCarga.Text = string.Empty;
                        txtBoxLectorCarga.Focus();
                    }
                    else
                    {
                        // The error colour is replaced only if it is showing, so the normal
                        // focused colour returns after a good read.
                        if (txtBoxLectorCarga.BackColor == GlobalProperties.LECTOR_READING_ERROR_COLOR)
                        {
                            txtBoxLectorCarga.BackColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                        }

                        // The synonym stays empty when no synonym case above applied.
                        this.LoadMedicineToList(cnToShow, Sinonimo);

                        txtBoxLectorCarga.Text = string.Empty;
                        // After loading, the robot focus is updated to match the grid's focused
                        // row.
                        this.ActualizarFocoRobot(this.gViewPrescPendientes.FocusedRowHandle);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Enter typed by hand follows the same path as a scanner read, while Enter arriving during
        /// a scanner read is left to the scanner event. F5 opens an article search that is not tied
        /// to any prescription.
        /// </summary>
        private void txtBoxLectorCarga_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && !this.txtBoxLectorCarga.IsReadingFromScanner)
            {
                // Suppressing the key press keeps the Enter from reaching the text box itself.
                e.SuppressKeyPress = true;

                if (!String.IsNullOrEmpty(txtBoxLectorCarga.Text))
                {
                    txtBoxLectorCarga_OnReadedFromScanner(sender, EventArgs.Empty);
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.busquedaArticulos(null);
            }
        }

        private void gridControlPendientes_KeyDown(object sender, KeyEventArgs e)
        {
            // Shortcuts are ignored while no grid row is selected.
            if (gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                return;
            }

            CreditoPrescripcion focusedPrescription = null;

            try
            {
                // The "as" cast gives null for a row that is not a CreditoPrescripcion;
                // busquedaArticulos treats null as a search without a prescription.
                focusedPrescription = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

                if (e.KeyCode == Keys.F6)
                {
                    // F6 and F7 move the focus to the next and previous row while keeping the
                    // focused column.
                    XtraGridUtils.SelectNextRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name, true);
                }
                else if (e.KeyCode == Keys.F7)
                {
                    XtraGridUtils.SelectPreviewRow(gViewPrescPendientes, gViewPrescPendientes.FocusedColumn.Name, true);
                }
                else if (e.KeyCode == Keys.F3)
                {
                    TabPendientesShowCambioPVP();
                }

                // This is a separate chain from the one above, but its keys do not overlap with
                // F6, F7 or F3, so at most one action runs per key.
                if (e.KeyCode == Keys.F2)
                {
                    // F2 moves to the dispensed-code column and opens its editor only if the view
                    // allows editing.
                    gViewPrescPendientes.FocusedColumn = gColCodigoDispensado;
                    if (gViewPrescPendientes.CanShowEditor)
                        gViewPrescPendientes.ShowEditor();
                }
                else if (e.KeyCode == Keys.F5)
                {
                    this.busquedaArticulos(focusedPrescription);
                }
                else if (e.Control && e.KeyCode == Keys.G)
                {
                    this.busquedaEnConjuntoHomogeneo(focusedPrescription);
                }
                else if (e.Control && e.KeyCode == Keys.Delete)
                {
                    try
                    {
                        // Ctrl+Delete clears the medicine chosen for the row, then updates the
                        // counter and refreshes the grid so the change shows at once.
                        this.LimpiarInfoMedicamentoADispensar(focusedPrescription);
                        this.ActualizarContadorPrescripciones();
                        gViewPrescPendientes.RefreshData();
                    }
                    catch (Exception ex)
                    {
                        string[] datos = new string[] { "Teclas Puladas:CTRL + Supr" };
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "gridControlPendientes_KeyDown",
                            "Error al tratar de gestionar la combinación de teclas pulsadas.", datos, ex);
                    }
                }
                else if (e.Control && e.KeyCode == Keys.F8 && Context.Configuracion.Parametros.GestionarEncargos)
                {                  
                    this.SolicitarEncargo();
                }
            }
            catch (Exception ex)
            {
                // The log records the modifier states and key value so that the failing shortcut
                // can be identified.
                string[] datos = new string[] { "Alt pulsado:" + e.Alt.ToString(), "Ctrl pulsado:" + e.Control.ToString(), "Shift pulsado:" + e.Shift.ToString(), "Tecla pulsada:" + e.KeyValue.ToString() };
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "gridControlPendientes_KeyDown",
                    "Error inesperado al tratar de gestionar la combinación de teclas pulsadas en el Grid.", datos, ex);
            }
        }

        /// <summary>
        /// Opens the article search on the page that fits the prescribed item. A non-product
        /// element goes to provider equivalences, then the lowest-price generic group, then the
        /// generic group, and finally the prescribed medicine. With no prescription, a plain search
        /// opens.
        /// </summary>
        private void busquedaArticulos(CreditoPrescripcion focusedPrescription)
        {
            SearchFrm_Articulo query = null;

            try
            {
                if (focusedPrescription != null)
                {
                    // && binds tighter than ||, so either the V1 or the V2 prescription object can
                    // mark the element as a non-product.
                    if (focusedPrescription.PrescripcionObj != null && !focusedPrescription.PrescripcionObj.elementoPrescrito.tipoElemento.esProducto ||
                        focusedPrescription.PrescripcionObjV2 != null && !focusedPrescription.PrescripcionObjV2.elementoPrescrito.tipoElemento.esProducto)
                    {
                        // Leading zeros are trimmed from the prescribed code, so "000123" becomes
                        // "123".
                        query = new SearchFrm_Articulo(this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.PreciosMaximos, 
                            SearchFrm_Articulo.ActivePage.EquivalenciasDelPrestador, focusedPrescription.CodigoPrescrito.TrimStart(new char[] { '0' }), 
                            focusedPrescription.DescripcionPrescrito, this.Context.Configuracion.Parametros.OrdenConjuntosGenericos);
                    }
                    else if (focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor != null &&
                        !String.IsNullOrEmpty(focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.CodigoOficial))
                    {
                        // The official code of the lowest-price group is trimmed of spaces at both
                        // ends.
                        query = new SearchFrm_Articulo(this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.PreciosMaximos,
                            SearchFrm_Articulo.ActivePage.EquivalenciasMenorPrecio, 
                            focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.GrupoGenericoPrecioMenor.CodigoOficial.TrimStart(new char[] { ' ' }).TrimEnd(new char[] { ' ' }), 
                            focusedPrescription.DescripcionPrescrito, this.Context.Configuracion.Parametros.OrdenConjuntosGenericos);
                    }
                    else if (!String.IsNullOrEmpty(focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico))
                    {
                        query = new SearchFrm_Articulo(this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.PreciosMaximos, SearchFrm_Articulo.ActivePage.GrupoGenerico, focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico, focusedPrescription.DescripcionPrescrito, this.Context.Configuracion.Parametros.OrdenConjuntosGenericos);
                    }
                    else
                    {
                        query = new SearchFrm_Articulo(this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.PreciosMaximos, SearchFrm_Articulo.ActivePage.MedicamentoPRESCRITO, focusedPrescription.CodigoPrescrito, focusedPrescription.DescripcionPrescrito, this.Context.Configuracion.Parametros.OrdenConjuntosGenericos);
                    }
                }
                else
                {
                    query = new SearchFrm_Articulo(this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.PreciosMaximos);
                }

                query.recetaCaller = SearchFrm_Articulo.RecetaCaller.FromWindowsRecetas;
                query.ShowEFGColumn = true;
                // Items can be selected only while the robot panel is visible, since a selection
                // is used to request the article from the robot.
                query.EnableItemSelection = this.fRobot.Visible;
                // onClose_EventReceiver is attached in both display modes; it detaches itself and
                // disposes the form when it closes.
                query.FormClosed += new FormClosedEventHandler(onClose_EventReceiver);

                // A search without a prescription, or for a row without a dispensed code yet,
                // opens modeless; otherwise the search is modal.
                if (focusedPrescription == null || String.IsNullOrEmpty(focusedPrescription.CodigoDispensado))
                {
                    query.Show(this.ParentForm);
                }
                else
                {
                    query.ShowDialog(this.ParentForm);
                }
            }
            catch (Exception exB)
            {
                CMessageFunctions.ShowExtErrorMessage(StringResources.ErrorMostrarBusquedaArticulosGeneral,
                    StringResources.ErrorMostrarBusquedaArticulos + exB.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + StringResources.ErrorMostrarBusquedaArticulosTitle);
            }
        }

        private void busquedaEnConjuntoHomogeneo(CreditoPrescripcion focusedPrescription)
        {
            // Without a generic group there is nothing to search, so the user is warned and no
            // form opens.
            if (String.IsNullOrEmpty(focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico))
            {
                CMessageFunctions.ShowAlertMessage(StringResources.ProductoNoGrupoGenericoGeneral, GlobalProperties.STR_MESSAGEBOX_PRETITLE + StringResources.ProductoNoGrupoGenericoTitle, this);
                return;
            }

            try
            {
                CMedicineBasicInfo gfi = new CMedicineBasicInfo(this.Context.Configuracion.Parametros.CadenaConexionBD);
                // gfi is passed by ref to the search form.
                SearchFrm_Generico q_gfi = new SearchFrm_Generico(ref gfi, focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico, this.Context.Configuracion.Parametros.CadenaConexionBD, this.Context.Configuracion.Parametros.OrdenConjuntosGenericos);
                try
                {

                    q_gfi.FormClosed += new FormClosedEventHandler(onClose_EventReceiver);
                    // Item selection is turned off because this query is for information only.
                    q_gfi.EnableItemSelection = false; //La consulta es informativa
                    q_gfi.Show(this.ParentForm);
                }
                catch (Exception exB)
                {
                    // A failure to show the form is reported to the user and logged with the group
                    // identifier.
                    CMessageFunctions.ShowExtErrorMessage(StringResources.ErrorGrupoGenericosGeneral, StringResources.ErrorGrupoGenericos + exB.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + StringResources.ErrorGrupoGenericosTitle);

                    string[] datos = new string[] { "Identificador del conjunto:" + focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico };
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "gridControlPendientes_KeyDown",
                        "Error al tratar de llamar a la ventana de intercambio por Conjunto Genérico.", datos, exB);
                }
            }
            catch (Exception ex)
            {
                // Errors building the form are only logged, with the prescribed code and the
                // group.
                string[] datos = new string[] { "Código del medicamento:" + focusedPrescription.CodigoPrescrito, "Grupo genérico:" + focusedPrescription.MedicamentoPRESCRITO.ExtendedInfo.Grupo_Generico };
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "gridControlPendientes_KeyDown",
                    "Error al tratar de gestionar la sustitución del medicamento por Grupo Genérico.", datos, ex);
            }
        }

        /// <summary>
        /// Handles the FormClosed event of the search forms. After an OK article search with the
        /// robot visible and the article held by the robot, the article is requested from the
        /// robot. Any Form sender is then detached and disposed.
        /// </summary>
        private void onClose_EventReceiver(object sender, EventArgs e)
        {
            if (sender is SearchFrm_Articulo)
            {
                Robot_Estado[] LEstadoRobot = null;
                
                // Desasignar los eventos del formulario de búsqueda
                SearchFrm_Articulo frmBusqueda = sender as SearchFrm_Articulo;
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                frmBusqueda.FormClosed -= new FormClosedEventHandler(onClose_EventReceiver);

                // Si se ha seleccionado un artículo
                if (frmBusqueda.DialogResult == DialogResult.OK && 
                    fRobot.Visible && this.fRobot.Robot.ExisteEnRobot(frmBusqueda.MedicamentoSeleccionado.Codigo))
                {
                    // Seleccionar prescripción
                    CreditoPrescripcion nuevaPrescNoModificada = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;
                    // The request is attached to the focused row; without a prescription row
                    // nothing is requested.
                    if (nuevaPrescNoModificada == null) return;

                    if (nuevaPrescNoModificada.ListaProductosSolicitados == null)
                    {
                        nuevaPrescNoModificada.ListaProductosSolicitados = new List<Robot_Estado>();
                    }

                    // Each request asks for one unit. The index stores the focused row handle as
                    // text, for example handle 3 gives "3".
                    Robot_Estado nuevaPrescrito = new Robot_Estado();
                    nuevaPrescrito.CodigoDispensado = frmBusqueda.MedicamentoSeleccionado.Codigo;
                    nuevaPrescrito.UnidadesDispensado = 1;
                    nuevaPrescrito.Index = gViewPrescPendientes.FocusedRowHandle.ToString();
                    nuevaPrescNoModificada.ListaProductosSolicitados.Add(nuevaPrescrito);
					
                    // The array holds every entry accumulated on the prescription, not only the
                    // new one.
                    LEstadoRobot = nuevaPrescNoModificada.ListaProductosSolicitados.ToArray();
					
                    try
                    {
						// The article's current robot setting is read first so it can be restored
						// afterwards. An empty value means the article had no setting.
						string configStockMaximo = DBGateway.GetRobotConfig(this.Context, nuevaPrescrito.CodigoDispensado);
                        try
                        {
                            // During the request the setting is set to 2, inserting a row if none
                            // existed and updating it otherwise.
                            if (String.IsNullOrEmpty(configStockMaximo))
                                DBGateway.InsertRobotConfig(this.Context, nuevaPrescrito.CodigoDispensado, 2);
                            else
                                DBGateway.UpdateRobotConfig(this.Context, nuevaPrescrito.CodigoDispensado, 2);

                            // Se solicita
                            fRobot.Robot.DispensaRobotLote(ref LEstadoRobot);
                        }
                        finally
                        {
                            // Restaurar la configuración a su valor inicial
                            if (String.IsNullOrEmpty(configStockMaximo))
                                DBGateway.DeleteRobotConfig(this.Context, nuevaPrescrito.CodigoDispensado);
                            else
                                DBGateway.UpdateRobotConfig(this.Context, nuevaPrescrito.CodigoDispensado, Convert.ToInt32(configStockMaximo));
                        }

                        // The list is rebuilt from the array that DispensaRobotLote may have
                        // changed by ref, keeping the robot's returned states.
                        nuevaPrescNoModificada.ListaProductosSolicitados = new List<Robot_Estado>(LEstadoRobot);

                        // The timer starts only after a request that did not throw.
                        timerRobotF5.Start();
                    }
                    catch (Exception exR)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "onClose_EventReceiver",
                            "Error al solicitar el artículo al robot.", null, exR);
                    }
                }
            }

            // Every closed form, including the article search handled above, is detached and
            // disposed here. Removing a handler that is already detached does nothing.
            if (sender == null) return;
            Form frm = sender as Form;
            if (frm != null)
            {
                frm.FormClosed -= new FormClosedEventHandler(onClose_EventReceiver);
                frm.Dispose();
            }

            sender = null;
        }

        private void TabPendientesShowCambioPVP()
        {
            // A selected row is required because the price change applies to the focused
            // prescription.
            if (gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowInfoMessage("No hay prescripción seleccionada en la lista.\n\nSi desea utilizar esta opción, por favor, seleccione primero la prescripción deseada.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripción Seleccionada", this);
                return;
            }

            CreditoPrescripcion prescSelected = null;

            try
            {
                prescSelected = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

                // The grid is refreshed only when GestionCambioPVP returns true.
                if (this.GestionCambioPVP(prescSelected, true))
                {
                    gViewPrescPendientes.RefreshData();
                }
            }
            catch (Exception ex5) {
                // Unexpected errors are both shown to the user and logged.
                CMessageFunctions.ShowExtErrorMessage("Se ha producido un error inesperado al intentar modificar\nel PVP del medicamento.",
                    "Error:\n" + ex5.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error Cambio PVP");

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "TabPendientesShowCambioPVP",
                    "Se ha producido un error inesperado al intentar modificar el PVP del medicamento.", null, ex5);
            }
            finally
            {
                prescSelected = null;
            }
        }

        #endregion
    }
}
