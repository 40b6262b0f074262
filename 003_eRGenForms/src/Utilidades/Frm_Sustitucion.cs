/*
 * Shows the caller's pending prescription rows in a grid so the user can pick the one that
 * receives a substitute medicine. The constructor stores the medicine and the caller's row array.
 * Load copies each row into the local Prescripciones table, reading source columns whose names
 * come from the settable properties, so those properties must be set before the form is shown.
 * Shown can focus the first row of the medicine's generic group. Accept or cancel then sets the
 * values the caller reads through SustitucionCargada, IdPrescripcion and CodigoReceta. Window
 * position is restored and saved through CPosition.
 */
using System;
using System.Windows.Forms;
using System.Data;
using valsaVia;
using eRGenFunctions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using valsaVia.Configuracion;
using DevExpress.Utils;
using DevExpress.Data;

namespace eRGenForms.Utilidades
{
    public partial class Frm_Sustitucion : System.Windows.Forms.Form
    {
        /// <summary>
        /// Result fields: filled only by the accept path and reset to empty by cancel.
        /// </summary>
        private string _IdPrescripción         = "";
        private string _CodigoReceta           = "";
        /// <summary>
        /// Default names of the source columns read in Load; each can be replaced through its
        /// property before the form loads.
        /// </summary>
        private string _IdPrescripcionColumnName = "IdPrescripcion";
        private string _CodigoRecetaColumnName = "CodigoReceta";
        private string _EsPrincipioActivoColumnName = "EsPrincipioActivo";
        private string _EsFormulaMagistralColumnName = "EsFormulaMagistral";
        private string _CodigoPrescritoColumnName = "CodigoPrescrito";
        private string _DescripcionPrescritoColumnName = "DescripcionPrescrito";
        private string _EsMarcaComercialColumnName = "EsMarcaComercial";
        private string _IdGrupoGenColumnName = "IdGrupoGenPrescrito";
        private bool _SustitucionCargada       = false;
        /// <summary>
        /// Applied in Shown, after the constructor has set the column's visibility, so this value
        /// wins.
        /// </summary>
        private bool _showOrderColumn = true;
        private bool _LoadIdGrupoGen = false;
        /// <summary>
        /// Empty means there is no order column; CheckExtraColumn also empties it when the source
        /// table lacks the named column, so Load then skips copying it.
        /// </summary>
        private string _OrderColumnName = string.Empty;
        private string _ColumnHeader = string.Empty;
        private CPosition FormPosition         = null;
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.SimpleButton sBtnAceptar;
        private DevExpress.XtraEditors.SimpleButton sBtnCancelar;
        private DevExpress.XtraEditors.PanelControl PanelPrincipal;
        private System.Windows.Forms.Label lblMedicamento;
        private System.Data.DataSet DSPrescripciones;
        private System.Data.DataTable Prescripciones;
        private System.Data.DataColumn Prescripción;
        private System.Data.DataColumn Medicamento;
        private System.Data.DataColumn Descripción;
        private System.Data.DataColumn ColumnTipo;
        internal DevExpress.XtraGrid.GridControl gridPrescripciones;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gViewPrescripciones;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColPrescripcion;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDescripcion;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColTipo;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColMedicamento;
        private System.Data.DataColumn Receta;
        public System.Windows.Forms.Label lblInfo01;
        private System.Data.DataColumn OrderColumn;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColOrderColumn;
        private System.Data.DataColumn dColIdGrupoGenPrescrito;
        /// <summary>
        /// Holds the same object the caller passed, so setting Medicine.Tag on accept is seen by
        /// the caller, while setting this field to null leaves the caller's variable untouched.
        /// </summary>
        private CMedicineBasicInfo Medicine = null;
        private DataRow[] Filas = null;
        private bool BotonAceptar = false;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The local OrderColumn starts typed as DateTime and unbound; CheckExtraColumn may retype
        /// and bind it. The view sorts by the order column and then by Medicamento. KeyPreview lets
        /// the form's KeyDown see keys before the grid does.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Sustitucion));
            this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
            this.PanelPrincipal = new DevExpress.XtraEditors.PanelControl();
            this.gridPrescripciones = new DevExpress.XtraGrid.GridControl();
            this.DSPrescripciones = new System.Data.DataSet();
            this.Prescripciones = new System.Data.DataTable();
            this.Prescripción = new System.Data.DataColumn();
            this.Medicamento = new System.Data.DataColumn();
            this.Descripción = new System.Data.DataColumn();
            this.ColumnTipo = new System.Data.DataColumn();
            this.Receta = new System.Data.DataColumn();
            this.OrderColumn = new System.Data.DataColumn();
            this.dColIdGrupoGenPrescrito = new System.Data.DataColumn();
            this.gViewPrescripciones = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColPrescripcion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColTipo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColMedicamento = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDescripcion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColOrderColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.lblMedicamento = new System.Windows.Forms.Label();
            this.lblInfo01 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.PanelPrincipal)).BeginInit();
            this.PanelPrincipal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrescripciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSPrescripciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Prescripciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescripciones)).BeginInit();
            this.SuspendLayout();
            // 
            // sBtnAceptar
            // 
            this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnAceptar.Location = new System.Drawing.Point(369, 243);
            this.sBtnAceptar.Name = "sBtnAceptar";
            this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
            this.sBtnAceptar.TabIndex = 0;
            this.sBtnAceptar.Text = "&Aceptar";
            this.sBtnAceptar.ToolTip = "Acepta y Cierra la Ventana cargando la Sustitución";
            this.sBtnAceptar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
            // 
            // sBtnCancelar
            // 
            this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnCancelar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancelar.Location = new System.Drawing.Point(450, 243);
            this.sBtnCancelar.Name = "sBtnCancelar";
            this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
            this.sBtnCancelar.TabIndex = 1;
            this.sBtnCancelar.Text = "&Cancelar";
            this.sBtnCancelar.ToolTip = "Cancela y Cierra la Ventana";
            this.sBtnCancelar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
            // 
            // PanelPrincipal
            // 
            this.PanelPrincipal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelPrincipal.Appearance.BorderColor = System.Drawing.Color.SteelBlue;
            this.PanelPrincipal.Appearance.ForeColor = System.Drawing.SystemColors.ControlText;
            this.PanelPrincipal.Appearance.Options.UseBorderColor = true;
            this.PanelPrincipal.Appearance.Options.UseForeColor = true;
            this.PanelPrincipal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.PanelPrincipal.Controls.Add(this.gridPrescripciones);
            this.PanelPrincipal.Controls.Add(this.lblMedicamento);
            this.PanelPrincipal.Controls.Add(this.lblInfo01);
            this.PanelPrincipal.Location = new System.Drawing.Point(7, 7);
            this.PanelPrincipal.Name = "PanelPrincipal";
            this.PanelPrincipal.Size = new System.Drawing.Size(518, 230);
            this.PanelPrincipal.TabIndex = 2;
            // 
            // gridPrescripciones
            // 
            this.gridPrescripciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPrescripciones.DataMember = "Prescripciones";
            this.gridPrescripciones.DataSource = this.DSPrescripciones;
            // 
            // gridPrescripciones.EmbeddedNavigator
            // 
            this.gridPrescripciones.EmbeddedNavigator.Name = "";
            this.gridPrescripciones.Location = new System.Drawing.Point(5, 74);
            this.gridPrescripciones.MainView = this.gViewPrescripciones;
            this.gridPrescripciones.Name = "gridPrescripciones";
            this.gridPrescripciones.Size = new System.Drawing.Size(509, 152);
            this.gridPrescripciones.TabIndex = 5;
            this.gridPrescripciones.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPrescripciones});
            // 
            // DSPrescripciones
            // 
            this.DSPrescripciones.DataSetName = "DSPrescripciones";
            this.DSPrescripciones.Tables.AddRange(new System.Data.DataTable[] {
            this.Prescripciones});
            // 
            // Prescripciones
            // 
            this.Prescripciones.Columns.AddRange(new System.Data.DataColumn[] {
            this.Prescripción,
            this.Medicamento,
            this.Descripción,
            this.ColumnTipo,
            this.Receta,
            this.OrderColumn,
            this.dColIdGrupoGenPrescrito});
            this.Prescripciones.TableName = "Prescripciones";
            // 
            // Prescripción
            // 
            this.Prescripción.ColumnName = "Prescripción";
            // 
            // Medicamento
            // 
            this.Medicamento.ColumnName = "Medicamento";
            // 
            // Descripción
            // 
            this.Descripción.ColumnName = "Descripción";
            // 
            // ColumnTipo
            // 
            this.ColumnTipo.ColumnName = "Tipo";
            // 
            // Receta
            // 
            this.Receta.ColumnName = "Receta";
            // 
            // OrderColumn
            // 
            this.OrderColumn.ColumnName = "OrderColumn";
            this.OrderColumn.DataType = typeof(System.DateTime);
            // 
            // dColIdGrupoGenPrescrito
            // 
            this.dColIdGrupoGenPrescrito.Caption = "Id. Grupo";
            this.dColIdGrupoGenPrescrito.ColumnName = "IdGrupoGenPrescrito";
            // 
            // gViewPrescripciones
            // 
            this.gViewPrescripciones.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gViewPrescripciones.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewPrescripciones.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewPrescripciones.Appearance.FocusedRow.BorderColor = System.Drawing.Color.Green;
            this.gViewPrescripciones.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrescripciones.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Green;
            this.gViewPrescripciones.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gViewPrescripciones.Appearance.FocusedRow.Options.UseFont = true;
            this.gViewPrescripciones.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewPrescripciones.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewPrescripciones.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Green;
            this.gViewPrescripciones.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewPrescripciones.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gViewPrescripciones.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.gViewPrescripciones.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrescripciones.Appearance.Row.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.Row.Options.UseFont = true;
            this.gViewPrescripciones.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gViewPrescripciones.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewPrescripciones.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.gViewPrescripciones.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.gViewPrescripciones.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gViewPrescripciones.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gViewPrescripciones.Appearance.SelectedRow.Options.UseFont = true;
            this.gViewPrescripciones.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand4});
            this.gViewPrescripciones.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gColPrescripcion,
            this.gColTipo,
            this.gColMedicamento,
            this.gColDescripcion,
            this.gColOrderColumn});
            this.gViewPrescripciones.GridControl = this.gridPrescripciones;
            this.gViewPrescripciones.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gViewPrescripciones.Name = "gViewPrescripciones";
            this.gViewPrescripciones.OptionsBehavior.AllowIncrementalSearch = true;
            this.gViewPrescripciones.OptionsCustomization.AllowColumnMoving = false;
            this.gViewPrescripciones.OptionsCustomization.AllowGroup = false;
            this.gViewPrescripciones.OptionsMenu.EnableColumnMenu = false;
            this.gViewPrescripciones.OptionsView.ColumnAutoWidth = true;
            this.gViewPrescripciones.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewPrescripciones.OptionsView.EnableAppearanceOddRow = true;
            this.gViewPrescripciones.OptionsView.ShowGroupPanel = false;
            this.gViewPrescripciones.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gColOrderColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gColMedicamento, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gViewPrescripciones.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gViewPrescripciones_RowStyle);
            this.gViewPrescripciones.DoubleClick += new System.EventHandler(this.gViewPrescripciones_DoubleClick);
            // 
            // gridBand4
            // 
            this.gridBand4.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand4.AppearanceHeader.Options.UseFont = true;
            this.gridBand4.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand4.Caption = "Prescripciones Pendientes de la Lista del Paciente";
            this.gridBand4.Columns.Add(this.gColPrescripcion);
            this.gridBand4.Columns.Add(this.gColTipo);
            this.gridBand4.Columns.Add(this.gColMedicamento);
            this.gridBand4.Columns.Add(this.gColDescripcion);
            this.gridBand4.Columns.Add(this.gColOrderColumn);
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.Width = 495;
            // 
            // gColPrescripcion
            // 
            this.gColPrescripcion.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColPrescripcion.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColPrescripcion.AppearanceHeader.Options.UseFont = true;
            this.gColPrescripcion.AppearanceHeader.Options.UseForeColor = true;
            this.gColPrescripcion.Caption = "Prescripción";
            this.gColPrescripcion.FieldName = "Prescripción";
            this.gColPrescripcion.Name = "gColPrescripcion";
            this.gColPrescripcion.OptionsColumn.AllowEdit = false;
            this.gColPrescripcion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColPrescripcion.OptionsColumn.AllowMove = false;
            this.gColPrescripcion.OptionsFilter.AllowFilter = false;
            this.gColPrescripcion.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gColPrescripcion.ToolTip = "Código de la Prescripción";
            this.gColPrescripcion.Visible = true;
            this.gColPrescripcion.Width = 90;
            // 
            // gColTipo
            // 
            this.gColTipo.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColTipo.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColTipo.AppearanceHeader.Options.UseFont = true;
            this.gColTipo.AppearanceHeader.Options.UseForeColor = true;
            this.gColTipo.Caption = "Tipo";
            this.gColTipo.FieldName = "Tipo";
            this.gColTipo.Name = "gColTipo";
            this.gColTipo.OptionsColumn.AllowEdit = false;
            this.gColTipo.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColTipo.OptionsColumn.AllowMove = false;
            this.gColTipo.OptionsColumn.AllowSize = false;
            this.gColTipo.OptionsColumn.FixedWidth = true;
            this.gColTipo.ToolTip = "Tipo de Prescripción";
            this.gColTipo.Visible = true;
            this.gColTipo.Width = 50;
            // 
            // gColMedicamento
            // 
            this.gColMedicamento.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColMedicamento.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColMedicamento.AppearanceHeader.Options.UseFont = true;
            this.gColMedicamento.AppearanceHeader.Options.UseForeColor = true;
            this.gColMedicamento.Caption = "Medicamento";
            this.gColMedicamento.FieldName = "Medicamento";
            this.gColMedicamento.Name = "gColMedicamento";
            this.gColMedicamento.OptionsColumn.AllowEdit = false;
            this.gColMedicamento.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMedicamento.OptionsColumn.AllowMove = false;
            this.gColMedicamento.OptionsColumn.FixedWidth = true;
            this.gColMedicamento.ToolTip = "Código del Medicamento Prescrito";
            this.gColMedicamento.Visible = true;
            this.gColMedicamento.Width = 115;
            // 
            // gColDescripcion
            // 
            this.gColDescripcion.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColDescripcion.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColDescripcion.AppearanceHeader.Options.UseFont = true;
            this.gColDescripcion.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcion.Caption = "Descripción";
            this.gColDescripcion.FieldName = "Descripción";
            this.gColDescripcion.Name = "gColDescripcion";
            this.gColDescripcion.OptionsColumn.AllowEdit = false;
            this.gColDescripcion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcion.OptionsColumn.AllowMove = false;
            this.gColDescripcion.ToolTip = "Nombre del Medicamento Prescrito";
            this.gColDescripcion.Visible = true;
            this.gColDescripcion.Width = 135;
            // 
            // gColOrderColumn
            // 
            this.gColOrderColumn.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColOrderColumn.AppearanceHeader.ForeColor = System.Drawing.Color.Navy;
            this.gColOrderColumn.AppearanceHeader.Options.UseFont = true;
            this.gColOrderColumn.AppearanceHeader.Options.UseForeColor = true;
            this.gColOrderColumn.Caption = "Fecha";
            this.gColOrderColumn.FieldName = "OrderColumn";
            this.gColOrderColumn.Name = "gColOrderColumn";
            this.gColOrderColumn.OptionsColumn.AllowEdit = false;
            this.gColOrderColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColOrderColumn.OptionsColumn.AllowMove = false;
            this.gColOrderColumn.OptionsColumn.AllowSize = false;
            this.gColOrderColumn.OptionsColumn.FixedWidth = true;
            this.gColOrderColumn.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gColOrderColumn.Visible = true;
            this.gColOrderColumn.Width = 105;
            // 
            // lblMedicamento
            // 
            this.lblMedicamento.AutoSize = true;
            this.lblMedicamento.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMedicamento.Location = new System.Drawing.Point(8, 43);
            this.lblMedicamento.Name = "lblMedicamento";
            this.lblMedicamento.Size = new System.Drawing.Size(30, 15);
            this.lblMedicamento.TabIndex = 1;
            this.lblMedicamento.Text = "- - -";
            // 
            // lblInfo01
            // 
            this.lblInfo01.ForeColor = System.Drawing.Color.Navy;
            this.lblInfo01.Location = new System.Drawing.Point(7, 9);
            this.lblInfo01.Name = "lblInfo01";
            this.lblInfo01.Size = new System.Drawing.Size(468, 33);
            this.lblInfo01.TabIndex = 0;
            this.lblInfo01.Text = "Indique en la Lista que aparece Abajo la Prescripción que recibirá la Sustitución " +
                "del medicamento que tiene Prescrito por el siguiente Medicamento:";
            // 
            // Frm_Sustitucion
            // 
            this.AcceptButton = this.sBtnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.sBtnCancelar;
            this.ClientSize = new System.Drawing.Size(533, 272);
            this.Controls.Add(this.PanelPrincipal);
            this.Controls.Add(this.sBtnCancelar);
            this.Controls.Add(this.sBtnAceptar);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_Sustitucion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "eReceta - Cargar una Sustitución a una Prescripción";
            this.Load += new System.EventHandler(this.Frm_Sustitucion_Load);
            this.Shown += new System.EventHandler(this.Frm_Sustitucion_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Sustitucion_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Sustitucion_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.PanelPrincipal)).EndInit();
            this.PanelPrincipal.ResumeLayout(false);
            this.PanelPrincipal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPrescripciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSPrescripciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Prescripciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescripciones)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Passes empty order-column name and header, so the order column is hidden and never
        /// filled.
        /// </summary>
        public Frm_Sustitucion(ref CMedicineBasicInfo Medicamento, ref DataRow[] Prescripciones)
            : this(ref Medicamento, ref Prescripciones, string.Empty, string.Empty)
        { }

        /// <summary>
        /// Uses ascending sort on the order column.
        /// </summary>
        public Frm_Sustitucion(ref CMedicineBasicInfo p_Medicamento, ref DataRow[] p_Prescripciones, string p_OrderColumnName, string p_ColumnHeader)
            :this(ref p_Medicamento, ref p_Prescripciones, p_OrderColumnName, p_ColumnHeader, ColumnSortOrder.Ascending)
        {}

        public Frm_Sustitucion(ref CMedicineBasicInfo p_Medicamento, ref DataRow[] p_Prescripciones, string p_OrderColumnName, string p_ColumnHeader, ColumnSortOrder TipoOrdenacion)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Only references are kept; the ref parameters are not held beyond this constructor.
            Medicine            = p_Medicamento;
            Filas               = p_Prescripciones;
            _OrderColumnName    = p_OrderColumnName;
            _ColumnHeader       = p_ColumnHeader;
            // Any failure while setting up the order column is ignored, and the form still opens.
            try
            {
                gColOrderColumn.Visible = !string.IsNullOrEmpty(_OrderColumnName);
                gColOrderColumn.SortOrder = TipoOrdenacion;
                if (!string.IsNullOrEmpty(_ColumnHeader))
                {
                    gColOrderColumn.Caption = _ColumnHeader;
                }
            }
            catch { }
        }

        #region Properties

        /// <summary>
        /// True only after the accept path has run to Close; it is false after cancel or after an
        /// accept that was abandoned.
        /// </summary>
        public bool SustitucionCargada
        {
            get { return _SustitucionCargada; }
        }

        public string IdPrescripcion
        {
            get { return _IdPrescripción; }
        }

        public string CodigoReceta
        {
            get { return _CodigoReceta; }
        }

        /// <summary>
        /// Source column copied into the grid's "Prescripción" field; Load reads it from every row
        /// with no existence check.
        /// </summary>
        public string IdPrescripcionColumnName
        {
            get { return _IdPrescripcionColumnName; }
            set { _IdPrescripcionColumnName = value; }
        }

        public string CodigoRecetaColumnName
        {
            get { return _CodigoRecetaColumnName; }
            set { _CodigoRecetaColumnName = value; }
        }

        public string EsPrincipioActivoColumnName
        {
            get { return _EsPrincipioActivoColumnName; }
            set { _EsPrincipioActivoColumnName = value; }
        }

        public string EsMarcaComercialColumnName
        {
            get { return _EsMarcaComercialColumnName; }
            set { _EsMarcaComercialColumnName = value; }
        }

        public string EsFormulaMagistralColumnName
        {
            get { return _EsFormulaMagistralColumnName; }
            set { _EsFormulaMagistralColumnName = value; }
        }

        public string CodigoPrescritoColumnName
        {
            get { return _CodigoPrescritoColumnName; }
            set { _CodigoPrescritoColumnName = value; }
        }
        public string DescripcionPrescritoColumnName
        {
            get { return _DescripcionPrescritoColumnName; }
            set { _DescripcionPrescritoColumnName = value; }
        }
        /// <summary>
        /// When true, Load reads IdGrupoGenColumnName from every row, Shown focuses a matching row,
        /// RowStyle highlights matches, and accept asks for confirmation when the groups differ.
        /// </summary>
        public bool LoadIdGrupoGen
        {
            get { return _LoadIdGrupoGen; }
            set { _LoadIdGrupoGen = value; }
        }

        public string IdGrupoGenColumnName
        {
            get { return _IdGrupoGenColumnName; }
            set { _IdGrupoGenColumnName = value; }
        }

        public bool ShowOrderColumn
        {
            get { return _showOrderColumn; }
            set { _showOrderColumn = value; }
        }

        #endregion

        #region Form & Interface Events

        private void Frm_Sustitucion_Load(object sender, System.EventArgs e)
        {
            // Get position
            try
            {
                // Size and location are applied only when the saved state was Normal; a saved
                // Maximized state sets just WindowState.
                FormPosition = new CPosition(this.Name);
                if (FormPosition.LoadFromRegistry())
                {
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        this.Top = FormPosition.Top;
                        this.Left = FormPosition.Left;
                        this.Height = FormPosition.Height;
                        this.Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch { }

            try
            {
                lblMedicamento.Text = Medicine.Codigo + " " + Medicine.Descripcion;

                // Check whether the order column can be shown
                CheckExtraColumn();

                // A null Filas throws here and goes to the error path; an empty array adds no
                // rows.
                for (int i = 0; i < Filas.Length; i++)
                {
                    DataRow newRow = Prescripciones.NewRow();
                    newRow["Prescripción"] = Filas[i][IdPrescripcionColumnName];
                    try
                    {
                        // Tipo is chosen in order: EsPrincipioActivo true gives PA; otherwise
                        // EsMarcaComercial false also gives PA; otherwise EsFormulaMagistral true
                        // gives FM; anything else gives EF. A missing column skips that test. A
                        // value such as DBNull, whose text is "", makes Convert.ToBoolean throw,
                        // and the inner catch leaves Tipo empty.
                        if (Filas[i].Table.Columns.Contains(EsPrincipioActivoColumnName) &&
                            Convert.ToBoolean(Filas[i][EsPrincipioActivoColumnName].ToString()))
                        {
                            newRow["Tipo"] = "PA";
                        }
                        else if (Filas[i].Table.Columns.Contains(EsMarcaComercialColumnName) &&
                            Convert.ToBoolean(Filas[i][EsMarcaComercialColumnName].ToString()) == false)
                        {
                            newRow["Tipo"] = "PA";
                        }
                        else if (Filas[i].Table.Columns.Contains(EsFormulaMagistralColumnName) &&
                            Convert.ToBoolean(Filas[i][EsFormulaMagistralColumnName].ToString()))
                        {
                            newRow["Tipo"] = "FM";
                        }
                        else
                        {
                            newRow["Tipo"] = "EF";
                        }
                    }
                    catch { }

                    // These two columns are read without a check, so a missing one throws and ends
                    // the whole load through the outer catch.
                    newRow["Medicamento"] = Filas[i][CodigoPrescritoColumnName];
                    newRow["Descripción"] = Filas[i][DescripcionPrescritoColumnName];
                    // When the source has no receta column, Receta stays DBNull, and accept later
                    // reads it as an empty string.
                    if (Filas[i].Table.Columns.Contains(CodigoRecetaColumnName))
                    {
                        newRow["Receta"] = Filas[i][CodigoRecetaColumnName];
                    }
                    if (!string.IsNullOrEmpty(_OrderColumnName))
                    {
                        newRow["OrderColumn"] = Filas[i][_OrderColumnName];
                    }
                    if (LoadIdGrupoGen)
                    {
                        newRow[dColIdGrupoGenPrescrito.ColumnName] = Filas[i][IdGrupoGenColumnName];
                    }
                    Prescripciones.Rows.Add(newRow);
                    newRow = null;
                }
            }
            catch (Exception ex)
            {
                // After the message the dialog is cancelled, so the caller sees SustitucionCargada
                // false.
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de cargar la ventana de sustitución.",
                    "Al tratar de cargar la ventana de sustitución, ocurrió un <b>error</b> inesperado.\nInténtelo de nuevo o cargue el medicamento en la lista de forma manual.\n\nError ocurrido:\n" + ex.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error inesperado al cargar ventana");
                sBtnCancelar_Click(null, null);
            }
        }

        /// <summary>
        /// Validates the order column against the first row's table, so all rows are taken to share
        /// that table. With an empty Filas the index throws, and the catch leaves the name as it
        /// was.
        /// </summary>
        private void CheckExtraColumn()
        {
            try
            {
                if (string.IsNullOrEmpty(_OrderColumnName))
                    return;

                DataTable dtPrescriptions = Filas[0].Table;
                if (!dtPrescriptions.Columns.Contains(_OrderColumnName))
                {
                    // The header is cleared together with the name, so no later step tries to read
                    // a column that does not exist.
                    _OrderColumnName = string.Empty;
                    _ColumnHeader = string.Empty;
                    return;
                }
                System.Type OrderColumnDataType = dtPrescriptions.Columns[_OrderColumnName].DataType;
                System.Type CurrentOrderColumnDataType = DSPrescripciones.Tables["Prescripciones"].Columns["OrderColumn"].DataType;

                // Matches the local column type to the source, for example a string source column
                // in place of the DateTime default, so the values copied in Load are accepted.
                if (!CurrentOrderColumnDataType.Equals(OrderColumnDataType))
                {
                    DSPrescripciones.Tables["Prescripciones"].Columns["OrderColumn"].DataType = OrderColumnDataType;
                }
                // Switches the grid column from unbound DateTime to reading the table's
                // OrderColumn values.
                gColOrderColumn.UnboundType = DevExpress.Data.UnboundColumnType.Bound;
            }
            catch { }
        }

        private void Frm_Sustitucion_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Save position
            try
            {
                // FormPosition is null when Load failed before creating it; then nothing is saved.
                if (FormPosition != null)
                {
                    FormPosition.Top = this.Top;
                    FormPosition.Left = this.Left;
                    FormPosition.Height = this.Height;
                    FormPosition.Width = this.Width;
                    FormPosition.State = this.WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch { }

            if (!BotonAceptar)
            {
                Medicine = null;
            }
        }

        /// <summary>
        /// Runs after Load has filled the table, so the group lookup can see every copied row.
        /// </summary>
        private void Frm_Sustitucion_Shown(object sender, EventArgs e)
        {
            DataRow[] foundrows = null;
            try
            {
                gColOrderColumn.Visible = _showOrderColumn;
                if (_LoadIdGrupoGen && !string.IsNullOrEmpty(Medicine.Grupo_Generico))
                {
                    // Single quotes are doubled for the filter syntax; a group value O'X becomes
                    // the literal 'O''X'.
                    foundrows = Prescripciones.Select(dColIdGrupoGenPrescrito.ColumnName + " = '" + Medicine.Grupo_Generico.Replace("'", "''") + "'");
                    if (foundrows != null && foundrows.Length > 0)
                    {
                        // The table index is turned into a view row handle because the view's
                        // sorting can place the row elsewhere.
                        this.gViewPrescripciones.FocusedRowHandle = gViewPrescripciones.GetRowHandle(Prescripciones.Rows.IndexOf(foundrows[0]));
                    }
                }

                gridPrescripciones.Focus();
            }
            catch { 
            }
            finally
            {
                foundrows = null;
            }
        }

        /// <summary>
        /// F10 or Enter accepts and F9 or Escape cancels; the handlers get null event args, which
        /// they do not read.
        /// </summary>
        private void Frm_Sustitucion_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F10 || e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                sBtnAceptar_Click(sender, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F9 || e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                sBtnCancelar_Click(sender, null);
            }
        }
        
        /// <summary>
        /// Accepts using whichever row is focused after the click.
        /// </summary>
        private void gViewPrescripciones_DoubleClick(object sender, EventArgs e)
        {
            sBtnAceptar_Click(null, EventArgs.Empty);
        }

        private void gViewPrescripciones_RowStyle(object sender, RowStyleEventArgs e)
        {
            DataRow dRow = null;
            try
            {
                if (!_LoadIdGrupoGen)
                    return;

                // Negative handles belong to non-data rows, which have no DataRow to read.
                if (e.RowHandle >= 0)
                {
                    dRow = gViewPrescripciones.GetDataRow(e.RowHandle);
                    // An empty group never matches, even when the medicine's group is also empty.
                    if (!string.IsNullOrEmpty(dRow[dColIdGrupoGenPrescrito.ColumnName].ToString())
                        && dRow[dColIdGrupoGenPrescrito.ColumnName].ToString().Equals(Medicine.Grupo_Generico))
                    {
                        e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font.Name, e.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                        e.Appearance.ForeColor = System.Drawing.Color.Blue;
                    }
                }
            }
            catch { }
            finally
            {
                dRow = null;
            }
        }

        private void sBtnAceptar_Click(object sender, System.EventArgs e)
        {
            // Cleared first, so any early return below leaves the dialog open with no substitution
            // loaded.
            _SustitucionCargada = false;

            if (gViewPrescripciones.SelectedRowsCount <= 0)
            {
                CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción Seleccionada." + "\n\n" +
                    "Para Cargar la Sustitución, primero Seleccione la Prescripción deseada.",
                    "No hay Selección");
                return;
            }

            // When the focused row's group differs from the medicine's and the user declines, the
            // method returns and the dialog stays open for another choice.
            if (LoadIdGrupoGen && !Medicine.Grupo_Generico.Equals(gViewPrescripciones.GetDataRow(gViewPrescripciones.FocusedRowHandle)[dColIdGrupoGenPrescrito].ToString())
                && !CMessageFunctions.ShowExtAskingMessage("¿Está seguro de querer asignar el medicamento en esta prescripción?", 
                "El medicamento que se encuentra prescrito en la receta seleccionada <b>pertenece a un grupo genérico distinto</b> del medicamento que está tratando de cargar en dicha receta." + 
                "\n\n¿Realmente quiere continuar con la asignación del medicamento a la receta seleccionada?",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Confirmación"))
            {
                return;
            }

            // The prescription code of the focused row is handed back to the caller through
            // Medicine.Tag.
            string codigo = gViewPrescripciones.GetRowCellValue(gViewPrescripciones.FocusedRowHandle,gColPrescripcion).ToString();
			
			Medicine.Tag = codigo;
            _IdPrescripción = gViewPrescripciones.GetDataRow(gViewPrescripciones.FocusedRowHandle)["Prescripción"].ToString();
            _CodigoReceta = gViewPrescripciones.GetDataRow(gViewPrescripciones.FocusedRowHandle)["Receta"].ToString();
            _SustitucionCargada = true;

            Close();
        }
        
        /// <summary>
        /// Also reached from the Load error path and from F9 or Escape; it clears every result
        /// before closing.
        /// </summary>
        private void sBtnCancelar_Click(object sender, System.EventArgs e)
        {
            Medicine = null;
            _IdPrescripción = "";
            _CodigoReceta = "";
            _SustitucionCargada = false;

            Close();
        }

        #endregion
    }
}
