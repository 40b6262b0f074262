namespace PrintUtilsNet.winspool
{
    /// <summary>
    /// Envía archivos a la impresora tal cual, sin pasar por el controlador (impresión RAW).
    /// </summary>
    public class CRawPrinterHelper
    {
        /// <summary>
        /// Envía el contenido del archivo sin modificar a la cola de la impresora. Devuelve true si
        /// la cola aceptó el trabajo.
        /// </summary>
        public static bool SendFileToPrinter(string szPrinterName, string szFileName)
        {
            string Salida;
            return PrinterTools.EjecutarOrden("lp", "-d \"" + szPrinterName + "\" -o raw \"" + szFileName + "\"", out Salida) == 0;
        }
    }
}
