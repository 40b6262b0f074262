using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace eRGenForms.Clases
{
    /// <summary>
    /// Funciones de selección de filas sobre las rejillas (GridView) de DevExpress: pasar a la fila
    /// siguiente o anterior y seleccionar una fila concreta, dejando el foco en la columna indicada.
    /// </summary>
    public static class XtraGridUtils
    {
        #region Métodos públicos
        /// <summary>
        /// Selecciona la fila visible siguiente a la enfocada. En la última fila se queda en ella.
        /// </summary>
        /// <param name="View">Rejilla sobre la que se trabaja</param>
        /// <param name="ColumnName">Nombre (Name) de la columna que recibe el foco; vacío para no cambiarla</param>
        /// <param name="ShowEditor">Indica si se abre el editor de la celda enfocada</param>
        public static void SelectNextRow(GridView View, string ColumnName, bool ShowEditor = true)
        {
            SelectRelativeRow(View, ColumnName, ShowEditor, 1);
        }

        /// <summary>
        /// Selecciona la fila visible anterior a la enfocada. En la primera fila se queda en ella.
        /// </summary>
        /// <param name="View">Rejilla sobre la que se trabaja</param>
        /// <param name="ColumnName">Nombre (Name) de la columna que recibe el foco; vacío para no cambiarla</param>
        /// <param name="ShowEditor">Indica si se abre el editor de la celda enfocada</param>
        public static void SelectPreviewRow(GridView View, string ColumnName, bool ShowEditor = true)
        {
            SelectRelativeRow(View, ColumnName, ShowEditor, -1);
        }

        /// <summary>
        /// Enfoca y selecciona (sola) la fila indicada, la hace visible y pone el foco en la columna indicada.
        /// Un manejador de fila no válido no cambia nada.
        /// </summary>
        /// <param name="View">Rejilla sobre la que se trabaja</param>
        /// <param name="RowHandle">Manejador de la fila a seleccionar</param>
        /// <param name="ColumnName">Nombre (Name) de la columna que recibe el foco; vacío para no cambiarla</param>
        /// <param name="ShowEditor">Indica si se abre el editor de la celda enfocada</param>
        public static void SelectRowByHandle(GridView View, int RowHandle, string ColumnName, bool ShowEditor = false)
        {
            if (View == null || !View.IsValidRowHandle(RowHandle))
            {
                return;
            }

            View.ClearSelection();
            View.FocusedRowHandle = RowHandle;
            View.SelectRow(RowHandle);
            View.MakeRowVisible(RowHandle, false);

            if (!string.IsNullOrEmpty(ColumnName))
            {
                GridColumn Columna = View.Columns.ColumnByName(ColumnName);
                if (Columna != null)
                {
                    View.FocusedColumn = Columna;
                    if (ShowEditor)
                    {
                        View.ShowEditor();
                    }
                }
            }
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Selecciona la fila visible que está a Desplazamiento filas de la enfocada, sin salirse de la rejilla.
        /// Si no hay fila enfocada (p.ej. la fila de filtro) se toma la primera.
        /// </summary>
        private static void SelectRelativeRow(GridView View, string ColumnName, bool ShowEditor, int Desplazamiento)
        {
            if (View == null || View.RowCount <= 0)
            {
                return;
            }

            int Indice = -1;
            for (int I = 0; I < View.RowCount; I++)
            {
                if (View.GetVisibleRowHandle(I) == View.FocusedRowHandle)
                {
                    Indice = I;
                    break;
                }
            }

            int Nuevo = (Indice < 0) ? 0 : Indice + Desplazamiento;
            if (Nuevo < 0)
            {
                Nuevo = 0;
            }
            else if (Nuevo >= View.RowCount)
            {
                Nuevo = View.RowCount - 1;
            }

            SelectRowByHandle(View, View.GetVisibleRowHandle(Nuevo), ColumnName, ShowEditor);
        }
        #endregion
    }
}
