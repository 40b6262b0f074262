using System;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Enumerado para poder indicar la alineación de las celdas en el informe
    /// </summary>
    public enum CellAlignment
    {
        /// <summary>
        /// Alineación hacia la izquierda
        /// </summary>
        Left,
        /// <summary>
        /// Alineación hacia la derecha
        /// </summary>
        Right,
        /// <summary>
        /// Alineación en el centro
        /// </summary>
        Center,
        /// <summary>
        /// Alineación justificada
        /// </summary>
        Justify,
        /// <summary>
        /// Alineación en base a un caracter
        /// </summary>
        Char
    }
}
