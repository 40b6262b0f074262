/*
 * Appends lines of alert text to a RichTextBox, choosing bold for headers and regular style
 * otherwise, together with a colour. The public static colours are shared by all callers and can
 * be reassigned at run time.
 */
using System.Drawing;
using System.Windows.Forms;

namespace qualeRex.Classes
{
    public static class RtfManager
    {
        #region Variables

        public static Color ColorWarning = Color.DarkOrange;
        public static Color ColorError = Color.DarkRed;

        #endregion

        #region Methods

        public static void printAlerta( RichTextBox current, string texto, bool header )
        {       
            // Keeps whatever colour the selection already has.
            printAlerta( current, texto, header, current.SelectionColor );
        }

        /// <summary>
        /// Font and colour are set on the current selection before the text is appended. The new
        /// Font keeps the selection's family and size. A header is started on a new line by
        /// prefixing "\n".
        /// </summary>
        public static void printAlerta( RichTextBox current, string texto, bool header, Color color )
        {
            if ( header )
            {
                current.SelectionFont = new Font( current.SelectionFont.FontFamily , current.SelectionFont.Size , FontStyle.Bold );
            }
            else
            {
                current.SelectionFont = new Font( current.SelectionFont.FontFamily , current.SelectionFont.Size , FontStyle.Regular );
            }

            current.SelectionColor = color;
            current.AppendText( ( header ? "\n" + texto : texto ) );
        }

        #endregion
    }
}
