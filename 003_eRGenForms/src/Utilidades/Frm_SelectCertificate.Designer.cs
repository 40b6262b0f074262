namespace eRGenForms.Utilidades
{
    partial class Frm_SelectCertificate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_SelectCertificate));
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dGridViewCertificates = new System.Windows.Forms.DataGridView();
            this.ColPrev = new System.Windows.Forms.DataGridViewImageColumn();
            this.DSSendTo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DSBy = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DSFriendName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DSCaduc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColOid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sBtnViewCertificate = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewCertificates)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.Location = new System.Drawing.Point(277, 255);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 8;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancelar la Selección de Certificado";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(196, 255);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 7;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Aceptar y Seleccionar el Certificado";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.Location = new System.Drawing.Point(299, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(151, 23);
            this.label2.TabIndex = 10;
            this.label2.Text = "label2";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // dGridViewCertificates
            // 
            this.dGridViewCertificates.AllowUserToAddRows = false;
            this.dGridViewCertificates.AllowUserToDeleteRows = false;
            this.dGridViewCertificates.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)  
            | System.Windows.Forms.AnchorStyles.Left)  
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dGridViewCertificates.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dGridViewCertificates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGridViewCertificates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColPrev,
            this.DSSendTo,
            this.DSBy,
            this.DSFriendName,
            this.DSCaduc,
            this.Column2,
            this.ColOid});
            this.dGridViewCertificates.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dGridViewCertificates.GridColor = System.Drawing.SystemColors.Control;
            this.dGridViewCertificates.Location = new System.Drawing.Point(12, 35);
            this.dGridViewCertificates.MultiSelect = false;
            this.dGridViewCertificates.Name = "dGridViewCertificates";
            this.dGridViewCertificates.ReadOnly = true;
            this.dGridViewCertificates.RowHeadersVisible = false;
            this.dGridViewCertificates.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dGridViewCertificates.Size = new System.Drawing.Size(438, 196);
            this.dGridViewCertificates.TabIndex = 11;
            this.dGridViewCertificates.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dGridViewCertificates_CellDoubleClick);
            // 
            // ColPrev
            // 
            this.ColPrev.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            this.ColPrev.HeaderText = "";
            this.ColPrev.Name = "ColPrev";
            this.ColPrev.ReadOnly = true;
            this.ColPrev.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColPrev.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColPrev.Width = 5;
            // 
            // DSSendTo
            // 
            this.DSSendTo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DSSendTo.DataPropertyName = "SendTo";
            this.DSSendTo.HeaderText = "Enviado a";
            this.DSSendTo.Name = "DSSendTo";
            this.DSSendTo.ReadOnly = true;
            this.DSSendTo.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.DSSendTo.Width = 74;
            // 
            // DSBy
            // 
            this.DSBy.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DSBy.DataPropertyName = "By";
            this.DSBy.HeaderText = "Emitido Por";
            this.DSBy.Name = "DSBy";
            this.DSBy.ReadOnly = true;
            this.DSBy.Width = 79;
            // 
            // DSFriendName
            // 
            this.DSFriendName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DSFriendName.DataPropertyName = "FriendName";
            this.DSFriendName.HeaderText = "Nombre descriptivo";
            this.DSFriendName.MinimumWidth = 130;
            this.DSFriendName.Name = "DSFriendName";
            this.DSFriendName.ReadOnly = true;
            this.DSFriendName.Width = 130;
            // 
            // DSCaduc
            // 
            this.DSCaduc.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DSCaduc.DataPropertyName = "Caduc";
            this.DSCaduc.HeaderText = "Fecha de caducidad";
            this.DSCaduc.MinimumWidth = 130;
            this.DSCaduc.Name = "DSCaduc";
            this.DSCaduc.ReadOnly = true;
            this.DSCaduc.Width = 130;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column2.HeaderText = "";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // ColOid
            // 
            this.ColOid.HeaderText = "Oid";
            this.ColOid.Name = "ColOid";
            this.ColOid.ReadOnly = true;
            this.ColOid.Visible = false;
            // 
            // sBtnViewCertificate
            // 
            this.sBtnViewCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnViewCertificate.Location = new System.Drawing.Point(358, 255);
            this.sBtnViewCertificate.Name = "sBtnViewCertificate";
            this.sBtnViewCertificate.Size = new System.Drawing.Size(92, 23);
            this.sBtnViewCertificate.TabIndex = 12;
            this.sBtnViewCertificate.Text = "&Ver Certificado";
            this.sBtnViewCertificate.ToolTip = "Ver el Certificado Seleccionado";
            this.sBtnViewCertificate.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnViewCertificate.Click += new System.EventHandler(this.sBtnViewCertificate_Click);
            // 
            // Frm_SelectCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(462, 287);
            this.Controls.Add(this.sBtnViewCertificate);
            this.Controls.Add(this.dGridViewCertificates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(469, 321);
            this.Name = "Frm_SelectCertificate";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Seleccionar Certificado";
            this.Load += new System.EventHandler(this.Frm_BasicForm_Load);
            this.Shown += new System.EventHandler(this.Frm_SelectCertificate_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_BasicForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BasicForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dGridViewCertificates)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dGridViewCertificates;
        private System.Windows.Forms.DataGridViewImageColumn ColPrev;
        private System.Windows.Forms.DataGridViewTextBoxColumn DSSendTo;
        private System.Windows.Forms.DataGridViewTextBoxColumn DSBy;
        private System.Windows.Forms.DataGridViewTextBoxColumn DSFriendName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DSCaduc;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColOid;
        private DevExpress.XtraEditors.SimpleButton sBtnViewCertificate;
    }
}
