/*
 * Builds a fixed dialog with a logo, a title, and the assembly name and version read from
 * CUtilReceta; its only button closes it with OK on Enter or Escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using qualeRex.Classes;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Ventana "Acerca de": nombre y versión del módulo de receta electrónica.
    /// </summary>
    public class FrmAbout : Form
    {
        #region Controles
        private PictureBox picLogo;
        private Label lblTitulo;
        private Label lblVersion;
        private Button btnCerrar;
        #endregion

        #region Constructor

        public FrmAbout()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.picLogo = new PictureBox();
            this.lblTitulo = new Label();
            this.lblVersion = new Label();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            this.picLogo.Image = global::qualeRex.Properties.Resources.x48Receta;
            this.picLogo.Location = new Point(12, 12);
            this.picLogo.Size = new Size(48, 48);
            this.lblTitulo.Font = new Font(this.Font.FontFamily, 11F, FontStyle.Bold);
            this.lblTitulo.Location = new Point(72, 14);
            this.lblTitulo.Size = new Size(300, 20);
            this.lblTitulo.Text = "Receta Electrónica - Dispensación";
            this.lblVersion.Location = new Point(72, 40);
            this.lblVersion.Size = new Size(300, 36);
            this.lblVersion.Text = CUtilReceta.AssemblyName + "\nVersión " + CUtilReceta.AssemblyVersion;
            this.btnCerrar.DialogResult = DialogResult.OK;
            this.btnCerrar.Location = new Point(297, 84);
            this.btnCerrar.Size = new Size(75, 25);
            this.btnCerrar.Text = "&Cerrar";
            this.AcceptButton = this.btnCerrar;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(384, 120);
            this.Controls.AddRange(new Control[] { this.picLogo, this.lblTitulo, this.lblVersion, this.btnCerrar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAbout";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Acerca de...";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
