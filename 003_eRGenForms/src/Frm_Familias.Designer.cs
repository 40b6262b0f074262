namespace eRGenForms
{
    partial class Frm_Familias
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Familias));
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.lstBoxFamilias = new System.Windows.Forms.ListBox();
            this.dSetFamilia = new System.Data.DataSet();
            this.dTFamilia = new System.Data.DataTable();
            this.dColIdFamilia = new System.Data.DataColumn();
            this.dColDescripcion = new System.Data.DataColumn();
            this.dTSeleccion = new System.Data.DataTable();
            this.dColSIdFamilia = new System.Data.DataColumn();
            this.dColSDescripcion = new System.Data.DataColumn();
            this.lstBoxSeleccion = new System.Windows.Forms.ListBox();
            this.sBtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAddAll = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRemove = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dSetFamilia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTFamilia)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTSeleccion)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
            this.sBtnCancelar.Location = new System.Drawing.Point(262, 243);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 11;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancelar la selección y salir";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
            this.sBtnAceptar.Location = new System.Drawing.Point(181, 243);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 10;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Aceptar la selección y salir";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // lstBoxFamilias
            // 
            this.lstBoxFamilias.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBoxFamilias.DataSource = this.dTFamilia;
            this.lstBoxFamilias.DisplayMember = "Descripcion";
            this.lstBoxFamilias.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBoxFamilias.FormattingEnabled = true;
            this.lstBoxFamilias.ItemHeight = 14;
            this.lstBoxFamilias.Location = new System.Drawing.Point(12, 37);
            this.lstBoxFamilias.Name = "lstBoxFamilias";
            this.lstBoxFamilias.Size = new System.Drawing.Size(145, 200);
            this.lstBoxFamilias.Sorted = true;
            this.lstBoxFamilias.TabIndex = 1;
            this.lstBoxFamilias.ValueMember = "IdFamilia";
            this.lstBoxFamilias.DoubleClick += new System.EventHandler(this.lstBoxFamilias_DoubleClick);
            // 
            // dSetFamilia
            // 
            this.dSetFamilia.DataSetName = "DSFamilia";
            this.dSetFamilia.Tables.AddRange(new System.Data.DataTable[] {
            this.dTFamilia,
            this.dTSeleccion});
            // 
            // dTFamilia
            // 
            this.dTFamilia.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColIdFamilia,
            this.dColDescripcion});
            this.dTFamilia.TableName = "TFamilia";
            // 
            // dColIdFamilia
            // 
            this.dColIdFamilia.ColumnName = "IdFamilia";
            // 
            // dColDescripcion
            // 
            this.dColDescripcion.ColumnName = "Descripcion";
            // 
            // dTSeleccion
            // 
            this.dTSeleccion.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColSIdFamilia,
            this.dColSDescripcion});
            this.dTSeleccion.TableName = "TSeleccion";
            // 
            // dColSIdFamilia
            // 
            this.dColSIdFamilia.ColumnName = "IdFamilia";
            // 
            // dColSDescripcion
            // 
            this.dColSDescripcion.ColumnName = "Descripcion";
            // 
            // lstBoxSeleccion
            // 
            this.lstBoxSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstBoxSeleccion.DataSource = this.dTSeleccion;
            this.lstBoxSeleccion.DisplayMember = "Descripcion";
            this.lstBoxSeleccion.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstBoxSeleccion.FormattingEnabled = true;
            this.lstBoxSeleccion.ItemHeight = 14;
            this.lstBoxSeleccion.Location = new System.Drawing.Point(192, 37);
            this.lstBoxSeleccion.Name = "lstBoxSeleccion";
            this.lstBoxSeleccion.Size = new System.Drawing.Size(145, 200);
            this.lstBoxSeleccion.Sorted = true;
            this.lstBoxSeleccion.TabIndex = 7;
            this.lstBoxSeleccion.ValueMember = "IdFamilia";
            this.lstBoxSeleccion.DoubleClick += new System.EventHandler(this.lstBoxSeleccion_DoubleClick);
            // 
            // sBtnAdd
            // 
            this.sBtnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAdd.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnAdd.Image = ((System.Drawing.Image)(resources.GetObject("sBtnAdd.Image")));
            this.sBtnAdd.Location = new System.Drawing.Point(162, 37);
            this.sBtnAdd.Name = "sBtnAdd";
            this.sBtnAdd.Size = new System.Drawing.Size(25, 23);
            this.sBtnAdd.TabIndex = 2;
            this.sBtnAdd.ToolTip = "Seleccionar la familia";
            this.sBtnAdd.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAdd.Click += new System.EventHandler(this.sBtnAdd_Click);
            // 
            // sBtnAddAll
            // 
            this.sBtnAddAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAddAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnAddAll.Image = ((System.Drawing.Image)(resources.GetObject("sBtnAddAll.Image")));
            this.sBtnAddAll.Location = new System.Drawing.Point(162, 66);
            this.sBtnAddAll.Name = "sBtnAddAll";
            this.sBtnAddAll.Size = new System.Drawing.Size(25, 23);
            this.sBtnAddAll.TabIndex = 3;
            this.sBtnAddAll.ToolTip = "Seleccionar todas las familias";
            this.sBtnAddAll.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAddAll.Click += new System.EventHandler(this.sBtnAddAll_Click);
            // 
            // sBtnRemove
            // 
            this.sBtnRemove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRemove.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnRemove.Image = ((System.Drawing.Image)(resources.GetObject("sBtnRemove.Image")));
            this.sBtnRemove.Location = new System.Drawing.Point(162, 95);
            this.sBtnRemove.Name = "sBtnRemove";
            this.sBtnRemove.Size = new System.Drawing.Size(25, 23);
            this.sBtnRemove.TabIndex = 4;
            this.sBtnRemove.ToolTip = "Deseleccionar la familia";
            this.sBtnRemove.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRemove.Click += new System.EventHandler(this.sBtnRemove_Click);
            // 
            // sBtnRemoveAll
            // 
            this.sBtnRemoveAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRemoveAll.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnRemoveAll.Image = ((System.Drawing.Image)(resources.GetObject("sBtnRemoveAll.Image")));
            this.sBtnRemoveAll.Location = new System.Drawing.Point(162, 124);
            this.sBtnRemoveAll.Name = "sBtnRemoveAll";
            this.sBtnRemoveAll.Size = new System.Drawing.Size(25, 23);
            this.sBtnRemoveAll.TabIndex = 5;
            this.sBtnRemoveAll.ToolTip = "Deseleccionar todas las familias";
            this.sBtnRemoveAll.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRemoveAll.Click += new System.EventHandler(this.sBtnRemoveAll_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Familias Disponibles";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(192, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(117, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Familias Seleccionadas";
            // 
            // Frm_Familias
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 278);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.sBtnRemoveAll);
            this.Controls.Add(this.sBtnRemove);
            this.Controls.Add(this.sBtnAddAll);
            this.Controls.Add(this.sBtnAdd);
            this.Controls.Add(this.lstBoxSeleccion);
            this.Controls.Add(this.lstBoxFamilias);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(365, 314);
            this.Name = "Frm_Familias";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Selección de Familias";
            this.Load += new System.EventHandler(this.Frm_BasicForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_BasicForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_BasicForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dSetFamilia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTFamilia)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTSeleccion)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private System.Windows.Forms.ListBox lstBoxFamilias;
        private System.Windows.Forms.ListBox lstBoxSeleccion;
        private System.Data.DataSet dSetFamilia;
        private System.Data.DataTable dTFamilia;
        private System.Data.DataColumn dColIdFamilia;
        private System.Data.DataColumn dColDescripcion;
        private System.Data.DataTable dTSeleccion;
        private System.Data.DataColumn dColSIdFamilia;
        private System.Data.DataColumn dColSDescripcion;
        private DevExpress.XtraEditors.SimpleButton sBtnAdd;
        private DevExpress.XtraEditors.SimpleButton sBtnAddAll;
        private DevExpress.XtraEditors.SimpleButton sBtnRemove;
        private DevExpress.XtraEditors.SimpleButton sBtnRemoveAll;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
