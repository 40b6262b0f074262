using System;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Columna del detalle de la hoja de dispensación: título, alineación del título y de las
    /// celdas, y ancho en píxeles (-1 sin ancho).
    /// </summary>
    public class InformeColumnDetails
    {
        #region Propiedades
        public string Header { get; set; }
        public CellAlignment HeaderHorizAlign { get; set; } = CellAlignment.Left;
        public CellAlignment RowHorizAlign { get; set; } = CellAlignment.Left;
        public int Width { get; set; } = -1;
        #endregion
    }
}
