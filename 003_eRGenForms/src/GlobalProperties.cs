/*
 * Gathers shared UI settings as public static fields: colours for scanner focus, reading errors,
 * medicine info and counters, plus a scanner delay, message texts, default file paths and export
 * formats. None are readonly or const, so any code can reassign them and later readers see the new
 * value.
 */
using valsaVia;
namespace eRGenForms
{
    public class GlobalProperties
    {
        public static System.Drawing.Color LECTOR_FOCUSED_COLOR = System.Drawing.Color.DarkSeaGreen;
        public static System.Drawing.Color LECTOR_READING_ERROR_COLOR = System.Drawing.Color.Tomato;
        public static int LECTOR_SCANNER_DELAY = 150;
        public static string STR_MESSAGEBOX_PRETITLE = "eReceta - ";
        public static string STR_NOINFO_TEXT = "---";
        /// <summary>
        /// Relative paths resolve against the current working directory, not necessarily the
        /// executable's folder.
        /// </summary>
        public static string PATH_DEFAULT_PRINTER_FILE = @".\eRPrinter.txt";
        public static string PATH_DEFAULT_XMLCONFIG_FILE = @".\eRConfig.xml";

        /// <summary>
        /// Nested, so callers name it GlobalProperties.ExportType.
        /// </summary>
        public enum ExportType
        {
            Excel,
            ExcelHtml,
            Pdf
        }

        public static System.Drawing.Color COLOR_INFO_MEDICINE_TEXT = System.Drawing.Color.Navy;
        public static System.Drawing.Color COLOR_INFO_MEDICINE_ERROR = System.Drawing.Color.DarkRed;

        public static System.Drawing.Color COLOR_CONTADOR_ALL_READY = System.Drawing.Color.DarkCyan;
        public static System.Drawing.Color COLOR_CONTADOR_NOT_READY = System.Drawing.Color.DarkRed;
        public static System.Drawing.Color COLOR_TEXTO_ERROR = System.Drawing.Color.Red;
        public static System.Drawing.Color COLOR_TEXTO_NOERROR = System.Drawing.Color.Navy;
    }
}
