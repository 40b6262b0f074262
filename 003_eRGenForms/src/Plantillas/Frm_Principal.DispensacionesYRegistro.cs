/*
 * Drives the dispensations tab, the action log and the printer menu of the main form. Grid events
 * on the dispensed-prescription view load the focused row's details and row marks. The checkbox
 * column goes through the row-handle overloads of the annulment helpers, which check the handle
 * before fetching the DataRow. EventRegister is the shared sink for most errors and events here;
 * it appends formatted, coloured entries to RichTxtBoxReferencia, while the log buttons act on
 * richTxtBoxRegistro. Settings changed by check boxes and the printer menu are written straight
 * into Configuracion.Parametros. The Launch helpers call grid handlers directly with synthetic
 * arguments and a null sender, so a handler reached that way cannot rely on its sender.
 */
using System;
using valsaVia;
using eRGenComponents;
using eRGenFunctions;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using eRGenForms.Clases;

namespace eRGenForms.Plantillas
{
    public partial class Frm_Principal : Form
    {
        #region Eventos Genéricos

        /// <summary>
        /// A click anywhere on the tab control acts as a press of sBtnShowHideDispProperties when
        /// that button's Tag holds "1". It reuses the button's click handler, so the toggle logic
        /// lives in one place.
        /// </summary>
        private void xTabControlExtD_Click(object sender, EventArgs e)
         {
            if (sBtnShowHideDispProperties.Tag.ToString() == "1")
               sBtnShowHideDispProperties_Click(sender, EventArgs.Empty);
         }

         private void sBtnCloseD_Click(object sender, EventArgs e)
         {
            Close();
         }

         #endregion

         #region Eventos del Grid de Dispensaciones Realizadas

         /// <summary>
         /// Nothing happens while no row is selected. Otherwise only the focused row, not every
         /// selected row, is loaded into the detail area. CargarMarcasDeFila runs in finally, so
         /// the row marks are refreshed even when loading fails; in that case it gets whatever row
         /// was fetched, possibly null.
         /// </summary>
         private void gViewPrescDispensadas_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
         {
            if (gViewPrescDispensadas.SelectedRowsCount <= 0)
               return;

            DataRow row = null;
            try
            {
               row = gViewPrescDispensadas.GetDataRow(gViewPrescDispensadas.FocusedRowHandle);
               LoadInfoDispensacion(ref row);
            }
            catch
            {
               EventRegister(RegisterType.ErrorInesperado, null, null, "gViewPrescDispensadas_SelectionChanged", "Error al Tratar la Dispensación Seleccionada de la Lista.", null, null);
            }
            finally
            {
               CargarMarcasDeFila(ref row);
               row = null;
            }
         }

         /// <summary>
         /// Only the ready-for-annulment checkbox column is handled. The value being entered, cast
         /// to bool, chooses the path: true calls SetRowReadyForAnulacion and false calls
         /// SetRowUnReadyForAnulacion, both keyed by the event's row handle.
         /// </summary>
         private void gViewPrescDispensadas_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
         {
            if (e.Column == gColDIsRowReady)
            {
               if ((bool)e.Value == true)
                   SetRowReadyForAnulacion(e.RowHandle);
               else
                   SetRowUnReadyForAnulacion(e.RowHandle);

            }
         }

         /// <summary>
         /// F6 moves the selection to the next row and F7 to the previous one, keeping the
         /// currently focused column. Both keys are ignored while no row is selected.
         /// </summary>
         private void gridControlDispensadas_KeyDown(object sender, KeyEventArgs e)
         {
            if (gViewPrescDispensadas.SelectedRowsCount <= 0)
               return;

            if (e.KeyCode == Keys.F6)
            {
               XtraGridUtils.SelectNextRow(gViewPrescDispensadas, gViewPrescDispensadas.FocusedColumn.Name, true);
            }
            else if (e.KeyCode == Keys.F7)
            {
               XtraGridUtils.SelectPreviewRow(gViewPrescDispensadas, gViewPrescDispensadas.FocusedColumn.Name, true);
            }
         }

         /// <summary>
         /// Any row removed from the dispensations table clears the dispensation details shown on
         /// screen.
         /// </summary>
         private void TDispensaciones_RowDeleted(object sender, DataRowChangeEventArgs e)
         {
            LimpiarInformacionDispensacion();
         }

         #endregion

         #region Métodos del Grid de Dispensaciones Realizadas

         /// <summary>
         /// Decides where focus lands on this tab. With no dispensations and no codes in
         /// listBoxDCodigos, a blank reader box plus pending codes in listBoxPCodigos starts an add
         /// of the first pending code; otherwise the reader text is selected so the next scan
         /// overwrites it. With codes in listBoxDCodigos, the first is selected and the delete
         /// button gets focus. With dispensations, the grid gets focus and, if nothing is selected,
         /// its first row is selected on the code column.
         /// </summary>
         private void SetFocusInDispensaciones()
         {            
            try
            {
               if (dTDispensaciones.Rows.Count <= 0)
               {
                  if (listBoxDCodigos.ItemCount <= 0)
                  {
                     if (string.IsNullOrEmpty(txtBoxLector02.Text) && listBoxPCodigos.ItemCount > 0)
                     {
                        txtBoxLector02.Text = listBoxPCodigos.Items[0].ToString();
                        sBtnAddD_Click(null,EventArgs.Empty);
                     }
                     else
                     {
                        txtBoxLector02.SelectAll();
                        txtBoxLector02.Focus();
                     }
                  }
                  else
                  {
                     listBoxDCodigos.SelectedIndex = 0;
                     sBtnDeleteD.Focus();
                  }
               }
               else
               {
                  gViewPrescDispensadas.GridControl.Focus();
                  if (gViewPrescDispensadas.SelectedRowsCount <= 0)
                      XtraGridUtils.SelectRowByHandle(gViewPrescDispensadas, gViewPrescDispensadas.GetRowHandle(0), gColDCodigoDispensado.Name, false);
               }
            }
            catch (Exception e)
            {
               EventRegister(RegisterType.ErrorInesperado, null, null, "SetFocusInDispensaciones", "Error Inesperado al Tratar de Establecer el Foco en la Pestaña de Dispensaciones Realizadas.", null, e);
            }

         }

         private void LimpiarInformacionDispensacion()
         {

         }

         private void LoadInfoDispensacion(ref DataRow row)
         {

         }

         /// <summary>
         /// Returns false for an empty view or an invalid handle without touching any row. For a
         /// valid handle it delegates to the DataRow overload. A failure is logged with the handle
         /// and the grid's row count as parameters, and the result is false.
         /// </summary>
         private bool IsRowReadyForAnulacion(int RowHandle)
         {
            bool IsReady = false;

            try
            {
               if (!gViewPrescDispensadas.IsEmpty && gViewPrescDispensadas.IsValidRowHandle(RowHandle) == true)
               {
                  DataRow row = gViewPrescDispensadas.GetDataRow(RowHandle);
                  IsReady = IsRowReadyForAnulacion(row);
                  row = null;
               }
            }
            catch (Exception e)
            {
                IsReady = false;
                string[] Params = { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescDispensadas.RowCount.ToString() };
                EventRegister(RegisterType.ErrorInesperado, null, null, "IsRowReadyForAnulacion", "Error al Determinar si la Fila con el índice especificado está Preparada para ser Anulada.", Params, e);
                Params = null;
            }

            return IsReady;
         }

         private bool IsRowReadyForAnulacion(DataRow row)
         {
            bool IsReady = false;

            try
            {
                  IsReady = true;
            }
            catch (Exception e)
            {
               IsReady = false;
               EventRegister(RegisterType.ErrorInesperado, null, null, "IsRowReadyForAnulación", "Error al Determinar si la Fila con el ID. Prescripción '" + row["IDPrescripcion"].ToString() + "' está Preparada para ser Anulada.", null, e);
            }

            return IsReady;
         }

         /// <summary>
         /// Validates the view and handle the same way as IsRowReadyForAnulacion, then passes the
         /// fetched DataRow to the ref overload. An invalid handle is ignored silently, and errors
         /// are logged with the handle and row count.
         /// </summary>
         private void SetRowReadyForAnulacion(int RowHandle)
         {
            try
            {
               if (!gViewPrescDispensadas.IsEmpty && gViewPrescDispensadas.IsValidRowHandle(RowHandle) == true)
               {
                  DataRow row = gViewPrescDispensadas.GetDataRow(RowHandle);
                  SetRowReadyForAnulacion(ref row);
                  row = null;
               }
            }
            catch (Exception e)
            {
               string[] Params = { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescDispensadas.RowCount.ToString() };
               EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowReadyForAnulacion", "Error al Preparar para Anular la Fila con el índice especificado.", Params, e);
               Params = null;
            }
         }

         private void SetRowReadyForAnulacion(ref DataRow row)
         {
            try
            {
               IsRowReadyForAnulacion(row);
            }
            catch (Exception e)
            {
               EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowReadyForAnulacion", "Error al Preparar para Anular la Fila con el Identificador '" + row["IDPrescripcion"].ToString() + "'.", null, e);
            }
         }

         /// <summary>
         /// Counterpart of SetRowReadyForAnulacion(int) for the unchecked case. It uses the same
         /// handle validation and logging parameters but hands the row to the ref overload of
         /// SetRowUnReadyForAnulacion.
         /// </summary>
         private void SetRowUnReadyForAnulacion(int RowHandle)
         {
            try
            {
               if (!gViewPrescDispensadas.IsEmpty && gViewPrescDispensadas.IsValidRowHandle(RowHandle) == true)
               {
                  DataRow row = gViewPrescDispensadas.GetDataRow(RowHandle);
                  SetRowUnReadyForAnulacion(ref row);
                  row = null;
               }
            }
            catch (Exception e)
            {
               string[] Params = { "Índice de la Fila:" + RowHandle.ToString(), "Filas en el Grid:" + gViewPrescDispensadas.RowCount.ToString() };
               EventRegister(RegisterType.ErrorInesperado, null, null, "SetRowUnReadyForAnulacion", "Error al DesPreparar para No ser Anulada la Fila con el índice especificado.", Params, e);
               Params = null;
            }
         }

         private void SetRowUnReadyForAnulacion(ref DataRow row)
         {
         }

         #endregion

        #region Eventos del Registro

        /// <summary>
        /// Clears all text in richTxtBoxRegistro at once, with no confirmation.
        /// </summary>
        private void sBtnRegLimpiar_Click(object sender, EventArgs e)
        {
            richTxtBoxRegistro.Clear();            
        }

        /// <summary>
        /// Writes the checkbox state to Configuracion.Parametros.RegistroDetallado and records the
        /// change as a Suceso entry. The parameter "Nuevo Valor:True" is later split at its colon
        /// by EventRegister into a bold name and a plain value.
        /// </summary>
        private void chkEdRegDetailed_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.Parametros.RegistroDetallado = chkEdRegDetailed.Checked;
            string[] parameters = { "Nuevo Valor:" + Configuracion.Parametros.RegistroDetallado.ToString() };
            EventRegister(RegisterType.Suceso, null, null, null, "Cambio en Habilitar Registro Detallado.", parameters, null);
            parameters = null;
        }

        /// <summary>
        /// Same pattern as the detailed-log switch, applied to
        /// Configuracion.Parametros.EvitarCierre.
        /// </summary>
        private void chkEdNoClose_CheckedChanged(object sender, EventArgs e)
        {
            Configuracion.Parametros.EvitarCierre = chkEdNoClose.Checked;
            string[] parameters = { "Nuevo Valor:" + Configuracion.Parametros.EvitarCierre.ToString() };
            EventRegister(RegisterType.Suceso, null, null, null, "Cambio en Evitar Cierre de la Ventana.", parameters, null);
            parameters = null;
        }

        /// <summary>
        /// Copies only an existing selection. With nothing selected, the user gets an alert
        /// explaining how to select text first.
        /// </summary>
        private void sBtnRegCopySel_Click(object sender, EventArgs e)
        {
            try
            {
                if (richTxtBoxRegistro.SelectedText.Length > 0)
                {
                    richTxtBoxRegistro.Copy();
                    CMessageFunctions.ShowInfoMessage("El Texto Seleccionado se ha Copiado al Portapapeles de Windows", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Texto Copiado con éxito");
                }
                else
                {
                    CMessageFunctions.ShowAlertMessage("No hay ningún Texto Seleccionado en el Registro.\n\nPara utilizar esta opción primero seleccione\nla porción de texto que desea copiar del Registro.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Texto Seleccionado");
                }
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnRegCopySel_Click", "Error al Tratar de Copiar el Texto Seleccionado del Registro de Acciones.", null, ex);
            }
        }

        /// <summary>
        /// Unlike the selection copy, this has no empty check, so the success message is shown even
        /// when the log holds no text.
        /// </summary>
        private void sBtnRegCopyAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Copy acts on the selection, so the whole text is selected, copied, then
                // deselected so the log is not left highlighted.
                richTxtBoxRegistro.SelectAll();
                richTxtBoxRegistro.Copy();
                richTxtBoxRegistro.DeselectAll();

                CMessageFunctions.ShowInfoMessage("El Registro Actual se ha Copiado al Portapapeles de Windows.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Registro Copiado con éxito");
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnRegCopyAll_Click", "Error al Tratar de Copiar el Texto del Registro de Acciones.", null, ex);
            }
        }

        /// <summary>
        /// Saves the log to a file the user chooses. The suggested name embeds the current day as
        /// yyyy-MM-dd in brackets. The dialog is disposed in finally whether saving succeeds, fails
        /// or is cancelled.
        /// </summary>
        private void sBtnRegGuardar_Click(object sender, EventArgs e)
        {
            SaveFileDialog save = new SaveFileDialog();
            try
            {
                save.Filter = "Archivos rtf (*.rtf)|*.rtf|Archivos txt (*.txt)|*.txt";
                save.FilterIndex = 1;
                save.RestoreDirectory = true;
                save.FileName = "Registro_eReceta_[" + DateTime.Now.ToString("yyyy-MM-dd") + "]";
                if (save.ShowDialog() == DialogResult.OK)
                {
                    // FilterIndex is 1-based and follows the filter string: 1 is the .rtf entry
                    // and keeps formatting, 2 is the .txt entry and keeps plain text only.
                    if (save.FilterIndex == 1)
                        richTxtBoxRegistro.SaveFile(save.FileName, RichTextBoxStreamType.RichText);
                    else
                        richTxtBoxRegistro.SaveFile(save.FileName, RichTextBoxStreamType.PlainText);
                }
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "sBtnRegGuardar_Click", "Error al Tratar de Guardar el Registro de Acciones en un Fichero.", null, ex);
            }
            finally
            {
                save.Dispose();
                save = null;
            }
        }


        /// <summary>
        /// Appends one entry to RichTxtBoxReferencia. It starts with two line breaks and a bold
        /// header coloured by type; for example, ErrorInesperado gives "[!] Registro de Tipo:
        /// 'ERROR INESPERADO' Fecha: dd/MM/yyyy Hora: [HH:mm]". A tab-indented description follows,
        /// then optional location, parameter and exception sections. The empty catch swallows every
        /// failure, so logging never throws back into a caller's own catch block, though an entry
        /// may be left half written.
        /// </summary>
        public static void EventRegister(RegisterType Type, string ProjectName, string ClassName, string FunctionName, string Description, string[] Parameters, Exception except)
        {
            try
            {
                // Every later section builds its font from the family and size of the selection
                // font read here, switching only between bold and regular.
                Font regularFont = RichTxtBoxReferencia.SelectionFont;
                Color Colorcillo = RegistryColor(Type);
                string strRegType = RegistrySymbol(Type);

                RichTxtBoxReferencia.AppendText("\n\n");
                RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                RichTxtBoxReferencia.SelectionColor = Colorcillo;
                RichTxtBoxReferencia.AppendText(strRegType + " Registro de Tipo: '" + RegistryTextType(Type) + "' Fecha: " + DateTime.Now.ToString("dd/MM/yyyy") + " Hora: " + DateTime.Now.ToString("[HH:mm]"));
                RichTxtBoxReferencia.AppendText("\n");
                RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                RichTxtBoxReferencia.AppendText("\tDescripción: ");
                RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                RichTxtBoxReferencia.AppendText(Description);
                RichTxtBoxReferencia.AppendText("\n");

                // The location line appears when at least one name is non-empty. Callers in this
                // form pass null for the class and the method name for the function, which gives
                // "Ocurrido en Función: name".
                if ((!string.IsNullOrEmpty(ClassName)) || (!string.IsNullOrEmpty(FunctionName)))
                {
                    RichTxtBoxReferencia.AppendText("\tOcurrido en ");

                    if (!string.IsNullOrEmpty(ClassName))
                    {
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                        RichTxtBoxReferencia.AppendText("Clase: ");
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                        RichTxtBoxReferencia.AppendText(ClassName + " ");
                    }

                    if (!string.IsNullOrEmpty(FunctionName))
                    {
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                        RichTxtBoxReferencia.AppendText("Función: ");
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                        RichTxtBoxReferencia.AppendText(FunctionName);
                    }
                    
                    RichTxtBoxReferencia.AppendText("\n");
                }

                // Each parameter must have the form "name:value" and is split at its first colon.
                // For example, "Filas en el Grid:12" prints "Filas en el Grid" in bold followed by
                // " : 12". A string with no colon makes IndexOf return -1 and Substring throw,
                // which ends the entry there. An empty array still prints the heading.
                if (Parameters != null)
                {
                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                    RichTxtBoxReferencia.AppendText("\tParámetros: ");

                    for (int I = 0; I < Parameters.Length; I++)
                    {
                        RichTxtBoxReferencia.AppendText("\n\t\t");
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                        RichTxtBoxReferencia.AppendText(Parameters[I].Substring(0, Parameters[I].IndexOf(':')));
                        RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                        RichTxtBoxReferencia.AppendText(" : " + Parameters[I].Substring(Parameters[I].IndexOf(':') + 1));
                    }
                    RichTxtBoxReferencia.AppendText("\n");
                }

                // Only HelpLink, Message and Source are written, and any that is null or empty is
                // shown as "nulo". The stack trace and inner exception are not part of the entry.
                if (except != null)
                {
                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                    RichTxtBoxReferencia.AppendText("\tExcepción Ocurrida: ");

                    RichTxtBoxReferencia.AppendText("\n\t\tHelpLink: ");
                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                    string sHelpLink = string.IsNullOrEmpty(except.HelpLink) ? "nulo" : except.HelpLink;
                    RichTxtBoxReferencia.AppendText(sHelpLink);

                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                    RichTxtBoxReferencia.AppendText("\n\t\tMessage: ");
                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                    string sMessage = string.IsNullOrEmpty(except.Message) ? "nulo" : except.Message;
                    RichTxtBoxReferencia.AppendText(sMessage);

                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Bold);
                    RichTxtBoxReferencia.AppendText("\n\t\tSource: ");
                    RichTxtBoxReferencia.SelectionFont = new Font(regularFont.FontFamily, regularFont.Size, FontStyle.Regular);
                    string sSource = string.IsNullOrEmpty(except.Source) ? "nulo" : except.Source;
                    RichTxtBoxReferencia.AppendText(sSource);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps the entry type to its header label, and any value outside the four listed members
        /// gives "DESCONOCIDO". RegistryColor and RegistrySymbol complete the header, so a new
        /// RegisterType member needs a case in all three.
        /// </summary>
        private static string RegistryTextType(RegisterType Type)
        {
            switch (Type)
            {
                case RegisterType.Suceso:
                    return "SUCESO";
                case RegisterType.Informacion:
                    return "INFORMACIÓN";
                case RegisterType.ErrorGeneral:
                    return "ERROR GENERAL";
                case RegisterType.ErrorInesperado:
                    return "ERROR INESPERADO";
                default:
                    return "DESCONOCIDO";
            }
        }

        /// <summary>
        /// Gives the header colour per type: blue tones for events and information, Tomato for
        /// general errors, DarkRed for unexpected ones, and the system window-text colour for
        /// anything else.
        /// </summary>
        private static Color RegistryColor(RegisterType Type)
        {
            Color colorBlack = Color.FromKnownColor(KnownColor.WindowText);
            Color colorSuceso = Color.SteelBlue;
            Color colorError = Color.Tomato;
            Color colorErrorX = Color.DarkRed;
            Color colorInfo = Color.SkyBlue;

            switch (Type)
            {
                case RegisterType.Suceso:
                    return colorSuceso;
                case RegisterType.Informacion:
                    return colorInfo;
                case RegisterType.ErrorGeneral:
                    return colorError;
                case RegisterType.ErrorInesperado:
                    return colorErrorX;
                default:
                    return colorBlack;
            }
        }

        /// <summary>
        /// Returns the bracketed marker that opens each header, which keeps entry types
        /// distinguishable where colours are lost, such as in plain text.
        /// </summary>
        private static string RegistrySymbol(RegisterType Type)
        {
            switch (Type)
            {
                case RegisterType.Suceso:
                    return "[-]";
                case RegisterType.Informacion:
                    return "[*]";
                case RegisterType.ErrorGeneral:
                    return "[x]";
                case RegisterType.ErrorInesperado:
                    return "[!]";
                default:
                    return "[ ]";
            }
        }

        #endregion

        #region Métodos de Validación

        private bool UsuarioIdentificado(CConfigIdentificacion Identificacion, CConfigPaciente Paciente)
        {
           bool Identificado = false;
           return Identificado;
         }

         private bool PreRequisitosCompletos(bool ComunicarAlUsuario)
         {
            bool Completos = true;
            return Completos;

         }

         #endregion

         #region Miscelánea

        /// <summary>
        /// Blanks the dispensed-medication columns of a prescription row and leaves its other
        /// columns alone. The unit count is reset to "0" rather than empty. The row marks are then
        /// reloaded, and errors are logged with the prescription ID.
        /// </summary>
        private void LimpiarInfoMedicamentoADispensar(ref DataRow row)
        {
            try
            {
                row["CodigoDispensado"] = "";
                row["DescripcionDispensado"] = "";
                row["UnidadesDispensado"] = "0";
                row["IdGrupoGenDispensado"] = "";
                row["StockDispensado"] = "";
                row["CaducidadDispensado"] = "";
                row["PVPDispensado"] = "";
                CargarMarcasDeFila(ref row);
            }
            catch (Exception e)
            {
                string[] Params = { "Prescripción:" + row["IdPrescripcion"].ToString() };
                EventRegister(RegisterType.ErrorInesperado, null, null, "LimpiarInfoMedicamentoADispensar", "Error al Tratar de Limpiar la Parte de Dispensación de la Prescripción.", Params, e);
                Params = null;
            }
        }

        #endregion

        #region Eventos del Grid de Prescripciones

        /// <summary>
        /// Shows how many prescriptions match SQL_PRESCRIPCIONES_PREPARADAS against the total. For
        /// example, 3 of 5 gives "3 / 5" in the not-ready colour, while 5 of 5, and also 0 of 0,
        /// gives the all-ready colour.
        /// </summary>
        private void ActualizarContadorPrescripciones()
        {
            int QtyTotal = 0;
            int QtyPorDispensar = 0;
            try
            {
                // Pending changes on dTPrescripciones are committed before counting; rows in the
                // Deleted state are removed from their table by this step instead of staying in
                // Rows.
                dTPrescripciones.AcceptChanges();
                QtyTotal = DSReceta.Tables["TPrescripciones"].Rows.Count;
                QtyPorDispensar = DSReceta.Tables["TPrescripciones"].Select(SQL_PRESCRIPCIONES_PREPARADAS).Length;
                if (QtyPorDispensar < QtyTotal)
                {
                    lblInfoCount.ForeColor = GlobalProperties.COLOR_CONTADOR_NOT_READY;
                }
                else
                {
                    lblInfoCount.ForeColor = GlobalProperties.COLOR_CONTADOR_ALL_READY;
                }
            }
            catch (Exception e)
            {
                lblInfoCount.ForeColor = GlobalProperties.COLOR_CONTADOR_NOT_READY;
                EventRegister(RegisterType.ErrorInesperado, null, null, "TimerTickActualizarContador", "Error al Tratar de Actualizar el Contador de Prescripciones Preparadas para Dispensar.", null, e);

            }
            finally
            {
                // Runs even after an error, so the label shows the counts reached before it. For
                // example, it shows "0 / 5" if the filter failed after the total was read, next to
                // the not-ready colour set in catch.
                lblInfoCount.Text = QtyPorDispensar.ToString() + " / " + QtyTotal.ToString();
            }
        }

        /// <summary>
        /// Replays the pending grid's CellValueChanged handler for a given row and column, as if
        /// that cell had been edited. The column is looked up by its Name property, and the sender
        /// passed is null.
        /// </summary>
        private void LaunchCellValueChanged(int RowIndex, string ColumnName, object Value)
        {
            try
            {
                var e = new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(RowIndex, gViewPrescPendientes.Columns.ColumnByName(ColumnName), Value);
                gViewPrescPendientes_CellValueChanged(null, e);
                e = null;
            }
            catch (Exception e)
            {
                string[] Params = { "RowIndex:" + RowIndex.ToString(), "Columna:" + ColumnName, "Valor:" + Value.ToString() };
                EventRegister(RegisterType.ErrorInesperado, null, null, "LaunchCellValueChanged", "Error al Tratar de Lanzar Evento CellValueChanged del grid de Prescripciones.", Params, e);
                Params = null;
            }
        }

        /// <summary>
        /// Runs the pending grid's SelectionChanged handler with default arguments and a null
        /// sender, outside any real selection change.
        /// </summary>
        private void LaunchSelectionChanged()
        {
            try
            {
                var e = new DevExpress.Data.SelectionChangedEventArgs();
                gViewPrescPendientes_SelectionChanged(null, e);
                e = null;
            }
            catch (Exception e)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "LaunchSelectionChanged", "Error al Tratar de Lanzar Evento SelectionChanged del grid de Prescripciones.", null, e);
            }
        }

        /// <summary>
        /// Does the same for the dispensed grid. Its handler ignores both arguments and reads the
        /// focused row from the view, so the synthetic arguments make no difference.
        /// </summary>
        private void LaunchDispSelectionChanged()
        {
            try
            {
                var e = new DevExpress.Data.SelectionChangedEventArgs();
                gViewPrescDispensadas_SelectionChanged(null, e);
                e = null;
            }
            catch (Exception e)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "LaunchDispSelectionChanged", "Error al Tratar de Lanzar Evento SelectionChanged del grid de Dispensaciones Realizadas.", null, e);
            }
        }

        /// <summary>
        /// Puts the pending grid's focused cell into edit mode when allowed and selects all of its
        /// text, so typing replaces it. TimerGridDelay is stopped in finally whether or not editing
        /// could start.
        /// </summary>
        private void SelectTextInEditor(object sender, EventArgs e)
        {
            try
            {
                // ShowEditor is tried only when not already editing and the view allows an editor.
                // If no editor opens, IsEditing stays false and nothing is selected.
                if (!gViewPrescPendientes.IsEditing && gViewPrescPendientes.CanShowEditor)
                    gViewPrescPendientes.ShowEditor();

                if (gViewPrescPendientes.IsEditing)
                {
                    gViewPrescPendientes.ActiveEditor.Select();
                    gViewPrescPendientes.ActiveEditor.SelectAll();
                }
            }
            catch (Exception ex)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "SelectTextInEditor", "Error al Tratar de Seleccionar el Texto del Editor del grid.", null, ex);
            }
            finally
            {
                TimerGridDelay.Stop();
            }
        }

        #endregion

        #region Eventos del Menú

        /// <summary>
        /// Fills the printer submenu with one checkable item per installed printer. Without
        /// printers, the submenu is disabled and a general error is logged. An empty configured
        /// printer is first replaced by the system default, so one item normally starts checked. A
        /// failure adding one printer is logged and the loop moves on to the next.
        /// </summary>
        private void LoadPrintersInMenu()
        {
            try
            {
                if (!Minetra.eRGenCommons.CPrinterUtils.SystemHaveInstalledPrinters())
                {
                    MItemImpresora.Enabled = false;
                    EventRegister(RegisterType.ErrorGeneral, null, null, "LoadPrintersInMenu", "Cancelada la Carga de Impresoras.El Sistema no tiene Impresoras Instaladas.", null, null);
                    return;
                }

                if (string.IsNullOrEmpty(Configuracion.Parametros.Impresora))
                    Configuracion.Parametros.Impresora = Minetra.eRGenCommons.CPrinterUtils.DefaultPrinter();

                int CantDePrinters = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;
                for (int i = 0; i < CantDePrinters; i++)
                {
                    string sPrinterName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];
                    var NuevoItem = new ToolStripMenuItem();
                    try
                    {
                        // Names are built from the loop index, so each is unique within the
                        // submenu. EstablecerImpresora uses the name to find the clicked item.
                        NuevoItem.Name = "MItemPrint" + i.ToString();
                        NuevoItem.Text = sPrinterName;
                        NuevoItem.Click += new EventHandler(EstablecerImpresora);
                        // The configured printer is matched by exact, case-sensitive string
                        // comparison.
                        if (sPrinterName == Configuracion.Parametros.Impresora)
                            NuevoItem.Checked = true;

                        MItemImpresora.DropDownItems.Add(NuevoItem);

                    }
                    catch (Exception e)
                    {
                        EventRegister(RegisterType.ErrorInesperado, null, null, "LoadPrintersInMenu", "Error al Intentar añadir la Impresora '" + sPrinterName + "'.", null, e);
                    }
                    finally
                    {
                        NuevoItem = null;
                    }
                }
            }
            catch (Exception e)
            {
                EventRegister(RegisterType.ErrorInesperado, null, null, "LoadPrintersInMenu", "Error al Tratar de Añadir al Menú las Impresoras Instaladas en el Sistema.", null, e);
            }
        }

        /// <summary>
        /// Click handler for the items built by LoadPrintersInMenu. It checks the clicked item and
        /// unchecks any other checked one, so exactly one stays checked, then stores the item's
        /// text, the printer name, as the configured printer. On error the user sees a message box
        /// and the failure is also logged.
        /// </summary>
        private void EstablecerImpresora(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;
            try
            {
                foreach (ToolStripMenuItem Item in MItemImpresora.DropDownItems)
                {
                    if (Item.Name == menuItem.Name)
                    {
                        Item.Checked = true;
                    }
                    else if (Item.Checked == true)
                    {
                        Item.Checked = false;
                    }
                }
                Configuracion.Parametros.Impresora = menuItem.Text;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error al Establecer la Impresora como Predeterminada.\n\nNo se pudo realizar la acción debido al Siguiente Error: \n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error");
                EventRegister(RegisterType.ErrorInesperado, null, null, "EstablecerImpresora", "Error al Intentar Establecer la Impresora '" + menuItem.Text + "' como Impresora Predeterminada para Impresión.", null, ex);
            }
            finally
            {
                menuItem = null;
            }
        }


        #endregion

    }
}
