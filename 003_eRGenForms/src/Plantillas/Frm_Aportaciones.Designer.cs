namespace eRGenForms.Plantillas
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using eRGenForms.Properties;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.Utils;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;

    partial class Frm_Aportaciones
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Frm_Aportaciones));
            this.gridControlAportaciones = new GridControl();
            this.DSAportaciones = new System.Data.DataSet();
            this.dtAportaciones = new System.Data.DataTable();
            this.dColIdAportacion = new System.Data.DataColumn();
            this.dColDescripcion = new System.Data.DataColumn();
            this.gridViewAportacionesFarm = new GridView();
            this.colIdAportacion = new GridColumn();
            this.colDescripcion = new GridColumn();
            this.btnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAportaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSAportaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAportaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAportacionesFarm)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlAportaciones
            // 
            this.gridControlAportaciones.Anchor =
            ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gridControlAportaciones.DataMember = "TAportaciones";
            this.gridControlAportaciones.DataSource = this.DSAportaciones;
            this.gridControlAportaciones.EmbeddedNavigator.Name = "";
            this.gridControlAportaciones.Location = new Point(12, 12);
            this.gridControlAportaciones.MainView = this.gridViewAportacionesFarm;
            this.gridControlAportaciones.Name = "gridControlAportaciones";
            this.gridControlAportaciones.Size = new Size(380, 247);
            this.gridControlAportaciones.TabIndex = 0;
            this.gridControlAportaciones.ViewCollection.AddRange(new BaseView[] {
            this.gridViewAportacionesFarm});
            this.gridControlAportaciones.DoubleClick += new System.EventHandler(this.gridControlAportaciones_DoubleClick);
            // 
            // DSAportaciones
            // 
            this.DSAportaciones.DataSetName = "NewDataSet";
            this.DSAportaciones.Tables.AddRange(new System.Data.DataTable[] {
            this.dtAportaciones});
            // 
            // dtAportaciones
            // 
            this.dtAportaciones.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColIdAportacion,
            this.dColDescripcion});
            this.dtAportaciones.TableName = "TAportaciones";
            // 
            // dColIdAportacion
            // 
            this.dColIdAportacion.Caption = "Id Aportación";
            this.dColIdAportacion.ColumnName = "IdAportacion";
            this.dColIdAportacion.DefaultValue = "";
            // 
            // dColDescripcion
            // 
            this.dColDescripcion.Caption = "Descripción";
            this.dColDescripcion.ColumnName = "Descripcion";
            this.dColDescripcion.DefaultValue = "";
            // 
            // gridViewAportacionesFarm
            // 
            this.gridViewAportacionesFarm.Appearance.EvenRow.BackColor = Color.Lavender;
            this.gridViewAportacionesFarm.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.BackColor = Color.YellowGreen;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.BackColor2 = Color.GreenYellow;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.BorderColor = Color.Green;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.gridViewAportacionesFarm.Appearance.FocusedRow.ForeColor = Color.Green;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.Options.UseFont = true;
            this.gridViewAportacionesFarm.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewAportacionesFarm.Appearance.HideSelectionRow.BackColor = Color.FromArgb(192, 255, 192);
            this.gridViewAportacionesFarm.Appearance.HideSelectionRow.ForeColor = Color.Green;
            this.gridViewAportacionesFarm.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewAportacionesFarm.Appearance.OddRow.BackColor = Color.Beige;
            this.gridViewAportacionesFarm.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.Row.BackColor = Color.LemonChiffon;
            this.gridViewAportacionesFarm.Appearance.Row.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.gridViewAportacionesFarm.Appearance.Row.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.Row.Options.UseFont = true;
            this.gridViewAportacionesFarm.Appearance.SelectedRow.BackColor = Color.LightGreen;
            this.gridViewAportacionesFarm.Appearance.SelectedRow.BackColor2 = Color.FromArgb(192, 255, 192);
            this.gridViewAportacionesFarm.Appearance.SelectedRow.BorderColor = Color.FromArgb(0, 192, 0);
            this.gridViewAportacionesFarm.Appearance.SelectedRow.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.gridViewAportacionesFarm.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewAportacionesFarm.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gridViewAportacionesFarm.Appearance.SelectedRow.Options.UseFont = true;
            this.gridViewAportacionesFarm.Columns.AddRange(new GridColumn[] {
            this.colIdAportacion,
            this.colDescripcion});
            this.gridViewAportacionesFarm.GridControl = this.gridControlAportaciones;
            this.gridViewAportacionesFarm.Name = "gridViewAportacionesFarm";
            this.gridViewAportacionesFarm.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridViewAportacionesFarm.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAportacionesFarm.OptionsCustomization.AllowGroup = false;
            this.gridViewAportacionesFarm.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAportacionesFarm.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewAportacionesFarm.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewAportacionesFarm.OptionsView.ShowGroupPanel = false;
            // 
            // colIdAportacion
            // 
            this.colIdAportacion.Caption = "IdAportacion";
            this.colIdAportacion.FieldName = "IdAportacion";
            this.colIdAportacion.Name = "colIdAportacion";
            this.colIdAportacion.OptionsColumn.AllowEdit = false;
            this.colIdAportacion.OptionsColumn.ReadOnly = true;
            this.colIdAportacion.OptionsFilter.AllowFilter = false;
            this.colIdAportacion.Visible = true;
            this.colIdAportacion.VisibleIndex = 0;
            // 
            // colDescripcion
            // 
            this.colDescripcion.Caption = "Descripcion";
            this.colDescripcion.FieldName = "Descripcion";
            this.colDescripcion.Name = "colDescripcion";
            this.colDescripcion.OptionsColumn.AllowEdit = false;
            this.colDescripcion.OptionsColumn.ReadOnly = true;
            this.colDescripcion.OptionsFilter.AllowFilter = false;
            this.colDescripcion.Visible = true;
            this.colDescripcion.VisibleIndex = 1;
            // 
            // btnAceptar
            // 
            this.btnAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnAceptar.Image = Resources.x16Aceptar;
            this.btnAceptar.Location = new Point(236, 265);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new Size(75, 23);
            this.btnAceptar.TabIndex = 3;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.Click += new System.EventHandler(this.btnAceptar_Click);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnCancelar.Image = Resources.x16Cancelar;
            this.btnCancelar.Location = new Point(317, 265);
            this.btnCancelar.Name = "btnCancelar";
            this.btnCancelar.Size = new Size(75, 23);
            this.btnCancelar.TabIndex = 2;
            this.btnCancelar.Text = "Cancelar";
            this.btnCancelar.Click += new System.EventHandler(this.btnCancelar_Click);
            // 
            // Frm_Aportaciones
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(404, 300);
            this.Controls.Add(this.btnAceptar);
            this.Controls.Add(this.btnCancelar);
            this.Controls.Add(this.gridControlAportaciones);
            this.Icon = Resources.OVAL_Azul_48;
            this.MinimumSize = new Size(420, 336);
            this.Name = "Frm_Aportaciones";
            this.Text = "Búsqueda de Tipos de Aportación";
            this.Load += new System.EventHandler(this.Frm_Aportaciones_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAportaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSAportaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtAportaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAportacionesFarm)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GridControl gridControlAportaciones;
        private GridView gridViewAportacionesFarm;
        private SimpleButton btnAceptar;
        private SimpleButton btnCancelar;
        private System.Data.DataSet DSAportaciones;
        private System.Data.DataTable dtAportaciones;
        private System.Data.DataColumn dColIdAportacion;
        private System.Data.DataColumn dColDescripcion;
        private GridColumn colIdAportacion;
        private GridColumn colDescripcion;
    }
}
