using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace qualeRex.Components
{
    /// <summary>
    /// RichTextBox que sabe imprimir su texto por páginas.
    /// </summary>
    public class CRichTextBoxPrint : RichTextBox
    {
        /// <summary>
        /// Imprime en la página los caracteres desde charFrom hasta charTo que caben en sus
        /// márgenes y devuelve el índice del primer carácter que no ha cabido (charTo si cupieron
        /// todos).
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            if (charFrom >= charTo)
                return charTo;

            string texto = this.Text.Substring(charFrom, charTo - charFrom);
            RectangleF area = e.MarginBounds;
            int caracteres;
            int lineas;

            using (StringFormat formato = new StringFormat(StringFormatFlags.LineLimit))
            {
                e.Graphics.MeasureString(texto, this.Font, area.Size, formato, out caracteres, out lineas);
                e.Graphics.DrawString(texto.Substring(0, caracteres), this.Font, Brushes.Black, area, formato);
            }

            // Una página en la que no cabe nada avanzaría siempre al mismo índice.
            return charFrom + Math.Max(caracteres, 1);
        }
    }
}
