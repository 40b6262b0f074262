/*
 * Collects the tax ID of the person picking up a psychotropic, for the prescription book. The text
 * box upper-cases input and holds at most 9 characters. Accept closes with OK only after
 * CValidaciones.IsValidNIF passes, while Cancel closes without any check; callers read NIF after
 * OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Pide el NIF de quien recoge un psicótropo, para el libro recetario. Acepta solo un NIF
    /// válido (DialogResult.OK); cancelar deja la dispensación sin validar.
    /// </summary>
    public class FrmSolicitarDNILibroRecet : Form
    {
        #region Controles
        private Label lblMensaje;
        private TextBox txtBoxNIF;
        private Button btnAceptar;
        private Button btnCancelar;
        #endregion

        #region Constructor

        public FrmSolicitarDNILibroRecet()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblMensaje = new Label();
            this.txtBoxNIF = new TextBox();
            this.btnAceptar = new Button();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblMensaje.Location = new Point(12, 12);
            this.lblMensaje.Size = new Size(300, 32);
            this.lblMensaje.Text = "El medicamento es un psicótropo. Introduzca el NIF de la persona que lo recoge:";
            this.txtBoxNIF.CharacterCasing = CharacterCasing.Upper;
            this.txtBoxNIF.Location = new Point(12, 50);
            this.txtBoxNIF.MaxLength = 9;
            this.txtBoxNIF.Name = "txtBoxNIF";
            this.txtBoxNIF.Size = new Size(150, 20);
            this.btnAceptar.Location = new Point(156, 84);
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(237, 84);
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "&Cancelar";
            this.AcceptButton = this.btnAceptar;
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(324, 120);
            this.Controls.AddRange(new Control[] { this.lblMensaje, this.txtBoxNIF, this.btnAceptar, this.btnCancelar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSolicitarDNILibroRecet";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "eReceta - NIF del libro recetario";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// NIF introducido.
        /// </summary>
        public string NIF
        {
            // Trimmed, so surrounding spaces neither fail the check nor reach the caller.
            get { return txtBoxNIF.Text.Trim(); }
        }

        #endregion

        #region Eventos

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            // On an invalid value the alert is shown, the text is selected and focused for
            // retyping, and the dialog stays open.
            if (!CValidaciones.IsValidNIF(NIF))
            {
                CMessageFunctions.ShowAlertMessage("El NIF introducido no es válido.\n\nPor favor, revíselo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "NIF no válido", this);
                txtBoxNIF.SelectAll();
                txtBoxNIF.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
