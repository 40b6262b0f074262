namespace eRGenForms
{
    partial class Frm_CodigosQR
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox gBoxMain;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.Label LblMainSubInfo;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.PictureBox pictMainForm;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private eRGenComponents.TextBoxLector ctrlTextBoxLectorCodigoQR;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblNumCodigosQR;
        private DevExpress.XtraEditors.SimpleButton btnEliminar;
        private System.Windows.Forms.Label lblNumCodigosQRReceta;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_CodigosQR));
            this.gBoxMain = new System.Windows.Forms.GroupBox();
            this.lblNumCodigosQRReceta = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnEliminar = new DevExpress.XtraEditors.SimpleButton();
            this.lblNumCodigosQR = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ctrlTextBoxLectorCodigoQR = new eRGenComponents.TextBoxLector();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.gBoxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // gBoxMain
            // 
            this.gBoxMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gBoxMain.Controls.Add(this.lblNumCodigosQRReceta);
            this.gBoxMain.Controls.Add(this.label4);
            this.gBoxMain.Controls.Add(this.btnEliminar);
            this.gBoxMain.Controls.Add(this.lblNumCodigosQR);
            this.gBoxMain.Controls.Add(this.label1);
            this.gBoxMain.Controls.Add(this.label3);
            this.gBoxMain.Controls.Add(this.ctrlTextBoxLectorCodigoQR);
            this.gBoxMain.Location = new System.Drawing.Point(9, 72);
            this.gBoxMain.Name = "gBoxMain";
            this.gBoxMain.Size = new System.Drawing.Size(427, 121);
            this.gBoxMain.TabIndex = 0;
            this.gBoxMain.TabStop = false;
            // 
            // lblNumCodigosQRReceta
            // 
            this.lblNumCodigosQRReceta.AutoSize = true;
            this.lblNumCodigosQRReceta.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumCodigosQRReceta.Location = new System.Drawing.Point(144, 95);
            this.lblNumCodigosQRReceta.Name = "lblNumCodigosQRReceta";
            this.lblNumCodigosQRReceta.Size = new System.Drawing.Size(13, 13);
            this.lblNumCodigosQRReceta.TabIndex = 73;
            this.lblNumCodigosQRReceta.Text = "0";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(18, 95);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(116, 13);
            this.label4.TabIndex = 72;
            this.label4.Text = "Códigos QR en receta:";
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminar.Image = global::eRGenForms.Properties.Resources.Delete;
            this.btnEliminar.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btnEliminar.Location = new System.Drawing.Point(191, 71);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(146, 31);
            this.btnEliminar.TabIndex = 71;
            this.btnEliminar.Text = "Limpiar QRs leídos";
            this.btnEliminar.ToolTip = "Limpiar Códigos QR leídos";
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // lblNumCodigosQR
            // 
            this.lblNumCodigosQR.AutoSize = true;
            this.lblNumCodigosQR.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumCodigosQR.Location = new System.Drawing.Point(144, 68);
            this.lblNumCodigosQR.Name = "lblNumCodigosQR";
            this.lblNumCodigosQR.Size = new System.Drawing.Size(13, 13);
            this.lblNumCodigosQR.TabIndex = 70;
            this.lblNumCodigosQR.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(97, 13);
            this.label1.TabIndex = 69;
            this.label1.Text = "Códigos QR leídos:";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.label3.Image = global::eRGenForms.Properties.Resources.BarCode;
            this.label3.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Location = new System.Drawing.Point(18, 19);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(123, 23);
            this.label3.TabIndex = 67;
            this.label3.Text = "Código QR:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctrlTextBoxLectorCodigoQR
            // 
            this.ctrlTextBoxLectorCodigoQR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlTextBoxLectorCodigoQR.AutoSelectOnFocus = true;
            this.ctrlTextBoxLectorCodigoQR.BackColor = System.Drawing.Color.DarkSeaGreen;
            this.ctrlTextBoxLectorCodigoQR.CadenaConexion = "";
            this.ctrlTextBoxLectorCodigoQR.CharsToEnsure = 10;
            this.ctrlTextBoxLectorCodigoQR.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.ctrlTextBoxLectorCodigoQR.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.ctrlTextBoxLectorCodigoQR.Location = new System.Drawing.Point(147, 19);
            this.ctrlTextBoxLectorCodigoQR.Name = "ctrlTextBoxLectorCodigoQR";
            this.ctrlTextBoxLectorCodigoQR.ScannerRetard = 150;
            this.ctrlTextBoxLectorCodigoQR.Size = new System.Drawing.Size(190, 23);
            this.ctrlTextBoxLectorCodigoQR.TabIndex = 0;
            this.ctrlTextBoxLectorCodigoQR.ValidarValoresQR = false;
            this.ctrlTextBoxLectorCodigoQR.ValoresQR = null;
            this.ctrlTextBoxLectorCodigoQR.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCodigosQR_KeyDown);
            this.ctrlTextBoxLectorCodigoQR.OnReadedFromScanner += new System.EventHandler(this.ctrlTextBoxLectorCodigoQR_OnReadedFromScanner);
            this.ctrlTextBoxLectorCodigoQR.Validating += new System.ComponentModel.CancelEventHandler(this.ctrlTextBoxLectorCodigoQR_Validating);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(230, 213);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(100, 38);
            this.sBtnAceptar.TabIndex = 1;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.AutoSize = true;
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.CornflowerBlue;
            this.LblMainSubInfo.Location = new System.Drawing.Point(61, 39);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(180, 13);
            this.LblMainSubInfo.TabIndex = 45;
            this.LblMainSubInfo.Text = "Leer los códigos QR a eliminar";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.SteelBlue;
            this.LblMainTitle.Location = new System.Drawing.Point(62, 14);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(137, 19);
            this.LblMainTitle.TabIndex = 44;
            this.LblMainTitle.Text = "Leer códigos QR";
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::eRGenForms.Properties.Resources.x48Index;
            this.pictMainForm.Location = new System.Drawing.Point(9, 8);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 46;
            this.pictMainForm.TabStop = false;
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(336, 213);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(100, 38);
            this.sBtnCancelar.TabIndex = 2;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // Frm_CodigosQR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(448, 277);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.gBoxMain);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 239);
            this.Name = "Frm_CodigosQR";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Lectura de códigos QR";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCodigosQR_KeyDown);
            this.gBoxMain.ResumeLayout(false);
            this.gBoxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
