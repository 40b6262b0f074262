/*
 * Computes the patient and funding-entity amounts for prepared prescriptions and prints two kinds
 * of ticket: a sales and returns receipt, and lists of pending prescriptions.
 * ActualizarContadorPrescripciones reads the prepared list from the prescription service and the
 * copay balance from the context, splits each line's price between patient and entity, and writes
 * the totals and a "prepared / pending" count to labels. ImprimirResguardo builds a text receipt
 * file for the context and sends it to the generic printer. When the session has no sales it can
 * hand over to ImprimirPrescripciones instead. ImprimirPrescripciones picks a prescription list by
 * print mode, maps that mode to a ticket type, and passes the headers from CrearCabeceraDetalle
 * and the rows from CreaLineasTicket to a GenerarTicket object that prints them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;

//eRGen
using valsaVia.Tools;
using eRGenComponents;
using eRGenFunctions;
using eRGenForms;

// eReceta
using qualeRex.Classes;
using qualeRex.Beans.Ncd;
using qualeRex.Model;
using static qualeRex.Classes.Printer;

// DevExpress
using DevExpress.XtraGrid.Views.BandedGrid;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        /// <summary>
        /// Turns the sex enum into a printable label: HEMBRA prints as "MUJER", and every other
        /// value prints as its own enum name through ToString.
        /// </summary>
        private string GetLabelGender(API_NCD_ComunV3.tipoSexo enSexo)
        {
            string s = string.Empty;

            if (enSexo == API_NCD_ComunV3.tipoSexo.HEMBRA)
                s = "MUJER";
            else
                s = enSexo.ToString();

            return s;
        }

        /// <summary>
        /// Actualiza los datos de información sobre las prescripciones pendientes, en número y precios totales.
        /// </summary>
        private void ActualizarContadorPrescripciones()
        {
            // pendientes counts the prescriptions bound to the grid and preparadas counts those
            // the service reports as prepared. Both start at zero so the finally block can still
            // show a count if an exception stops the work early.
            int pendientes = 0;
            int preparadas = 0;
            // sumPreparadas is the patient's real share, sumPreparadasDispensadas is the total at
            // the price actually used, and sumPreparadasPrescritas is the patient's theoretical
            // share at the calculated price. The entity's share is derived from these at the end.
            decimal sumPreparadas = 0;
            decimal sumPreparadasDispensadas = 0;
            decimal sumPreparadasPrescritas = 0;

            // A null restante means no balance cap applies. When the copay data has a specified
            // Saldo, that value becomes a running balance that the capped lines use up one after
            // another.
            Decimal? restante = null;

            List<CreditoPrescripcion> lstPreparadas = null;

            try
            {   
                if (Context.DatosCopago != null && Context.DatosCopago.SaldoSpecified)
                    restante = Context.DatosCopago.Saldo;

                pendientes = Context.Binding.Prescripciones.Count;

                lstPreparadas = Context.Service.PrescripcionService.GetPrescripcionesPreparadas();
                preparadas = lstPreparadas.Count;
                // The counter turns to the "not ready" colour while fewer prescriptions are
                // prepared than pending, for example 2 of 5.
                if (preparadas < pendientes)
                    lblInfoCount.ForeColor = GlobalProperties.COLOR_CONTADOR_NOT_READY;
                else
                    lblInfoCount.ForeColor = GlobalProperties.COLOR_CONTADOR_ALL_READY;

                foreach (CreditoPrescripcion objCredPres in lstPreparadas)
                {
                    // The dispensed total adds every prepared line at its used price, including
                    // lines whose calculated price is null. That means the dispensed and entity
                    // totals can include lines that the patient totals leave out.
                    sumPreparadasDispensadas += objCredPres.MedicamentoDISPENSADO.PvpUsado * objCredPres.UnidadesDispensado;
                                        
                    // A line with no calculated price is logged and shown to the user. It adds
                    // nothing to the patient sums, and its ImportePacienteCalculado is not
                    // touched.
                    if (objCredPres.PvpCalculadoDispensado == null)
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, "ModPrescripcionesPendientes", "ActualizarContadorPrescripciones",
                                                    String.Format("El PvpCalculado de la  Prescricion con CreditoPrescripción {0} es nulo, con producto Dispensado {1} no podrá tenerse en cuenta para el cálculo", 
                                                    objCredPres.IdCredito, objCredPres.MedicamentoDISPENSADO.Codigo + " - " + objCredPres.MedicamentoDISPENSADO.Descripcion), null);
                        CMessageFunctions.ShowAlertMessage(String.Format("El PvpCalculado de la  Prescricion con CreditoPrescripción {0} es nulo, con producto Dispensado {1} no podrá tenerse en cuenta para el cálculo", 
                                                    objCredPres.IdCredito, objCredPres.MedicamentoDISPENSADO.Codigo + " - " + objCredPres.MedicamentoDISPENSADO.Descripcion), "Exclusión de producto");
                    }
                    else
                    {
                        decimal importRecetaLinea = (decimal)objCredPres.PvpCalculadoDispensado * objCredPres.UnidadesDispensado;
                        sumPreparadasPrescritas += importRecetaLinea;
                        // Lines treated as a blank prescription are charged to the patient in
                        // full. They are not capped by the balance and do not reduce restante.
                        if (CUtilReceta.EsTratadaComoRecetaBlanca(objCredPres))
                        {
                            objCredPres.ImportePacienteCalculado = (double)importRecetaLinea; 
                            sumPreparadas += importRecetaLinea;
                        }
                        else if (restante != null)
                        {
                            // The patient pays the line amount up to the balance still left. With
                            // a balance of 10.00 and lines of 6.00 and 7.00: the first line
                            // charges 6.00 and leaves 4.00; the second charges min(7.00, 4.00) =
                            // 4.00 and leaves 0. Any later capped line charges 0, so the real
                            // patient total is 10.00.
                            objCredPres.ImportePacienteCalculado = (double)Math.Min((decimal)objCredPres.PvpCalculadoDispensado * objCredPres.UnidadesDispensado, (decimal)restante);
                            sumPreparadas += (decimal)objCredPres.ImportePacienteCalculado;
                            restante -= (decimal)objCredPres.ImportePacienteCalculado;
                        }
                        else
                        {
                            // restante is null for the whole loop in this case, so every line with
                            // a price is charged in full. Setting sumPreparadas to the running
                            // theoretical total keeps the two equal, and that total already
                            // includes any blank-prescription lines added earlier.
                            objCredPres.ImportePacienteCalculado = (double)importRecetaLinea;  //POR DEFECTO A PACIENTE SI ES NECESARIO, por tanto total dispensado igual preparadas
                            sumPreparadas = sumPreparadasPrescritas;
                        }
                    }
                }

                // With no prepared prescriptions, each label shows the no-info text instead of a
                // zero amount. Amounts use a group separator and two decimals in the current
                // culture, followed by the euro sign.
                lblTotalAPagar.Text = preparadas > 0 ? sumPreparadas.ToString("#,##0.00") + " €" : GlobalProperties.STR_NOINFO_TEXT;
                lblxImpTotalDispensado.Text = preparadas > 0 ? sumPreparadasDispensadas.ToString("#,##0.00") + " €" : GlobalProperties.STR_NOINFO_TEXT;
                lblxImpTotalPacienteTeo.Text = preparadas > 0 ? sumPreparadasPrescritas.ToString("#,##0.00") + " €" : GlobalProperties.STR_NOINFO_TEXT;
                lblxImpTotalPacienteReal.Text = preparadas > 0 ? sumPreparadas.ToString("#,##0.00") + " €" : GlobalProperties.STR_NOINFO_TEXT;
                // The entity's share is the dispensed total minus the patient's real share. For
                // example, 25.00 dispensed with 10.00 paid by the patient shows 15.00.
                lblxImpTotalEntidad.Text = preparadas > 0 ? (sumPreparadasDispensadas - sumPreparadas).ToString("#,##0.00") + " €" : GlobalProperties.STR_NOINFO_TEXT;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The amount labels then keep whatever they
                // showed before, and only the count is refreshed.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "ActualizarContadorPrescripciones", 
                                          "Error al tratar de actualizar el contador de Prescripciones preparadas para ser dispensadas.", null, ex);
            }
            finally
            {
                // The count is always rewritten, even after an error, as "prepared / pending", for
                // example "2 / 5".
                lblInfoCount.Text = preparadas.ToString() + " / " + pendientes.ToString();
            }
        }

        /// <summary>
        /// Impresión del resguardo de las ventas/devoluciones.
        /// </summary>        
        internal void ImprimirResguardo(bool p_ImprimirPendientes)
        {
            // The receipt file name is the default printer file path cut at its first '.', plus
            // "_", the context hash and ".txt". For example, "ticket.txt" with hash 42 becomes
            // "ticket_42.txt", so each context writes its own file.
            String strRutaTicket = eRGenForms.GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Substring(0, GlobalProperties.PATH_DEFAULT_PRINTER_FILE.IndexOf('.')) + "_" + Context.HashCode + ".txt";

            // Chequeo de la impresora
            if (!Minetra.eRGenCommons.CPrinterUtils.SystemCanPrint(Context.ImpresoraGenerica, true))
                return;

            // Chequeo de los datos
            if (Context.Ventas.Count <= 0)
            {
                // With no sales or returns in the session, only the pending prescriptions are
                // printed when asked; there is no receipt to build.
                if (p_ImprimirPendientes)
                {
                    // Se imprimen pendientes de dispensar
                    ImprimirPrescripciones(ModoImpresionExt.Todas);
                    return;
                }
                else
                {
                    // The alert explains that no sale or return was made in this session, so there
                    // is no receipt to print.
                    CMessageFunctions.ShowAlertMessage("No hay datos para imprimir un Resguardo.\n\nNo se realizó en esta sesión de eReceta ninguna venta ni devolución." +
                                    "Cancelada la impresión de un Resguardo pues no hay nada que imprimir.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay ni Ventas ni Anulaciones", this);
                    return;
                }
            }

            // The full prescription list is passed along with the session sales so the receipt
            // lines can add prescription details to each sale or return.
            List<CreditoPrescripcion> lstPrescripciones = null;
            try
            {
                // Obtención de datos adicionales de las ventas/devoluciones
                lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones();


                // Creación del fichero de impresión
                if (CrearTicket(TipoTicket.Resguardo, ModoImpresionExt.Todas, true, strRutaTicket))
                {
                    // The receipt lines are appended only after CrearTicket has created the file
                    // with its header. The order of the file is header, sale and return lines, a
                    // blank line, the closing lines and then the paper-cut command.
                    CrearLineasResguardo(String.Empty, Context.Ventas, lstPrescripciones);

                    File.AppendAllText(strRutaTicket, NEWLINE());
                    // The closing lines take the machine name and the database connection string
                    // from the configuration.
                    CVarias.TicketAddLineasFinales(strRutaTicket, true, System.Environment.MachineName, Context.Configuracion.Parametros.CadenaConexionBD);
                    File.AppendAllText(strRutaTicket, CBDPrinting.GetCommandCortePapel(Context.Configuracion.Parametros.CadenaConexionBD)); //CORTE AL FINAL, DESPUES DE TODAS LAS CADENAS DE TEXTO
                    // Impresión de las ventas y devoluciones de la sesión
                    Context.MyPrinter.PrintTXTDocument(strRutaTicket, Context.ImpresoraGenerica, true);
                }
            }
            catch (Exception ex)
            {
                // The log entry records whether pending prescriptions were requested, so a failed
                // receipt can be traced back to how it was called.
                string[] strParametros = { "Imprimir Prescripciones Pendientes:" + p_ImprimirPendientes.ToString() };
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "ImprimirResguardo", 
                                          "Error inesperado al tratar de imprimir el resguardo de las ventas realizadas.", strParametros, ex);
            }
        }


        /// <summary>
        /// Impresión de las prescripciones pendientes.
        /// </summary>        
        internal void ImprimirPrescripciones(ModoImpresionExt p_Modo)
        {
            String strRutaTicket = GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Substring(0, GlobalProperties.PATH_DEFAULT_PRINTER_FILE.IndexOf('.')) + "_" + Context.HashCode + ".txt";

            // Chequeo de la impresora
            if (!Minetra.eRGenCommons.CPrinterUtils.SystemCanPrint(Context.ImpresoraGenerica, true))
                return;

            // Chequeo de los datos
            if (gViewPrescPendientes.IsEmpty)
            {
                CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción Pendiente que imprimir.\n\nSi desea imprimir la lista de Prescripciones Pendientes de un Paciente, " +
                                "\nprimero realice la carga de dicha lista.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Pendientes", this);
                this.sBtnAdd.Focus();

                return;
            }

            // Selection mode needs at least one selected grid row. Otherwise the grid gets focus
            // so the user can make a selection.
            if (p_Modo == ModoImpresionExt.Seleccionadas && gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay Prescripciones Pendientes seleccionadas.\n\nSi desea imprimir una selección de Prescripciones Pendientes, " +
                              "\nrealice primero dicha selección de las Prescripciones Pendientes deseadas.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Selección de Prescripciones", this);
                this.gViewPrescPendientes.GridControl.Focus();

                return;
            }

            List<CreditoPrescripcion> lstPrescripciones = null;
            try
            {
                // Each mode chooses its source. Seleccionadas reads the grid's selected rows, and
                // Preparadas asks the service. NoPreparadas, SinCredito and PendientesDisp filter
                // the full list with a predicate. Resguardo and any other mode take the full list.
                switch (p_Modo)
                {
                    case ModoImpresionExt.Seleccionadas:
                        lstPrescripciones = GridTools.GetDataSourceSelectedRows(Context, this.gViewPrescPendientes);
                    break;
                    case ModoImpresionExt.Preparadas:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripcionesPreparadas();
                    break;
                    case ModoImpresionExt.NoPreparadas:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones().FindAll(Predicates.Prescripcion_NoPreparadas);
                    break;
                    case ModoImpresionExt.Resguardo:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones();
                    break;
                    case ModoImpresionExt.SinCredito:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones().FindAll(Predicates.Prescripcion_SinCredito);
                        // ORDENACIÓN DE PRESCRIPCIONES: próxima recogida    
                        Comparison<CreditoPrescripcion> comparison = Predicates.comparisonNextDate;
                        // The filtered list is copied to an array, sorted by next pickup date with
                        // the shared comparison, and wrapped in a new list. Array.Sort is not
                        // stable, so prescriptions with equal dates can come out in any order.
                        CreditoPrescripcion[] array = lstPrescripciones.ToArray();
                        Array.Sort(array, comparison);
                        lstPrescripciones = new List<CreditoPrescripcion>(array);
                        array = null;
                        comparison = null;
                    break;
                    case ModoImpresionExt.PendientesDisp:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones().FindAll(Predicates.Prescripcion_PendientesDispensar);
                        // ORDENACIÓN DE PRESCRIPCIONES: próxima recogida    
                        Comparison<CreditoPrescripcion> comparison2 = Predicates.comparisonNextDate;
                        // Same sort by next pickup date as the SinCredito branch, applied to
                        // prescriptions pending dispensing.
                        CreditoPrescripcion[] array2 = lstPrescripciones.ToArray();
                        Array.Sort(array2, comparison2);
                        lstPrescripciones = new List<CreditoPrescripcion>(array2);
                        array2 = null;
                        comparison2 = null;
                    break;
                    default:
                        lstPrescripciones = Context.Service.PrescripcionService.GetPrescripciones();
                    break;
                }

                // A mode that filters everything out ends here with a message. The finally block
                // still returns focus to the reader box.
                if (lstPrescripciones == null || lstPrescripciones.Count <= 0)
                {
                    CMessageFunctions.ShowAlertMessage("No hay Prescripciones Pendientes que imprimir.\n\nNo hay Prescripciones Pendientes que cumplan la opción de impresión escogida.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones que Imprimir", this);
                    return;
                }

                // Generación del objeto cabecera
                List<CObjetoTicket.Cabeceras> Cabeceras = CrearCabeceraTicket(TipoTicket.Prescripciones, p_Modo, true);
                // When CrearCabeceraTicket returns null, nothing is printed and no message is
                // shown.
                if (Cabeceras != null)
                {
                    List<CObjetoTicket.CabeceraDetalle> CabeceraDetalle = null;
                    TipoTicket tipoPrescipciones;
                    // Resguardo and Preparadas use the receipt layout with prescribed code,
                    // dispensed code, units and description. SinCredito and PendientesDisp use
                    // description plus pickup date. Every other mode uses prescribed code, units
                    // and description.
                    if (p_Modo == ModoImpresionExt.Resguardo || p_Modo == ModoImpresionExt.Preparadas)
                    {
                        CabeceraDetalle = CrearCabeceraDetalle(TipoTicket.Resguardo);
                        tipoPrescipciones = TipoTicket.Resguardo;
                    }
                    else if (p_Modo == ModoImpresionExt.SinCredito || p_Modo == ModoImpresionExt.PendientesDisp)
                    {
                        CabeceraDetalle = CrearCabeceraDetalle(TipoTicket.PrescripcionesSinCredito);
                        tipoPrescipciones = TipoTicket.PrescripcionesSinCredito;
                    }
                    else 
                    {
                        CabeceraDetalle = CrearCabeceraDetalle(TipoTicket.Prescripciones);
                        tipoPrescipciones = TipoTicket.Prescripciones;
                    }
                    // Generación del array de líneas de detalle
                    DataRow[] arrLineasTicket = CreaLineasTicket(lstPrescripciones, tipoPrescipciones, p_Modo);

                    // Generación del objeto ticket
                    CObjetoTicket.GenerarTicket ticket = new CObjetoTicket.GenerarTicket(Cabeceras,
                                                                                         CabeceraDetalle,
                                                                                         arrLineasTicket,
                                                                                         Context.Configuracion.Parametros.CadenaConexionBD,
                                                                                         eRGenForms.GlobalProperties.PATH_DEFAULT_PRINTER_FILE,
                                                                                         Context.ImpresoraGenerica,
                                                                                         true);

                    // Impresión del ticket
                    ticket.Imprimir();
                }
            }
            catch (Exception ex)
            {
                // The log entry records the print mode used.
                string[] strParametros = { "Modo:" + p_Modo.ToString() };
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, String.Empty, "ImprimirPrescripciones",
                                          "Error inesperado al tratar de imprimir las Prescripciones Pendientes.", strParametros, ex);
            }
            finally
            {
                // Initialization
                lstPrescripciones = null;

                // Focus al TxtBoxLector
                this.txtBoxLectorCarga.Focus();
            }
        }

        /// <summary>
        /// Crea las cabeceras detalle para el ticket de impresión
        /// </summary>
        /// <param name="enumTipo">Tipo de cabeceras detalle para devolver</param>
        /// <returns>Colección con las cabeceras detalle a devolver</returns>
        private List<CObjetoTicket.CabeceraDetalle> CrearCabeceraDetalle(TipoTicket enumTipo)
        {
            // Inicializamos la lista a devolver
            List<CObjetoTicket.CabeceraDetalle> lstCabecera = new List<CObjetoTicket.CabeceraDetalle>();

            // The receipt layout uses widths 8 + 7 + 3 + 19 = 37 characters, in the same order as
            // the columns CreaLineasTicket adds for this type.
            if (enumTipo == TipoTicket.Resguardo)
                {
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Prescrip",
                                                                  CObjetoTicket.AlignText.L,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  8));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Dispens",
                                                                 CObjetoTicket.AlignText.L,
                                                                 CObjetoTicket.FontSize.Default,
                                                                 CObjetoTicket.FontStyle.Default,
                                                                 7));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Uds",
                                                                 CObjetoTicket.AlignText.R,
                                                                 CObjetoTicket.FontSize.Default,
                                                                 CObjetoTicket.FontStyle.Default,
                                                                 3,
                                                                 false, false, false, false, true, false));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Descripcion",
                                                                  CObjetoTicket.AlignText.L,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  19,
                                                                  true, false, false, false, false, true));
                } else if (enumTipo == TipoTicket.PrescripcionesSinCredito)
                {
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Descripcion",
                                                                  CObjetoTicket.AlignText.L,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  28 // 28 de descripción + 10 de Próxima recog = 38
                                                                  ));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("P.Recogida",
                                                                  CObjetoTicket.AlignText.R,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  10));
                } 
                else
                {
                    // The default layout uses widths 8 + 3 + 26 = 37 characters, matching the
                    // Prescripcion, Unidades and Descripcion columns in that order.
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Prescrip",
                                                                  CObjetoTicket.AlignText.L,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  8));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Uds",
                                                                  CObjetoTicket.AlignText.R,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  3));
                    lstCabecera.Add(new CObjetoTicket.CabeceraDetalle("Descripcion",
                                                                  CObjetoTicket.AlignText.L,
                                                                  CObjetoTicket.FontSize.Default,
                                                                  CObjetoTicket.FontStyle.Default,
                                                                  26,
                                                                  true));
                }
            // Any type other than Resguardo and PrescripcionesSinCredito gets the default
            // three-column layout.
            return lstCabecera;
        }

        /// <summary>
        /// Crea el array de datos rows y columns a utilizar por la impresión GenerarTicket.
        /// </summary>
        /// <param name="lstPrescripciones">Datos prescripciones pendientes</param>
        /// <param name="enumTipo">Tipo de fila que guardar</param>
        /// <returns>Array de registros con las columnas y filas para ser impreso en el ticket</returns>
        private DataRow[] CreaLineasTicket(List<CreditoPrescripcion> lstPrescripciones, TipoTicket enumTipo, ModoImpresionExt modoImpresion)
        {
            DataTable tblDatosRecetas = null;
            DataRow drTicketRec = null;
            DataRow[] arrLineasTicket = null;

            // A new table is built on each call. Its string columns follow, for each ticket type,
            // the same order as the headers from CrearCabeceraDetalle.
            tblDatosRecetas = new DataTable();


            // The default branch sets the columns for Prescripciones and for any type not named
            // here.
            switch (enumTipo)
            {
                case TipoTicket.Resguardo:
                    tblDatosRecetas.Columns.Add(new DataColumn("Prescripcion", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Dispensacion", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Unidades", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Descripcion", Type.GetType("System.String")));
                    break;
                case TipoTicket.PrescripcionesSinCredito:
                    tblDatosRecetas.Columns.Add(new DataColumn("Descripcion", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Recogida", Type.GetType("System.String")));
                    break;
                default:
                    tblDatosRecetas.Columns.Add(new DataColumn("Prescripcion", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Unidades", Type.GetType("System.String")));
                    tblDatosRecetas.Columns.Add(new DataColumn("Descripcion", Type.GetType("System.String")));
                    break;
            }

            foreach (CreditoPrescripcion objCredPres in lstPrescripciones)
            {
                // In TodasConUnidades and NoPreparadas modes, lines with zero prescribed units are
                // skipped, so they never reach the ticket.
                if (objCredPres.UnidadesPrescrito.Equals(0) && (modoImpresion == ModoImpresionExt.TodasConUnidades || modoImpresion == ModoImpresionExt.NoPreparadas))
                    continue;

                drTicketRec = tblDatosRecetas.NewRow();
                // Rows are filled only for the three ticket types ImprimirPrescripciones passes.
                // For any other type the row is added with null columns.
                switch (enumTipo)
                {
                    case TipoTicket.Prescripciones:
                        drTicketRec["Prescripcion"] = objCredPres.CodigoPrescrito;
                        drTicketRec["Unidades"] = objCredPres.UnidadesPrescrito.ToString();
                        drTicketRec["Descripcion"] = objCredPres.DescripcionPrescrito;
                        break;
                    case TipoTicket.Resguardo:
                        drTicketRec["Prescripcion"] = objCredPres.CodigoPrescrito;
                        // The dispensed code is marked with "* " only when it exists and differs
                        // from the prescribed code. For example, prescribed 111111 with dispensed
                        // 222222 shows "* 222222", while an empty dispensed code is copied as is.
                        if (string.IsNullOrEmpty(objCredPres.CodigoDispensado) || objCredPres.CodigoPrescrito == objCredPres.CodigoDispensado)
                        {
                            drTicketRec["Dispensacion"] = objCredPres.CodigoDispensado;
                        }
                        else
                        {
                            drTicketRec["Dispensacion"] = ("* " + objCredPres.CodigoDispensado);
                        }
                        // Units and description come from the dispensed product when a dispensed
                        // code exists, and from the prescribed product otherwise.
                        drTicketRec["Unidades"] = !String.IsNullOrEmpty(objCredPres.CodigoDispensado) ?
                                                  objCredPres.UnidadesDispensado.ToString() : objCredPres.UnidadesPrescrito.ToString();
                        drTicketRec["Descripcion"] = !String.IsNullOrEmpty(objCredPres.CodigoDispensado) ?
                                                     objCredPres.DescripcionDispensado : objCredPres.DescripcionPrescrito;
                        break;
                    case TipoTicket.PrescripcionesSinCredito:
                        // The pickup date comes from PrescripcionObj first and from
                        // PrescripcionObjV2 second, printed as a two-digit day, month and year.
                        // When both are null the column stays empty.
                        if (objCredPres.PrescripcionObj != null)
                        {
                            drTicketRec["Recogida"] = objCredPres.PrescripcionObj.fechaProximaRecogida.ToString("dd/MM/yy");
                        }
                        else if (objCredPres.PrescripcionObjV2 != null)
                        {
                            drTicketRec["Recogida"] = objCredPres.PrescripcionObjV2.fechaProximaRecogida.ToString("dd/MM/yy");
                        }
                        drTicketRec["Descripcion"] = objCredPres.DescripcionPrescrito;
                        break;
                }

                tblDatosRecetas.Rows.Add(drTicketRec);
            }

            // Select with no filter returns every row added to the table, which GenerarTicket
            // prints as detail lines.
            arrLineasTicket = tblDatosRecetas.Select();

            return arrLineasTicket;
        }
    }
}
