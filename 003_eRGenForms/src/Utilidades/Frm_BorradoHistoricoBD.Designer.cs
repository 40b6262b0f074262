namespace eRGenForms.Utilidades
{
    partial class Frm_BorradoHistoricoBD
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

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_BorradoHistoricoBD));
            this.btnSalir = new DevExpress.XtraEditors.SimpleButton();
            this.LblMainSubInfo = new System.Windows.Forms.Label();
            this.LblMainTitle = new System.Windows.Forms.Label();
            this.pictureBorrado = new System.Windows.Forms.PictureBox();
            this.xTabControlBorrado = new DevExpress.XtraTab.XtraTabControl();
            this.btnEliminarTodo = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBorrado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlBorrado)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnSalir.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            this.btnSalir.Location = new System.Drawing.Point(394, 236);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 3;
            this.btnSalir.Text = "&Cancelar";
            this.btnSalir.ToolTip = "Cerrar la ventana de borrado de históricos";
            this.btnSalir.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // LblMainSubInfo
            // 
            this.LblMainSubInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMainSubInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainSubInfo.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.LblMainSubInfo.Location = new System.Drawing.Point(70, 41);
            this.LblMainSubInfo.Name = "LblMainSubInfo";
            this.LblMainSubInfo.Size = new System.Drawing.Size(399, 34);
            this.LblMainSubInfo.TabIndex = 23;
            this.LblMainSubInfo.Text = "Permite borrar la información histórica de las diferentes secciones de la receta, teniendo en cuenta los criterios de borrado especificados.";
            // 
            // LblMainTitle
            // 
            this.LblMainTitle.AutoSize = true;
            this.LblMainTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LblMainTitle.ForeColor = System.Drawing.Color.Maroon;
            this.LblMainTitle.Location = new System.Drawing.Point(65, 15);
            this.LblMainTitle.Name = "LblMainTitle";
            this.LblMainTitle.Size = new System.Drawing.Size(268, 19);
            this.LblMainTitle.TabIndex = 22;
            this.LblMainTitle.Text = "Borrado de Históricos de la receta";
            // 
            // pictureBorrado
            // 
            this.pictureBorrado.Image = global::eRGenForms.Properties.Resources.x48Address_book2;
            this.pictureBorrado.Location = new System.Drawing.Point(12, 12);
            this.pictureBorrado.Name = "pictureBorrado";
            this.pictureBorrado.Size = new System.Drawing.Size(48, 48);
            this.pictureBorrado.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBorrado.TabIndex = 24;
            this.pictureBorrado.TabStop = false;
            // 
            // xTabControlBorrado
            // 
            this.xTabControlBorrado.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlBorrado.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlBorrado.Appearance.Options.UseBackColor = true;
            this.xTabControlBorrado.AppearancePage.Header.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.xTabControlBorrado.AppearancePage.Header.ForeColor = System.Drawing.Color.Maroon;
            this.xTabControlBorrado.AppearancePage.Header.Options.UseFont = true;
            this.xTabControlBorrado.AppearancePage.Header.Options.UseForeColor = true;
            this.xTabControlBorrado.Location = new System.Drawing.Point(11, 78);
            this.xTabControlBorrado.Name = "xTabControlBorrado";
            this.xTabControlBorrado.Size = new System.Drawing.Size(458, 127);
            this.xTabControlBorrado.TabIndex = 25;
            // 
            // btnEliminarTodo
            // 
            this.btnEliminarTodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnEliminarTodo.Image = global::eRGenForms.Properties.Resources.SelectedLines;
            this.btnEliminarTodo.Location = new System.Drawing.Point(11, 236);
            this.btnEliminarTodo.Name = "btnEliminarTodo";
            this.btnEliminarTodo.Size = new System.Drawing.Size(95, 23);
            this.btnEliminarTodo.TabIndex = 26;
            this.btnEliminarTodo.Text = "Borrar &Todas";
            this.btnEliminarTodo.ToolTip = "Borrar la información del histórico de todas las secciones";
            this.btnEliminarTodo.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.btnEliminarTodo.Click += new System.EventHandler(this.btnEliminarTodo_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(10, 207);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(457, 19);
            this.label1.TabIndex = 27;
            this.label1.Text = "Se recomienda realizar una copia de seguridad de la base de datos antes del borrado";
            // 
            // Frm_BorradoHistoricoBD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnSalir;
            this.ClientSize = new System.Drawing.Size(481, 268);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnEliminarTodo);
            this.Controls.Add(this.xTabControlBorrado);
            this.Controls.Add(this.LblMainSubInfo);
            this.Controls.Add(this.LblMainTitle);
            this.Controls.Add(this.pictureBorrado);
            this.Controls.Add(this.btnSalir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_BorradoHistoricoBD";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Borrado de Históricos";
            this.Load += new System.EventHandler(this.Frm_BasicForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_BasicForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BasicForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBorrado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlBorrado)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnSalir;
        private System.Windows.Forms.Label LblMainSubInfo;
        private System.Windows.Forms.Label LblMainTitle;
        private System.Windows.Forms.PictureBox pictureBorrado;
        private DevExpress.XtraTab.XtraTabControl xTabControlBorrado;
        private DevExpress.XtraEditors.SimpleButton btnEliminarTodo;
        private System.Windows.Forms.Label label1;
    }
}
