namespace qualeRex.View.Forms
{
    internal partial class Frm_Puerto
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Puerto));
            this.groupPaciente = new DevExpress.XtraEditors.GroupControl();
            this.txtIp = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBoxPuerto = new System.Windows.Forms.TextBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblCIP = new System.Windows.Forms.Label();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupPaciente)).BeginInit();
            this.groupPaciente.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPaciente
            // 
            this.groupPaciente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPaciente.Controls.Add(this.txtIp);
            this.groupPaciente.Controls.Add(this.label1);
            this.groupPaciente.Controls.Add(this.txtBoxPuerto);
            this.groupPaciente.Controls.Add(this.lblInfo);
            this.groupPaciente.Controls.Add(this.lblCIP);
            this.groupPaciente.Location = new System.Drawing.Point(7, 12);
            this.groupPaciente.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupPaciente.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupPaciente.Name = "groupPaciente";
            this.groupPaciente.Size = new System.Drawing.Size(284, 113);
            this.groupPaciente.TabIndex = 0;
            // 
            // txtIp
            // 
            this.txtIp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtIp.Location = new System.Drawing.Point(180, 52);
            this.txtIp.MaxLength = 15;
            this.txtIp.Name = "txtIp";
            this.txtIp.Size = new System.Drawing.Size(95, 20);
            this.txtIp.TabIndex = 2;
            this.txtIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtIp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtIp_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(11, 54);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(139, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "Dirección IP API Cliente:";
            this.toolTip1.SetToolTip(this.label1, "IP donde está el nuevo API Cliente");
            // 
            // txtBoxPuerto
            // 
            this.txtBoxPuerto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxPuerto.Location = new System.Drawing.Point(206, 78);
            this.txtBoxPuerto.MaxLength = 8;
            this.txtBoxPuerto.Name = "txtBoxPuerto";
            this.txtBoxPuerto.Size = new System.Drawing.Size(69, 20);
            this.txtBoxPuerto.TabIndex = 3;
            this.txtBoxPuerto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBoxPuerto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxPuerto_KeyDown);
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.Navy;
            this.lblInfo.Location = new System.Drawing.Point(11, 17);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(267, 32);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "Inserte la IP del equipo que debe ejecutar el API así como su Puerto para este Usuario";
            // 
            // lblCIP
            // 
            this.lblCIP.AutoSize = true;
            this.lblCIP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCIP.Location = new System.Drawing.Point(11, 80);
            this.lblCIP.Name = "lblCIP";
            this.lblCIP.Size = new System.Drawing.Size(119, 14);
            this.lblCIP.TabIndex = 1;
            this.lblCIP.Text = "Puerto de conexión:";
            this.toolTip1.SetToolTip(this.lblCIP, "Puerto identificado en la entrada 'server.port' del fichero config.xml del API cliente");
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::qualeRex.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(216, 131);
            this.sBtnCancelar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnCancelar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 5;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancelar la Asignación";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Image = global::qualeRex.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(135, 131);
            this.sBtnAceptar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnAceptar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 4;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Aceptar la Asignación";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // Frm_Puerto
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 158);
            this.Controls.Add(this.groupPaciente);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = global::qualeRex.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Puerto";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configurar acceso Terminal Server";
            this.Load += new System.EventHandler(this.Frm_Puerto_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_AsignarPaciente_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Puerto_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupPaciente)).EndInit();
            this.groupPaciente.ResumeLayout(false);
            this.groupPaciente.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.GroupControl groupPaciente;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblCIP;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtBoxPuerto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtIp;
    }
}
