/*
 * Builds a question dialog in code whose buttons show texts from the caller and return Yes, No and
 * Cancel in that order. The constructor limits the button count to what both arrays allow and
 * lines the buttons up against the right edge. It then picks the default and cancel buttons from
 * the arguments, and IconoDe chooses the system icon for the message type.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eRGenFunctions.Formularios;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Pregunta con dos o tres botones de texto propio. El primer botón devuelve
    /// DialogResult.Yes, el segundo No y el tercero Cancel.
    /// </summary>
    public class FrmAskingHTA : Form
    {
        #region Controles
        private PictureBox picIcono;
        private Label lblMensaje;
        private Button[] botones;
        #endregion

        #region Constructor

        public FrmAskingHTA(string mensaje, string titulo, ExtMessageBox.MessageType tipo, int numeroBotones, MessageBoxDefaultButton botonPorDefecto, string[] textosBotones)
        {
            // Position in this array fixes each button's result, so the caller's texts must be
            // given in Yes, No, Cancel order.
            DialogResult[] resultados = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
            // Takes the smallest of the requested count, the texts supplied and the three results,
            // so no index runs past either array; asking for 5 buttons with two texts gives n = 2.
            int n = Math.Min(Math.Min(numeroBotones, textosBotones.Length), resultados.Length);

            this.SuspendLayout();
            this.picIcono = new PictureBox();
            this.picIcono.Location = new Point(12, 12);
            this.picIcono.Size = new Size(32, 32);
            this.picIcono.Image = IconoDe(tipo).ToBitmap();
            this.lblMensaje = new Label();
            this.lblMensaje.Location = new Point(56, 12);
            this.lblMensaje.Size = new Size(360, 80);
            this.lblMensaje.Text = mensaje;
            this.Controls.Add(this.picIcono);
            this.Controls.Add(this.lblMensaje);

            this.botones = new Button[n];
            for (int i = 0; i < n; i++)
            {
                Button boton = new Button();
                boton.DialogResult = resultados[i];
                boton.Text = textosBotones[i];
                boton.Size = new Size(90, 25);
                // Buttons are placed from the right in 96-pixel steps (90 wide plus a 6-pixel
                // gap): with n = 2 they sit at x = 236 and x = 332, so the last one ends at 422,
                // inside the 430-wide client area.
                boton.Location = new Point(428 - (n - i) * 96, 100);
                this.botones[i] = boton;
                this.Controls.Add(boton);
            }

            // Turns the default-button enum into an index, with Button1 or any other value giving
            // 0; if it names a button that was not created, such as Button3 with two buttons, no
            // accept button is set.
            int porDefecto = botonPorDefecto == MessageBoxDefaultButton.Button3 ? 2 : (botonPorDefecto == MessageBoxDefaultButton.Button2 ? 1 : 0);
            if (porDefecto < n)
                this.AcceptButton = this.botones[porDefecto];
            // Escape is bound to the last button only when all three exist, so it returns Cancel;
            // with fewer buttons no cancel button is set.
            if (n == resultados.Length)
                this.CancelButton = this.botones[n - 1];

            this.ClientSize = new Size(430, 136);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAskingHTA";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = titulo;
            this.ResumeLayout(false);

            // Focus is set after layout so the default button starts focused and Enter or Space
            // acts on it.
            if (porDefecto < n)
                this.ActiveControl = this.botones[porDefecto];
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Error and ErrorNotification share the error icon, and any type not listed falls back to
        /// Information.
        /// </summary>
        private static Icon IconoDe(ExtMessageBox.MessageType tipo)
        {
            switch (tipo)
            {
                case ExtMessageBox.MessageType.Question: return SystemIcons.Question;
                case ExtMessageBox.MessageType.Warning: return SystemIcons.Warning;
                case ExtMessageBox.MessageType.Error:
                case ExtMessageBox.MessageType.ErrorNotification: return SystemIcons.Error;
                default: return SystemIcons.Information;
            }
        }

        #endregion
    }
}
