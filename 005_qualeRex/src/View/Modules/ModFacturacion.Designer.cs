using System.ComponentModel;
using System.Windows.Forms;

namespace qualeRex.View.Modules
{
    public partial class ModFacturacion
    {
        #region Código generado por el Diseñador de componentes

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.FactMainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.sBtnCloseFact = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnGetDispensacionesFact = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLimpiarFact = new DevExpress.XtraEditors.SimpleButton();
            this.subSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.PanelGrid = new System.Windows.Forms.Panel();
            this.sBtnUnselectSelected = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSelectSelected = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnFactShowHideActions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegistrarFacturacion = new DevExpress.XtraEditors.SimpleButton();
            this.GridControlFact = new DevExpress.XtraGrid.GridControl();
            this.bsDispensacionesFact = new System.Windows.Forms.BindingSource(this.components);
            this.GridViewFact = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GColIdDispensacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColSel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColCodigoProd = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColDescripcion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColTipo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColNumEnvases = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColPVP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColApor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.xTabControlInfoDispensaciones = new DevExpress.XtraTab.XtraTabControl();
            this.xTabPageGeneral = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.label1 = new System.Windows.Forms.Label();
            this.lblxDescripcion = new System.Windows.Forms.Label();
            this.lblxFecha = new System.Windows.Forms.Label();
            this.lblFecha = new System.Windows.Forms.Label();
            this.lblxTipoFinanciacion = new System.Windows.Forms.Label();
            this.lblTipoFinanciacion = new System.Windows.Forms.Label();
            this.lblxUnidades = new System.Windows.Forms.Label();
            this.lblUnidades = new System.Windows.Forms.Label();
            this.lblxAport = new System.Windows.Forms.Label();
            this.lblAport = new System.Windows.Forms.Label();
            this.lblxPvp = new System.Windows.Forms.Label();
            this.lblPvp = new System.Windows.Forms.Label();
            this.lblxCodigo = new System.Windows.Forms.Label();
            this.lblProducto = new System.Windows.Forms.Label();
            this.lblxIdDispensacion = new System.Windows.Forms.Label();
            this.lblIdDispensacion = new System.Windows.Forms.Label();
            this.xTabPageImportes = new DevExpress.XtraTab.XtraTabPage();
            this.panelEstadisticas = new DevExpress.XtraEditors.PanelControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblxNumRecSel = new System.Windows.Forms.Label();
            this.lblAportSel = new System.Windows.Forms.Label();
            this.lblxAportSel = new System.Windows.Forms.Label();
            this.lblPvpTotalSel = new System.Windows.Forms.Label();
            this.lblxPvpSel = new System.Windows.Forms.Label();
            this.lblxNumRecTotal = new System.Windows.Forms.Label();
            this.lblNumRecetTotal = new System.Windows.Forms.Label();
            this.lblxAportTotal = new System.Windows.Forms.Label();
            this.lblAportTotal = new System.Windows.Forms.Label();
            this.lblxPvpTotal = new System.Windows.Forms.Label();
            this.lblPvpTotal = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.FactMainSplitContainerControl)).BeginInit();
            this.FactMainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.subSplitContainerControl)).BeginInit();
            this.subSplitContainerControl.SuspendLayout();
            this.PanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlFact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensacionesFact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewFact)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensaciones)).BeginInit();
            this.xTabControlInfoDispensaciones.SuspendLayout();
            this.xTabPageGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabPageImportes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelEstadisticas)).BeginInit();
            this.panelEstadisticas.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FactMainSplitContainerControl
            // 
            this.FactMainSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FactMainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.FactMainSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.FactMainSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.FactMainSplitContainerControl.Name = "FactMainSplitContainerControl";
            // 
            // FactMainSplitContainerControl.Panel1
            // 
            this.FactMainSplitContainerControl.Panel1.Controls.Add(this.sBtnCloseFact);
            this.FactMainSplitContainerControl.Panel1.Controls.Add(this.sBtnGetDispensacionesFact);
            this.FactMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiarFact);
            this.FactMainSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // FactMainSplitContainerControl.Panel2
            // 
            this.FactMainSplitContainerControl.Panel2.Controls.Add(this.subSplitContainerControl);
            this.FactMainSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
            this.FactMainSplitContainerControl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.FactMainSplitContainerControl.Size = new System.Drawing.Size(759, 439);
            this.FactMainSplitContainerControl.SplitterPosition = 170;
            this.FactMainSplitContainerControl.TabIndex = 3;
            this.FactMainSplitContainerControl.Text = "splitContainerControl1";
            // 
            // sBtnCloseFact
            // 
            this.sBtnCloseFact.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnCloseFact.Appearance.Options.UseTextOptions = true;
            this.sBtnCloseFact.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnCloseFact.Image = global::qualeRex.Properties.Resources.x16Close;
            this.sBtnCloseFact.Location = new System.Drawing.Point(3, 391);
            this.sBtnCloseFact.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnCloseFact.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnCloseFact.Name = "sBtnCloseFact";
            this.sBtnCloseFact.Size = new System.Drawing.Size(155, 38);
            this.sBtnCloseFact.TabIndex = 15;
            this.sBtnCloseFact.Text = "&Cerrar la ventana";
            this.sBtnCloseFact.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnCloseFact.Click += new System.EventHandler(this.sBtnCloseFact_Click);
            // 
            // sBtnGetDispensacionesFact
            // 
            this.sBtnGetDispensacionesFact.Image = global::qualeRex.Properties.Resources.x16DataDown;
            this.sBtnGetDispensacionesFact.Location = new System.Drawing.Point(3, 47);
            this.sBtnGetDispensacionesFact.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnGetDispensacionesFact.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnGetDispensacionesFact.Name = "sBtnGetDispensacionesFact";
            this.sBtnGetDispensacionesFact.Size = new System.Drawing.Size(155, 38);
            this.sBtnGetDispensacionesFact.TabIndex = 14;
            this.sBtnGetDispensacionesFact.Text = "So&licitar Dispensaciones";
            this.sBtnGetDispensacionesFact.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnGetDispensacionesFact.Click += new System.EventHandler(this.sBtnGetDispensacionesFact_Click);
            // 
            // sBtnLimpiarFact
            // 
            this.sBtnLimpiarFact.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnLimpiarFact.Location = new System.Drawing.Point(3, 3);
            this.sBtnLimpiarFact.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnLimpiarFact.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnLimpiarFact.Name = "sBtnLimpiarFact";
            this.sBtnLimpiarFact.Size = new System.Drawing.Size(155, 38);
            this.sBtnLimpiarFact.TabIndex = 13;
            this.sBtnLimpiarFact.Text = "&Reiniciar la pantalla";
            this.sBtnLimpiarFact.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnLimpiarFact.Click += new System.EventHandler(this.sBtnLimpiarFact_Click);
            // 
            // subSplitContainerControl
            // 
            this.subSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.subSplitContainerControl.Horizontal = false;
            this.subSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.subSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.subSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.subSplitContainerControl.Name = "subSplitContainerControl";
            // 
            // subSplitContainerControl.Panel1
            // 
            this.subSplitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.subSplitContainerControl.Panel1.Controls.Add(this.PanelGrid);
            this.subSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // subSplitContainerControl.Panel2
            // 
            this.subSplitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.subSplitContainerControl.Panel2.Controls.Add(this.xTabControlInfoDispensaciones);
            this.subSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
            this.subSplitContainerControl.Size = new System.Drawing.Size(579, 433);
            this.subSplitContainerControl.SplitterPosition = 200;
            this.subSplitContainerControl.TabIndex = 3;
            this.subSplitContainerControl.Text = "subSplitContainerControl1";
            // 
            // PanelGrid
            // 
            this.PanelGrid.Controls.Add(this.sBtnUnselectSelected);
            this.PanelGrid.Controls.Add(this.sBtnSelectSelected);
            this.PanelGrid.Controls.Add(this.sBtnFactShowHideActions);
            this.PanelGrid.Controls.Add(this.sBtnSelectAll);
            this.PanelGrid.Controls.Add(this.sBtnShowHideProperties);
            this.PanelGrid.Controls.Add(this.sBtnRegistrarFacturacion);
            this.PanelGrid.Controls.Add(this.GridControlFact);
            this.PanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelGrid.Location = new System.Drawing.Point(0, 0);
            this.PanelGrid.Name = "PanelGrid";
            this.PanelGrid.Size = new System.Drawing.Size(579, 229);
            this.PanelGrid.TabIndex = 27;
            // 
            // sBtnUnselectSelected
            // 
            this.sBtnUnselectSelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnUnselectSelected.Location = new System.Drawing.Point(411, 201);
            this.sBtnUnselectSelected.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnUnselectSelected.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnUnselectSelected.Name = "sBtnUnselectSelected";
            this.sBtnUnselectSelected.Size = new System.Drawing.Size(102, 25);
            this.sBtnUnselectSelected.TabIndex = 26;
            this.sBtnUnselectSelected.Text = "&Descartar Selec.";
            this.sBtnUnselectSelected.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnUnselectSelected.Click += new System.EventHandler(this.sBtnUnselectSelected_Click);
            // 
            // sBtnSelectSelected
            // 
            this.sBtnSelectSelected.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnSelectSelected.Location = new System.Drawing.Point(295, 201);
            this.sBtnSelectSelected.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnSelectSelected.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnSelectSelected.Name = "sBtnSelectSelected";
            this.sBtnSelectSelected.Size = new System.Drawing.Size(110, 25);
            this.sBtnSelectSelected.TabIndex = 25;
            this.sBtnSelectSelected.Text = "&Seleccionar Selec.";
            this.sBtnSelectSelected.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnSelectSelected.Click += new System.EventHandler(this.sBtnSelectSelected_Click);
            // 
            // sBtnFactShowHideActions
            // 
            this.sBtnFactShowHideActions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnFactShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
            this.sBtnFactShowHideActions.Location = new System.Drawing.Point(3, 201);
            this.sBtnFactShowHideActions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnFactShowHideActions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnFactShowHideActions.Name = "sBtnFactShowHideActions";
            this.sBtnFactShowHideActions.Size = new System.Drawing.Size(25, 25);
            this.sBtnFactShowHideActions.TabIndex = 19;
            this.sBtnFactShowHideActions.Tag = "0";
            this.sBtnFactShowHideActions.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnFactShowHideActions.Click += new System.EventHandler(this.sBtnFactShowHideActions_Click);
            // 
            // sBtnSelectAll
            // 
            this.sBtnSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnSelectAll.Location = new System.Drawing.Point(182, 201);
            this.sBtnSelectAll.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnSelectAll.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnSelectAll.Name = "sBtnSelectAll";
            this.sBtnSelectAll.Size = new System.Drawing.Size(107, 25);
            this.sBtnSelectAll.TabIndex = 23;
            this.sBtnSelectAll.Text = "Seleccionar &Todas";
            this.sBtnSelectAll.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnSelectAll.Click += new System.EventHandler(this.sBtnSelectAll_Click);
            // 
            // sBtnShowHideProperties
            // 
            this.sBtnShowHideProperties.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.sBtnShowHideProperties.Image = global::qualeRex.Properties.Resources.x16NavDown;
            this.sBtnShowHideProperties.Location = new System.Drawing.Point(551, 201);
            this.sBtnShowHideProperties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnShowHideProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnShowHideProperties.Name = "sBtnShowHideProperties";
            this.sBtnShowHideProperties.Size = new System.Drawing.Size(25, 25);
            this.sBtnShowHideProperties.TabIndex = 22;
            this.sBtnShowHideProperties.Tag = "0";
            this.sBtnShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnShowHideProperties.Click += new System.EventHandler(this.sBtnShowHideProperties_Click);
            // 
            // sBtnRegistrarFacturacion
            // 
            this.sBtnRegistrarFacturacion.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.sBtnRegistrarFacturacion.Image = global::qualeRex.Properties.Resources.x16DataUp;
            this.sBtnRegistrarFacturacion.Location = new System.Drawing.Point(34, 201);
            this.sBtnRegistrarFacturacion.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnRegistrarFacturacion.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnRegistrarFacturacion.Name = "sBtnRegistrarFacturacion";
            this.sBtnRegistrarFacturacion.Size = new System.Drawing.Size(142, 25);
            this.sBtnRegistrarFacturacion.TabIndex = 21;
            this.sBtnRegistrarFacturacion.Text = "&Registrar Facturación";
            this.sBtnRegistrarFacturacion.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnRegistrarFacturacion.Click += new System.EventHandler(this.sBtnRegistrarFacturacion_Click);
            // 
            // GridControlFact
            // 
            this.GridControlFact.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridControlFact.DataSource = this.bsDispensacionesFact;
            this.GridControlFact.Location = new System.Drawing.Point(3, 3);
            this.GridControlFact.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.GridControlFact.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControlFact.MainView = this.GridViewFact;
            this.GridControlFact.Name = "GridControlFact";
            this.GridControlFact.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.GridControlFact.Size = new System.Drawing.Size(573, 192);
            this.GridControlFact.TabIndex = 5;
            this.GridControlFact.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewFact});
            // 
            // GridViewFact
            // 
            this.GridViewFact.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.GridViewFact.Appearance.EvenRow.Options.UseBackColor = true;
            this.GridViewFact.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.GridViewFact.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.GridViewFact.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.GridViewFact.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewFact.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewFact.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridViewFact.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.GridViewFact.Appearance.FocusedRow.Options.UseFont = true;
            this.GridViewFact.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GridViewFact.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Olive;
            this.GridViewFact.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.GridViewFact.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GridViewFact.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.GridViewFact.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.GridViewFact.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewFact.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GridViewFact.Appearance.HideSelectionRow.Options.UseFont = true;
            this.GridViewFact.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GridViewFact.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.GridViewFact.Appearance.OddRow.Options.UseBackColor = true;
            this.GridViewFact.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.GridViewFact.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.GridViewFact.Appearance.Row.Options.UseBackColor = true;
            this.GridViewFact.Appearance.Row.Options.UseFont = true;
            this.GridViewFact.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.GridViewFact.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.GridViewFact.Appearance.SelectedRow.Options.UseBackColor = true;
            this.GridViewFact.Appearance.SelectedRow.Options.UseFont = true;
            this.GridViewFact.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GColIdDispensacion,
            this.GColFecha,
            this.GColSel,
            this.GColCodigoProd,
            this.GColDescripcion,
            this.gColTipo,
            this.GColNumEnvases,
            this.GColPVP,
            this.GColApor});
            this.GridViewFact.CustomizationFormBounds = new System.Drawing.Rectangle(1046, 757, 216, 164);
            this.GridViewFact.GridControl = this.GridControlFact;
            this.GridViewFact.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.GridViewFact.Name = "GridViewFact";
            this.GridViewFact.RowHeight = 23;
            this.GridViewFact.OptionsBehavior.AllowIncrementalSearch = true;
            this.GridViewFact.OptionsCustomization.AllowFilter = false;
            this.GridViewFact.OptionsCustomization.AllowGroup = false;
            this.GridViewFact.OptionsSelection.MultiSelect = true;
            this.GridViewFact.OptionsView.EnableAppearanceEvenRow = true;
            this.GridViewFact.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewFact.OptionsView.ShowGroupPanel = false;
            this.GridViewFact.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GColIdDispensacion, DevExpress.Data.ColumnSortOrder.Descending)});
            this.GridViewFact.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewFact_FocusedRowChanged);
            this.GridViewFact.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridViewFact_CellValueChanged);
            // 
            // GColIdDispensacion
            // 
            this.GColIdDispensacion.Caption = "Id Dispensación";
            this.GColIdDispensacion.FieldName = "IdDispensacion";
            this.GColIdDispensacion.Name = "GColIdDispensacion";
            this.GColIdDispensacion.OptionsColumn.AllowEdit = false;
            this.GColIdDispensacion.OptionsColumn.FixedWidth = true;
            this.GColIdDispensacion.OptionsColumn.ReadOnly = true;
            this.GColIdDispensacion.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColIdDispensacion.Width = 82;
            // 
            // GColFecha
            // 
            this.GColFecha.Caption = "Fecha";
            this.GColFecha.FieldName = "Fec";
            this.GColFecha.Name = "GColFecha";
            this.GColFecha.OptionsColumn.AllowEdit = false;
            this.GColFecha.OptionsColumn.FixedWidth = true;
            this.GColFecha.OptionsColumn.ReadOnly = true;
            this.GColFecha.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.GColFecha.Visible = true;
            this.GColFecha.VisibleIndex = 1;
            this.GColFecha.Width = 90;
            // 
            // GColSel
            // 
            this.GColSel.Caption = "Selec.";
            this.GColSel.FieldName = "Exc";
            this.GColSel.Name = "GColSel";
            this.GColSel.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.GColSel.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.GColSel.OptionsColumn.AllowMove = false;
            this.GColSel.OptionsColumn.AllowSize = false;
            this.GColSel.OptionsColumn.FixedWidth = true;
            this.GColSel.OptionsFilter.AllowFilter = false;
            this.GColSel.ToolTip = "Seleccionada";
            this.GColSel.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.GColSel.Visible = true;
            this.GColSel.VisibleIndex = 0;
            this.GColSel.Width = 38;
            // 
            // GColCodigoProd
            // 
            this.GColCodigoProd.Caption = "Código";
            this.GColCodigoProd.FieldName = "Prod";
            this.GColCodigoProd.Name = "GColCodigoProd";
            this.GColCodigoProd.OptionsColumn.AllowEdit = false;
            this.GColCodigoProd.OptionsColumn.FixedWidth = true;
            this.GColCodigoProd.OptionsColumn.ReadOnly = true;
            this.GColCodigoProd.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColCodigoProd.Visible = true;
            this.GColCodigoProd.VisibleIndex = 2;
            this.GColCodigoProd.Width = 60;
            // 
            // GColDescripcion
            // 
            this.GColDescripcion.Caption = "Descripción";
            this.GColDescripcion.FieldName = "Des";
            this.GColDescripcion.Name = "GColDescripcion";
            this.GColDescripcion.OptionsColumn.AllowEdit = false;
            this.GColDescripcion.OptionsColumn.ReadOnly = true;
            this.GColDescripcion.Visible = true;
            this.GColDescripcion.VisibleIndex = 3;
            this.GColDescripcion.Width = 134;
            // 
            // gColTipo
            // 
            this.gColTipo.Caption = "T. Recet.";
            this.gColTipo.FieldName = "Tipo";
            this.gColTipo.Name = "gColTipo";
            this.gColTipo.OptionsColumn.AllowEdit = false;
            this.gColTipo.OptionsColumn.FixedWidth = true;
            this.gColTipo.OptionsColumn.ReadOnly = true;
            this.gColTipo.ToolTip = "Tipo Receta";
            this.gColTipo.Visible = true;
            this.gColTipo.VisibleIndex = 4;
            this.gColTipo.Width = 58;
            // 
            // GColNumEnvases
            // 
            this.GColNumEnvases.AppearanceCell.Options.UseTextOptions = true;
            this.GColNumEnvases.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GColNumEnvases.Caption = "Env.";
            this.GColNumEnvases.FieldName = "Num";
            this.GColNumEnvases.Name = "GColNumEnvases";
            this.GColNumEnvases.OptionsColumn.AllowEdit = false;
            this.GColNumEnvases.OptionsColumn.FixedWidth = true;
            this.GColNumEnvases.OptionsColumn.ReadOnly = true;
            this.GColNumEnvases.ToolTip = "Nº Envases";
            this.GColNumEnvases.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.GColNumEnvases.Visible = true;
            this.GColNumEnvases.VisibleIndex = 5;
            this.GColNumEnvases.Width = 30;
            // 
            // GColPVP
            // 
            this.GColPVP.Caption = "PVP";
            this.GColPVP.DisplayFormat.FormatString = "#,##0.00 €";
            this.GColPVP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.GColPVP.FieldName = "Pvp";
            this.GColPVP.Name = "GColPVP";
            this.GColPVP.OptionsColumn.AllowEdit = false;
            this.GColPVP.OptionsColumn.FixedWidth = true;
            this.GColPVP.OptionsColumn.ReadOnly = true;
            this.GColPVP.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.GColPVP.Visible = true;
            this.GColPVP.VisibleIndex = 6;
            // 
            // GColApor
            // 
            this.GColApor.Caption = "Aportación";
            this.GColApor.DisplayFormat.FormatString = "#,##0.00 €";
            this.GColApor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.GColApor.FieldName = "Apor";
            this.GColApor.Name = "GColApor";
            this.GColApor.OptionsColumn.AllowEdit = false;
            this.GColApor.OptionsColumn.FixedWidth = true;
            this.GColApor.OptionsColumn.ReadOnly = true;
            this.GColApor.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.GColApor.Visible = true;
            this.GColApor.VisibleIndex = 7;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // xTabControlInfoDispensaciones
            // 
            this.xTabControlInfoDispensaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlInfoDispensaciones.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoDispensaciones.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoDispensaciones.Location = new System.Drawing.Point(3, 0);
            this.xTabControlInfoDispensaciones.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControlInfoDispensaciones.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControlInfoDispensaciones.Name = "xTabControlInfoDispensaciones";
            this.xTabControlInfoDispensaciones.SelectedTabPage = this.xTabPageGeneral;
            this.xTabControlInfoDispensaciones.Size = new System.Drawing.Size(573, 198);
            this.xTabControlInfoDispensaciones.TabIndex = 25;
            this.xTabControlInfoDispensaciones.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabPageImportes,
            this.xTabPageGeneral});
            // 
            // xTabPageGeneral
            // 
            this.xTabPageGeneral.Controls.Add(this.panelPropExt01);
            this.xTabPageGeneral.Name = "xTabPageGeneral";
            this.xTabPageGeneral.Size = new System.Drawing.Size(569, 172);
            this.xTabPageGeneral.Text = "&General";
            // 
            // panelPropExt01
            // 
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Controls.Add(this.label1);
            this.panelPropExt01.Controls.Add(this.lblxDescripcion);
            this.panelPropExt01.Controls.Add(this.lblxFecha);
            this.panelPropExt01.Controls.Add(this.lblFecha);
            this.panelPropExt01.Controls.Add(this.lblxTipoFinanciacion);
            this.panelPropExt01.Controls.Add(this.lblTipoFinanciacion);
            this.panelPropExt01.Controls.Add(this.lblxUnidades);
            this.panelPropExt01.Controls.Add(this.lblUnidades);
            this.panelPropExt01.Controls.Add(this.lblxAport);
            this.panelPropExt01.Controls.Add(this.lblAport);
            this.panelPropExt01.Controls.Add(this.lblxPvp);
            this.panelPropExt01.Controls.Add(this.lblPvp);
            this.panelPropExt01.Controls.Add(this.lblxCodigo);
            this.panelPropExt01.Controls.Add(this.lblProducto);
            this.panelPropExt01.Controls.Add(this.lblxIdDispensacion);
            this.panelPropExt01.Controls.Add(this.lblIdDispensacion);
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt01.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Maroon;
            this.label1.Location = new System.Drawing.Point(181, 81);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(13, 16);
            this.label1.TabIndex = 44;
            this.label1.Text = "-";
            // 
            // lblxDescripcion
            // 
            this.lblxDescripcion.AutoSize = true;
            this.lblxDescripcion.BackColor = System.Drawing.Color.Transparent;
            this.lblxDescripcion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescripcion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescripcion.Location = new System.Drawing.Point(200, 81);
            this.lblxDescripcion.Name = "lblxDescripcion";
            this.lblxDescripcion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescripcion.TabIndex = 43;
            this.lblxDescripcion.Text = "---";
            // 
            // lblxFecha
            // 
            this.lblxFecha.AutoSize = true;
            this.lblxFecha.BackColor = System.Drawing.Color.Transparent;
            this.lblxFecha.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxFecha.ForeColor = System.Drawing.Color.Maroon;
            this.lblxFecha.Location = new System.Drawing.Point(125, 12);
            this.lblxFecha.Name = "lblxFecha";
            this.lblxFecha.Size = new System.Drawing.Size(23, 16);
            this.lblxFecha.TabIndex = 41;
            this.lblxFecha.Text = "---";
            // 
            // lblFecha
            // 
            this.lblFecha.AutoSize = true;
            this.lblFecha.BackColor = System.Drawing.Color.Transparent;
            this.lblFecha.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFecha.Location = new System.Drawing.Point(12, 12);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(47, 16);
            this.lblFecha.TabIndex = 40;
            this.lblFecha.Text = "Fecha:";
            // 
            // lblxTipoFinanciacion
            // 
            this.lblxTipoFinanciacion.AutoSize = true;
            this.lblxTipoFinanciacion.BackColor = System.Drawing.Color.Transparent;
            this.lblxTipoFinanciacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxTipoFinanciacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxTipoFinanciacion.Location = new System.Drawing.Point(125, 58);
            this.lblxTipoFinanciacion.Name = "lblxTipoFinanciacion";
            this.lblxTipoFinanciacion.Size = new System.Drawing.Size(23, 16);
            this.lblxTipoFinanciacion.TabIndex = 37;
            this.lblxTipoFinanciacion.Text = "---";
            // 
            // lblTipoFinanciacion
            // 
            this.lblTipoFinanciacion.AutoSize = true;
            this.lblTipoFinanciacion.BackColor = System.Drawing.Color.Transparent;
            this.lblTipoFinanciacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTipoFinanciacion.Location = new System.Drawing.Point(12, 58);
            this.lblTipoFinanciacion.Name = "lblTipoFinanciacion";
            this.lblTipoFinanciacion.Size = new System.Drawing.Size(83, 16);
            this.lblTipoFinanciacion.TabIndex = 36;
            this.lblTipoFinanciacion.Text = "Financiación:";
            // 
            // lblxUnidades
            // 
            this.lblxUnidades.AutoSize = true;
            this.lblxUnidades.BackColor = System.Drawing.Color.Transparent;
            this.lblxUnidades.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxUnidades.ForeColor = System.Drawing.Color.Maroon;
            this.lblxUnidades.Location = new System.Drawing.Point(125, 127);
            this.lblxUnidades.Name = "lblxUnidades";
            this.lblxUnidades.Size = new System.Drawing.Size(23, 16);
            this.lblxUnidades.TabIndex = 35;
            this.lblxUnidades.Text = "---";
            // 
            // lblUnidades
            // 
            this.lblUnidades.AutoSize = true;
            this.lblUnidades.BackColor = System.Drawing.Color.Transparent;
            this.lblUnidades.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnidades.Location = new System.Drawing.Point(12, 127);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new System.Drawing.Size(59, 16);
            this.lblUnidades.TabIndex = 34;
            this.lblUnidades.Text = "Envases:";
            // 
            // lblxAport
            // 
            this.lblxAport.AutoSize = true;
            this.lblxAport.BackColor = System.Drawing.Color.Transparent;
            this.lblxAport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxAport.ForeColor = System.Drawing.Color.Maroon;
            this.lblxAport.Location = new System.Drawing.Point(381, 104);
            this.lblxAport.Name = "lblxAport";
            this.lblxAport.Size = new System.Drawing.Size(23, 16);
            this.lblxAport.TabIndex = 31;
            this.lblxAport.Text = "---";
            // 
            // lblAport
            // 
            this.lblAport.AutoSize = true;
            this.lblAport.BackColor = System.Drawing.Color.Transparent;
            this.lblAport.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAport.Location = new System.Drawing.Point(301, 104);
            this.lblAport.Name = "lblAport";
            this.lblAport.Size = new System.Drawing.Size(74, 16);
            this.lblAport.TabIndex = 30;
            this.lblAport.Text = "Aportación:";
            // 
            // lblxPvp
            // 
            this.lblxPvp.AutoSize = true;
            this.lblxPvp.BackColor = System.Drawing.Color.Transparent;
            this.lblxPvp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPvp.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPvp.Location = new System.Drawing.Point(125, 104);
            this.lblxPvp.Name = "lblxPvp";
            this.lblxPvp.Size = new System.Drawing.Size(23, 16);
            this.lblxPvp.TabIndex = 23;
            this.lblxPvp.Text = "---";
            // 
            // lblPvp
            // 
            this.lblPvp.AutoSize = true;
            this.lblPvp.BackColor = System.Drawing.Color.Transparent;
            this.lblPvp.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPvp.Location = new System.Drawing.Point(12, 104);
            this.lblPvp.Name = "lblPvp";
            this.lblPvp.Size = new System.Drawing.Size(35, 16);
            this.lblPvp.TabIndex = 22;
            this.lblPvp.Text = "PVP:";
            // 
            // lblxCodigo
            // 
            this.lblxCodigo.AutoSize = true;
            this.lblxCodigo.BackColor = System.Drawing.Color.Transparent;
            this.lblxCodigo.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxCodigo.ForeColor = System.Drawing.Color.Maroon;
            this.lblxCodigo.Location = new System.Drawing.Point(125, 81);
            this.lblxCodigo.Name = "lblxCodigo";
            this.lblxCodigo.Size = new System.Drawing.Size(23, 16);
            this.lblxCodigo.TabIndex = 21;
            this.lblxCodigo.Text = "---";
            // 
            // lblProducto
            // 
            this.lblProducto.AutoSize = true;
            this.lblProducto.BackColor = System.Drawing.Color.Transparent;
            this.lblProducto.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProducto.Location = new System.Drawing.Point(12, 81);
            this.lblProducto.Name = "lblProducto";
            this.lblProducto.Size = new System.Drawing.Size(63, 16);
            this.lblProducto.TabIndex = 20;
            this.lblProducto.Text = "Producto:";
            // 
            // lblxIdDispensacion
            // 
            this.lblxIdDispensacion.AutoSize = true;
            this.lblxIdDispensacion.BackColor = System.Drawing.Color.Transparent;
            this.lblxIdDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxIdDispensacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxIdDispensacion.Location = new System.Drawing.Point(125, 35);
            this.lblxIdDispensacion.Name = "lblxIdDispensacion";
            this.lblxIdDispensacion.Size = new System.Drawing.Size(23, 16);
            this.lblxIdDispensacion.TabIndex = 19;
            this.lblxIdDispensacion.Text = "---";
            // 
            // lblIdDispensacion
            // 
            this.lblIdDispensacion.AutoSize = true;
            this.lblIdDispensacion.BackColor = System.Drawing.Color.Transparent;
            this.lblIdDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdDispensacion.Location = new System.Drawing.Point(12, 35);
            this.lblIdDispensacion.Name = "lblIdDispensacion";
            this.lblIdDispensacion.Size = new System.Drawing.Size(107, 16);
            this.lblIdDispensacion.TabIndex = 18;
            this.lblIdDispensacion.Text = "ID. Dispensación:";
            // 
            // xTabPageImportes
            // 
            this.xTabPageImportes.Controls.Add(this.panelEstadisticas);
            this.xTabPageImportes.Name = "xTabPageImportes";
            this.xTabPageImportes.Size = new System.Drawing.Size(569, 172);
            this.xTabPageImportes.Text = "&Importes";
            // 
            // panelEstadisticas
            // 
            this.panelEstadisticas.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelEstadisticas.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelEstadisticas.Appearance.Options.UseBackColor = true;
            this.panelEstadisticas.Appearance.Options.UseBorderColor = true;
            this.panelEstadisticas.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelEstadisticas.Controls.Add(this.groupBox1);
            this.panelEstadisticas.Controls.Add(this.lblxNumRecTotal);
            this.panelEstadisticas.Controls.Add(this.lblNumRecetTotal);
            this.panelEstadisticas.Controls.Add(this.lblxAportTotal);
            this.panelEstadisticas.Controls.Add(this.lblAportTotal);
            this.panelEstadisticas.Controls.Add(this.lblxPvpTotal);
            this.panelEstadisticas.Controls.Add(this.lblPvpTotal);
            this.panelEstadisticas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEstadisticas.Location = new System.Drawing.Point(0, 0);
            this.panelEstadisticas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelEstadisticas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelEstadisticas.Name = "panelEstadisticas";
            this.panelEstadisticas.Size = new System.Drawing.Size(569, 172);
            this.panelEstadisticas.TabIndex = 24;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblxNumRecSel);
            this.groupBox1.Controls.Add(this.lblAportSel);
            this.groupBox1.Controls.Add(this.lblxAportSel);
            this.groupBox1.Controls.Add(this.lblPvpTotalSel);
            this.groupBox1.Controls.Add(this.lblxPvpSel);
            this.groupBox1.Location = new System.Drawing.Point(96, 65);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(383, 87);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Navy;
            this.label5.Location = new System.Drawing.Point(12, 58);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(180, 16);
            this.label5.TabIndex = 54;
            this.label5.Text = "Nº Recetas Seleccionadas:";
            // 
            // lblxNumRecSel
            // 
            this.lblxNumRecSel.AutoSize = true;
            this.lblxNumRecSel.BackColor = System.Drawing.Color.Transparent;
            this.lblxNumRecSel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxNumRecSel.ForeColor = System.Drawing.Color.Navy;
            this.lblxNumRecSel.Location = new System.Drawing.Point(284, 58);
            this.lblxNumRecSel.Name = "lblxNumRecSel";
            this.lblxNumRecSel.Size = new System.Drawing.Size(23, 16);
            this.lblxNumRecSel.TabIndex = 55;
            this.lblxNumRecSel.Text = "---";
            // 
            // lblAportSel
            // 
            this.lblAportSel.AutoSize = true;
            this.lblAportSel.BackColor = System.Drawing.Color.Transparent;
            this.lblAportSel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAportSel.ForeColor = System.Drawing.Color.Navy;
            this.lblAportSel.Location = new System.Drawing.Point(12, 35);
            this.lblAportSel.Name = "lblAportSel";
            this.lblAportSel.Size = new System.Drawing.Size(209, 16);
            this.lblAportSel.TabIndex = 52;
            this.lblAportSel.Text = "Total Aportación Seleccionada:";
            // 
            // lblxAportSel
            // 
            this.lblxAportSel.AutoSize = true;
            this.lblxAportSel.BackColor = System.Drawing.Color.Transparent;
            this.lblxAportSel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxAportSel.ForeColor = System.Drawing.Color.Navy;
            this.lblxAportSel.Location = new System.Drawing.Point(284, 35);
            this.lblxAportSel.Name = "lblxAportSel";
            this.lblxAportSel.Size = new System.Drawing.Size(23, 16);
            this.lblxAportSel.TabIndex = 53;
            this.lblxAportSel.Text = "---";
            // 
            // lblPvpTotalSel
            // 
            this.lblPvpTotalSel.AutoSize = true;
            this.lblPvpTotalSel.BackColor = System.Drawing.Color.Transparent;
            this.lblPvpTotalSel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPvpTotalSel.ForeColor = System.Drawing.Color.Navy;
            this.lblPvpTotalSel.Location = new System.Drawing.Point(12, 12);
            this.lblPvpTotalSel.Name = "lblPvpTotalSel";
            this.lblPvpTotalSel.Size = new System.Drawing.Size(161, 16);
            this.lblPvpTotalSel.TabIndex = 50;
            this.lblPvpTotalSel.Text = "Total Pvp Seleccionado:";
            // 
            // lblxPvpSel
            // 
            this.lblxPvpSel.AutoSize = true;
            this.lblxPvpSel.BackColor = System.Drawing.Color.Transparent;
            this.lblxPvpSel.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPvpSel.ForeColor = System.Drawing.Color.Navy;
            this.lblxPvpSel.Location = new System.Drawing.Point(284, 12);
            this.lblxPvpSel.Name = "lblxPvpSel";
            this.lblxPvpSel.Size = new System.Drawing.Size(23, 16);
            this.lblxPvpSel.TabIndex = 51;
            this.lblxPvpSel.Text = "---";
            // 
            // lblxNumRecTotal
            // 
            this.lblxNumRecTotal.AutoSize = true;
            this.lblxNumRecTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxNumRecTotal.ForeColor = System.Drawing.Color.Maroon;
            this.lblxNumRecTotal.Location = new System.Drawing.Point(146, 35);
            this.lblxNumRecTotal.Name = "lblxNumRecTotal";
            this.lblxNumRecTotal.Size = new System.Drawing.Size(23, 16);
            this.lblxNumRecTotal.TabIndex = 29;
            this.lblxNumRecTotal.Text = "---";
            // 
            // lblNumRecetTotal
            // 
            this.lblNumRecetTotal.AutoSize = true;
            this.lblNumRecetTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumRecetTotal.Location = new System.Drawing.Point(12, 35);
            this.lblNumRecetTotal.Name = "lblNumRecetTotal";
            this.lblNumRecetTotal.Size = new System.Drawing.Size(109, 16);
            this.lblNumRecetTotal.TabIndex = 28;
            this.lblNumRecetTotal.Text = "Nº Recetas Total:";
            // 
            // lblxAportTotal
            // 
            this.lblxAportTotal.AutoSize = true;
            this.lblxAportTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxAportTotal.ForeColor = System.Drawing.Color.Maroon;
            this.lblxAportTotal.Location = new System.Drawing.Point(430, 12);
            this.lblxAportTotal.Name = "lblxAportTotal";
            this.lblxAportTotal.Size = new System.Drawing.Size(23, 16);
            this.lblxAportTotal.TabIndex = 27;
            this.lblxAportTotal.Text = "---";
            // 
            // lblAportTotal
            // 
            this.lblAportTotal.AutoSize = true;
            this.lblAportTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAportTotal.Location = new System.Drawing.Point(296, 12);
            this.lblAportTotal.Name = "lblAportTotal";
            this.lblAportTotal.Size = new System.Drawing.Size(107, 16);
            this.lblAportTotal.TabIndex = 26;
            this.lblAportTotal.Text = "Aportación Total:";
            // 
            // lblxPvpTotal
            // 
            this.lblxPvpTotal.AutoSize = true;
            this.lblxPvpTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPvpTotal.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPvpTotal.Location = new System.Drawing.Point(146, 12);
            this.lblxPvpTotal.Name = "lblxPvpTotal";
            this.lblxPvpTotal.Size = new System.Drawing.Size(23, 16);
            this.lblxPvpTotal.TabIndex = 25;
            this.lblxPvpTotal.Text = "---";
            // 
            // lblPvpTotal
            // 
            this.lblPvpTotal.AutoSize = true;
            this.lblPvpTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPvpTotal.Location = new System.Drawing.Point(12, 12);
            this.lblPvpTotal.Name = "lblPvpTotal";
            this.lblPvpTotal.Size = new System.Drawing.Size(68, 16);
            this.lblPvpTotal.TabIndex = 24;
            this.lblPvpTotal.Text = "PVP Total:";
            // 
            // ModFacturacion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.FactMainSplitContainerControl);
            this.Name = "ModFacturacion";
            this.Size = new System.Drawing.Size(759, 439);
            ((System.ComponentModel.ISupportInitialize)(this.FactMainSplitContainerControl)).EndInit();
            this.FactMainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.subSplitContainerControl)).EndInit();
            this.subSplitContainerControl.ResumeLayout(false);
            this.PanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridControlFact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensacionesFact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewFact)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensaciones)).EndInit();
            this.xTabControlInfoDispensaciones.ResumeLayout(false);
            this.xTabPageGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabPageImportes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelEstadisticas)).EndInit();
            this.panelEstadisticas.ResumeLayout(false);
            this.panelEstadisticas.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraEditors.SplitContainerControl FactMainSplitContainerControl;
        private DevExpress.XtraEditors.SimpleButton sBtnCloseFact;
        internal DevExpress.XtraEditors.SimpleButton sBtnGetDispensacionesFact;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarFact;
        private DevExpress.XtraGrid.Columns.GridColumn GColIdDispensacion;
        private DevExpress.XtraGrid.Columns.GridColumn GColPVP;
        private DevExpress.XtraGrid.Columns.GridColumn GColApor;
        private DevExpress.XtraGrid.Columns.GridColumn GColNumEnvases;
        private DevExpress.XtraGrid.Columns.GridColumn GColCodigoProd;
        private DevExpress.XtraEditors.SimpleButton sBtnFactShowHideActions;
        private DevExpress.XtraEditors.SimpleButton sBtnRegistrarFacturacion;
        private System.Windows.Forms.ToolTip toolTip;
        private DevExpress.XtraGrid.Columns.GridColumn gColTipo;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn GColSel;
        internal DevExpress.XtraEditors.SimpleButton sBtnShowHideProperties;
        private DevExpress.XtraEditors.SimpleButton sBtnSelectAll;
        private DevExpress.XtraEditors.PanelControl panelEstadisticas;
        private System.Windows.Forms.Label lblxNumRecTotal;
        private System.Windows.Forms.Label lblNumRecetTotal;
        private System.Windows.Forms.Label lblxAportTotal;
        private System.Windows.Forms.Label lblAportTotal;
        private System.Windows.Forms.Label lblxPvpTotal;
        private System.Windows.Forms.Label lblPvpTotal;
        private DevExpress.XtraEditors.SimpleButton sBtnUnselectSelected;
        private DevExpress.XtraEditors.SimpleButton sBtnSelectSelected;
        internal DevExpress.XtraEditors.SplitContainerControl subSplitContainerControl;
        private System.Windows.Forms.Panel PanelGrid;
        internal DevExpress.XtraGrid.GridControl GridControlFact;
        internal DevExpress.XtraGrid.Views.Grid.GridView GridViewFact;
        private DevExpress.XtraGrid.Columns.GridColumn GColFecha;
        private DevExpress.XtraGrid.Columns.GridColumn GColDescripcion;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensaciones;
        private DevExpress.XtraTab.XtraTabPage xTabPageGeneral;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblxDescripcion;
        private System.Windows.Forms.Label lblxFecha;
        private System.Windows.Forms.Label lblFecha;
        private System.Windows.Forms.Label lblxTipoFinanciacion;
        private System.Windows.Forms.Label lblTipoFinanciacion;
        private System.Windows.Forms.Label lblxUnidades;
        private System.Windows.Forms.Label lblUnidades;
        private System.Windows.Forms.Label lblxAport;
        private System.Windows.Forms.Label lblAport;
        private System.Windows.Forms.Label lblxPvp;
        private System.Windows.Forms.Label lblPvp;
        private System.Windows.Forms.Label lblxCodigo;
        private System.Windows.Forms.Label lblProducto;
        private System.Windows.Forms.Label lblxIdDispensacion;
        private System.Windows.Forms.Label lblIdDispensacion;
        private DevExpress.XtraTab.XtraTabPage xTabPageImportes;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblxNumRecSel;
        private System.Windows.Forms.Label lblAportSel;
        private System.Windows.Forms.Label lblxAportSel;
        private System.Windows.Forms.Label lblPvpTotalSel;
        private System.Windows.Forms.Label lblxPvpSel;
    }
}
