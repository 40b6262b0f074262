/*
 * Lets the user load billable dispensations from the service into a grid, tick which ones to bill,
 * and send the billing request. Every row lives in one BindingSource that the buttons, grid events
 * and totals all read and write. Each row's Exc flag is used as its "selected" mark.
 * actualizarValores recomputes the totals from that flag after every change. Focusing a row fills
 * the General tab, while any change to the selection switches to the Importes tab.
 */
using System;
using System.Collections.Generic;

using qualeRex.Beans.Ncd.NCD_PeticionDispensacionesFacturar_;
using qualeRex.Beans.Ncd.RespuestaDispensacionesFacturables;
using qualeRex.Beans.Ncd.RespuestaDispensacionesFacturar;
using eRGenFunctions;
using eRGenForms;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using qualeRex.Services;

namespace qualeRex.View.Modules
{

    public partial class ModFacturacion : BasePanel
    {
        /// <summary>
        /// Shared list of RespuestaDispensacionesFacturablesItem rows. The grid, the select
        /// buttons, actualizarValores and the billing request all read and write this one source.
        /// </summary>
        public System.Windows.Forms.BindingSource bsDispensacionesFact;

        public ModFacturacion()
        {
            this.InitializeComponent();
            // InitializeComponent has already built a BindingSource owned by the components
            // container. It is disposed here before being replaced with one typed to the response
            // items.
            if (this.bsDispensacionesFact != null)
            {
                this.bsDispensacionesFact.Dispose();
            }
            this.bsDispensacionesFact = new System.Windows.Forms.BindingSource(new List<RespuestaDispensacionesFacturablesItem>(), null);

            // The designer bound the grid to the old instance, so the grid must be pointed at the
            // new source or it would stay on the disposed one.
            this.GridControlFact.DataSource = this.bsDispensacionesFact;
        }
        #region Eventos Controles

        /// <summary>
        /// Cerrar la ventana.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnCloseFact_Click(object sender, EventArgs e)
        {
            // En el click, esto seguro que no es null:
            this.FindForm().Close();
        }

        /// <summary>
        /// Obtiene las dispensaciones facturables del servidor.
        /// </summary>
        private void sBtnGetDispensacionesFact_Click(object sender, EventArgs e)
        {
            // Filled by the service through ref. If it is still 0 after the call, including when
            // the call threw, the "no dispensations" alert is shown at the end.
            int resultado = 0;
            // Comprobar requisitos:
            if (!((Frm_Principal)this.FindForm()).CheckRequirements(this.Context, false, true, enPerfilUsuario.Auxiliar))
            {
                // Stops here when the main form's requirement check fails for the Auxiliar
                // profile.
                return;
            }

            List<RespuestaDispensacionesFacturablesItem> facturablesItem = null;
            try
            {
                facturablesItem = this.Context.Service.FacturarService.ConsultarDispensacionesFacturables(ref resultado);
            }
            catch (ProcessingException ex)
            {
                ex.Show();
            }
            // On a ProcessingException the list stays null, so the grid keeps whatever rows it
            // already had.
            if (facturablesItem != null)
            {
                this.bsDispensacionesFact.DataSource = facturablesItem;
            }

            // Totals for all rows go first. The selected-only pass runs second and also switches
            // to the Importes tab, so that tab ends up visible.
            this.actualizarValores(true);
            this.actualizarValores(false);
            if (resultado == 0)
            {
                CMessageFunctions.ShowAlertMessage("No existen dispensaciones facturables en el servidor.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Obtener Dispensaciones Facturables", this);
            }
        }

        private void sBtnLimpiarFact_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the rows are cleared; the total labels keep their last text.
                this.bsDispensacionesFact.Clear();
                CUtilReceta.EventRegister(this.Context, RegisterType.Suceso, "ModFacturacion", "sBtnLimpiarFact_Click", "Limpiada y reiniciada la pestaña 'Dispensaciones Facturables'.", null, null);
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "sBtnLimpiarFact_Click", "Error al tratar de reiniciar la pestaña 'Dispensaciones Facturables'.", null, ex);
            }
        }
        #endregion

        #region Eventos SplitContainers

        /// <summary>
        /// Esto es para que cuando maximicemos no se nos descoloque nada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void FactMainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            // SuspendResizeEvent comes from BasePanel. While it is set, the splitter may move
            // freely.
            if (!this.SuspendResizeEvent)
            {
                // 170 matches the designer's SplitterPosition for the side button column. Any
                // other position is snapped back and the width is pinned.
                if (this.FactMainSplitContainerControl.SplitterPosition != 170)
                {
                    this.FactMainSplitContainerControl.Panel1.Size = new System.Drawing.Size(170, this.FactMainSplitContainerControl.Panel1.Height);
                    this.FactMainSplitContainerControl.SplitterPosition = 170;
                }
            }
        }

        internal void subSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (!this.SuspendResizeEvent)
            {
                // The inner split is vertical (Horizontal = false), so here the grid panel's
                // height is pinned at 200 instead of a width.
                if (this.subSplitContainerControl.SplitterPosition != 200)
                {
                    this.subSplitContainerControl.Panel1.Size = new System.Drawing.Size(this.subSplitContainerControl.Width, 200);
                    this.subSplitContainerControl.SplitterPosition = 200;
                }
            }
        }

        private void sBtnFactShowHideActions_Click(object sender, EventArgs e)
        {
            // The button is passed as sender so the BasePanel helper can act on it. The designer
            // gives it Tag "0".
            this.ShowHideLateralBar(sender, this.FactMainSplitContainerControl);
        }

        private void sBtnShowHideProperties_Click(object sender, EventArgs e)
        {
            this.ShowHideDetailPanel(sender, this.subSplitContainerControl);
        }
        #endregion


        /// <summary>
        /// Sends one request item per loaded row, selected or not, and clears the grid only when
        /// the service returns a response.
        /// </summary>
        private void sBtnRegistrarFacturacion_Click(object sender, EventArgs e)
        {
            List<PeticionDispensacionesFacturarItem> dispenFactItem = null;
            PeticionDispensacionesFacturarItem itemFact = null;
            bool noHaySeleccionadas = false;

            // RowCount counts the rows visible in the view. With no rows, focus is moved to the
            // fetch button so the user can load data first.
            if (this.GridViewFact.RowCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No se ha cargado ninguna dispensación facturable en la parrilla.\r\n Solicite las dispensaciones facturables.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Facturar Dispensaciónes", this);
                this.sBtnGetDispensacionesFact.Focus();
                return;
            }

            dispenFactItem = new List<PeticionDispensacionesFacturarItem>();

            foreach (RespuestaDispensacionesFacturablesItem itemTemp in bsDispensacionesFact)
            {
                itemFact = new PeticionDispensacionesFacturarItem();
                itemFact.Id = itemTemp.Id;
                // A selected row (Exc = true) gets Excluir = false and ExcluirSpecified = false.
                // An unselected row gets true for both, so only unselected rows carry an explicit
                // exclusion flag.
                itemFact.Excluir = !itemTemp.Exc;
                itemFact.ExcluirSpecified = !itemTemp.Exc;
                dispenFactItem.Add(itemFact);
                // The flag only ever goes from false to true. After the loop it is true when at
                // least one row is selected.
                if (itemTemp.Exc)
                {
                    noHaySeleccionadas = itemTemp.Exc;
                }
            }

            // Example: three rows with Exc false, false, false leave the flag false, so nothing is
            // sent.
            if (!noHaySeleccionadas)
            {
                CMessageFunctions.ShowAlertMessage("No se ha seleccionado ninguna dispensación para facturar.\r\n No se enviará la solicitud.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Facturar Dispensaciones", this);
                return;
            }

            //// Llamada al Servicio para factuar las dispensaciones.
            List<RespuestaDispensacionesFacturarItem> respFactItem = null;

            try
            {
                respFactItem = this.Context.Service.FacturarService.Facturar(dispenFactItem);
            }
            catch (ProcessingException ex)
            {
                ex.Show();
            }
            // A null response, from an exception or from the service, leaves the grid and its
            // selection as they were so the user can retry.
            if (respFactItem != null)
            {
                CMessageFunctions.ShowInfoMessage("Facturación realizada correctamente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Facturar dispensaciones");
                this.bsDispensacionesFact.Clear();
            }
        }


        /// <summary>
        /// Wired to CellValueChanging, so it runs while the checkbox is being toggled, before the
        /// editor commits. Writing e.Value straight into Exc makes the totals reflect the click at
        /// once.
        /// </summary>
        private void GridViewFact_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            RespuestaDispensacionesFacturablesItem item = null;
            try
            {
                // The row is taken from the focused handle, not e.RowHandle. Clicking a checkbox
                // focuses its row first, so the two normally match.
                if (!this.GridViewFact.IsValidRowHandle(this.GridViewFact.FocusedRowHandle))
                {
                    return;
                }

                item = this.GridViewFact.GetRow(this.GridViewFact.FocusedRowHandle) as RespuestaDispensacionesFacturablesItem;

                if (e.Column.Name.Equals(GColSel.Name))
                {
                    // Only the Selec. column (field Exc) is editable. Every other column has
                    // AllowEdit = false.
                    item.Exc = (bool)e.Value;
                }
            }
            catch (Exception ex)
            {
                string[] extraInfo = new[] { "Fila:" + e.RowHandle.ToString(), "Columna:" + e.Column.Name, "Valor de la celda:" + e.Value.ToString() };

                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "GridViewFact_CellValueChanged",
                    "Error inesperado al tratar de realizar comprobaciones sobre el valor cambiado en una fila del Grid.", extraInfo, ex);
            }
            finally
            {
                // Runs even after a logged error, so the selected totals and the grid always show
                // the current Exc values.
                this.actualizarValores(false);
                this.GridViewFact.RefreshData();
                this.GridControlFact.Refresh();
            }
        }

        /// <summary>
        /// The button text doubles as the toggle state.
        /// </summary>
        private void sBtnSelectAll_Click(object sender, EventArgs e)
        {
            bool boolValor = false;
            // Example: with the text "Seleccionar &Todas", every row gets Exc = true and the text
            // becomes "Descartar &Todas". The next click clears them all and restores the text.
            if (this.sBtnSelectAll.Text.Contains("Seleccionar"))
            {
                boolValor = true;
            }
            else { boolValor = false; }
            // With no rows nothing happens, and the caption does not flip.
            if (GridTools.existsRow(this.GridControlFact))
            {
                foreach (RespuestaDispensacionesFacturablesItem item in this.bsDispensacionesFact)
                {
                    item.Exc = boolValor;
                }
                this.sBtnSelectAll.Text = !boolValor ? "Seleccionar &Todas" : "Descartar &Todas";
                this.GridViewFact.RefreshData();
                this.GridControlFact.Refresh();
                actualizarValores(false);
            }
        }

        /// <summary>
        /// Acts on the rows highlighted in the grid (MultiSelect is on), not on the checkbox
        /// column.
        /// </summary>
        private void sBtnSelectSelected_Click(object sender, EventArgs e)
        {
            RespuestaDispensacionesFacturablesItem item = null;
            if (qualeRex.Classes.GridTools.existsRow(this.GridControlFact) && qualeRex.Classes.GridTools.existsSelectedRows(GridViewFact))
            {
                foreach (int index in this.GridViewFact.GetSelectedRows())
                {
                    // The view is sorted by IdDispensacion descending, so a view row handle is not
                    // a list index. Example: with three items in list order, handle 0 can map to
                    // list index 2.
                    item = (RespuestaDispensacionesFacturablesItem)this.bsDispensacionesFact[this.GridViewFact.GetDataSourceRowIndex(index)];
                    item.Exc = true;
                }
                this.GridViewFact.RefreshData();
                this.GridControlFact.Refresh();
                actualizarValores(false);
            }
        }

        private void sBtnUnselectSelected_Click(object sender, EventArgs e)
        {
            RespuestaDispensacionesFacturablesItem item = null;
            if (qualeRex.Classes.GridTools.existsRow(this.GridControlFact) && qualeRex.Classes.GridTools.existsSelectedRows(GridViewFact))
            {
                foreach (int index in this.GridViewFact.GetSelectedRows())
                {
                    // Mirror of sBtnSelectSelected_Click: clears Exc on the highlighted rows.
                    item = ((RespuestaDispensacionesFacturablesItem)this.bsDispensacionesFact[this.GridViewFact.GetDataSourceRowIndex(index)]);
                    item.Exc = false;
                }
                this.GridViewFact.RefreshData();
                this.GridControlFact.Refresh();
                actualizarValores(false);
            }
        }

        private void actualizarValores(bool todos)
        {
            int numRec = 0;
            decimal aport = 0;
            decimal pvp = 0;
            foreach (RespuestaDispensacionesFacturablesItem itemF in this.bsDispensacionesFact)
            {
                if (itemF.Exc || todos)
                {
                    numRec++;
                    aport += itemF.Apor;
                    // PVP is weighted by the package count, but the contribution is not. Example:
                    // Pvp 2.50 with Num "2" plus Pvp 1.00 with Num "3" gives 8.00, while Apor 0.40
                    // and 0.10 give 0.50. int.Parse throws if Num is not an integer string.
                    pvp += itemF.Pvp * int.Parse(itemF.Num);
                }
            }
            if (!todos)
            {
                // Sums of zero or less, and a count of zero, show the no-info text instead of a
                // number.
                this.lblxNumRecSel.Text = numRec > 0 ? numRec.ToString() : GlobalProperties.STR_NOINFO_TEXT;
                this.lblxAportSel.Text = aport > 0 ? aport.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT;
                this.lblxPvpSel.Text = pvp > 0 ? pvp.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT;
                // Only the selected-totals path switches tabs.
                this.xTabControlInfoDispensaciones.SelectedTabPage = this.xTabPageImportes;
                return;
            }
            this.lblxNumRecTotal.Text = numRec > 0 ? numRec.ToString() : GlobalProperties.STR_NOINFO_TEXT;
            this.lblxAportTotal.Text = aport > 0 ? aport.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT;
            this.lblxPvpTotal.Text = pvp > 0 ? pvp.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT;
        }

        /// <summary>
        /// Resets the General tab value labels to the no-info text. The unnamed "-" separator label
        /// is left alone.
        /// </summary>
        private void LimpiarGeneral()
        {
            this.lblxAport.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxCodigo.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxDescripcion.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxFecha.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxIdDispensacion.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxPvp.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxTipoFinanciacion.Text = GlobalProperties.STR_NOINFO_TEXT;
            this.lblxUnidades.Text = GlobalProperties.STR_NOINFO_TEXT;
        }

        /// <summary>
        /// Fills the General tab from the focused row. If the handle is invalid, as when the grid
        /// is emptied, or the row is not a response item, the labels are reset instead.
        /// </summary>
        private void GridViewFact_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (!this.GridViewFact.IsValidRowHandle(this.GridViewFact.FocusedRowHandle))
            {
                this.LimpiarGeneral();
                return;
            }
            RespuestaDispensacionesFacturablesItem item = this.GridViewFact.GetRow(this.GridViewFact.FocusedRowHandle) as RespuestaDispensacionesFacturablesItem;
            if (item == null) 
            {
                this.LimpiarGeneral();
                return;
            }
            // Moving focus brings General to the front. Changing the selection brings Importes
            // back through actualizarValores.
            this.xTabControlInfoDispensaciones.SelectedTabPage = this.xTabPageGeneral;
            this.lblxAport.Text = item.Apor.ToString("#,##0.00 €");
            this.lblxCodigo.Text = item.Prod;
            this.lblxDescripcion.Text = item.Des;
            this.lblxFecha.Text = item.Fec.ToString("dd/MM/yyyy HH:mm");
            this.lblxIdDispensacion.Text = item.Id;
            // Shows the unit Pvp, not the Pvp × Num amount used in the totals.
            this.lblxPvp.Text = item.Pvp.ToString("#,##0.00 €");
            this.lblxTipoFinanciacion.Text = item.Tipo.ToString();
            this.lblxUnidades.Text = item.Num;
        }
    } //// class
} //// namespace
