namespace qualeRex.View.Forms
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.LookAndFeel;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Columns;
    using System.Collections.Generic;


    public class FrmDispensacionesPrescripcion : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        #region codigo
        internal DevExpress.XtraGrid.GridControl gControl;
        internal DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView gView;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColFecha;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColCodProductoDisp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDescripcionDisp;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColUnidades;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDispLocal;
        private System.Windows.Forms.Button BtnCerrar;
        private System.Windows.Forms.Label lblxCodigo;
        private System.Windows.Forms.PictureBox pictMainForm;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblxDescripcion;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource bSource;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColIdDispensacion;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Windows.Forms.Timer tmrCloseFilter;
        internal DevExpress.XtraEditors.SimpleButton sBtnExportar;
        internal DevExpress.XtraEditors.SimpleButton sBtnPrinter;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn gColDispLocalExport;
        #endregion

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDispensacionesPrescripcion));
            this.gControl = new DevExpress.XtraGrid.GridControl();
            this.bSource = new System.Windows.Forms.BindingSource(this.components);
            this.gView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColFecha = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColIdDispensacion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColCodProductoDisp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDescripcionDisp = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColUnidades = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDispLocal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gColDispLocalExport = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.BtnCerrar = new System.Windows.Forms.Button();
            this.lblxCodigo = new System.Windows.Forms.Label();
            this.pictMainForm = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblxDescripcion = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);
            this.sBtnExportar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrinter = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).BeginInit();
            this.SuspendLayout();
            // 
            // gControl
            // 
            this.gControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gControl.DataSource = this.bSource;
            this.gControl.Location = new System.Drawing.Point(12, 66);
            this.gControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.gControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.gControl.MainView = this.gView;
            this.gControl.Name = "gControl";
            this.gControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.gControl.Size = new System.Drawing.Size(628, 214);
            this.gControl.TabIndex = 5;
            this.gControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gView});
            this.gControl.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gView_EditorKeyDown);
            // 
            // gView
            // 
            this.gView.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gView.Appearance.EvenRow.Options.UseBackColor = true;
            this.gView.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gView.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gView.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gView.Appearance.FocusedRow.Options.UseFont = true;
            this.gView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gView.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gView.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gView.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gView.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gView.Appearance.OddRow.Options.UseBackColor = true;
            this.gView.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.gView.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gView.Appearance.Row.Options.UseBackColor = true;
            this.gView.Appearance.Row.Options.UseFont = true;
            this.gView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.gView.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gView.Appearance.SelectedRow.Options.UseFont = true;
            this.gView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand2});
            this.gView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gColFecha,
            this.gColIdDispensacion,
            this.gColCodProductoDisp,
            this.gColDescripcionDisp,
            this.gColUnidades,
            this.gColDispLocal,
            this.gColDispLocalExport});
            this.gView.GridControl = this.gControl;
            this.gView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gView.Name = "gView";
            this.gView.RowHeight = 23;
            this.gView.OptionsBehavior.AllowIncrementalSearch = true;
            this.gView.OptionsCustomization.AllowColumnMoving = false;
            this.gView.OptionsCustomization.AllowGroup = false;
            this.gView.OptionsMenu.EnableColumnMenu = false;
            this.gView.OptionsSelection.MultiSelect = true;
            this.gView.OptionsView.ColumnAutoWidth = true;
            this.gView.OptionsView.EnableAppearanceEvenRow = true;
            this.gView.OptionsView.EnableAppearanceOddRow = true;
            this.gView.OptionsView.ShowGroupPanel = false;
            this.gView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gColFecha, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gView_EditorKeyDown);
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand2.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand2.Caption = "Dispensado";
            this.gridBand2.Columns.Add(this.gColFecha);
            this.gridBand2.Columns.Add(this.gColIdDispensacion);
            this.gridBand2.Columns.Add(this.gColCodProductoDisp);
            this.gridBand2.Columns.Add(this.gColDescripcionDisp);
            this.gridBand2.Columns.Add(this.gColUnidades);
            this.gridBand2.Columns.Add(this.gColDispLocal);
            this.gridBand2.Columns.Add(this.gColDispLocalExport);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 611;
            // 
            // gColFecha
            // 
            this.gColFecha.AppearanceCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gColFecha.AppearanceCell.Options.UseFont = true;
            this.gColFecha.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColFecha.AppearanceHeader.Options.UseForeColor = true;
            this.gColFecha.Caption = "Fecha";
            this.gColFecha.DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
            this.gColFecha.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gColFecha.FieldName = "Fecha";
            this.gColFecha.Name = "gColFecha";
            this.gColFecha.OptionsColumn.AllowEdit = false;
            this.gColFecha.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColFecha.OptionsColumn.FixedWidth = true;
            this.gColFecha.OptionsColumn.ReadOnly = true;
            this.gColFecha.OptionsFilter.AllowFilter = false;
            this.gColFecha.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.gColFecha.Visible = true;
            this.gColFecha.Width = 130;
            // 
            // gColIdDispensacion
            // 
            this.gColIdDispensacion.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColIdDispensacion.AppearanceHeader.Options.UseForeColor = true;
            this.gColIdDispensacion.Caption = "Id. Dispensación";
            this.gColIdDispensacion.FieldName = "Codigo";
            this.gColIdDispensacion.Name = "gColIdDispensacion";
            this.gColIdDispensacion.OptionsColumn.AllowEdit = false;
            this.gColIdDispensacion.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIdDispensacion.OptionsColumn.FixedWidth = true;
            this.gColIdDispensacion.OptionsColumn.ReadOnly = true;
            this.gColIdDispensacion.OptionsFilter.AllowFilter = false;
            this.gColIdDispensacion.ToolTip = "Id. Dispensación";
            this.gColIdDispensacion.Visible = true;
            this.gColIdDispensacion.Width = 105;
            // 
            // gColCodProductoDisp
            // 
            this.gColCodProductoDisp.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColCodProductoDisp.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodProductoDisp.Caption = "Código";
            this.gColCodProductoDisp.FieldName = "CN";
            this.gColCodProductoDisp.Name = "gColCodProductoDisp";
            this.gColCodProductoDisp.OptionsColumn.AllowEdit = false;
            this.gColCodProductoDisp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodProductoDisp.OptionsColumn.FixedWidth = true;
            this.gColCodProductoDisp.OptionsColumn.ReadOnly = true;
            this.gColCodProductoDisp.OptionsFilter.AllowFilter = false;
            this.gColCodProductoDisp.Visible = true;
            this.gColCodProductoDisp.Width = 55;
            // 
            // gColDescripcionDisp
            // 
            this.gColDescripcionDisp.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcionDisp.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcionDisp.Caption = "Descripción";
            this.gColDescripcionDisp.FieldName = "Descripcion";
            this.gColDescripcionDisp.MinWidth = 50;
            this.gColDescripcionDisp.Name = "gColDescripcionDisp";
            this.gColDescripcionDisp.OptionsColumn.AllowEdit = false;
            this.gColDescripcionDisp.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcionDisp.OptionsColumn.ReadOnly = true;
            this.gColDescripcionDisp.OptionsFilter.AllowFilter = false;
            this.gColDescripcionDisp.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
            this.gColDescripcionDisp.Visible = true;
            this.gColDescripcionDisp.Width = 231;
            // 
            // gColUnidades
            // 
            this.gColUnidades.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColUnidades.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidades.Caption = "Uni.";
            this.gColUnidades.FieldName = "Unidades";
            this.gColUnidades.Name = "gColUnidades";
            this.gColUnidades.OptionsColumn.AllowEdit = false;
            this.gColUnidades.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColUnidades.OptionsColumn.FixedWidth = true;
            this.gColUnidades.OptionsColumn.ReadOnly = true;
            this.gColUnidades.OptionsFilter.AllowFilter = false;
            this.gColUnidades.ToolTip = "Unidades";
            this.gColUnidades.Visible = true;
            this.gColUnidades.Width = 27;
            // 
            // gColDispLocal
            // 
            this.gColDispLocal.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDispLocal.AppearanceHeader.Options.UseForeColor = true;
            this.gColDispLocal.Caption = "Reg. Local";
            this.gColDispLocal.ColumnEdit = this.repositoryItemPictureEdit1;
            this.gColDispLocal.FieldName = "MarcaVisualExisteEnBD";
            this.gColDispLocal.Name = "gColDispLocal";
            this.gColDispLocal.OptionsColumn.AllowEdit = false;
            this.gColDispLocal.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDispLocal.OptionsColumn.FixedWidth = true;
            this.gColDispLocal.OptionsColumn.ReadOnly = true;
            this.gColDispLocal.OptionsFilter.AllowAutoFilter = false;
            this.gColDispLocal.OptionsFilter.AllowFilter = false;
            this.gColDispLocal.ToolTip = "Registrada en Base de datos local";
            this.gColDispLocal.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gColDispLocal.Visible = true;
            this.gColDispLocal.Width = 63;
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            // 
            // gColDispLocalExport
            // 
            this.gColDispLocalExport.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDispLocalExport.AppearanceHeader.Options.UseForeColor = true;
            this.gColDispLocalExport.Caption = "R.Loc";
            this.gColDispLocalExport.FieldName = "ExisteEnBD";
            this.gColDispLocalExport.Name = "gColDispLocalExport";
            this.gColDispLocalExport.OptionsColumn.AllowEdit = false;
            this.gColDispLocalExport.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDispLocalExport.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gColDispLocalExport.OptionsColumn.FixedWidth = true;
            this.gColDispLocalExport.OptionsColumn.ReadOnly = true;
            this.gColDispLocalExport.OptionsFilter.AllowFilter = false;
            this.gColDispLocalExport.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColDispLocalExport.Width = 50;
            // 
            // BtnCerrar
            // 
            this.BtnCerrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCerrar.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCerrar.Image = global::qualeRex.Properties.Resources.x16Close;
            this.BtnCerrar.Location = new System.Drawing.Point(565, 291);
            this.BtnCerrar.Margin = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.BtnCerrar.Name = "BtnCerrar";
            this.BtnCerrar.Size = new System.Drawing.Size(75, 23);
            this.BtnCerrar.TabIndex = 6;
            this.BtnCerrar.Text = "&Cerrar";
            this.BtnCerrar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.BtnCerrar.UseVisualStyleBackColor = true;
            this.BtnCerrar.Click += new System.EventHandler(this.BtnCerrar_Click);
            // 
            // lblxCodigo
            // 
            this.lblxCodigo.AutoSize = true;
            this.lblxCodigo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxCodigo.ForeColor = System.Drawing.Color.Maroon;
            this.lblxCodigo.Location = new System.Drawing.Point(156, 27);
            this.lblxCodigo.Name = "lblxCodigo";
            this.lblxCodigo.Size = new System.Drawing.Size(24, 19);
            this.lblxCodigo.TabIndex = 28;
            this.lblxCodigo.Text = "---";
            // 
            // pictMainForm
            // 
            this.pictMainForm.Image = global::qualeRex.Properties.Resources.x48Receta;
            this.pictMainForm.Location = new System.Drawing.Point(12, 12);
            this.pictMainForm.Name = "pictMainForm";
            this.pictMainForm.Size = new System.Drawing.Size(48, 48);
            this.pictMainForm.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictMainForm.TabIndex = 35;
            this.pictMainForm.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(66, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 19);
            this.label1.TabIndex = 36;
            this.label1.Text = "Prescrito:";
            // 
            // lblxDescripcion
            // 
            this.lblxDescripcion.AutoSize = true;
            this.lblxDescripcion.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescripcion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescripcion.Location = new System.Drawing.Point(245, 27);
            this.lblxDescripcion.Name = "lblxDescripcion";
            this.lblxDescripcion.Size = new System.Drawing.Size(24, 19);
            this.lblxDescripcion.TabIndex = 37;
            this.lblxDescripcion.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(225, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 19);
            this.label2.TabIndex = 38;
            this.label2.Text = "-";
            // 
            // tmrCloseFilter
            // 
            this.tmrCloseFilter.Interval = 2000;
            this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
            // 
            // sBtnExportar
            // 
            this.sBtnExportar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnExportar.Image = global::qualeRex.Properties.Resources.x16Save;
            this.sBtnExportar.Location = new System.Drawing.Point(93, 291);
            this.sBtnExportar.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnExportar.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnExportar.Name = "sBtnExportar";
            this.sBtnExportar.Size = new System.Drawing.Size(75, 23);
            this.sBtnExportar.TabIndex = 40;
            this.sBtnExportar.Text = "&Exportar";
            this.sBtnExportar.ToolTip = "Exportar a Excel";
            this.sBtnExportar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnExportar.Click += new System.EventHandler(this.sBtnExportar_Click);
            // 
            // sBtnPrinter
            // 
            this.sBtnPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnPrinter.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.sBtnPrinter.Location = new System.Drawing.Point(12, 291);
            this.sBtnPrinter.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnPrinter.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPrinter.Name = "sBtnPrinter";
            this.sBtnPrinter.Size = new System.Drawing.Size(75, 23);
            this.sBtnPrinter.TabIndex = 39;
            this.sBtnPrinter.Text = "&Imprimir";
            this.sBtnPrinter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnPrinter.Click += new System.EventHandler(this.sBtnPrinter_Click);
            // 
            // FrmDispensacionesPrescripcion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(652, 323);
            this.Controls.Add(this.sBtnExportar);
            this.Controls.Add(this.sBtnPrinter);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblxDescripcion);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictMainForm);
            this.Controls.Add(this.lblxCodigo);
            this.Controls.Add(this.BtnCerrar);
            this.Controls.Add(this.gControl);
            this.Icon = qualeRex.Properties.Resources.OVAL_Azul_48;
            this.Name = "FrmDispensacionesPrescripcion";
            this.Text = "eReceta - Dispensaciones de la Prescripción";
            this.Load += new System.EventHandler(this.FrmDispensacionesPrescripcion_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDispensacionesPrescripcion_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictMainForm)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Propiedades

        private valsaVia.Configuracion.CPosition FormPosition;
        
        private qualeRex.Classes.SessionContext context;

        private qualeRex.Model.CreditoPrescripcion row;

        public qualeRex.Classes.SessionContext Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        public qualeRex.Model.CreditoPrescripcion Row
        {
            get { return this.row; }
            set { this.row = value; }
        }

        public List<qualeRex.Beans.Ncd.API_NCD_C.TipoDispensacion> ListaDispensaciones
        {
            get { return this.row.ListaDispensaciones; }
        }

        #endregion Propiedades


        #region Constructor

        public FrmDispensacionesPrescripcion()
        {
            InitializeComponent();
        }

        #endregion Constructor


        #region GUI Events

		private void BtnCerrar_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion GUI Events


        #region Eventos

        private void FrmDispensacionesPrescripcion_Load(object sender, EventArgs e)
        {
            try
            {
                this.FormPosition = new valsaVia.Configuracion.CPosition(this.Name);
                if (this.FormPosition.LoadFromRegistry())
                {
                    if (this.FormPosition.State == FormWindowState.Normal)
                    {
                        this.Top = this.FormPosition.Top;
                        this.Left = this.FormPosition.Left;
                        this.Height = this.FormPosition.Height;
                        this.Width = this.FormPosition.Width;
                    }
                    this.WindowState = this.FormPosition.State;
                }
            }
            catch { }

            if (this.row != null)
            {
                this.lblxCodigo.Text = this.row.MedicamentoPRESCRITO.Codigo;
                this.lblxDescripcion.Text = this.row.MedicamentoPRESCRITO.Descripcion;
            }
            

            if (this.bSource == null)
            {
                this.bSource = new BindingSource(new List<qualeRex.Model.TipoDispensacionExtended>(), null);
            }

            if (this.ListaDispensaciones == null) return;

            List<qualeRex.Model.TipoDispensacionExtended> lDips = null;

            if (this.Context.Offline)
            {
                lDips = this.context.Service.HistoricoService.ObtenerDispensacionesPrescripcionBDOffline(this.row.IdPrescripcion);
            }
            else
            {
                lDips = this.context.Service.HistoricoService.ObtenerDispensacionesPrescripcionBD(this.ListaDispensaciones);
            }
            
            this.bSource.DataSource = lDips;
        }

		private void FrmDispensacionesPrescripcion_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (this.FormPosition != null)
                {
                    this.FormPosition.Top = this.Top;
                    this.FormPosition.Left = this.Left;
                    this.FormPosition.Height = this.Height;
                    this.FormPosition.Width = this.Width;
                    this.FormPosition.State = this.WindowState;
                    this.FormPosition.SaveToRegistry();
                }
            }
            catch { }

            this.bSource.Clear();
        }

		private void gView_EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.gView.OptionsView.ShowAutoFilterRow = false;
                this.tmrCloseFilter.Stop();
                return;
            }

            if (Char.IsLetterOrDigit((char)e.KeyValue))
            {
                this.tmrCloseFilter.Stop();
                this.tmrCloseFilter.Start();
                if (this.gView.FocusedRowHandle != GridControl.AutoFilterRowHandle)
                {
                    this.gView.FocusedRowHandle = GridControl.AutoFilterRowHandle;
                    this.gView.OptionsView.ShowAutoFilterRow = true;
                }
            }
        }

		private void tmrCloseFilter_Tick(object sender, EventArgs e)
        {
            this.gView.OptionsView.ShowAutoFilterRow = false;
            this.tmrCloseFilter.Stop();
        }

		private void sBtnPrinter_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.gView.RowCount <= 0)
                {
                    // Mostrar mensaje
                    eRGenFunctions.CMessageFunctions.ShowAlertMessage("No existen datos para imprimir.", "Adventencia Impresión sin datos", this);
                    return;
                }

                qualeRex.Model.PrintReport print = new qualeRex.Model.PrintReport(this.Context);

                // Construimos los pares de columnas código-descripción
                List<string[]> lCodDscColumns = new List<string[]>();

                string[] columsCodDcs = new string[] { this.gColCodProductoDisp.FieldName, this.gColDescripcionDisp.FieldName };
                lCodDscColumns.Add(columsCodDcs);

                this.gView.Columns[this.gColDispLocalExport.FieldName].Visible = true;

                print.PrintGridBy(this.gView, this.context.HashCode, lCodDscColumns);

                this.gView.Columns[this.gColDispLocalExport.FieldName].Visible = false;

            }
            catch (Exception ex)
            {
                qualeRex.Classes.CUtilReceta.EventRegister(this.context, qualeRex.Classes.RegisterType.ErrorInesperado, string.Empty, "sBtnPrinter_Click", "Ha ocurrido un error inesperado al intentar imprimir la lista de dispensaciones de la prescripción.", null, ex);
            }
        }

		private void sBtnExportar_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog oSaveWindow = null;

                if (this.gView.RowCount <= 0)
                {
                    // Mostrar mensaje
                    eRGenFunctions.CMessageFunctions.ShowAlertMessage("No hay información preparada para exportar.", "Exportación Cancelada", this);
                    return;
                }

                try
                {

                    oSaveWindow = new SaveFileDialog();
                    oSaveWindow.Filter = "Archivos Excel (*.xls)|*.xls|All files (*.*)|*.*";
                    oSaveWindow.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    oSaveWindow.Title = "Seleccione el fichero donde se guardarán los datos";

                    if (oSaveWindow.ShowDialog() == DialogResult.OK)
                    {
                        this.gView.Columns[this.gColDispLocalExport.FieldName].Visible = true;
                        this.gView.Columns[this.gColDispLocal.FieldName].Visible = false;

                        this.gView.ExportToXls(oSaveWindow.FileName);

                        this.gView.Columns[this.gColDispLocal.FieldName].Visible = true;
                        this.gView.Columns[this.gColDispLocalExport.FieldName].Visible = false;
                    }
                    else
                    {
                        eRGenFunctions.CMessageFunctions.ShowInfoMessage("Exportación cancelada por el usuario", "Exportación Cancelada", this);
                    }
                }
                catch (Exception err)
                {
                    qualeRex.Classes.CUtilReceta.EventRegister(this.Context, qualeRex.Classes.RegisterType.ErrorInesperado, "ModHistorico", "btnExportExcel_Click", "Ha ocurrido un error inesperado al tratar de exportar los datos del grid.", null, err);
                }
                finally
                {
                    if (oSaveWindow != null) oSaveWindow.Dispose();
                    oSaveWindow = null;
                }
            }
            catch (Exception ex)
            {
                qualeRex.Classes.CUtilReceta.EventRegister(this.context, qualeRex.Classes.RegisterType.ErrorInesperado, string.Empty, "sBtnExportar_Click", "Ha ocurrido un error inesperado al intentar exportar la lista de dispensaciones de la prescripción.", null, ex);
            }

        }

        #endregion
    }
}
