using System;
using System.Collections.Generic;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Detalle de la hoja de dispensación: títulos y anchos de columna y las líneas, cada una una
    /// lista de celdas en el orden de las columnas.
    /// </summary>
    public class InformeDCPDetalle
    {
        #region Propiedades
        /// <summary>
        /// Tamaño de letra de la tabla de detalle.
        /// </summary>
        public int DetailFontSize { get; set; } = 10;

        /// <summary>
        /// Si es true, la tabla ocupa todo el alto del área de detalle.
        /// </summary>
        public bool AdjustHeight { get; set; }

        /// <summary>
        /// Columnas con título, alineaciones y ancho; si hay alguna, se usan en lugar de DetalleColumnas.
        /// </summary>
        public List<InformeColumnDetails> ExtendedColumnDetails { get; set; } = new List<InformeColumnDetails>();

        /// <summary>
        /// Títulos de columna sencillos.
        /// </summary>
        public List<string> DetalleColumnas { get; set; } = new List<string>();

        /// <summary>
        /// Ancho en píxeles de cada columna; -1 deja la columna sin ancho.
        /// </summary>
        public List<int> ColumnWidth { get; set; } = new List<int>();

        /// <summary>
        /// Líneas del detalle.
        /// </summary>
        public List<List<string>> DetalleLineas { get; set; } = new List<List<string>>();
        #endregion
    }
}
