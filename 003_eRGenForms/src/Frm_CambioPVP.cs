/*
 * Modal price dialog: shows the previous PVP, lets the user type a new one in es-ES format and, on
 * acceptance, validates it as a positive decimal and exposes it through PVP and UpdateBBDD. The
 * constructor only displays the incoming price, and ShowCheck is read once at Load to decide
 * whether the database checkbox appears. Accepting sets DialogResult.Yes, stores the parsed value
 * and the checkbox state, then closes. The cancel paths close without touching PVP. The text box
 * filter turns period keys into commas so the es-ES parse accepts either separator.
 */
using System;

using System.Windows.Forms;
using DevExpress.XtraEditors;

using eRGenFunctions;
using System.Globalization;

namespace eRGenForms
{
    public class Frm_CambioPVP : Form
    {
        private System.ComponentModel.IContainer components = null;
        private SimpleButton BAceptar;
        private SimpleButton BCancelar;
        private Label label1;
        private Label LAnteriorPVP;
        private Label label3;
        private PanelControl panelControl1;
        private Label LblMainSubInfo;
        private Label LblMainTitle;
        private PictureBox pictMainForm;
        private TextBox txtBoxNuevoPvp;
        private CheckEdit checkEditUpdateBBDD;

        /// <summary>
        /// Stays 0 until Aceptar succeeds; the price passed to the constructor is shown on screen
        /// but not stored here.
        /// </summary>
        private decimal _pVP = 0;
        private bool _showCheck = false;
        private bool _updateBBDD = false;

        public Frm_CambioPVP(string CNMedicamento, decimal PVP)
        {
            InitializeComponent();

            this.CNMedicamento = CNMedicamento;

            // es-ES uses a dot for thousands and a comma for decimals, so 1234.5m displays as
            // "1.234,50 €".
            LAnteriorPVP.Text = PVP.ToString("#,##0.00 €", CultureInfo.CreateSpecificCulture("es-ES"));
            // Same format without the symbol, e.g. "1.234,50", which is the text ValidarPvp later
            // parses back with the same culture.
            txtBoxNuevoPvp.Text = PVP.ToString("#,##0.00", CultureInfo.CreateSpecificCulture("es-ES"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.BAceptar = new SimpleButton();
            this.BCancelar = new SimpleButton();
            this.label1 = new Label();
            this.LAnteriorPVP = new Label();
            this.label3 = new Label();
            this.panelControl1 = new PanelControl();
            this.txtBoxNuevoPvp = new TextBox();
            this.LblMainSubInfo = new Label();
            this.LblMainTitle = new Label();
            this.pictMainForm = new PictureBox();
            this.checkEditUpdateBBDD = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateBBDD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // BAceptar
            // 
            this.BAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            this.BAceptar.Location = new System.Drawing.Point(132, 166);
            this.BAceptar.Name = "BAceptar";
            this.BAceptar.Size = new System.Drawing.Size(75, 23);
            this.BAceptar.TabIndex = 3;
            this.BAceptar.Text = "&Aceptar";
            this.BAceptar.ToolTip = "Aceptar el nuevo PVP y salir";
            this.BAceptar.Click += new EventHandler(this.BAceptar_Click);
            // 
            // BCancelar
            // 
            this.BCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BCancelar.DialogResult = DialogResult.Cancel;
            this.BCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            this.BCancelar.Location = new System.Drawing.Point(213, 166);
            this.BCancelar.Name = "BCancelar";
            this.BCancelar.Size = new System.Drawing.Size(75, 23);
            this.BCancelar.TabIndex = 4;
            this.BCancelar.Text = "&Cancelar";
            this.BCancelar.ToolTip = "Cancelar y salir sin asignar un nuevo PVP";
            this.BCancelar.Click += new EventHandler(this.BCancelar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "PVP Anterior:";
            // 
            // LAnteriorPVP
            // 
            this.LAnteriorPVP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LAnteriorPVP.Location = new System.Drawing.Point(105, 16);
            this.LAnteriorPVP.Name = "LAnteriorPVP";
            this.LAnteriorPVP.Size = new System.Drawing.Size(140, 13);
            this.LAnteriorPVP.TabIndex = 4;
            this.LAnteriorPVP.Text = "0,00 €";
            this.LAnteriorPVP.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(22, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 14);
            this.label3.TabIndex = 5;
            this.label3.Text = "&Nuevo PVP:";
            // 
            // panelControl1
            // 
            this.panelControl1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
            this.panelControl1.Controls.Add(this.checkEditUpdateBBDD);
            this.panelControl1.Controls.Add(this.txtBoxNuevoPvp);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Controls.Add(this.LAnteriorPVP);
            this.panelControl1.Location = new System.Drawing.Point(36, 66);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(252, 94);
            this.panelControl1.TabIndex = 2;
            this.panelControl1.Text = "panelControl1";
            // 
            // txtBoxNuevoPvp
            // 
            this.txtBoxNuevoPvp.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.txtBoxNuevoPvp.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxNuevoPvp.ForeColor = System.Drawing.Color.Red;
            this.txtBoxNuevoPvp.Location = new System.Drawing.Point(105, 40);
            this.txtBoxNuevoPvp.MaxLength = 9;
            this.txtBoxNuevoPvp.Name = "txtBoxNuevoPvp";
            this.txtBoxNuevoPvp.Size = new System.Drawing.Size(140, 22);
            this.txtBoxNuevoPvp.TabIndex = 2;
            this.txtBoxNuevoPvp.Text = "0,00";
            this.txtBoxNuevoPvp.TextAlign = HorizontalAlignment.Right;
            this.txtBoxNuevoPvp.KeyDown += new KeyEventHandler(this.txtBoxNuevoPvp_KeyDown);
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.AutoSize = true;
            this.LblMainSubInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(70, 41);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(128, 13);
            this.LblMainSubInfo.TabIndex = 1;
            this.LblMainSubInfo.Text = "Inserte un nuevo PVP";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(65, 15);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(181, 19);
            this.LblMainTitle.TabIndex = 0;
            this.LblMainTitle.Text = "Asignar un nuevo PVP";
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::eRGenForms.Properties.Resources.x48Money2;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 21;
            this.pictMainForm.TabStop = false;
            // 
            // checkEditUpdateBBDD
            // 
            this.checkEditUpdateBBDD.Location = new System.Drawing.Point(76, 68);
            this.checkEditUpdateBBDD.Name = "checkEditUpdateBBDD";
            this.checkEditUpdateBBDD.Properties.Caption = "Actualizar en Base de Datos";
            this.checkEditUpdateBBDD.Size = new System.Drawing.Size(169, 18);
            this.checkEditUpdateBBDD.TabIndex = 22;
            // 
            // Frm_CambioPVP
            // 
            this.AcceptButton = this.BAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.BCancelar;
            this.ClientSize = new System.Drawing.Size(300, 201);
            this.ControlBox = false;
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.BCancelar);
            this.Controls.Add(this.BAceptar);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_CambioPVP";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "eReceta - Cambio de PVP";
            this.Load += new EventHandler(this.Frm_CambioPVP_Load);
            this.Shown += new EventHandler(this.Frm_CambioPVP_Shown);
            this.KeyDown += new KeyEventHandler(this.Frm_CambioPVP_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUpdateBBDD.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Definición de Propiedades

        /// <summary>
        /// Write-only; it only changes the subtitle label, so the value itself is not kept.
        /// </summary>
        public string CNMedicamento
        {
            set
            {
                LblMainSubInfo.Text = "Cambio de PVP para: " + value;
            }
        }

        public decimal PVP
        {
            get
            {
                return (_pVP);
            }
            set
            {
                _pVP = value;
            }
        }

        public bool ShowCheck
        {
            get
            {
                return (_showCheck);
            }
            set
            {
                _showCheck = value;
            }
        }

        /// <summary>
        /// Read-only: false unless the dialog was accepted with the checkbox ticked.
        /// </summary>
        public bool UpdateBBDD
        {
            get
            {
                return (_updateBBDD);
            }
        }

        #endregion

        #region Funciones de Eventos Llamados desde los Controles

        private void Frm_CambioPVP_Shown(object sender, EventArgs e)
        {
            txtBoxNuevoPvp.SelectAll();
            txtBoxNuevoPvp.Focus();
        }

        /// <summary>
        /// KeyPreview is true, so these shortcuts fire wherever focus is; F10 goes through the same
        /// validation as the Aceptar button.
        /// </summary>
        private void Frm_CambioPVP_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                BAceptar_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                BCancelar_Click(sender, null);
            }
        }

        private void Aceptar()
        {
            if (!ValidarPvp())
            {
                return;
            }

            DialogResult = DialogResult.Yes;
            // Same culture as the TryParse in ValidarPvp, which has just succeeded on this text.
            PVP = Convert.ToDecimal(txtBoxNuevoPvp.Text, CultureInfo.CreateSpecificCulture("es-ES"));
            _updateBBDD = checkEditUpdateBBDD.Checked;

            Close();
        }
        
        private void Cancelar()
        {
            DialogResult = DialogResult.No;

            Close();
        }

        private void BAceptar_Click(object sender, EventArgs e)
        {
            Aceptar();
        }

        private void BCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Allowed keys are digits, keypad digits, arrows, Back, Delete, Tab and comma; any other
        /// key has its character suppressed. Navigation keys pass through unchanged. Typing 1, 2,
        /// period, 5 leaves "12,5" in the box.
        /// </summary>
        private void txtBoxNuevoPvp_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Back ||
                e.KeyValue == (int)Keys.Left || e.KeyValue == (int)Keys.Up ||
                e.KeyValue == (int)Keys.Right || e.KeyValue == (int)Keys.Down ||
                e.KeyValue == (int)Keys.Delete || e.KeyValue == (int)Keys.Oemcomma ||
                e.KeyValue == (int)Keys.Tab ||
                (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9) ||
                (e.KeyValue >= (int)Keys.NumPad0 && e.KeyValue <= (int)Keys.NumPad9) ||
                e.KeyValue == (int)Keys.Decimal || e.KeyValue == (int)Keys.OemPeriod)
            {

            }
            else
            {
                e.SuppressKeyPress = true;
            }

            if (e.KeyValue == (int)Keys.Decimal || e.KeyValue == (int)Keys.OemPeriod)
            {
                e.SuppressKeyPress = true;
                // Period and numeric-keypad decimal keys are swallowed and a comma is typed in their
                // place, so whichever separator is typed, the text stays parseable as es-ES, where
                // the comma is the decimal mark.
                txtBoxNuevoPvp.SelectedText = ",";
            }
        }

        #endregion

        #region Funciones Privadas de Apoyo

        /// <summary>
        /// Three checks in order: not empty, parseable as es-ES with NumberStyles.Number (so
        /// "1.234,50" gives 1234.50), and greater than zero. Each failure shows an alert, returns
        /// focus to the box and returns false, so the dialog stays open. The designer default
        /// "0,00" fails the third check.
        /// </summary>
        private bool ValidarPvp()
        {
            decimal tmpDecimal = 0;

            if (string.IsNullOrEmpty(txtBoxNuevoPvp.Text))
            {
                CMessageFunctions.ShowAlertMessage("El campo nuevo PVP está vacío.\nPor favor, introduzca un PVP en este campo.",
                                                   "PVP Vacío",
                                                   this);
                txtBoxNuevoPvp.Focus();
                return (false);
            }

            if (!decimal.TryParse(txtBoxNuevoPvp.Text,
                                  NumberStyles.Number,
                                  CultureInfo.CreateSpecificCulture("es-ES"),
                                  out tmpDecimal))
            {
                CMessageFunctions.ShowAlertMessage("El campo nuevo PVP no es correcto.\nEl valor introducido no es numérico.",
                                                   "PVP Incorrecto",
                                                   this);
                txtBoxNuevoPvp.Focus();
                return (false);
            }

            if (tmpDecimal <= 0)
            {
                CMessageFunctions.ShowAlertMessage("El campo nuevo PVP no es correcto.\nNo se pueden introducir valores menores\no iguales a cero.",
                                                   "PVP Incorrecto",
                                                   this);
                txtBoxNuevoPvp.Focus();
                return (false);
            }

            return (true);
        }
        
        #endregion

        /// <summary>
        /// ShowCheck must be set before the form is shown, because it is only read here.
        /// </summary>
        private void Frm_CambioPVP_Load(object sender, EventArgs e)
        {
            checkEditUpdateBBDD.Visible = _showCheck;
        }
    }
}
