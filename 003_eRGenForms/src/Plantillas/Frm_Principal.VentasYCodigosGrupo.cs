/*
 * Manages the patient group codes scanned into the main form and the sales handed on to the
 * external sales window. Scanned codes go into two list boxes, one for pending prescriptions and
 * one for completed dispensations. Each code triggers a request that fills the matching grid,
 * after which the first newly received row is selected. Removing a code deletes its rows from the
 * shared DSReceta tables, and refreshing replays every listed code through the add buttons. Sales
 * gathered in the TVentasRealizadas table are serialized to the XML file at Configuracion.RutaXML.
 * Row marks and the IsRowReady flag are recomputed per row, and the ready flag decides which
 * selected grid rows are returned for dispensing or cancelling.
 */
using System;
using System.Xml;
using System.Text;
using System.Windows.Forms;
using System.Data;
using valsaVia;
using eRGenFunctions;
using eRGenForms.Clases;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace eRGenForms.Plantillas
{
    public partial class Frm_Principal : Form
    {
        /// <summary>
        /// Writes the configuration file read by the sales window: identification, patient, an
        /// empty doctor block, and one venta element per row of TVentasRealizadas. The old file is
        /// deleted before the new text is built, so an exception at any later step leaves no file
        /// at the path. Errors are shown to the user but not passed to EventRegister.
        /// </summary>
        private void SaveDispensacionesInXML()
        {
            try
            {
                if (System.IO.File.Exists(Configuracion.RutaXML))
                {
                    System.IO.File.Delete(Configuracion.RutaXML);
                }
                StringBuilder XMLConfig = new StringBuilder();

                // The XML is assembled as a string and only parsed at the end. XmlDocument.Save
                // uses the encoding named in this declaration, so the file is written as
                // ISO-8859-1 rather than UTF-8.
                XMLConfig.Append("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>");
                XMLConfig.Append("<CONFIGURACION>");

                #region eReceta
                XMLConfig.Append("<eRECETA>");

                #region Identificación
                XMLConfig.Append("<identificacion>");

                // Every value goes through CVarias.ReemplazarCaracteresEspecialesXML before being
                // placed between double quotes. If a raw quote, ampersand or angle bracket reached
                // the string, LoadXml below would throw and nothing would be saved.
                XMLConfig.Append("<farmacia valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.Farmacia) + "\"/>");
                XMLConfig.Append("<usuario valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.Usuario) + "\"/>");
                XMLConfig.Append("<clave valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.Clave) + "\"/>");
                // The group code element takes the whole ListaCodigoGrupo value, not a single code
                // from the list boxes.
                XMLConfig.Append("<codigogrupo valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.ListaCodigoGrupo) + "\"/>");
                // cippaciente comes from Identificacion.CIP, while the paciente block below uses
                // Paciente.CIP; the two are separate settings.
                XMLConfig.Append("<cippaciente valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.CIP) + "\"/>");
                XMLConfig.Append("<farmaceutico valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.Farmaceutico) + "\"/>");
                XMLConfig.Append("<provincia valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Identificacion.Provincia) + "\"/>");

                XMLConfig.Append("</identificacion>");
                #endregion

                #region Paciente (SMTD)
                XMLConfig.Append("<paciente>");

                XMLConfig.Append("<tsi valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Paciente.TSI) + "\"/>");
                XMLConfig.Append("<cip valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Paciente.CIP) + "\"/>");
                XMLConfig.Append("<nombre valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(Configuracion.Paciente.Nombre) + "\"/>");

                XMLConfig.Append("</paciente>");
                #endregion

                #region Medico
                XMLConfig.Append("<medico>");

                // The doctor elements are always written with empty values.
                XMLConfig.Append("<numcolegiado valor=\"\"/>");
                XMLConfig.Append("<nombre valor=\"\"/>");

                XMLConfig.Append("</medico>");
                #endregion

                #region Ventas
                XMLConfig.Append("<ventas>");

                // One venta element per row, in table row order. With no rows the output still
                // contains an empty ventas element.
                for (int iV = 0; iV < DSReceta.Tables["TVentasRealizadas"].Rows.Count; iV++)
                {
                    XMLConfig.Append("<venta>");

                    // A null cell is DBNull, whose ToString gives an empty string, so it becomes
                    // valor="". A missing column name makes the indexer throw, which ends in the
                    // catch below.
                    XMLConfig.Append("<idprescripcion valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["IdPrescripcion"].ToString()) + "\"/>");
                    XMLConfig.Append("<codigoprescrito valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["CodigoPrescrito"].ToString()) + "\"/>");
                    XMLConfig.Append("<descripcionprescrito valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["DescPrescrito"].ToString()) + "\"/>");
                    XMLConfig.Append("<codigoproducto valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["CodigoDispensado"].ToString()) + "\"/>");
                    XMLConfig.Append("<unidades valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["UnidadesDispensado"].ToString()) + "\"/>");
                    XMLConfig.Append("<importe valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["Importe"].ToString()) + "\"/>");
                    XMLConfig.Append("<aportacion valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["Aportacion"].ToString()) + "\"/>");
                    XMLConfig.Append("<regimen valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["Regimen"].ToString()) + "\"/>");
                    // FechaHora is written with whatever ToString produces for the column's type,
                    // so its text format follows that type and the current culture.
                    XMLConfig.Append("<FechaHora valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["FechaHora"].ToString()) + "\"/>");
                    XMLConfig.Append("<Aux1 valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["Aux1"].ToString()) + "\"/>");
                    XMLConfig.Append("<Aux2 valor=\"" + CVarias.ReemplazarCaracteresEspecialesXML(DSReceta.Tables["TVentasRealizadas"].Rows[iV]["Aux2"].ToString()) + "\"/>");
                    
                    XMLConfig.Append("</venta>");
                }

                XMLConfig.Append("</ventas>");
                #endregion

                XMLConfig.Append("</eRECETA>");
                #endregion

                XMLConfig.Append("</CONFIGURACION>");

                System.Xml.XmlDocument xD = new System.Xml.XmlDocument();
                // Parsing the built string checks that it is well-formed before anything touches
                // the disk; a malformed string throws here and Save never runs.
                xD.LoadXml(XMLConfig.ToString());
                xD.Save(Configuracion.RutaXML);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al Pasar las Ventas a la Ventana de Farmatic." +
                                                   "\n\nNo se pudieron pasar las ventas realizadas a la ventana de ventas de Farmatic Windows." +
                                                   "\nOcurrió el Siguiente Error:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
            }
        }

        /// <summary>
        /// Copies the fields of a prescription or dispensation row into strings and hands them,
        /// with TVentasRealizadas, to CUtilFormulario.AnyadirVentaParaFarmatic, which reports
        /// failure through its return value and sError. The contribution (aportación) argument is
        /// always passed empty. When the callee returns false, the error is both shown and logged
        /// with the prescription id.
        /// </summary>
        private void AddVentaToFarmaticWindows(DataRow row, bool EsDevolucion)
        {
            string sIdPrescripcion = row["IdPrescripcion"].ToString();
            string sPVPDispensado = row["PVPDispensado"].ToString();
            string sAportacion = "";
            string sRegimen = row["Regimen"].ToString();
            string sCodigoPrescrito = row["CodigoPrescrito"].ToString();
            string sCodigoDispensado = row["CodigoDispensado"].ToString();
            string sDescripcionPrescrito = row["DescripcionPrescrito"].ToString();
            string sDescripcionDispensado = row["DescripcionDispensado"].ToString();
            string sUnidadesPrescrito = row["UnidadesPrescrito"].ToString();
            string sUnidadesDispensado = "";
            // The generic group argument is read from the row's CodigoGrupo column, which is the
            // same column the unload methods filter on.
            string sGrupoGenericoPrescrito = row["CodigoGrupo"].ToString();

            // For a return the unit count is sent as text with a leading minus sign; for example,
            // UnidadesDispensado "2" becomes "-2".
            if (EsDevolucion)
            {
                sUnidadesDispensado = "-" + row["UnidadesDispensado"].ToString();
            }
            else
            {
                sUnidadesDispensado = row["UnidadesDispensado"].ToString();
            }
            
            string sError = "";
            // The table is passed by ref together with EsDevolucion, so the callee receives both
            // the live sales table and whether this is a return.
            DataTable dtVentas = DSReceta.Tables["TVentasRealizadas"];
            
            bool bSave = CUtilFormulario.AnyadirVentaParaFarmatic(ref dtVentas, EsDevolucion, ref sError, sIdPrescripcion, sPVPDispensado, sAportacion, sRegimen, sGrupoGenericoPrescrito, sCodigoPrescrito, sCodigoDispensado, sDescripcionPrescrito, sDescripcionDispensado, sUnidadesPrescrito, sUnidadesDispensado);
            if (!bSave)
            {
                CMessageFunctions.ShowErrorMessage("Ocurrió un error al Guardar la Venta para pasársela posteriormente a Farmatic Windows." +
                                                   "\n\nError Ocurrido: \n" + sError, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                // The log entry carries the prescription id and the callee's error text as
                // separate info strings.
                string[] sErrors = new string[] { "Prescripción:" + sIdPrescripcion, "Error:"+sError };
                EventRegister(RegisterType.ErrorInesperado, null, null, "AddVentaToFarmaticWindows", "Error al Guardar la Venta para pasársela posteriormente a Farmatic Windows.", sErrors, null);
                sErrors = null;
            }
        }

        /// <summary>
        /// Subscribes the deletion handlers of the prescriptions and dispensations tables. Each
        /// call adds another subscription, so calling it twice would run each handler twice per
        /// deleted row. A missing table name makes Tables[...] return null, and the resulting
        /// exception is logged rather than shown.
        /// </summary>
        private void CargarEventosTablas()
        {
            try
            {
                DSReceta.Tables["TPrescripciones"].RowDeleted += new DataRowChangeEventHandler(TPrescripciones_RowDeleted);
                DSReceta.Tables["TDispensaciones"].RowDeleted += new DataRowChangeEventHandler(TDispensaciones_RowDeleted);
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "CargarEventosTablas", "Error al Tratar de Establecer los Eventos a las Tablas de la Aplicación.", null, ex);
            }
        }

        private void RegistrarDatosConfiguracion()
        {

        }

        /// <summary>
        /// Applies the shared focus colour and scanner delay to the three barcode reader boxes. Any
        /// failure is only logged.
        /// </summary>
        private void CargarConfiguracionLectores()
        {
            try
            {
                //Asigna el color de foco y el retardo del escáner a cada TextBoxLector
                txtBoxLector01.FocusedControlColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                txtBoxLector01.ScannerRetard = GlobalProperties.LECTOR_SCANNER_DELAY;

                txtBoxLector02.FocusedControlColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                txtBoxLector02.ScannerRetard = GlobalProperties.LECTOR_SCANNER_DELAY;

                txtBoxLectorCarga.FocusedControlColor = GlobalProperties.LECTOR_FOCUSED_COLOR;
                txtBoxLectorCarga.ScannerRetard = GlobalProperties.LECTOR_SCANNER_DELAY;
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "CargarConfiguracionLectores", "Error al tratar de Cargar Configuración de los TextBox Lectores.", null, ex);
            }
        }

        /// <summary>
        /// Shows the configured pharmacy, CIP and patient regime in the status bar, using
        /// STR_NOINFO_TEXT when a value is null or empty, and syncs the two option checkboxes with
        /// the loaded parameters. There is no try/catch here, so exceptions reach the caller.
        /// </summary>
        private void EstablecerConfiguracionCargada()
        {
            tSLblDesc01.Text = !string.IsNullOrEmpty(Configuracion.Identificacion.Farmacia) ? Configuracion.Identificacion.Farmacia : GlobalProperties.STR_NOINFO_TEXT;
            tSLblDesc02.Text = !string.IsNullOrEmpty(Configuracion.Identificacion.CIP) ? Configuracion.Identificacion.CIP : GlobalProperties.STR_NOINFO_TEXT;
            tSLblDesc03.Text = !string.IsNullOrEmpty(Configuracion.Paciente.Regimen) ? Configuracion.Paciente.Regimen : GlobalProperties.STR_NOINFO_TEXT;
            StatusLabel01.Text = TextoBarraInferior();
            chkEdRegDetailed.Checked = Configuracion.Parametros.RegistroDetallado;
            chkEdNoClose.Checked = Configuracion.Parametros.EvitarCierre;
        }

        /// <summary>
        /// Builds the bottom status text. A vendor name takes precedence over the user name, so
        /// with vendor "Ana" and user "farm1" the result is "Dispensando el Vendedor Ana". When
        /// both are empty the result is an empty string.
        /// </summary>
        private string TextoBarraInferior()
        {
            string sReturn = "";
            if (!string.IsNullOrEmpty(Configuracion.Vendedor.Nombre))
            {
                sReturn = "Dispensando el Vendedor " + Configuracion.Vendedor.Nombre;
            }
            else if (!string.IsNullOrEmpty(Configuracion.Identificacion.Usuario))
            {
                sReturn = "Dispensando el Usuario " + Configuracion.Identificacion.Usuario;
            }
            else
            {
                sReturn = "";
            }
            return sReturn;
        }

        /// <summary>
        /// Loads the code typed or scanned in txtBoxLector01 as a pending-prescriptions code. The
        /// code is listed before the request is made, so every failure path below has to remove it
        /// again and put it back in the reader for a retry. On success the first newly received row
        /// is selected and focus moves to the load reader.
        /// </summary>
        private void LoadGroupCodePresc()
        {
            bool bPreRequisitos = PreRequisitosCompletos(true);
                        
            if (!bPreRequisitos) return;
            //Al pinchar en el botón de carga, coge el CIP del TextBox lector correspondiente a la carga
            //Si está vacío, da el foco y sale.
            if (string.IsNullOrEmpty(txtBoxLector01.Text))
            {
                txtBoxLector01.Focus();
                return;
            }

            // The list box does not reject duplicates, and the Remove calls below drop only the
            // first matching entry.
            string sCodGrupo = txtBoxLector01.Text;
            //Añade el Código de Grupo a la lista y limpia el TextBox lector de Carga
            listBoxPCodigos.Items.Add(sCodGrupo);
            txtBoxLector01.Text = "";
            txtBoxLector01.Focus();
            EventRegister(RegisterType.Suceso, null, null, null, "Se ha Cargado el Código '" + sCodGrupo + "' en la Lista de Prescripciones.", null, null);

            //Realiza la Solicitud para obtener las Prescripciones Pendientes
            int nRows = 0;
            // nRows is filled through ref with the number of prescriptions the request reports,
            // and stays 0 when the request fails before setting it.
            bool bOK = SolicitarPrescripcionesPendientes(sCodGrupo, ref nRows);
            if (bOK)
            {
                string[] sLogInfo = new string[] { "Prescripciones Recibidas:" + nRows.ToString() };
                EventRegister(RegisterType.Suceso, null, null, null, "Carga de Prescripciones Pendientes del Paciente Realizada con éxito.", sLogInfo, null);
                sLogInfo = null;
                // A successful request with zero rows offers to switch to loading dispensations
                // with the same code. If the user answers no, execution falls through to the grid
                // check below with nRows still 0.
                if (nRows <= 0)
                {
                    EventRegister(RegisterType.ErrorGeneral, null, null, null, "No existen Prescripciones Pendientes del Paciente con el Código '" + sCodGrupo + "'.", null, null);
                    if (CMessageFunctions.ShowAskingMessage("No se Recibieron Prescripciones Pendientes del Paciente.\n\n¿Desea Realizar la Carga de Dispensaciones Realizadas?", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones Pendientes"))
                    {
                        //Eliminamos este código de la lista de Códigos de Prescripciones
                        if (listBoxPCodigos.Items.IndexOf(sCodGrupo) >= 0)
                        {
                            listBoxPCodigos.Items.Remove(sCodGrupo);
                        }

                        //Recargamos el Código en los TextBoxLectores
                        txtBoxLector01.Text = sCodGrupo;
                        // The code is refilled in both readers, so it remains available in the
                        // prescriptions reader and is ready to load in the dispensations reader.
                        txtBoxLector02.Text = sCodGrupo;

                        //Damos el foco al TextBox de Dispensaciones
                        txtBoxLector02.Focus();

                        //Cambiamos el Foco a la Pestaña de Dispensaciones del Paciente
                        xTabControl.SelectedTabPage = xTPageDispensadas;
                        // Returning here skips the grid selection below, so focus stays on the
                        // dispensations tab.
                        return;
                    }
                }
            }
            else 
            {
                // On a failed request the code is withdrawn from the list and left selected in the
                // reader, ready to scan or edit again.
                EventRegister(RegisterType.ErrorGeneral, null, null, null, "Carga de Prescripciones Pendientes del Paciente NO Realizada.", null, null);
                
                if (listBoxPCodigos.Items.IndexOf(sCodGrupo) >= 0)
                {
                    listBoxPCodigos.Items.Remove(sCodGrupo);
                }
                
                txtBoxLector01.Text = sCodGrupo;
                txtBoxLector01.SelectAll();
                txtBoxLector01.Focus();
            }

            if (gViewPrescPendientes.RowCount > 0)
            {
                // New rows are assumed to sit at the end of the view, so the first of them is at
                // visible index RowCount - nRows. For example, with 7 rows shown and 3 just
                // received, index 4 (the fifth row) is selected. A negative difference falls back
                // to the first row.
                int iFirstDisp = (gViewPrescPendientes.RowCount - nRows) < 0 ? gViewPrescPendientes.GetRowHandle(0) : gViewPrescPendientes.GetRowHandle(gViewPrescPendientes.RowCount - nRows);
                XtraGridUtils.SelectRowByHandle(gViewPrescPendientes, iFirstDisp, gColCodigoDispensado.Name, false);
                txtBoxLectorCarga.SelectAll();
                txtBoxLectorCarga.Focus();
            }
            else
            {
                // An empty grid means no prescriptions are shown for any code, so this code is
                // also withdrawn from the list and returned to the reader, even after a successful
                // request.
                if (listBoxPCodigos.Items.IndexOf(sCodGrupo) >= 0)
                {
                    listBoxPCodigos.Items.Remove(sCodGrupo);
                }

                txtBoxLector01.Text = sCodGrupo;
                txtBoxLector01.SelectAll();
                txtBoxLector01.Focus();
            }
        }

        /// <summary>
        /// Removes the selected pending-prescriptions code, together with every TPrescripciones row
        /// whose CodigoGrupo equals it. It then moves the selection to the first remaining row, or
        /// clears the medicine and prescription panels when none remain. With an empty list or no
        /// selection it only warns the user.
        /// </summary>
        private void UnLoadGroupCodePresc()
        {
            //Si el número de items en la lista es cero, manda un mensaje de que no hay códigos
            //cargados que eliminar.
            if (listBoxPCodigos.Items.Count <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay ningún Código Cargado en la Lista.\n\nPara Eliminar un Código de la Lista, debe de haber alguno Cargado previamente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Códigos en la Lista");
                txtBoxLector01.Focus();
                txtBoxLector01.SelectAll();
                return;
            }

            //Si hay alguno seleccionado, lo elimina.
            try
            {
                if (listBoxPCodigos.SelectedIndex >= 0)
                {
                    string sItemRemove = listBoxPCodigos.SelectedItem.ToString();
                    
                    //Eliminado todas las Prescripciones Recibidas con este Código de Grupo
                    DataRow[] rowsA = DSReceta.Tables["TPrescripciones"].Select("CodigoGrupo = '" + sItemRemove.Replace("'", "''") + "'");
                    for (int iPres = 0; iPres < rowsA.Length; iPres++)
                    {
                        DSReceta.Tables["TPrescripciones"].Rows.Remove(rowsA[iPres]);
                    }

                    if (gViewPrescPendientes.RowCount > 0)
                    {
                        XtraGridUtils.SelectRowByHandle(gViewPrescPendientes, gViewPrescPendientes.GetRowHandle(0), gColCodigoDispensado.Name, false);
                    }
                    else
                    {
                        CleanInfoMedicine();
                        LimpiarInformacionPrescripcion();
                    }

                    EventRegister(RegisterType.Suceso, null, null, null, "Eliminado el Código '" + sItemRemove + "' de la Lista de Prescripciones.", null, null);
                    // The list item is removed only after its rows are gone. If removing the rows
                    // throws, the code therefore stays listed.
                    listBoxPCodigos.Items.Remove(listBoxPCodigos.SelectedItem);
                    txtBoxLector01.Focus();
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage("No hay ningún Código Seleccionado en la Lista.\n\nPara Eliminar un Código de la Lista, Primero Seleccione el Código deseado en la Lista.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay ningún Código Seleccionado");
                }
            }
            catch (Exception ex)
            {
                // The catch logs the code that is still selected, together with the exception.
                string[] sLogInfo = new string[] {"Código de Grupo:" + listBoxPCodigos.SelectedItem.ToString()};
                EventRegister(RegisterType.ErrorInesperado, null, null, "UnLoadGroupCodePresc", "Error al Tratar de Eliminar el Código de la Lista de Prescripciones.", sLogInfo, ex);
                sLogInfo = null;
            }
        }

        /// <summary>
        /// Reloads every listed pending-prescriptions code in its original order. The codes are
        /// copied first because the list is cleared, and re-adding a code modifies the list again.
        /// The table and info panels are cleared before replaying each code through the add
        /// button's click handler, with the reader text set to that code.
        /// </summary>
        private void RefreshLoadedGroupCodes()
        {
            try
            {
                string[] sLoadedCodes = new string[listBoxPCodigos.ItemCount];
                for (int iItem = 0; iItem < listBoxPCodigos.ItemCount; iItem++)
                {
                    sLoadedCodes[iItem] = (listBoxPCodigos.Items[iItem]).ToString();
                }
                dTPrescripciones.Clear();
                listBoxPCodigos.Items.Clear();
                CleanInfoMedicine();
                LimpiarInformacionPrescripcion();
                for (int iCode = 0; iCode < sLoadedCodes.Length; iCode++)
                {
                    try
                    {
                        //Vuelve a cargar el Código de Grupo, que se añade al final
                        txtBoxLector01.Text = sLoadedCodes[iCode];
                        // An exception for one code is swallowed so the remaining codes still
                        // reload. A code whose request fails or returns nothing may not reappear
                        // in the list afterwards.
                        sBtnAdd_Click(null, EventArgs.Empty);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al Actualizar la Lista de Códigos." +
                                                   "\n\nOcurrió el Siguiente Error al Intentar Actualizar la Lista de Códigos:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Actualizar la Lista");
                EventRegister(RegisterType.ErrorInesperado, null, null, "RefreshLoadedGroupCodes", "Error al tratar de Refrescar la Lista de Códigos de las Prescripciones Pendientes.", null, ex);
            }
        }

        /// <summary>
        /// Returns the selected grid rows that pass IsRowReadyForDispensacion. The result is null
        /// when nothing is selected, but an empty array when rows are selected and none is ready,
        /// so callers must handle both. A row that throws is logged by its row handle and skipped.
        /// </summary>
        private DataRow[] PrescripcionesSeleccionadasPreparadas()
        {
            DataRow[] rows = new DataRow[0];

            if (gViewPrescPendientes.SelectedRowsCount <= 0)
            {
                return null;
            }

            int[] iRowHandlesSel = gViewPrescPendientes.GetSelectedRows();

            for (int iSel = 0; iSel < iRowHandlesSel.Length; iSel++)
            {
                try
                {
                    DataRow row = gViewPrescPendientes.GetDataRow(iRowHandlesSel[iSel]);

                    if (IsRowReadyForDispensacion(row))
                    {
                        // The array grows by one element per accepted row; for example, 3 ready
                        // rows out of 5 selected give a 3-element array, in selection order.
                        Array.Resize(ref rows, rows.Length + 1);
                        rows[rows.Length - 1] = row;
                    }
                }
                catch (Exception ex)
                {
                    //Error al Añadir la Prescripción a la Lista de Prescripciones a ser Dispensadas
                    string[] sLogInfo = new string[] { "RowHandle de la Prescripción:" + iRowHandlesSel[iSel].ToString()};
                    EventRegister(RegisterType.ErrorInesperado, null, null, "PrescripcionesSeleccionadasPreparadas", "Error al Tratar de Añadir la Prescripción a la Lista de Prescripciones Preparadas para ser Dispensadas.", sLogInfo, ex);
                    sLogInfo = null;
                }
            }
            return rows;
        }

        /// <summary>
        /// Only recomputes the row's marks and ready flag through CargarMarcasDeFila; no other
        /// column is changed here.
        /// </summary>
        private void InsertarSustitucion(ref DataRow row)
        {
            CargarMarcasDeFila(ref row);
        }

        /// <summary>
        /// Same body as InsertarSustitucion: it refreshes Marcas and IsRowReady after the
        /// substitution is removed.
        /// </summary>
        private void QuitarSustitucion(ref DataRow row)
        {
            CargarMarcasDeFila(ref row);
        }

        /// <summary>
        /// Loads the code from txtBoxLector02 as a completed-dispensations code, following the same
        /// add, request, roll-back and select sequence as the prescriptions loader. Unlike that
        /// loader, a zero-row result only shows an information message and does not offer to switch
        /// tabs. On success focus moves to the dispensations grid.
        /// </summary>
        private void LoadGroupCodeDisp()
        {
            bool bPreRequisitos = PreRequisitosCompletos(true);

            if (!bPreRequisitos) return;

            //Al pinchar en el botón de carga, coge el CIP del TextBox lector correspondiente a la carga
            //Si está vacío, da el foco y sale.
            if (string.IsNullOrEmpty(txtBoxLector02.Text))
            {
                txtBoxLector02.Focus();
                return;
            }

            string sCodGrupo = txtBoxLector02.Text;

            //Añade el Código de Grupo a la lista y limpia el TextBox lector de Carga
            listBoxDCodigos.Items.Add(sCodGrupo);
            txtBoxLector02.Text = "";
            txtBoxLector02.Focus();
            EventRegister(RegisterType.Suceso, null, null, null, "Se ha Cargado el Código '" + sCodGrupo + "' en la Lista de Dispensaciones Realizadas.", null, null);

            //Realiza la Solicitud para obtener las Dispensaciones Realizadas
            int nRows = 0;
            // nRows is filled through ref with the number of dispensations received, and is used
            // below to find the first new row.
            bool bOK = SolicitarDispensacionesRealizadas(sCodGrupo, ref nRows);
            if (bOK)
            {
                string[] sLogInfo = new string[] { "Dispensaciones Recibidas:" + nRows.ToString() };
                EventRegister(RegisterType.Suceso, null, null, null, "Carga de Dispensaciones Realizadas al Paciente Realizada con éxito.", sLogInfo, null);
                sLogInfo = null;
                if (nRows <= 0)
                {
                    EventRegister(RegisterType.ErrorGeneral, null, null, null, "No existen Dispensaciones Realizadas al Paciente con el Código '" + sCodGrupo + "'.", null, null);
                    // After this message execution continues. The code leaves the list only if the
                    // grid ends up empty.
                    CMessageFunctions.ShowInfoMessage("No Existe Ninguna Dispensación Realizada al Paciente con el Código dado.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Dispensaciones");
                }
            }
            else
            {
                EventRegister(RegisterType.ErrorGeneral, null, null, null, "Carga de Dispensaciones Realizadas al Paciente NO Realizada.", null, null);
                
                if (listBoxDCodigos.Items.IndexOf(sCodGrupo) >= 0)
                {
                    listBoxDCodigos.Items.Remove(sCodGrupo);
                }
                
                txtBoxLector02.Text = sCodGrupo;
                txtBoxLector02.SelectAll();
                txtBoxLector02.Focus();
            }

            if (gViewPrescDispensadas.RowCount > 0)
            {
                // Same positioning as for prescriptions: with 5 rows shown and 2 new ones, index 3
                // is selected; a negative difference selects the first row.
                int iFirstDisp = (gViewPrescDispensadas.RowCount - nRows) < 0 ? gViewPrescDispensadas.GetRowHandle(0) : gViewPrescDispensadas.GetRowHandle(gViewPrescDispensadas.RowCount - nRows);
                XtraGridUtils.SelectRowByHandle(gViewPrescDispensadas, iFirstDisp, gColDCodigoDispensado.Name, false);
                gridControlDispensadas.Focus();
            }
            else
            {
                if (listBoxDCodigos.Items.IndexOf(sCodGrupo) >= 0)
                {
                    listBoxDCodigos.Items.Remove(sCodGrupo);
                }

                txtBoxLector02.Text = sCodGrupo;
                txtBoxLector02.SelectAll();
                txtBoxLector02.Focus();
            }
        }

        /// <summary>
        /// Removes the selected dispensations code and every TDispensaciones row with that
        /// CodigoGrupo, quoting the value the same way as the prescriptions version. When no rows
        /// remain, only the dispensation info panel is cleared.
        /// </summary>
        private void UnLoadGroupCodeDisp()
        {
            //Si el número de items en la lista es cero, manda un mensaje de que no hay códigos
            //cargados que eliminar.
            if (listBoxDCodigos.Items.Count <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay ningún Código Cargado en la Lista.\n\nPara Eliminar un Código de la Lista, debe de haber alguno Cargado previamente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Códigos en la Lista");
                txtBoxLector02.Focus();
                txtBoxLector02.SelectAll();
                return;
            }

            //Si hay alguno seleccionado, lo elimina.
            try
            {
                if (listBoxDCodigos.SelectedIndex >= 0)
                {
                    string sItemRemove = listBoxDCodigos.SelectedItem.ToString();

                    //Eliminado todas las Dispensaciones Recibidas con este Código de Grupo
                    DataRow[] rowsA = DSReceta.Tables["TDispensaciones"].Select("CodigoGrupo = '" + sItemRemove.Replace("'", "''") + "'");
                    for (int iPres = 0; iPres < rowsA.Length; iPres++)
                    {
                        DSReceta.Tables["TDispensaciones"].Rows.Remove(rowsA[iPres]);
                    }

                    if (gViewPrescDispensadas.RowCount > 0)
                    {
                        XtraGridUtils.SelectRowByHandle(gViewPrescDispensadas, gViewPrescDispensadas.GetRowHandle(0), gColDCodigoDispensado.Name, false);
                    }
                    else
                    {
                        LimpiarInformacionDispensacion();
                    }

                    EventRegister(RegisterType.Suceso, null, null, null, "Eliminado el Código '" + sItemRemove + "' de la Lista de Dispensaciones.", null, null);
                    listBoxDCodigos.Items.Remove(listBoxDCodigos.SelectedItem);
                    txtBoxLector02.Focus();
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage("No hay ningún Código Seleccionado en la Lista.\n\nPara Eliminar un Código de la Lista, Primero Seleccione el Código deseado en la Lista.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay ningún Código Seleccionado");
                }
            }
            catch (Exception ex)
            {
                // Unlike the prescriptions version, the log array here is not set to null
                // afterwards; both versions log the selected code with the exception.
                string[] sLogInfo = new string[] { "Código de Grupo:" + listBoxDCodigos.SelectedItem.ToString() };
                EventRegister(RegisterType.ErrorInesperado, null, null, "UnLoadGroupCodeDisp", "Error al Tratar de Eliminar el Código de la Lista de las Prescripciones Dispensadas.", sLogInfo, ex);
            }
        }

        /// <summary>
        /// Dispensation counterpart of RefreshLoadedGroupCodes. It snapshots the listed codes,
        /// clears dTDispensaciones, the list and the info panel, then replays each code in order
        /// through the dispensations add handler, ignoring per-code exceptions.
        /// </summary>
        private void RefreshLoadedDipsGroupCodes()
        {
            try
            {
                string[] sLoadedCodes = new string[listBoxDCodigos.ItemCount];
                for (int iItem = 0; iItem < listBoxDCodigos.ItemCount; iItem++)
                {
                    sLoadedCodes[iItem] = (listBoxDCodigos.Items[iItem]).ToString();
                }
                dTDispensaciones.Clear();
                listBoxDCodigos.Items.Clear();
                LimpiarInformacionDispensacion();
                for (int iCode = 0; iCode < sLoadedCodes.Length; iCode++)
                {
                    try
                    {
                        //Vuelve a cargar el Código de Grupo, que se añade al final
                        txtBoxLector02.Text = sLoadedCodes[iCode];
                        sBtnAddD_Click(null, EventArgs.Empty);
                    }
                    catch
                    {

                    }
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al Actualizar la Lista de Códigos." +
                                                   "\n\nOcurrió el Siguiente Error al Intentar Actualizar la Lista de Códigos:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Actualizar la Lista");
                EventRegister(RegisterType.ErrorInesperado, null, null, "RefreshLoadedDipsGroupCodes", "Error al tratar de Refrescar la Lista de Códigos de las Dispensaciones Realizadas.", null, ex);
            }
        }

        /// <summary>
        /// Returns the selected dispensation rows that pass IsRowReadyForAnulacion, with the same
        /// contract as the prescriptions version: null when there is no selection, possibly empty
        /// otherwise, and rows that throw are logged and skipped.
        /// </summary>
        private DataRow[] DispensacionesSeleccionadasPreparadas()
        {
            DataRow[] rows = new DataRow[0];

            if (gViewPrescDispensadas.SelectedRowsCount <= 0)
            {
                return null;
            }

            int[] iRowHandlesSel = gViewPrescDispensadas.GetSelectedRows();

            for (int iDisp = 0; iDisp < iRowHandlesSel.Length; iDisp++)
            {
                try
                {
                    DataRow row = gViewPrescDispensadas.GetDataRow(iRowHandlesSel[iDisp]);

                    if (IsRowReadyForAnulacion(row))
                    {
                        Array.Resize(ref rows, rows.Length + 1);
                        rows[rows.Length - 1] = row;
                    }
                }
                catch (Exception ex)
                {
                    //Error al Añadir la Dispensación a la Lista de Dispensaciones a ser Anuladas
                    string[] sLogInfo = new string[] { "RowHandle de la Dispensación:" + iRowHandlesSel[iDisp].ToString() };
                    EventRegister(RegisterType.ErrorInesperado, null, null, "DispensacionesSeleccionadasPreparadas", "Error al Tratar de Añadir la Dispensación a la Lista de Dispensaciones Preparadas para ser Anuladas.", sLogInfo, ex);
                    sLogInfo = null;
                }
            }
            return rows;
        }

        /// <summary>
        /// Rebuilds the Marcas text of a row and, for prescription or dispensation rows, its
        /// IsRowReady flag. At most one type mark is added: PA, then FM, then EF when the
        /// active-ingredient column exists but neither flag is set. G is appended when a generic
        /// group id is present. For example, a row flagged as active ingredient with
        /// IdGrupoGenPrescrito "12" gets " PA  G ".
        /// </summary>
        private void CargarMarcasDeFila(ref DataRow row)
        {
            string sMarcas = "";
            try
            {
                try
                {
                    //Fórmula Magistral o Principio Activo
                    if (row.Table.Columns.Contains("EsPrincipioActivo") && (bool)row["EsPrincipioActivo"])
                    {
                        sMarcas += " PA ";
                    }
                    else if (row.Table.Columns.Contains("EsFormulaMagistral") && (bool)row["EsFormulaMagistral"])
                    {
                        sMarcas += " FM ";
                    }
                    else if (row.Table.Columns.Contains("EsPrincipioActivo"))
                    {
                        sMarcas += " EF ";
                    }

                    //Marca de Dispensación Genérica
                    if (row.Table.Columns.Contains("IdGrupoGenPrescrito") && !string.IsNullOrEmpty(row["IdGrupoGenPrescrito"].ToString()))
                    {
                        sMarcas += " G ";
                    }

                    //Comprobar Preparada para la Acción correspondiente
                    if (row.Table.Columns.Contains("IsRowReady") && row.Table.TableName == dTPrescripciones.TableName)
                    {
                        row["IsRowReady"] = IsRowReadyForDispensacion(row);
                    }
                    if (row.Table.Columns.Contains("IsRowReady") && row.Table.TableName == dTDispensaciones.TableName)
                    {
                        row["IsRowReady"] = IsRowReadyForAnulacion(row);
                    }
                }
                catch (Exception ex)
                {
                    EventRegister(RegisterType.ErrorInesperado, null, null, "CargarMarcasDeFila", "Error al Cargar las Marcas de la Prescripción Seleccionada.", null, ex);
                }
            }
            finally
            {
                // Written in finally so Marcas is refreshed even after a logged error. If the
                // table has no Marcas column, this line throws out to the caller.
                row["Marcas"] = sMarcas;
            }
        }
    }
}
