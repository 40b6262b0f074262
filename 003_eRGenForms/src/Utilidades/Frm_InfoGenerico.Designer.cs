namespace eRGenForms.Utilidades
{
    partial class Frm_InfoGenerico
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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_InfoGenerico));
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSeparador = new System.Windows.Forms.Label();
            this.lblxImporteAportacion = new System.Windows.Forms.Label();
            this.lblInfImporteAportacion = new System.Windows.Forms.Label();
            this.lblxImporteMenor = new System.Windows.Forms.Label();
            this.lblInfImporteMenor = new System.Windows.Forms.Label();
            this.lblxPrecioMenor = new System.Windows.Forms.Label();
            this.lblInfPrecioMenor = new System.Windows.Forms.Label();
            this.lblxPrecioVenta = new System.Windows.Forms.Label();
            this.lblInfPrecioVenta = new System.Windows.Forms.Label();
            this.lblxGrupoAcuerdo = new System.Windows.Forms.Label();
            this.lblInfGrupoAcuerdo = new System.Windows.Forms.Label();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::eRGenForms.Properties.Resources.x16BoteAR;
            this.sBtnCancelar.Location = new System.Drawing.Point(12, 186);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 1;
            this.sBtnCancelar.Text = "&Articulos";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.lblSeparador);
            this.panel1.Controls.Add(this.lblxImporteAportacion);
            this.panel1.Controls.Add(this.lblInfImporteAportacion);
            this.panel1.Controls.Add(this.lblxImporteMenor);
            this.panel1.Controls.Add(this.lblInfImporteMenor);
            this.panel1.Controls.Add(this.lblxPrecioMenor);
            this.panel1.Controls.Add(this.lblInfPrecioMenor);
            this.panel1.Controls.Add(this.lblxPrecioVenta);
            this.panel1.Controls.Add(this.lblInfPrecioVenta);
            this.panel1.Controls.Add(this.lblxGrupoAcuerdo);
            this.panel1.Controls.Add(this.lblInfGrupoAcuerdo);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(281, 168);
            this.panel1.TabIndex = 0;
            // 
            // lblSeparador
            // 
            this.lblSeparador.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSeparador.AutoSize = true;
            this.lblSeparador.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeparador.Location = new System.Drawing.Point(4, 110);
            this.lblSeparador.Name = "lblSeparador";
            this.lblSeparador.Size = new System.Drawing.Size(267, 16);
            this.lblSeparador.TabIndex = 88;
            this.lblSeparador.Text = "_____________________________________";
            // 
            // lblxImporteAportacion
            // 
            this.lblxImporteAportacion.AutoSize = true;
            this.lblxImporteAportacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxImporteAportacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblxImporteAportacion.Location = new System.Drawing.Point(187, 133);
            this.lblxImporteAportacion.Name = "lblxImporteAportacion";
            this.lblxImporteAportacion.Size = new System.Drawing.Size(23, 16);
            this.lblxImporteAportacion.TabIndex = 87;
            this.lblxImporteAportacion.Text = "---";
            // 
            // lblInfImporteAportacion
            // 
            this.lblInfImporteAportacion.AutoSize = true;
            this.lblInfImporteAportacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfImporteAportacion.Location = new System.Drawing.Point(8, 133);
            this.lblInfImporteAportacion.Name = "lblInfImporteAportacion";
            this.lblInfImporteAportacion.Size = new System.Drawing.Size(161, 16);
            this.lblInfImporteAportacion.TabIndex = 86;
            this.lblInfImporteAportacion.Text = "Importe de Aportación:";
            // 
            // lblxImporteMenor
            // 
            this.lblxImporteMenor.AutoSize = true;
            this.lblxImporteMenor.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblxImporteMenor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblxImporteMenor.Location = new System.Drawing.Point(187, 87);
            this.lblxImporteMenor.Name = "lblxImporteMenor";
            this.lblxImporteMenor.Size = new System.Drawing.Size(23, 16);
            this.lblxImporteMenor.TabIndex = 85;
            this.lblxImporteMenor.Text = "---";
            // 
            // lblInfImporteMenor
            // 
            this.lblInfImporteMenor.AutoSize = true;
            this.lblInfImporteMenor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfImporteMenor.Location = new System.Drawing.Point(14, 87);
            this.lblInfImporteMenor.Name = "lblInfImporteMenor";
            this.lblInfImporteMenor.Size = new System.Drawing.Size(110, 16);
            this.lblInfImporteMenor.TabIndex = 84;
            this.lblInfImporteMenor.Text = "Importe Menor:";
            // 
            // lblxPrecioMenor
            // 
            this.lblxPrecioMenor.AutoSize = true;
            this.lblxPrecioMenor.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblxPrecioMenor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblxPrecioMenor.Location = new System.Drawing.Point(187, 64);
            this.lblxPrecioMenor.Name = "lblxPrecioMenor";
            this.lblxPrecioMenor.Size = new System.Drawing.Size(23, 16);
            this.lblxPrecioMenor.TabIndex = 83;
            this.lblxPrecioMenor.Text = "---";
            // 
            // lblInfPrecioMenor
            // 
            this.lblInfPrecioMenor.AutoSize = true;
            this.lblInfPrecioMenor.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfPrecioMenor.Location = new System.Drawing.Point(26, 64);
            this.lblInfPrecioMenor.Name = "lblInfPrecioMenor";
            this.lblInfPrecioMenor.Size = new System.Drawing.Size(98, 16);
            this.lblInfPrecioMenor.TabIndex = 82;
            this.lblInfPrecioMenor.Text = "Precio Menor:";
            // 
            // lblxPrecioVenta
            // 
            this.lblxPrecioVenta.AutoSize = true;
            this.lblxPrecioVenta.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblxPrecioVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblxPrecioVenta.Location = new System.Drawing.Point(187, 41);
            this.lblxPrecioVenta.Name = "lblxPrecioVenta";
            this.lblxPrecioVenta.Size = new System.Drawing.Size(23, 16);
            this.lblxPrecioVenta.TabIndex = 81;
            this.lblxPrecioVenta.Text = "---";
            // 
            // lblInfPrecioVenta
            // 
            this.lblInfPrecioVenta.AutoSize = true;
            this.lblInfPrecioVenta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfPrecioVenta.Location = new System.Drawing.Point(8, 41);
            this.lblInfPrecioVenta.Name = "lblInfPrecioVenta";
            this.lblInfPrecioVenta.Size = new System.Drawing.Size(116, 16);
            this.lblInfPrecioVenta.TabIndex = 80;
            this.lblInfPrecioVenta.Text = "Precio de Venta:";
            // 
            // lblxGrupoAcuerdo
            // 
            this.lblxGrupoAcuerdo.AutoSize = true;
            this.lblxGrupoAcuerdo.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.lblxGrupoAcuerdo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblxGrupoAcuerdo.Location = new System.Drawing.Point(137, 18);
            this.lblxGrupoAcuerdo.Name = "lblxGrupoAcuerdo";
            this.lblxGrupoAcuerdo.Size = new System.Drawing.Size(23, 16);
            this.lblxGrupoAcuerdo.TabIndex = 79;
            this.lblxGrupoAcuerdo.Text = "---";
            // 
            // lblInfGrupoAcuerdo
            // 
            this.lblInfGrupoAcuerdo.AutoSize = true;
            this.lblInfGrupoAcuerdo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfGrupoAcuerdo.Location = new System.Drawing.Point(14, 18);
            this.lblInfGrupoAcuerdo.Name = "lblInfGrupoAcuerdo";
            this.lblInfGrupoAcuerdo.Size = new System.Drawing.Size(110, 16);
            this.lblInfGrupoAcuerdo.TabIndex = 78;
            this.lblInfGrupoAcuerdo.Text = "Grupo Acuerdo:";
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(218, 186);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 2;
            this.sBtnAceptar.Text = "A&ceptar";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // Frm_InfoGenerico
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(305, 221);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_InfoGenerico";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Información del Artículo";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Frm_BasicForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_BasicForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BasicForm_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSeparador;
        private System.Windows.Forms.Label lblxImporteAportacion;
        private System.Windows.Forms.Label lblInfImporteAportacion;
        private System.Windows.Forms.Label lblxImporteMenor;
        private System.Windows.Forms.Label lblInfImporteMenor;
        private System.Windows.Forms.Label lblxPrecioMenor;
        private System.Windows.Forms.Label lblInfPrecioMenor;
        private System.Windows.Forms.Label lblxPrecioVenta;
        private System.Windows.Forms.Label lblInfPrecioVenta;
        private System.Windows.Forms.Label lblxGrupoAcuerdo;
        private System.Windows.Forms.Label lblInfGrupoAcuerdo;
        private System.Windows.Forms.ToolTip toolTip;
    }
}
