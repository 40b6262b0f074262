namespace eRGenForms.Plantillas
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using eRGenForms.Properties;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;

    partial class Frm_ConfiguracionEReceta
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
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
        /// Método necesario para admitir el Diseñador.
        /// </summary>
        private void InitializeComponent()
        {
            this.xTabControl = new XtraTabControl();
            this.xPageParametros = new XtraTabPage();
            this.ctrlConfParametros = new eRGenForms.Controls.Ctrl_ConfParametros();
            this.xPageAportaciones = new XtraTabPage();
            this.gridControlRegimenes = new GridControl();
            this.DSRegimenes = new System.Data.DataSet();
            this.dtRegimenes = new System.Data.DataTable();
            this.dColIdRegimen = new System.Data.DataColumn();
            this.dColDescripcionRegimen = new System.Data.DataColumn();
            this.dColIdAportacion = new System.Data.DataColumn();
            this.dColDescripcion = new System.Data.DataColumn();
            this.gridViewRegimenes = new GridView();
            this.gColIdRegimen = new GridColumn();
            this.gColDescripcionRegimen = new GridColumn();
            this.gColIdAportacion = new GridColumn();
            this.gColDescripcion = new GridColumn();
            this.sBtnCrearAportaciones = new SimpleButton();
            this.sBtnAceptar = new SimpleButton();
            this.sBtnCancelar = new SimpleButton();
            ((ISupportInitialize)(this.xTabControl)).BeginInit();
            this.xTabControl.SuspendLayout();
            this.xPageParametros.SuspendLayout();
            this.xPageAportaciones.SuspendLayout();
            ((ISupportInitialize)(this.gridControlRegimenes)).BeginInit();
            ((ISupportInitialize)(this.DSRegimenes)).BeginInit();
            ((ISupportInitialize)(this.dtRegimenes)).BeginInit();
            ((ISupportInitialize)(this.gridViewRegimenes)).BeginInit();
            this.SuspendLayout();
            // 
            // xTabControl
            // 
            this.xTabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.xTabControl.Location = new Point(12, 12);
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedTabPage = this.xPageParametros;
            this.xTabControl.Size = new Size(600, 390);
            this.xTabControl.TabIndex = 0;
            this.xTabControl.TabPages.AddRange(new XtraTabPage[] {
            this.xPageParametros,
            this.xPageAportaciones});
            // 
            // xPageParametros
            // 
            this.xPageParametros.Controls.Add(this.ctrlConfParametros);
            this.xPageParametros.Name = "xPageParametros";
            this.xPageParametros.Size = new Size(594, 364);
            this.xPageParametros.Text = "&Parámetros";
            // 
            // ctrlConfParametros
            // 
            this.ctrlConfParametros.Dock = DockStyle.Fill;
            this.ctrlConfParametros.Name = "ctrlConfParametros";
            this.ctrlConfParametros.TabIndex = 0;
            // 
            // xPageAportaciones
            // 
            this.xPageAportaciones.Controls.Add(this.gridControlRegimenes);
            this.xPageAportaciones.Controls.Add(this.sBtnCrearAportaciones);
            this.xPageAportaciones.Name = "xPageAportaciones";
            this.xPageAportaciones.Size = new Size(594, 364);
            this.xPageAportaciones.Text = "&Aportaciones";
            // 
            // gridControlRegimenes
            // 
            this.gridControlRegimenes.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            this.gridControlRegimenes.DataMember = "TRegimenes";
            this.gridControlRegimenes.DataSource = this.DSRegimenes;
            this.gridControlRegimenes.Location = new Point(6, 6);
            this.gridControlRegimenes.MainView = this.gridViewRegimenes;
            this.gridControlRegimenes.Name = "gridControlRegimenes";
            this.gridControlRegimenes.Size = new Size(582, 320);
            this.gridControlRegimenes.TabIndex = 0;
            this.gridControlRegimenes.ViewCollection.AddRange(new BaseView[] {
            this.gridViewRegimenes});
            this.gridControlRegimenes.DoubleClick += new System.EventHandler(this.gridControlRegimenes_DoubleClick);
            // 
            // DSRegimenes
            // 
            this.DSRegimenes.DataSetName = "DSRegimenes";
            this.DSRegimenes.Tables.AddRange(new System.Data.DataTable[] {
            this.dtRegimenes});
            // 
            // dtRegimenes
            // 
            this.dtRegimenes.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColIdRegimen,
            this.dColDescripcionRegimen,
            this.dColIdAportacion,
            this.dColDescripcion});
            this.dtRegimenes.TableName = "TRegimenes";
            // 
            // dColIdRegimen
            // 
            this.dColIdRegimen.ColumnName = "IdRegimen";
            this.dColIdRegimen.DefaultValue = "";
            // 
            // dColDescripcionRegimen
            // 
            this.dColDescripcionRegimen.ColumnName = "DescripcionRegimen";
            this.dColDescripcionRegimen.DefaultValue = "";
            // 
            // dColIdAportacion
            // 
            this.dColIdAportacion.ColumnName = "IdAportacion";
            this.dColIdAportacion.DefaultValue = "";
            // 
            // dColDescripcion
            // 
            this.dColDescripcion.ColumnName = "Descripcion";
            this.dColDescripcion.DefaultValue = "";
            // 
            // gridViewRegimenes
            // 
            this.gridViewRegimenes.Appearance.EvenRow.BackColor = Color.Lavender;
            this.gridViewRegimenes.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridViewRegimenes.Appearance.FocusedRow.BackColor = Color.YellowGreen;
            this.gridViewRegimenes.Appearance.FocusedRow.BackColor2 = Color.GreenYellow;
            this.gridViewRegimenes.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewRegimenes.Appearance.OddRow.BackColor = Color.Beige;
            this.gridViewRegimenes.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewRegimenes.Columns.AddRange(new GridColumn[] {
            this.gColIdRegimen,
            this.gColDescripcionRegimen,
            this.gColIdAportacion,
            this.gColDescripcion});
            this.gridViewRegimenes.GridControl = this.gridControlRegimenes;
            this.gridViewRegimenes.Name = "gridViewRegimenes";
            this.gridViewRegimenes.OptionsBehavior.Editable = false;
            this.gridViewRegimenes.OptionsCustomization.AllowGroup = false;
            this.gridViewRegimenes.OptionsView.EnableAppearanceEvenRow = true;
            this.gridViewRegimenes.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewRegimenes.OptionsView.ShowGroupPanel = false;
            // 
            // gColIdRegimen
            // 
            this.gColIdRegimen.Caption = "Régimen";
            this.gColIdRegimen.FieldName = "IdRegimen";
            this.gColIdRegimen.Name = "gColIdRegimen";
            this.gColIdRegimen.Visible = true;
            this.gColIdRegimen.VisibleIndex = 0;
            this.gColIdRegimen.Width = 70;
            // 
            // gColDescripcionRegimen
            // 
            this.gColDescripcionRegimen.Caption = "Descripción del Régimen";
            this.gColDescripcionRegimen.FieldName = "DescripcionRegimen";
            this.gColDescripcionRegimen.Name = "gColDescripcionRegimen";
            this.gColDescripcionRegimen.Visible = true;
            this.gColDescripcionRegimen.VisibleIndex = 1;
            this.gColDescripcionRegimen.Width = 220;
            // 
            // gColIdAportacion
            // 
            this.gColIdAportacion.Caption = "Aportación Farmatic";
            this.gColIdAportacion.FieldName = "IdAportacion";
            this.gColIdAportacion.Name = "gColIdAportacion";
            this.gColIdAportacion.Visible = true;
            this.gColIdAportacion.VisibleIndex = 2;
            this.gColIdAportacion.Width = 70;
            // 
            // gColDescripcion
            // 
            this.gColDescripcion.Caption = "Descripción de la Aportación";
            this.gColDescripcion.FieldName = "Descripcion";
            this.gColDescripcion.Name = "gColDescripcion";
            this.gColDescripcion.Visible = true;
            this.gColDescripcion.VisibleIndex = 3;
            this.gColDescripcion.Width = 220;
            // 
            // sBtnCrearAportaciones
            // 
            this.sBtnCrearAportaciones.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.sBtnCrearAportaciones.Location = new Point(6, 334);
            this.sBtnCrearAportaciones.Name = "sBtnCrearAportaciones";
            this.sBtnCrearAportaciones.Size = new Size(160, 23);
            this.sBtnCrearAportaciones.TabIndex = 1;
            this.sBtnCrearAportaciones.Text = "&Crear Nuevas Aportaciones";
            this.sBtnCrearAportaciones.Visible = false;
            this.sBtnCrearAportaciones.Click += new System.EventHandler(this.sBtnCrearAportaciones_Click);
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sBtnAceptar.Image = Resources.x16Aceptar;
            this.sBtnAceptar.Location = new Point(456, 408);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new Size(75, 23);
            this.sBtnAceptar.TabIndex = 1;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sBtnCancelar.Image = Resources.x16Cancelar;
            this.sBtnCancelar.Location = new Point(537, 408);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new Size(75, 23);
            this.sBtnCancelar.TabIndex = 2;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // Frm_ConfiguracionEReceta
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(624, 441);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Controls.Add(this.xTabControl);
            this.Icon = Resources.OVAL_Azul_48;
            this.MinimumSize = new Size(520, 360);
            this.Name = "Frm_ConfiguracionEReceta";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "eReceta - Configuración de Receta Electrónica";
            this.Load += new System.EventHandler(this.Frm_ConfiguracionEReceta_Load);
            ((ISupportInitialize)(this.xTabControl)).EndInit();
            this.xTabControl.ResumeLayout(false);
            this.xPageParametros.ResumeLayout(false);
            this.xPageAportaciones.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlRegimenes)).EndInit();
            ((ISupportInitialize)(this.DSRegimenes)).EndInit();
            ((ISupportInitialize)(this.dtRegimenes)).EndInit();
            ((ISupportInitialize)(this.gridViewRegimenes)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private XtraTabControl xTabControl;
        private XtraTabPage xPageParametros;
        private XtraTabPage xPageAportaciones;
        private eRGenForms.Controls.Ctrl_ConfParametros ctrlConfParametros;
        private GridControl gridControlRegimenes;
        private GridView gridViewRegimenes;
        private GridColumn gColIdRegimen;
        private GridColumn gColDescripcionRegimen;
        private GridColumn gColIdAportacion;
        private GridColumn gColDescripcion;
        private System.Data.DataSet DSRegimenes;
        private System.Data.DataTable dtRegimenes;
        private System.Data.DataColumn dColIdRegimen;
        private System.Data.DataColumn dColDescripcionRegimen;
        private System.Data.DataColumn dColIdAportacion;
        private System.Data.DataColumn dColDescripcion;
        private SimpleButton sBtnCrearAportaciones;
        private SimpleButton sBtnAceptar;
        private SimpleButton sBtnCancelar;
    }
}
