/*
 * Handles the grid side of the pending-prescriptions panel, where medicines are prepared for
 * dispensing either by scanning a barcode into the dispensed-code cell or by typing it. Grid
 * editor events feed a timing-based scanner detector (LastTickGrid, RepeticionesGrid,
 * LecturaLectorGrid), which decides when Enter should process the code through
 * TratarCodigoMedicamentoGrid. Cell-value handlers update the focused CreditoPrescripcion, then
 * refresh the grid and the prescription counter. When the robot panel has a robot with
 * GestionRobot set, focus changes and robot status events update the robot icons. Splitter
 * handlers hold both panels at fixed sizes unless SuspendResizeEvent is set, and
 * CleanTabPrescripciones resets the whole tab.
 */
#region Using

using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using eRGenComponents;
using eRGenComponents.Robot;
using eRGenFunctions;
using eRGenForms;
using eRGenForms.Clases;

using qualeRex.Classes;
using qualeRex.Controller;
using qualeRex.Model;

#endregion

namespace qualeRex.View.Modules
{
    public partial class ModPrescripcionesPendientes : BasePanel
    {
        /// <summary>
        /// Lets the user change the commercial PVP of the medicine already prepared for dispensing
        /// and logs the old and new values. It returns true only when the dialog is accepted with
        /// Yes. A prescription with no dispensed code gets an alert and returns false. Any
        /// exception is logged and gives false.
        /// </summary>
        private bool GestionCambioPVP(CreditoPrescripcion focusedPrescription, bool ActualizarPVPCalculado)
        {
            bool ret = false;
            string codMedicamentoDispensado = focusedPrescription.MedicamentoDISPENSADO.Codigo;

            if (string.IsNullOrEmpty(codMedicamentoDispensado) == false)
            {
                Frm_CambioPVP formPVP = null;

                try
                {
                    // With no previous PVP the dialog opens with zero, and zero is what the log
                    // records as the previous value.
                    decimal valorPvpComerAnterior = focusedPrescription.PvpComerDispensado.HasValue ? focusedPrescription.PvpComerDispensado.Value : new decimal();

                    formPVP = new Frm_CambioPVP(codMedicamentoDispensado, valorPvpComerAnterior);
                    formPVP.ShowCheck = true;

                    // Any result other than Yes, including closing the dialog, leaves the
                    // prescription unchanged.
                    if (formPVP.ShowDialog() == DialogResult.Yes)
                    {
                        focusedPrescription.PvpComerDispensado = formPVP.PVP;
                        // Also keeps the dialog's choice on whether the new price should be
                        // written to the database, so the prescription carries it along.
                        focusedPrescription.CambiarPVPBD = formPVP.UpdateBBDD;

                        string[] info = 
                            {
                                "Medicamento:[" + codMedicamentoDispensado + "] " + focusedPrescription.MedicamentoDISPENSADO.Descripcion,
                                "PVP Anterior:" + valorPvpComerAnterior.ToString("#,##0.00"),
                                "Nuevo PVP:" + focusedPrescription.PvpComerDispensado.Value.ToString("#,##0.00"),
                            };

                        CUtilReceta.EventRegister(Context, RegisterType.Informacion, string.Empty, "TabPendientesShowCambioPVP", "Se ha modificado el PVP del medicamento.", info, null);

                        // When asked, the calculated PVP is derived again from the new price
                        // through CtrlCreditoPrescripcion, so both stored prices agree.
                        if (ActualizarPVPCalculado)
                        {
                            if (focusedPrescription != null && focusedPrescription.MedicamentoDISPENSADO != null)
                            {
                                focusedPrescription.PvpCalculadoDispensado = CtrlCreditoPrescripcion.GetImporteAportacionAmount(focusedPrescription, focusedPrescription.MedicamentoDISPENSADO);
                            }
                            else
                            {
                                CUtilReceta.EventRegister(Context, RegisterType.ErrorGeneral, string.Empty, "TabPendientesShowCambioPVP", "No se ha podido calcular el PVP calculado debido a que no esta mapeada la aportación de Farmatic.");

                                CMessageFunctions.ShowErrorMessage("No se puede preparar la dispensación al no estar correctamente" + 
                                                                   "\nmapeadas las aportaciones de Farmatic.\nPor favor, revise que esten correctamente mapeadas.",
                                                                   eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Aportación Incorrecta", this);
                            }

                        }
                        // The method returns true even when the calculated PVP could not be
                        // derived, because the new commercial PVP has already been stored.
                        ret = true;
                    }
                }
                catch (Exception exc)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "TabPendientesShowCambioPVP", "Se ha producido un error inesperado al intentar cambiar el PVP del medicamento.", exc);
                }
                finally
                {
                    // The finally block disposes the modal form on every path, including after an
                    // exception.
                    if (formPVP != null)
                    {
                        formPVP.Dispose();
                    }

                    formPVP = null;
                }
            }
            else
            {
                CMessageFunctions.ShowAlertMessage("Prescripción no preparada para dispensar." +
                                                   "\n\nSi quiere utilizar está opción, por favor prepare para" +
                                                   "\ndispensar la prescripción seleccionada primero.",
                                                   eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Prescripción No Preparada", this);
            }

            return ret;
        }

        /// <summary>
        /// Supplies tooltips for the pending grid only. A cell gets a cell hint, a column header
        /// gets a column hint, and anything else gets a null Info, which shows no tooltip.
        /// </summary>
        private void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != this.gridControlPendientes)
            {
                return;
            }

            ToolTipControlInfo toolTipInfo = null;
            GridHitInfo hitInfo;

            try
            {
                hitInfo = this.gViewPrescPendientes.CalcHitInfo(e.ControlMousePosition);

                if (hitInfo.InRowCell)
                {
                    toolTipInfo = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), GetCellHintText(gViewPrescPendientes, hitInfo.RowHandle, hitInfo.Column));
                    // This early return still passes through the finally block, so e.Info receives
                    // the cell tooltip.
                    return;
                }

                if (hitInfo.Column != null)
                {
                    toolTipInfo = new ToolTipControlInfo(hitInfo.Column, GetColumnHintText(hitInfo.Column));
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "toolTipController1_GetActiveObjectInfo", "Error inesperado al intentar cargar los hints de las parrillas.", exc);
            }
            finally
            {
                // Assigning in finally means e.Info is set on every path; it is null after an
                // exception or when the mouse is over neither a cell nor a column.
                e.Info = toolTipInfo;
                toolTipInfo = null;
                hitInfo = null;
            }
        }

        /// <summary>
        /// Holds the left panel at 170 pixels by snapping the splitter back after every resize.
        /// Setting SuspendResizeEvent turns this off so that code can lay out the panels itself.
        /// </summary>
        internal void PendientesMainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (!SuspendResizeEvent && PendientesMainSplitContainerControl.SplitterPosition != 170)
            {
                PendientesMainSplitContainerControl.Panel1.Size = new System.Drawing.Size(170, PendientesMainSplitContainerControl.Panel1.Height);
                PendientesMainSplitContainerControl.SplitterPosition = 170;
            }
        }

        internal void PendientesSubSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // The same rule holds the lower panel at 200 pixels; the height goes on Panel2 because
            // the splitter position is measured for that panel.
            if (!SuspendResizeEvent && this.PendientesSubSplitContainerControl.SplitterPosition != 200)
            {
                this.PendientesSubSplitContainerControl.Panel2.Size = new Size(this.PendientesSubSplitContainerControl.Width, 200);
                this.PendientesSubSplitContainerControl.SplitterPosition = 200;
            }
            
        }
        
        private void ModPrescripcionesPendientes_Load(object sender, EventArgs e)
        {
            // Skipping this at design time keeps the designer from reading the robot panel's
            // visibility.
            if (!DesignMode)
            {
                this.gColIconos.Visible = this.fRobot.Visible;
            }
        }

        #region Eventos de la parrilla.

        /// <summary>
        /// Reacts to a committed edit. A new dispensed code loads that medicine's data, and units
        /// of zero or less clear the dispensed medicine. The row is taken from the focused handle,
        /// not from e.RowHandle.
        /// </summary>
        private void gViewPrescPendientes_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            CreditoPrescripcion currentPrescription = null;

            try
            {
                currentPrescription = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

                // Tratamiento para la dispensación.
                if (e.Column.Name.Equals(this.gColCodigoDispensado.Name))
                {
                    // A code typed or scanned into the dispensed-code cell loads the medicine data
                    // for dispensing, with one unit as a scan gives (the units cell is read-only).
                    if (CtrlCreditoPrescripcion.LoadDispensacionData(currentPrescription, e.Value.ToString(), Context) && currentPrescription.UnidadesDispensado <= 0)
                        currentPrescription.UnidadesDispensado = 1;
                }
                else if (e.Column.Name.Equals(this.gColUnidadesDispensado.Name) && ((int)e.Value) <= 0)
                {
                    // For example, typing 0 units removes the prepared medicine, so the row is no
                    // longer counted as ready.
                    currentPrescription.MedicamentoDISPENSADO.Clear();
                }
            }
            catch (Exception exc)
            {
                string[] info = 
                    {
                        "Fila:" + e.RowHandle,
                        "Columna:" + e.Column.Name,
                        "Valor de la celda:" + Convert.ToString(e.Value),
                    };

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "gViewPrescPendientes_CellValueChanged", "Error inesperado al tratar de realizar comprobaciones sobre el valor cambiado en una fila del Grid.", info, exc);
            }
            finally
            {
                // Refreshing in finally keeps the grid and the counter current even when loading
                // the medicine data throws.
                this.gViewPrescPendientes.RefreshData();
                this.gridControlPendientes.Refresh();

                ActualizarContadorPrescripciones();

                currentPrescription = null;
            }
        }

        /// <summary>
        /// When the grid loses focus while no editor is open and the robot is managed, the focused
        /// row's robot state is updated with the false flag.
        /// </summary>
        private void gViewPrescPendientes_LostFocus(object sender, EventArgs e)
        {
            if (this.gViewPrescPendientes.IsValidRowHandle(this.gViewPrescPendientes.FocusedRowHandle) && this.gViewPrescPendientes.IsEditing == false && 
                                                                                                          this.gViewPrescPendientes.IsEditorFocused == false &&
                                                                                                          this.fRobot != null && 
                                                                                                          this.fRobot.Robot != null &&
                                                                                                          this.fRobot.Robot.GestionRobot)
            {
                ActualizarFocoRobot(this.gViewPrescPendientes.FocusedRowHandle, false);
            }
        }

        private void gViewPrescPendientes_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The selection change is handled first. The row that lost focus then has its robot
            // state updated, provided its handle is valid, which it is not when there was no
            // previous row.
            SelectionChange();

            if (e != null && this.gViewPrescPendientes.IsValidRowHandle(e.PrevFocusedRowHandle))
            {
                ActualizarFocoRobot(e.PrevFocusedRowHandle);
            }
        }

        /// <summary>
        /// Guards the ready-for-dispensing checkbox. Ticking it is refused and the user is sent to
        /// scan the barcode. Unticking logs the removal, clears the prepared medicine, updates the
        /// robot icon and moves to the next row.
        /// </summary>
        private void gViewPrescPendientes_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                if (e.Column.Name == this.gColIsReadyForDispensing.Name)
                {
                    CreditoPrescripcion currentPrescription = null;

                    currentPrescription = gViewPrescPendientes.GetRow(gViewPrescPendientes.FocusedRowHandle) as CreditoPrescripcion;

                    if ((bool)e.Value)
                    {
                        CMessageFunctions.ShowAlertMessage("No está permitido preparar automáticamente la prescripción.\r\nPase el código de barras del medicamento por el escáner.",
                                                       eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Preparar Dispensación", this);
                        // Moves focus to the scanner text box so the next scan goes into it.
                        this.txtBoxLectorCarga.Focus();

                    }
                    else
                    {
                        CUtilReceta.EventRegister(Context, RegisterType.Suceso, nameof(ModPrescripcionesPendientes), nameof(gViewPrescPendientes_CellValueChanging),
                                                  string.Format("Se va a eliminar el medicamento preparado para dispensar {0} con {1} unidades, de la prescripción: '{2}' con credito: '{3}'.",
                                                                currentPrescription.MedicamentoDISPENSADO.Codigo, currentPrescription.MedicamentoDISPENSADO.Unidades, currentPrescription.IdPrescripcion, currentPrescription.IdCredito));

                        LimpiarInfoMedicamentoADispensar(currentPrescription);
                        Context.ComponenteRobot.ActualizarIconoIdSpool(this.fRobot.Robot, this.gViewPrescPendientes.GetDataSourceRowIndex(this.gViewPrescPendientes.FocusedRowHandle), currentPrescription);

                        XtraGridUtils.SelectNextRow(this.gViewPrescPendientes, string.Empty, false);
                    }

                    // Set on both branches, so the flag is never turned on from this checkbox; it
                    // can only stay false or become false.
                    currentPrescription.IsReadyForDispensing = false;

                    this.gViewPrescPendientes.RefreshData();
                    ActualizarContadorPrescripciones();
                }
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "gViewPrescPendientes_CellValueChanging", "Error al tratar la Prescripción seleccionada en el Grid.", exc);
            }
        }
        
        /// <summary>
        /// Opening the dispensed-code editor highlights it and resets the scanner detector, so
        /// keystroke timing is counted from this moment.
        /// </summary>
        private void gViewPrescPendientes_ShownEditor(object sender, System.EventArgs e)
        {
            try
            {
                if (this.gViewPrescPendientes.FocusedColumn == this.gColCodigoDispensado)
                {
                    this.gViewPrescPendientes.ActiveEditor.BackColor = GlobalProperties.LECTOR_FOCUSED_COLOR;

                    this.LastTickGrid = Environment.TickCount;
                    this.LecturaLectorGrid = false;
                    this.RepeticionesGrid = 0;
                }

                // Calling Stop before Start restarts the delay timer from zero on every editor
                // shown, in any column.
                this.TimerGridDelay.Stop();
                this.TimerGridDelay.Start();
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "gViewPrescPendientes_ShownEditor", "Error inesperado en la gestión del evento que se produce al mostrar el editor.", exc);
            }
        }

        /// <summary>
        /// Routes editor keys. Shortcut keys are forwarded to the grid's KeyDown handler. Enter in
        /// the code cell processes the code. Other keys are filtered to digits and navigation, and
        /// their timing feeds the scanner detector.
        /// </summary>
        private void gridControlPendientes_EditorKeyDown(object sender, KeyEventArgs e)
        {
            string gridColumn = string.Empty;

            try
            {
                gridColumn = this.gViewPrescPendientes.FocusedColumn.Name;

                if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F6 || e.KeyCode == Keys.F7 || 
                                            e.Control && e.KeyCode == Keys.G       || (e.Control && e.KeyCode == Keys.Delete) || 
                                                                                      (e.Control && e.KeyCode == Keys.Insert) || e.Control && e.KeyCode == Keys.F8)
                {
                    if (gridColumn.Equals(this.gColCodigoDispensado.Name))
                    {
                        if (e.KeyCode == Keys.F5 || e.Control && e.KeyCode == Keys.G)
                        {
                            // For F5 or Ctrl+G, an unsaved edit is reset to the cell's stored
                            // value and the editor is closed, so the shortcut never acts on
                            // half-typed text.
                            if (this.gViewPrescPendientes.IsEditing && this.gViewPrescPendientes.ActiveEditor.IsModified)
                            {
                                this.gViewPrescPendientes.ActiveEditor.Text = this.gViewPrescPendientes.FocusedValue.ToString();

                                this.gViewPrescPendientes.CloseEditor();
                            }
                        }
                    }

                    gridControlPendientes_KeyDown(sender, e);
                }
                else if (e.KeyCode == Keys.Return)
                {
                    if (gridColumn.Equals(this.gColCodigoDispensado.Name))
                    {
                        // For scanner input the Enter key itself is suppressed, and the code is
                        // processed only when the editor holds at least 13 characters. A shorter
                        // read is ignored.
                        if (this.LecturaLectorGrid)
                        {
                            e.SuppressKeyPress = true;

                            if (this.gViewPrescPendientes.IsEditing && this.gViewPrescPendientes.ActiveEditor.Text.Length >= 13)
                            {
                                TratarCodigoMedicamentoGrid();
                            }
                        }
                        else
                        {
                            // Input typed by hand is processed on Enter whatever its length.
                            if (this.gViewPrescPendientes.IsEditing)
                            {
                                TratarCodigoMedicamentoGrid();
                            }
                        }
                    }
                }
                else
                {
                    // In the code and units cells the only keys allowed are the arrows (37 to 40),
                    // the top-row and keypad digits, Backspace (8), Delete (0x2e) and Tab (9);
                    // every other key press is suppressed.
                    if ((gridColumn.Equals(this.gColCodigoDispensado.Name) || gridColumn.Equals(this.gColUnidadesDispensado.Name)) &&
                        (e.KeyValue < 0x25 || e.KeyValue > 40) &&
                        (e.KeyValue < 0x30 || e.KeyValue > 0x39) && 
                        (e.KeyValue < 0x60 || e.KeyValue > 0x69) &&
                        e.KeyValue != 8 && e.KeyValue != 0x2e && e.KeyValue != 9)
                    {
                        e.SuppressKeyPress = true;
                        return;
                    }

                    if (this.gViewPrescPendientes.FocusedColumn.Name.Equals(this.gColCodigoDispensado.Name))
                    {
                        // Keys that arrive within LECTOR_SCANNER_DELAY of the previous key count
                        // as repeats. From the eleventh fast repeat on, the input is treated as a
                        // scanner read, and one slow key sets the count back to zero.
                        long tickActual = Environment.TickCount;
                        long milisegSinceUltKey = tickActual - this.LastTickGrid;

                        if (milisegSinceUltKey < GlobalProperties.LECTOR_SCANNER_DELAY)
                        {
                            this.RepeticionesGrid = this.RepeticionesGrid + 1;
                            this.LecturaLectorGrid = this.RepeticionesGrid > 10;
                        }
                        else
                        {
                            this.RepeticionesGrid = 0;
                        }

                        this.LastTickGrid = Environment.TickCount;
                    }
                }
            }
            catch (Exception exc)
            {
                string[] info = 
                    {
                        "Columna:" + gridColumn,
                        "Tecla Pulsada:" + e.KeyValue.ToString()
                    };

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "gridControlPendientes_EditorKeyDown", "Error al gestionar la tecla pulsada en el editor de 'Prescripciones Pendientes'.", info, exc);
            }
        }

        private void gViewPrescPendientes_HiddenEditor(object sender, System.EventArgs e)
        {
            try
            {
                // Closing the code editor resets the detector, so a later editing session starts
                // again as typed input.
                if (this.gViewPrescPendientes.FocusedColumn == this.gColCodigoDispensado)
                {
                    this.LecturaLectorGrid = false;
                    this.LastTickGrid = 0;
                    this.RepeticionesGrid = 0;
                }
            }
            catch
            {
                // Nada que hacer.
            }
        }

        /// <summary>
        /// Draws the combined icon bitmap at the top-left of the visual-marks cell. Four leading
        /// spaces are added to the text, or eight when the image is wider than
        /// MAXLENGTH_TICKET_DESCRIPTION, so the text starts after the icon.
        /// </summary>
        private void gViewPrescPendientes_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            CreditoPrescripcion row;

            try
            {
                row = (CreditoPrescripcion)this.gViewPrescPendientes.GetRow(e.RowHandle);
                if (e.Column.FieldName == "MarcasVisuales")
                {
                    var image = (System.Drawing.Bitmap)row.IconosConjuntos;
                    if (image != null)
                    {
                        e.DisplayText = image.Width > MAXLENGTH_TICKET_DESCRIPTION ? "        " + row.MarcasVisuales : "    " + row.MarcasVisuales;
                        e.Graphics.DrawImage(image, e.Bounds.X, e.Bounds.Y, image.Width, image.Height);
                    }
                }
            }
            catch {
                // Nada que Hacer.  
            }
            finally
            {
                row = null;
            }

        }
        #endregion Eventos de la parrilla.
        #region Eventos del modulo y del robot.

        /// <summary>
        /// Panel shortcuts. Ctrl+P presses the print button and Ctrl+T prints the receipt using the
        /// ImprimirPendientes parameter; both mark the key as handled. Ctrl+F8 requests an order
        /// only when order management is enabled. Any other key goes to the base handler.
        /// </summary>
        private void ModPrescripcionesPendientes_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.P)
            {
                this.sBtnPrinter.PerformClick();

                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.T)
            {
                ImprimirResguardo(this.Context.Configuracion.Parametros.ImprimirPendientes);

                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.F8 && Context.Configuracion.Parametros.GestionarEncargos == true)
            {
                SolicitarEncargo();
            }
            else
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// A robot status change for a row updates that prescription's robot icon, passing its
        /// IdEstadoRobot converted to int. Only that row is then redrawn.
        /// </summary>
        private void fRobot_EstadoActualizado(object sender, EstadoActualizadoEventArgs e)
        {
            if (this.fRobot != null && this.fRobot.Robot != null && this.fRobot.Robot.GestionRobot)
            {
                CreditoPrescripcion currentPrescription = null;
                
                currentPrescription = gViewPrescPendientes.GetRow(e.RowHandle) as CreditoPrescripcion;

                if (currentPrescription != null)
                {
                    int actualizado = Convert.ToInt32(currentPrescription.IdEstadoRobot);
                    Context.ComponenteRobot.ActualizarIconoIdSpool(this.fRobot.Robot, actualizado, currentPrescription);

                    this.gViewPrescPendientes.RefreshRow(e.RowHandle);
                    this.gridControlPendientes.Refresh();
                }
            }
        }
        /// <summary>
        /// Showing the robot panel raises VisibleChanged, which also makes the icon column visible.
        /// </summary>
        private void fRobot_RobotEncontrado(object sender, EventArgs e)
        {
            this.fRobot.Visible = true;
        }

        private void fRobot_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the icon column in step with the robot panel, which is how the Load handler
            // and the robot-found event take effect.
            this.gColIconos.Visible = fRobot.Visible;
        }

        private void fRobot_Click(object sender, EventArgs e)
        {
            base.OnClick(e);
        }

        #endregion Eventos del modulo y del robot.

        #region Métodos de la clase.
        
        /// <summary>
        /// Resets the tab in a fixed order: data and robot state are cleared first, the icon
        /// columns are set back to 45 pixels, then the counter and info panels are refreshed, the
        /// scanner box is emptied and focus is set. Any exception is logged instead of raised.
        /// </summary>
        internal void CleanTabPrescripciones()
        {
            try
            {
                CleanDataSource();
                // The chained assignment gives the column's Width and MinWidth the same value, 45.
                this.gViewPrescPendientes.Columns[this.gColIconosCred.FieldName].Width = this.gViewPrescPendientes.Columns[this.gColIconosCred.FieldName].MinWidth = 45 ;
                this.gViewPrescPendientes.Columns[this.gColIconosPresc.FieldName].Width = this.gViewPrescPendientes.Columns[this.gColIconosPresc.FieldName].MinWidth = 45;
                ActualizarContadorPrescripciones();
                CleanInfoMedicine();
                CleanInfoPrescripcion();

                this.txtBoxLectorCarga.Text = string.Empty;

                SetFocusInPrescripciones();

                CUtilReceta.EventRegister(Context, RegisterType.Suceso, string.Empty, "LimpiarTabPrescripciones", "Limpiada y reiniciada la pestaña 'Prescripciones Pendientes'.");
            }
            catch (Exception exc)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "LimpiarTabPrescripciones", "Error al tratar de reiniciar la pestaña 'Prescripciones Pendientes'.", exc);
            }
        }

        /// <summary>
        /// Empties the shared prescription binding list. When the robot is managed it also stops
        /// the robot refresh and the F5 timer before clearing the robot's prescription states, so
        /// no refresh runs against removed rows.
        /// </summary>
        private void CleanDataSource()
        {
            Context.Binding.Prescripciones.Clear();

            if (this.fRobot != null && this.fRobot.Robot != null && this.fRobot.Robot.GestionRobot)
            {
                this.fRobot.DetenerRefresco();
                this.timerRobotF5.Stop();
                Context.ComponenteRobot.EstadoRecetas.Clear();
            }
        }
        #endregion Métodos de la clase.
    }
}
