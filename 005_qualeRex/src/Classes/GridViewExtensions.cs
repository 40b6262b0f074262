using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using eRGenForms.Clases;

namespace qualeRex.Classes
{
    /// <summary>
    /// Selección de filas de las parrillas por valor.
    /// </summary>
    public static class GridViewExtensions
    {
        /// <summary>
        /// Selecciona la primera fila visible cuya celda en la columna indicada (por su Name), o en
        /// el campo indicado, vale lo mismo que valor, y deja el foco en esa columna. Si ninguna
        /// coincide no cambia nada.
        /// </summary>
        public static void SelectRowByValue(this GridView view, object valor, string columnName, string campo = null)
        {
            GridColumn columna = view.Columns.ColumnByName(columnName);
            if (columna == null)
                return;

            for (int i = 0; i < view.RowCount; i++)
            {
                int handle = view.GetVisibleRowHandle(i);
                if (Equals(view.GetRowCellValue(handle, campo ?? columna.FieldName), valor))
                {
                    XtraGridUtils.SelectRowByHandle(view, handle, columnName);
                    return;
                }
            }
        }
    }
}
