using System;
using System.Windows.Forms;
using System.Runtime.ConstrainedExecution;
using Minetra.eRGenCommons;

namespace Minetra.eRGenCommons.Log
{
    public enum RegisterType
    {
        Request,
        Response,
        Farmatic,
        AppLogs,
        Robot,
        /// <summary>
        /// Registro en pantalla que se guarda al cerrar (RTF).
        /// </summary>
        Manual,
        /// <summary>
        /// Documento que el programa escribe por sí solo, como el XML de ventas devuelto al anfitrión.
        /// </summary>
        Automatica
    }
}

namespace valsaVia.Log
{
    /// <summary>
    /// Its members must keep the same order as the Minetra.eRGenCommons.Log enum, so casts between
    /// the two keep their meaning.
    /// </summary>
    [Obsolete("Este enumerado está obsoleto, usar en su lugar el de Minetra.eRGenCommons.Log")]
    public enum RegisterType
    {
        Request,
        Response,
        Farmatic,
        AppLogs,
        Robot,
        /// <summary>
        /// Registro en pantalla que se guarda al cerrar (RTF).
        /// </summary>
        Manual,
        /// <summary>
        /// Documento que el programa escribe por sí solo, como el XML de ventas devuelto al anfitrión.
        /// </summary>
        Automatica
    }
}
