/*
 * Builds a fixed dialog telling the user to contact their pharmacy program's support and where to
 * find the error report; its single button closes with OK on Enter or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Ventana de contacto: a quién dirigirse con dudas o incidencias del módulo.
    /// </summary>
    public class FrmContacto : Form
    {
        #region Controles
        private Label lblContacto;
        private Button btnCerrar;
        #endregion

        #region Constructor

        public FrmContacto()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblContacto = new Label();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            this.lblContacto.Location = new Point(12, 12);
            this.lblContacto.Size = new Size(360, 64);
            this.lblContacto.Text = "Para consultas o incidencias con la receta electrónica, póngase en contacto con el servicio de " +
                                    "soporte de su programa de gestión de farmacia.\n\nPuede adjuntar el informe de errores " +
                                    "(menú Opciones > Informe de Errores).";
            this.btnCerrar.DialogResult = DialogResult.OK;
            this.btnCerrar.Location = new Point(297, 84);
            this.btnCerrar.Size = new Size(75, 25);
            this.btnCerrar.Text = "&Cerrar";
            this.AcceptButton = this.btnCerrar;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(384, 120);
            this.Controls.AddRange(new Control[] { this.lblContacto, this.btnCerrar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmContacto";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Contacto";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
