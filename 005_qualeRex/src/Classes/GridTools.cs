/*
 * Static helpers for DevExpress grids in a Windows Forms screen. When a row's IsRowReady checkbox
 * is ticked, one handler commits that row and moves focus on. Other members check whether the last
 * row is fully shown, export a grid to an .xls file, and show a tooltip on a chosen cell.
 * Validation helpers show an info message and return false when a grid has no rows or the wrong
 * number of selected rows. Another helper reads the bound items behind the selected rows. The only
 * shared state is one lazily created save dialog that every export reuses.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using eRGenForms;
using eRGenFunctions;
using Microsoft.Win32;
using DevExpress.Data;
using qualeRex.Model;


namespace qualeRex.Classes
{
    public static  class GridTools
    {

        static SaveFileDialog _saveGridDialog;

        /// <summary>
        /// Meant for a CellValueChanged event. It acts only when the sender is a GridView, the
        /// column is "IsRowReady", the column is an unbound boolean and the new value is true. Any
        /// open editor is closed first, then the value is written to the underlying DataRow.
        /// AcceptChanges then clears that row's modified state. Focus moves to the next row, or
        /// wraps to the first row from the last one.
        /// </summary>
        public static void CheckRowChange(object sender, CellValueChangedEventArgs e)
        {
            if (sender is GridView == true)
            {
                if (e.Column.FieldName.Equals("IsRowReady"))
                {
                    // The && short-circuits, so e.Value is unboxed to bool only for boolean
                    // unbound columns; a null value there would throw on the cast.
                    if (e.Column.UnboundType == UnboundColumnType.Boolean && (bool)e.Value)
                    {
                        if (((GridView)sender).IsEditing)
                            ((GridView)sender).CloseEditor();

                        ((GridView)sender).GetDataRow(e.RowHandle)[e.Column.FieldName] = e.Value;
                        ((GridView)sender).GetDataRow(e.RowHandle).AcceptChanges();

                        if (((GridView)sender).IsLastRow == true)
                            ((GridView)sender).MoveFirst();
                        else
                            ((GridView)sender).MoveNext();
                    }
                }
            }
        }

        /// <summary>
        /// Returns false whenever LastSize is 0. Otherwise it returns true, or, when
        /// CheckVisibleRow is set, true only if the last row is fully on screen. Example: LastSize
        /// 50, CheckVisibleRow true, last row half shown gives false.
        /// </summary>
        public static bool CheckNextBlock(GridView CurrentView, int LastSize, bool CheckVisibleRow)
        {
            bool mCheckFlag = false;
            if (LastSize != 0)
            {
                if (CheckVisibleRow == true)
                {
                    mCheckFlag = CheckLastRowVisible(CurrentView);
                }
                else
                {
                    mCheckFlag = true;
                }
            }
            return mCheckFlag;
        }

        /// <summary>
        /// Index RowCount - 1 is turned into a row handle for the last visible row. Only
        /// RowVisibleState.Visible counts as visible, so a partially shown row returns false, and
        /// an empty grid also returns false.
        /// </summary>
        public static bool CheckLastRowVisible(GridView CurrentView)
        {
            bool Result = false;
            if (CurrentView.RowCount > 0)
            {
                switch (CurrentView.IsRowVisible(CurrentView.GetVisibleRowHandle(CurrentView.RowCount - 1)))
                {
                    case RowVisibleState.Visible:
                        Result = true;
                        break;
                    case RowVisibleState.Hidden:
                    case RowVisibleState.Partially:
                        Result = false;
                        break;
                }
            }
            return Result;
        }

        #region Exportar el Grid a Excel
        #region Propiedades
        /// <summary>
        /// Built on first access and kept in the static field, so every export shares one dialog
        /// and its settings.
        /// </summary>
        static SaveFileDialog SaveGridDialog
        {
            get
            {
                if (_saveGridDialog == null)
                {
                    _saveGridDialog = new SaveFileDialog();
                    _saveGridDialog.DefaultExt = "*.xls";
                    _saveGridDialog.FileName = "Listado.xls";
                    _saveGridDialog.Filter = "Archivos Excel|*.xls";
                    _saveGridDialog.Title = "Exportar Listado";
                    _saveGridDialog.AutoUpgradeEnabled = true;
                    _saveGridDialog.RestoreDirectory = true;

                }
                return _saveGridDialog;
            }
        }
        #endregion

        #region Métodos
        public static void SaveGrid(GridControl ControlToExport)
        {
            SaveGrid(ControlToExport, string.Empty);
        }
        /// <summary>
        /// A null or empty FileName falls back to "Listado.xls" as the suggested name. The grid is
        /// written only if the user confirms, and it goes to whatever path was chosen in the
        /// dialog.
        /// </summary>
        public static void SaveGrid(GridControl ControlToExport, string FileName)
        {
            SaveGridDialog.FileName = string.IsNullOrEmpty(FileName) ? "Listado.xls" : FileName;
            if (SaveGridDialog.ShowDialog() == DialogResult.OK)
            {
                ControlToExport.ExportToXls(SaveGridDialog.FileName);
            }

        }
        #endregion
        #endregion Exportar el Grid a Excel

        /// <summary>
        /// Wraps the row handle and column in cell tooltip info and shows the given text as a
        /// rounded hint with a beak. Nothing is shown if the grid has no ToolTipController.
        /// </summary>
        public static void ShowGridToolTip(GridControl GControl, GridView GView, GridColumn Column, int RowHandle, string ToolTip)
        {
            CellToolTipInfo CellTooltip = new CellToolTipInfo(RowHandle, Column, null);
            GridToolTipInfo GroupTooltip = new GridToolTipInfo(GView, CellTooltip);
            DevExpress.Utils.ToolTipControllerShowEventArgs e = new DevExpress.Utils.ToolTipControllerShowEventArgs(GControl, GroupTooltip);
            e.Rounded = true;
            e.ShowBeak = true;
            e.ToolTip = ToolTip;
            if (GControl.ToolTipController != null) GControl.ToolTipController.ShowHint(e);

        }

        #region Métodos Utilizados Bindig Table
        /// <summary>
        /// The grid must be bound through a BindingSource, or the cast throws. An empty list shows
        /// an info message and returns false.
        /// </summary>
        public static bool existsRow(GridControl gridControl)
        {
            bool mResult = true;

            if (((BindingSource)gridControl.DataSource).List.Count <= 0)
            {
                CMessageFunctions.ShowInfoMessage(Localization.StringResources.NoPresc, GlobalProperties.STR_MESSAGEBOX_PRETITLE + Localization.StringResources.NoPresc);
                mResult = false;
            }

            return mResult;
        }
        /// <summary>
        /// Exactly one selected row is required; zero or several rows both show the message and
        /// return false.
        /// </summary>
        public static bool existsSelectedRow(GridView grid)
        {
            bool mResult = true;

            if (grid.SelectedRowsCount != 1)
            {
                CMessageFunctions.ShowInfoMessage(Localization.StringResources.NoPrescSelected_O_Demasiadas, GlobalProperties.STR_MESSAGEBOX_PRETITLE + Localization.StringResources.NoPrescSelectedTitle);
                mResult = false;
            }

            return mResult;
        }
        /// <summary>
        /// Same single-selection check for banded views.
        /// </summary>
        public static bool existsSelectedRow(BandedGridView grid)
        {
            bool mResult = true;

            if (grid.SelectedRowsCount != 1)
            {
                CMessageFunctions.ShowInfoMessage(Localization.StringResources.NoPrescSelected_O_Demasiadas, GlobalProperties.STR_MESSAGEBOX_PRETITLE + Localization.StringResources.NoPrescSelectedTitle);
                mResult = false;
            }

            return mResult;
        }
        /// <summary>
        /// Passes with one or more selected rows; only an empty selection shows the message and
        /// returns false.
        /// </summary>
        public static bool existsSelectedRows(GridView grid)
        {
            bool mResult = true;

            if (grid.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowInfoMessage(Localization.StringResources.NoPrescSelected, GlobalProperties.STR_MESSAGEBOX_PRETITLE + Localization.StringResources.NoPrescSelectedTitle);
                mResult = false;
            }

            return mResult;
        }
        /// <summary>
        /// Same at-least-one check for banded views.
        /// </summary>
        public static bool existsSelectedRows(BandedGridView grid)
        {
            bool mResult = true;

            if (grid.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowInfoMessage(Localization.StringResources.NoPrescSelected, GlobalProperties.STR_MESSAGEBOX_PRETITLE + Localization.StringResources.NoPrescSelectedTitle);
                mResult = false;
            }

            return mResult;

        }

        /// <summary>
        /// Se recuperan las prescripciones seleccionadas a partir de los índices del gridview
        /// </summary>
        internal static List<CreditoPrescripcion> GetDataSourceSelectedRows(SessionContext Context, AdvBandedGridView gViewPrescPendientes)
        {
            List<CreditoPrescripcion> lstCreditoPrescripcion = new List<CreditoPrescripcion>();
            try
            {
                // GetSelectedRows gives view row handles. GetDataSourceRowIndex maps each handle
                // to its position in the BindingSource, so sorting or filtering in the view does
                // not change which item is read.
                int[] iSelectedRows = gViewPrescPendientes.GetSelectedRows();
                for (int iIndexSelRow = 0; iIndexSelRow < iSelectedRows.Length; iIndexSelRow++)
                {
                    CreditoPrescripcion objCreditoPrescripcion = new CreditoPrescripcion(Context);
                    objCreditoPrescripcion = (CreditoPrescripcion)((BindingSource)gViewPrescPendientes.GridControl.DataSource)[gViewPrescPendientes.GetDataSourceRowIndex(iSelectedRows[iIndexSelRow])]; 
                    lstCreditoPrescripcion.Add(objCreditoPrescripcion);
                }
            }
            catch (Exception ex)
            {
               // Any exception is logged, and the items gathered before the failure are still
               // returned. The result may therefore be partial or empty, but it is never null.
               CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "GridTools", "GetDataSourceSelectedRows", "Se ha producido un error al intentar obtener las prescripciones seleccionadas", null, ex);
            }
            return lstCreditoPrescripcion;
        }
        #endregion

    }

}
