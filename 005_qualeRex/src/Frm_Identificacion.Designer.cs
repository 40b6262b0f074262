namespace qualeRex
{
    partial class Frm_Identificacion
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Identificacion));
            this.groupFarmacia = new DevExpress.XtraEditors.GroupControl();
            this.txtBoxFarmaceutico = new System.Windows.Forms.TextBox();
            this.lblFarmaceutico = new System.Windows.Forms.Label();
            this.txtBoxUsuario = new System.Windows.Forms.TextBox();
            this.txtBoxFarmacia = new System.Windows.Forms.TextBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.lblFarmacia = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.DSInicioSesion = new System.Data.DataSet();
            this.dTProvincia = new System.Data.DataTable();
            this.dColProvCodigo = new System.Data.DataColumn();
            this.dColProvNombre = new System.Data.DataColumn();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.picBoxTSI = new System.Windows.Forms.PictureBox();
            this.lblInfoCIP = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.txtBoxLectorCIP = new eRGenComponents.DXTextBoxLector();
            ((System.ComponentModel.ISupportInitialize)(this.groupFarmacia)).BeginInit();
            this.groupFarmacia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DSInicioSesion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTProvincia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTSI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxLectorCIP.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupFarmacia
            // 
            this.groupFarmacia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupFarmacia.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupFarmacia.AppearanceCaption.Options.UseFont = true;
            this.groupFarmacia.Controls.Add(this.txtBoxFarmaceutico);
            this.groupFarmacia.Controls.Add(this.lblFarmaceutico);
            this.groupFarmacia.Controls.Add(this.txtBoxUsuario);
            this.groupFarmacia.Controls.Add(this.txtBoxFarmacia);
            this.groupFarmacia.Controls.Add(this.lblUsuario);
            this.groupFarmacia.Controls.Add(this.lblFarmacia);
            this.groupFarmacia.Location = new System.Drawing.Point(33, 77);
            this.groupFarmacia.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupFarmacia.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupFarmacia.Name = "groupFarmacia";
            this.groupFarmacia.Size = new System.Drawing.Size(362, 53);
            this.groupFarmacia.TabIndex = 3;
            this.groupFarmacia.Text = "Datos Farmacia";
            // 
            // txtBoxFarmaceutico
            // 
            this.txtBoxFarmaceutico.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxFarmaceutico.Location = new System.Drawing.Point(110, 72);
            this.txtBoxFarmaceutico.Name = "txtBoxFarmaceutico";
            this.txtBoxFarmaceutico.ReadOnly = true;
            this.txtBoxFarmaceutico.Size = new System.Drawing.Size(224, 20);
            this.txtBoxFarmaceutico.TabIndex = 2;
            this.toolTip.SetToolTip(this.txtBoxFarmaceutico, "Identificador del Farmacéutico");
            this.txtBoxFarmaceutico.Visible = false;
            this.txtBoxFarmaceutico.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // lblFarmaceutico
            // 
            this.lblFarmaceutico.AutoSize = true;
            this.lblFarmaceutico.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFarmaceutico.Location = new System.Drawing.Point(17, 75);
            this.lblFarmaceutico.Name = "lblFarmaceutico";
            this.lblFarmaceutico.Size = new System.Drawing.Size(87, 13);
            this.lblFarmaceutico.TabIndex = 6;
            this.lblFarmaceutico.Text = "F&armacéutico:";
            this.lblFarmaceutico.Visible = false;
            // 
            // txtBoxUsuario
            // 
            this.txtBoxUsuario.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxUsuario.Location = new System.Drawing.Point(110, 46);
            this.txtBoxUsuario.Name = "txtBoxUsuario";
            this.txtBoxUsuario.ReadOnly = true;
            this.txtBoxUsuario.Size = new System.Drawing.Size(224, 20);
            this.txtBoxUsuario.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtBoxUsuario, "Identificador del Usuario de la Farmacia");
            this.txtBoxUsuario.Visible = false;
            this.txtBoxUsuario.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // txtBoxFarmacia
            // 
            this.txtBoxFarmacia.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxFarmacia.Location = new System.Drawing.Point(110, 20);
            this.txtBoxFarmacia.Name = "txtBoxFarmacia";
            this.txtBoxFarmacia.Size = new System.Drawing.Size(224, 20);
            this.txtBoxFarmacia.TabIndex = 0;
            this.toolTip.SetToolTip(this.txtBoxFarmacia, "Código de la Farmacia");
            this.txtBoxFarmacia.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChangeFocusedControlOnEnter);
            // 
            // lblUsuario
            // 
            this.lblUsuario.AutoSize = true;
            this.lblUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUsuario.Location = new System.Drawing.Point(50, 49);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(54, 13);
            this.lblUsuario.TabIndex = 2;
            this.lblUsuario.Text = "&Usuario:";
            this.lblUsuario.Visible = false;
            // 
            // lblFarmacia
            // 
            this.lblFarmacia.AutoSize = true;
            this.lblFarmacia.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFarmacia.Location = new System.Drawing.Point(42, 23);
            this.lblFarmacia.Name = "lblFarmacia";
            this.lblFarmacia.Size = new System.Drawing.Size(62, 13);
            this.lblFarmacia.TabIndex = 0;
            this.lblFarmacia.Text = "&Farmacia:";
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(70, 41);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(326, 33);
            this.LblMainSubInfo.TabIndex = 5;
            this.LblMainSubInfo.Text = "Inserte los datos de identificación del paciente";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(65, 15);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(315, 19);
            this.LblMainTitle.TabIndex = 4;
            this.LblMainTitle.Text = "Inicio de sesión en la Receta Electrónica";
            // 
            // DSInicioSesion
            // 
            this.DSInicioSesion.DataSetName = "DSInicioSesion";
            this.DSInicioSesion.Tables.AddRange(new System.Data.DataTable[] {
            this.dTProvincia});
            // 
            // dTProvincia
            // 
            this.dTProvincia.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColProvCodigo,
            this.dColProvNombre});
            this.dTProvincia.TableName = "TProvincia";
            // 
            // dColProvCodigo
            // 
            this.dColProvCodigo.Caption = "Código";
            this.dColProvCodigo.ColumnName = "Codigo";
            // 
            // dColProvNombre
            // 
            this.dColProvNombre.ColumnName = "Nombre";
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::qualeRex.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(320, 208);
            this.sBtnCancelar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 2;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancelar y cerrar";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::qualeRex.Properties.Resources.x48Identificacion;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 18;
            this.pictMainForm.TabStop = false;
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Image = global::qualeRex.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(239, 208);
            this.sBtnAceptar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 1;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Aceptar y cerrar";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // picBoxTSI
            // 
            this.picBoxTSI.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picBoxTSI.Image = global::qualeRex.Properties.Resources.x16TarjetaTSI;
            this.picBoxTSI.Location = new System.Drawing.Point(340, 22);
            this.picBoxTSI.Name = "picBoxTSI";
            this.picBoxTSI.Size = new System.Drawing.Size(16, 16);
            this.picBoxTSI.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxTSI.TabIndex = 16;
            this.picBoxTSI.TabStop = false;
            // 
            // lblInfoCIP
            // 
            this.lblInfoCIP.AutoSize = true;
            this.lblInfoCIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoCIP.Location = new System.Drawing.Point(30, 22);
            this.lblInfoCIP.Name = "lblInfoCIP";
            this.lblInfoCIP.Size = new System.Drawing.Size(74, 13);
            this.lblInfoCIP.TabIndex = 0;
            this.lblInfoCIP.Text = "Código &TIS:";
            // 
            // groupControl1
            // 
            this.groupControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.txtBoxLectorCIP);
            this.groupControl1.Controls.Add(this.lblInfoCIP);
            this.groupControl1.Controls.Add(this.picBoxTSI);
            this.groupControl1.Location = new System.Drawing.Point(33, 141);
            this.groupControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(363, 54);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Datos del Paciente";
            // 
            // txtBoxLectorCIP
            // 
            this.txtBoxLectorCIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxLectorCIP.AutoSelectOnFocus = true;
            this.txtBoxLectorCIP.CharsToEnsure = 10;
            this.txtBoxLectorCIP.EnterMoveNextControl = true;
            this.txtBoxLectorCIP.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.txtBoxLectorCIP.Location = new System.Drawing.Point(110, 19);
            this.txtBoxLectorCIP.Name = "txtBoxLectorCIP";
            this.txtBoxLectorCIP.ScannerRetard = 150;
            this.txtBoxLectorCIP.Size = new System.Drawing.Size(224, 20);
            this.txtBoxLectorCIP.TabIndex = 1;
            this.txtBoxLectorCIP.OnReadedFromScanner += new System.EventHandler(this.txtBoxLectorCIP_OnReadedFromScanner);
            this.txtBoxLectorCIP.Leave += new System.EventHandler(this.txtBoxLectorCIP_Leave);
            this.txtBoxLectorCIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLectorCIP_KeyDown);
            // 
            // Frm_Identificacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 243);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.groupFarmacia);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Identificacion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Inicio de sesión de la Receta Electrónica";
            this.Load += new System.EventHandler(this.Frm_Identificacion_Load);
            this.Shown += new System.EventHandler(this.Frm_Identificacion_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Identificacion_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Identificacion_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupFarmacia)).EndInit();
            this.groupFarmacia.ResumeLayout(false);
            this.groupFarmacia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DSInicioSesion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTProvincia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxTSI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBoxLectorCIP.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupFarmacia;
        private System.Windows.Forms.TextBox txtBoxUsuario;
        private System.Windows.Forms.TextBox txtBoxFarmacia;
        private System.Windows.Forms.Label lblUsuario;
        private System.Windows.Forms.Label lblFarmacia;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.TextBox txtBoxFarmaceutico;
        private System.Windows.Forms.Label lblFarmaceutico;
        private System.Windows.Forms.Label LblMainSubInfo;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.PictureBox pictMainForm;
        private System.Data.DataSet DSInicioSesion;
        private System.Data.DataTable dTProvincia;
        private System.Data.DataColumn dColProvCodigo;
        private System.Data.DataColumn dColProvNombre;
        private System.Windows.Forms.PictureBox picBoxTSI;
        private System.Windows.Forms.Label lblInfoCIP;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private eRGenComponents.DXTextBoxLector txtBoxLectorCIP;
    }
}
