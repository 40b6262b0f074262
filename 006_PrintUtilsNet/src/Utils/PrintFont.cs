/*
 * Holds one string to print and its formatting: font name, size, format, effect, colour,
 * alignment, width and a readjust switch. It is a plain property bag with no behaviour of its own.
 */
using System.Drawing.Imaging;
using System.Drawing.Printing;


namespace PrintUtilsNet.Utils
{
    public class PrintFont
    {
        //SECCION DE PROPIEDADES
        private string _fontName = "Arial";
        public string FontName
        {
            get { return _fontName; }
            set { _fontName = value; }
        }

        private int _fontSize = 9;
        public int FontSize
        {
            get { return _fontSize; }
            set { _fontSize = value; }
        }

        private string _fontFormat = "Normal";
        public string FontFormat
        {
            get { return _fontFormat; }
            set { _fontFormat = value; }
        }

        /// <summary>
        /// Effect, colour and text start as empty strings, not null.
        /// </summary>
        private string _fontEfect = "";
        public string FontEfect
        {
            get { return _fontEfect; }
            set { _fontEfect = value; }
        }

        private string _fontColor = "";
        public string FontColor
        {
            get { return _fontColor; }
            set { _fontColor = value; }
        }

        private string _stringPrint = "";
        public string StringPrint
        {
            get { return _stringPrint; }
            set { _stringPrint = value; }
        }

        private string _alineacion = "L";
        public string Alineacion
        {
            get { return _alineacion; }
            set { _alineacion = value; }
        }

        /// <summary>
        /// Has no initializer, so a new instance has width 0.
        /// </summary>
        private int _width;
        /// <summary>
        /// Ancho de la fuente para imprimir el documento
        /// </summary>
        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }
        /// <summary>
        /// True by default; nothing in this class reads it.
        /// </summary>
        private bool _reajustar = true;
        public bool Reajustar
        {
            get { return _reajustar; }
            set { _reajustar = value; }
        }

    }
}
