/*
 * A WinForms panel that lists dispensations waiting to be signed and sends them back for block
 * signature through APIGateway. The "Solicitar" button checks the user's requirements and calls
 * RecuperarDispensacionesPF. That method builds and logs a request, gets a result from an offline
 * file or a live call, rewraps each returned document and binds the converted list to
 * bsDispensacionesPF. The grid shows that binding source, and a change of focused row fills the
 * two detail tabs through InfoDispensacion. The two "Firmar" buttons collect DispensacionFirmable
 * items from the same binding source and pass them to FirmarLote, which serializes and sends one
 * block request. All calls read connection and session state from the inherited Context.
 */
using DevExpress.XtraEditors;
using qualeRex.Classes;
using eRGenFunctions;
using eRGenForms;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using qualeRex.Controller;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Beans.Ncd.PeticionConsultaDispensacionesPendientesDeFirma;
using qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesPendientesDeFirma;
using qualeRex.Beans.Ncd.PeticionRegistroFirmaDispensacionBloque;
using qualeRex.Beans.Ncd.RespuestaRegistroFirmaDispensacionBloque;
using tipoElementoSinVDM = qualeRex.Beans.Edis.Comu.tipoElementoSinVDM;


namespace qualeRex.View.Modules {
    public class ModPendientesFirma : BasePanel {
        private const string DISPFIRMA_OPEN = "<documentoDispensacion>";
        private const string DISPFIRMA_CLOSE = "</documentoDispensacion>";

        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraEditors.SplitContainerControl PFMainSplitContainerControl;
        private DevExpress.XtraEditors.SimpleButton sBtnClosePF;
        internal DevExpress.XtraEditors.SimpleButton sBtnGetDispensacionesPF;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarPF;
        internal DevExpress.XtraEditors.SplitContainerControl PFSubSplitContainerControl;
        private DevExpress.XtraGrid.GridControl GridControlPF;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewPF;
        private DevExpress.XtraGrid.Columns.GridColumn GColIdDispensacion;
        private DevExpress.XtraGrid.Columns.GridColumn GColFecha;
        private DevExpress.XtraGrid.Columns.GridColumn GColProducto;
        private DevExpress.XtraGrid.Columns.GridColumn GColNumEnvases;
        private DevExpress.XtraGrid.Columns.GridColumn GColCodigo;
        private DevExpress.XtraEditors.SimpleButton sBtnPFShowHideActions;
        internal DevExpress.XtraEditors.SimpleButton sBtnPFShowHideProperties;
        private System.Windows.Forms.ToolTip toolTip;
        internal DevExpress.XtraEditors.SimpleButton sbtnFirmarSeleccionadas;
        internal DevExpress.XtraEditors.SimpleButton sbtnFirmarTodas;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensacionesAnul;
        private DevExpress.XtraTab.XtraTabPage xTabInfo01;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Label lblxPGProfesionalFirmador;
        private System.Windows.Forms.Label lblInfoPG10;
        private System.Windows.Forms.Label lblxPGForzada;
        private System.Windows.Forms.Label lblInfoPG09;
        private System.Windows.Forms.Label lblxDescFarmacia;
        private System.Windows.Forms.Label lblInfoP04;
        private System.Windows.Forms.Label lblxDescCodigoRecetaImpresa;
        private System.Windows.Forms.Label lblInfoP03;
        private System.Windows.Forms.Label lblxDescProfesionalDispensador;
        private System.Windows.Forms.Label lblInfoP02;
        private System.Windows.Forms.Label lblxDescIDDispensacion;
        private System.Windows.Forms.Label lblInfoP01;
        private DevExpress.XtraTab.XtraTabPage xTabInfo03;
        private DevExpress.XtraEditors.PanelControl panelPropExt03;
        private System.Windows.Forms.Label lblxDescDAportacion;
        private System.Windows.Forms.Label lblInfoP19;
        private System.Windows.Forms.Label lblxDescDPVP;
        private System.Windows.Forms.Label lblInfoP18;
        private System.Windows.Forms.Label lblxDescDRegimenReceta;
        private System.Windows.Forms.Label lblInfoP17;
        private System.Windows.Forms.Label lblxDescDUnidadesDispensadas;
        private System.Windows.Forms.Label lblInfoP16;
        private System.Windows.Forms.Label lblxDescDMedicamentoDispensado;
        private System.Windows.Forms.Label lblInfoDDescProd;
        /// <summary>
        /// Shared list behind the grid. The designer types it as tipoDispensacionFirmable, but
        /// RecuperarDispensacionesPF replaces its DataSource with a
        /// List&lt;DispensacionFirmable&gt;. Every row lookup and sbtnFirmarTodas_Click cast items
        /// back to DispensacionFirmable.
        /// </summary>
        public System.Windows.Forms.BindingSource bsDispensacionesPF;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. A left action column is held at 170 px, and the right side is split
        /// vertically with the grid above a fixed-height detail tab panel. The grid is read-only,
        /// allows multi-select, sorts by Fecha descending and raises FocusedRowChanged for the
        /// detail view.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.PFMainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.sBtnClosePF = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnGetDispensacionesPF = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLimpiarPF = new DevExpress.XtraEditors.SimpleButton();
            this.PFSubSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.sbtnFirmarTodas = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnFirmarSeleccionadas = new DevExpress.XtraEditors.SimpleButton();
            this.GridControlPF = new DevExpress.XtraGrid.GridControl();
            this.GridViewPF = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GColIdDispensacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColProducto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColNumEnvases = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnPFShowHideActions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPFShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
            this.xTabControlInfoDispensacionesAnul = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfo01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.lblxPGProfesionalFirmador = new System.Windows.Forms.Label();
            this.lblInfoPG10 = new System.Windows.Forms.Label();
            this.lblxPGForzada = new System.Windows.Forms.Label();
            this.lblInfoPG09 = new System.Windows.Forms.Label();
            this.lblxDescFarmacia = new System.Windows.Forms.Label();
            this.lblInfoP04 = new System.Windows.Forms.Label();
            this.lblxDescCodigoRecetaImpresa = new System.Windows.Forms.Label();
            this.lblInfoP03 = new System.Windows.Forms.Label();
            this.lblxDescProfesionalDispensador = new System.Windows.Forms.Label();
            this.lblInfoP02 = new System.Windows.Forms.Label();
            this.lblxDescIDDispensacion = new System.Windows.Forms.Label();
            this.lblInfoP01 = new System.Windows.Forms.Label();
            this.xTabInfo03 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt03 = new DevExpress.XtraEditors.PanelControl();
            this.lblxDescDAportacion = new System.Windows.Forms.Label();
            this.lblInfoP19 = new System.Windows.Forms.Label();
            this.lblxDescDPVP = new System.Windows.Forms.Label();
            this.lblInfoP18 = new System.Windows.Forms.Label();
            this.lblxDescDRegimenReceta = new System.Windows.Forms.Label();
            this.lblInfoP17 = new System.Windows.Forms.Label();
            this.lblxDescDUnidadesDispensadas = new System.Windows.Forms.Label();
            this.lblInfoP16 = new System.Windows.Forms.Label();
            this.lblxDescDMedicamentoDispensado = new System.Windows.Forms.Label();
            this.lblInfoDDescProd = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.bsDispensacionesPF = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.PFMainSplitContainerControl)).BeginInit();
            this.PFMainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PFSubSplitContainerControl)).BeginInit();
            this.PFSubSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlPF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).BeginInit();
            this.xTabControlInfoDispensacionesAnul.SuspendLayout();
            this.xTabInfo01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabInfo03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
            this.panelPropExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensacionesPF)).BeginInit();
            this.SuspendLayout();
            // 
            // PFMainSplitContainerControl
            // 
            this.PFMainSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFMainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.PFMainSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.PFMainSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PFMainSplitContainerControl.Name = "PFMainSplitContainerControl";
            this.PFMainSplitContainerControl.Panel1.Controls.Add(this.sBtnClosePF);
            this.PFMainSplitContainerControl.Panel1.Controls.Add(this.sBtnGetDispensacionesPF);
            this.PFMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiarPF);
            this.PFMainSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
            this.PFMainSplitContainerControl.Panel2.Controls.Add(this.PFSubSplitContainerControl);
            this.PFMainSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
            this.PFMainSplitContainerControl.Size = new System.Drawing.Size(759, 439);
            this.PFMainSplitContainerControl.SplitterPosition = 170;
            this.PFMainSplitContainerControl.TabIndex = 2;
            this.PFMainSplitContainerControl.Text = "splitContainerControl1";
            // 
            // sBtnClosePF
            // 
            this.sBtnClosePF.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnClosePF.Appearance.Options.UseTextOptions = true;
            this.sBtnClosePF.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnClosePF.Image = global::qualeRex.Properties.Resources.x16Close;
            this.sBtnClosePF.Location = new System.Drawing.Point(3, 391);
            this.sBtnClosePF.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnClosePF.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnClosePF.Name = "sBtnClosePF";
            this.sBtnClosePF.Size = new System.Drawing.Size(155, 38);
            this.sBtnClosePF.TabIndex = 15;
            this.sBtnClosePF.Text = "&Cerrar la ventana";
            this.sBtnClosePF.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnClosePF.Click += new System.EventHandler(this.sBtnClosePF_Click);
            // 
            // sBtnGetDispensacionesPF
            // 
            this.sBtnGetDispensacionesPF.Image = global::qualeRex.Properties.Resources.x16DataDown;
            this.sBtnGetDispensacionesPF.Location = new System.Drawing.Point(3, 47);
            this.sBtnGetDispensacionesPF.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnGetDispensacionesPF.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnGetDispensacionesPF.Name = "sBtnGetDispensacionesPF";
            this.sBtnGetDispensacionesPF.Size = new System.Drawing.Size(155, 38);
            this.sBtnGetDispensacionesPF.TabIndex = 14;
            this.sBtnGetDispensacionesPF.Text = "So&licitar Dispensaciones";
            this.sBtnGetDispensacionesPF.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnGetDispensacionesPF.Click += new System.EventHandler(this.sBtnGetDispensacionesPF_Click);
            // 
            // sBtnLimpiarPF
            // 
            this.sBtnLimpiarPF.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnLimpiarPF.Location = new System.Drawing.Point(3, 3);
            this.sBtnLimpiarPF.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnLimpiarPF.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnLimpiarPF.Name = "sBtnLimpiarPF";
            this.sBtnLimpiarPF.Size = new System.Drawing.Size(155, 38);
            this.sBtnLimpiarPF.TabIndex = 13;
            this.sBtnLimpiarPF.Text = "&Reiniciar la pantalla";
            this.sBtnLimpiarPF.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnLimpiarPF.Click += new System.EventHandler(this.sBtnLimpiarPF_Click);
            // 
            // PFSubSplitContainerControl
            // 
            this.PFSubSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PFSubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.PFSubSplitContainerControl.Horizontal = false;
            this.PFSubSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.PFSubSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.PFSubSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.PFSubSplitContainerControl.Name = "PFSubSplitContainerControl";
            this.PFSubSplitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PFSubSplitContainerControl.Panel1.Controls.Add(this.sbtnFirmarTodas);
            this.PFSubSplitContainerControl.Panel1.Controls.Add(this.sbtnFirmarSeleccionadas);
            this.PFSubSplitContainerControl.Panel1.Controls.Add(this.GridControlPF);
            this.PFSubSplitContainerControl.Panel1.Controls.Add(this.sBtnPFShowHideActions);
            this.PFSubSplitContainerControl.Panel1.Controls.Add(this.sBtnPFShowHideProperties);
            this.PFSubSplitContainerControl.Panel1.Text = "splitContainerControl2_Panel1";
            this.PFSubSplitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PFSubSplitContainerControl.Panel2.Controls.Add(this.xTabControlInfoDispensacionesAnul);
            this.PFSubSplitContainerControl.Panel2.Text = "splitContainerControl2_Panel2";
            this.PFSubSplitContainerControl.Size = new System.Drawing.Size(579, 433);
            this.PFSubSplitContainerControl.SplitterPosition = 200;
            this.PFSubSplitContainerControl.TabIndex = 0;
            this.PFSubSplitContainerControl.Text = "splitContainerControl2";
            // 
            // sbtnFirmarTodas
            // 
            this.sbtnFirmarTodas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbtnFirmarTodas.Image = global::qualeRex.Properties.Resources.certificate_ok;
            this.sbtnFirmarTodas.Location = new System.Drawing.Point(34, 203);
            this.sbtnFirmarTodas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sbtnFirmarTodas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbtnFirmarTodas.Name = "sbtnFirmarTodas";
            this.sbtnFirmarTodas.Size = new System.Drawing.Size(155, 25);
            this.sbtnFirmarTodas.TabIndex = 21;
            this.sbtnFirmarTodas.Text = "Firmar &Todas";
            this.sbtnFirmarTodas.ToolTip = "Firma todas las dispensaciones cargadas";
            this.sbtnFirmarTodas.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sbtnFirmarTodas.Click += new System.EventHandler(this.sbtnFirmarTodas_Click);
            // 
            // sbtnFirmarSeleccionadas
            // 
            this.sbtnFirmarSeleccionadas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sbtnFirmarSeleccionadas.Image = global::qualeRex.Properties.Resources.certificate_preferences;
            this.sbtnFirmarSeleccionadas.Location = new System.Drawing.Point(195, 203);
            this.sbtnFirmarSeleccionadas.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sbtnFirmarSeleccionadas.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sbtnFirmarSeleccionadas.Name = "sbtnFirmarSeleccionadas";
            this.sbtnFirmarSeleccionadas.Size = new System.Drawing.Size(155, 25);
            this.sbtnFirmarSeleccionadas.TabIndex = 16;
            this.sbtnFirmarSeleccionadas.Text = "Firmar &Seleccionadas";
            this.sbtnFirmarSeleccionadas.ToolTip = "Firma las dispensaciones seleccionadas en la parrilla";
            this.sbtnFirmarSeleccionadas.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sbtnFirmarSeleccionadas.Click += new System.EventHandler(this.sbtnFirmarSeleccionadas_Click);
            // 
            // GridControlPF
            // 
            this.GridControlPF.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.GridControlPF.DataMember = "MainTable";
            this.GridControlPF.Location = new System.Drawing.Point(3, 3);
            this.GridControlPF.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.GridControlPF.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControlPF.MainView = this.GridViewPF;
            this.GridControlPF.Name = "GridControlPF";
            this.GridControlPF.Size = new System.Drawing.Size(573, 194);
            this.GridControlPF.TabIndex = 20;
            this.GridControlPF.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewPF});
            // 
            // GridViewPF
            // 
            this.GridViewPF.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.GridViewPF.Appearance.EvenRow.Options.UseBackColor = true;
            this.GridViewPF.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.GridViewPF.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.GridViewPF.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.GridViewPF.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewPF.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridViewPF.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.GridViewPF.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GridViewPF.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Olive;
            this.GridViewPF.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.GridViewPF.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.GridViewPF.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 220);
            this.GridViewPF.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewPF.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewPF.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GridViewPF.Appearance.HideSelectionRow.Options.UseFont = true;
            this.GridViewPF.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GridViewPF.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.GridViewPF.Appearance.OddRow.Options.UseBackColor = true;
            this.GridViewPF.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.GridViewPF.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.GridViewPF.Appearance.Row.Options.UseBackColor = true;
            this.GridViewPF.Appearance.Row.Options.UseFont = true;
            this.GridViewPF.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.GridViewPF.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.GridViewPF.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewPF.Appearance.SelectedRow.Options.UseBackColor = true;
            this.GridViewPF.Appearance.SelectedRow.Options.UseFont = true;
            this.GridViewPF.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.GColIdDispensacion,
            this.GColFecha,
            this.GColProducto,
            this.GColNumEnvases,
            this.GColCodigo});
            styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.DarkSalmon;
            styleFormatCondition1.Appearance.Options.UseBackColor = true;
            styleFormatCondition1.ApplyToRow = true;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = false;
            this.GridViewPF.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.GridViewPF.GridControl = this.GridControlPF;
            this.GridViewPF.Name = "GridViewPF";
            this.GridViewPF.RowHeight = 23;
            this.GridViewPF.OptionsBehavior.Editable = false;
            this.GridViewPF.OptionsCustomization.AllowFilter = false;
            this.GridViewPF.OptionsCustomization.AllowGroup = false;
            this.GridViewPF.OptionsSelection.MultiSelect = true;
            this.GridViewPF.OptionsView.EnableAppearanceEvenRow = true;
            this.GridViewPF.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewPF.OptionsView.ShowGroupPanel = false;
            this.GridViewPF.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GColFecha, DevExpress.Data.ColumnSortOrder.Descending)});
            this.GridViewPF.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewPF_FocusedRowChanged);
            // 
            // GColIdDispensacion
            // 
            this.GColIdDispensacion.Caption = "Id Dispensación";
            this.GColIdDispensacion.FieldName = "IdDispensacion";
            this.GColIdDispensacion.Name = "GColIdDispensacion";
            this.GColIdDispensacion.OptionsColumn.FixedWidth = true;
            this.GColIdDispensacion.OptionsColumn.ReadOnly = true;
            this.GColIdDispensacion.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColIdDispensacion.Width = 82;
            // 
            // GColFecha
            // 
            this.GColFecha.Caption = "Fecha";
            this.GColFecha.FieldName = "Fecha";
            this.GColFecha.Name = "GColFecha";
            this.GColFecha.OptionsColumn.FixedWidth = true;
            this.GColFecha.OptionsColumn.ReadOnly = true;
            this.GColFecha.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            this.GColFecha.Visible = true;
            this.GColFecha.VisibleIndex = 0;
            // 
            // GColProducto
            // 
            this.GColProducto.Caption = "Descripción";
            this.GColProducto.FieldName = "Descripcion";
            this.GColProducto.Name = "GColProducto";
            this.GColProducto.OptionsColumn.ReadOnly = true;
            this.GColProducto.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColProducto.Visible = true;
            this.GColProducto.VisibleIndex = 2;
            this.GColProducto.Width = 245;
            // 
            // GColNumEnvases
            // 
            this.GColNumEnvases.Caption = "Env.";
            this.GColNumEnvases.FieldName = "Envases";
            this.GColNumEnvases.Name = "GColNumEnvases";
            this.GColNumEnvases.OptionsColumn.FixedWidth = true;
            this.GColNumEnvases.OptionsColumn.ReadOnly = true;
            this.GColNumEnvases.ToolTip = "Nº Envases";
            this.GColNumEnvases.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.GColNumEnvases.Visible = true;
            this.GColNumEnvases.VisibleIndex = 3;
            this.GColNumEnvases.Width = 53;
            // 
            // GColCodigo
            // 
            this.GColCodigo.Caption = "Código";
            this.GColCodigo.FieldName = "Codigo";
            this.GColCodigo.Name = "GColCodigo";
            this.GColCodigo.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColCodigo.Visible = true;
            this.GColCodigo.VisibleIndex = 1;
            // 
            // sBtnPFShowHideActions
            // 
            this.sBtnPFShowHideActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnPFShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
            this.sBtnPFShowHideActions.Location = new System.Drawing.Point(3, 203);
            this.sBtnPFShowHideActions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnPFShowHideActions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPFShowHideActions.Name = "sBtnPFShowHideActions";
            this.sBtnPFShowHideActions.Size = new System.Drawing.Size(25, 25);
            this.sBtnPFShowHideActions.TabIndex = 19;
            this.sBtnPFShowHideActions.Tag = "0";
            this.sBtnPFShowHideActions.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnPFShowHideActions.Click += new System.EventHandler(this.sBtnPFShowHideActions_Click);
            // 
            // sBtnPFShowHideProperties
            // 
            this.sBtnPFShowHideProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnPFShowHideProperties.Image = global::qualeRex.Properties.Resources.x16NavDown;
            this.sBtnPFShowHideProperties.Location = new System.Drawing.Point(551, 203);
            this.sBtnPFShowHideProperties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnPFShowHideProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnPFShowHideProperties.Name = "sBtnPFShowHideProperties";
            this.sBtnPFShowHideProperties.Size = new System.Drawing.Size(25, 25);
            this.sBtnPFShowHideProperties.TabIndex = 18;
            this.sBtnPFShowHideProperties.Tag = "0";
            this.sBtnPFShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnPFShowHideProperties.Click += new System.EventHandler(this.sBtnPFShowHideProperties_Click);
            // 
            // xTabControlInfoDispensacionesAnul
            // 
            this.xTabControlInfoDispensacionesAnul.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlInfoDispensacionesAnul.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoDispensacionesAnul.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoDispensacionesAnul.Location = new System.Drawing.Point(3, 0);
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControlInfoDispensacionesAnul.Name = "xTabControlInfoDispensacionesAnul";
            this.xTabControlInfoDispensacionesAnul.SelectedTabPage = this.xTabInfo01;
            this.xTabControlInfoDispensacionesAnul.Size = new System.Drawing.Size(573, 198);
            this.xTabControlInfoDispensacionesAnul.TabIndex = 13;
            this.xTabControlInfoDispensacionesAnul.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabInfo01,
            this.xTabInfo03});
            // 
            // xTabInfo01
            // 
            this.xTabInfo01.Controls.Add(this.panelPropExt01);
            this.xTabInfo01.Name = "xTabInfo01";
            this.xTabInfo01.Size = new System.Drawing.Size(569, 172);
            this.xTabInfo01.Text = "&General";
            // 
            // panelPropExt01
            // 
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Controls.Add(this.lblxPGProfesionalFirmador);
            this.panelPropExt01.Controls.Add(this.lblInfoPG10);
            this.panelPropExt01.Controls.Add(this.lblxPGForzada);
            this.panelPropExt01.Controls.Add(this.lblInfoPG09);
            this.panelPropExt01.Controls.Add(this.lblxDescFarmacia);
            this.panelPropExt01.Controls.Add(this.lblInfoP04);
            this.panelPropExt01.Controls.Add(this.lblxDescCodigoRecetaImpresa);
            this.panelPropExt01.Controls.Add(this.lblInfoP03);
            this.panelPropExt01.Controls.Add(this.lblxDescProfesionalDispensador);
            this.panelPropExt01.Controls.Add(this.lblInfoP02);
            this.panelPropExt01.Controls.Add(this.lblxDescIDDispensacion);
            this.panelPropExt01.Controls.Add(this.lblInfoP01);
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt01.TabIndex = 0;
            // 
            // lblxPGProfesionalFirmador
            // 
            this.lblxPGProfesionalFirmador.AutoSize = true;
            this.lblxPGProfesionalFirmador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalFirmador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalFirmador.Location = new System.Drawing.Point(170, 125);
            this.lblxPGProfesionalFirmador.Name = "lblxPGProfesionalFirmador";
            this.lblxPGProfesionalFirmador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalFirmador.TabIndex = 37;
            this.lblxPGProfesionalFirmador.Text = "---";
            // 
            // lblInfoPG10
            // 
            this.lblInfoPG10.AutoSize = true;
            this.lblInfoPG10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG10.Location = new System.Drawing.Point(14, 125);
            this.lblInfoPG10.Name = "lblInfoPG10";
            this.lblInfoPG10.Size = new System.Drawing.Size(132, 16);
            this.lblInfoPG10.TabIndex = 36;
            this.lblInfoPG10.Text = "Profesional Firmador:";
            // 
            // lblxPGForzada
            // 
            this.lblxPGForzada.AutoSize = true;
            this.lblxPGForzada.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGForzada.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGForzada.Location = new System.Drawing.Point(342, 12);
            this.lblxPGForzada.Name = "lblxPGForzada";
            this.lblxPGForzada.Size = new System.Drawing.Size(23, 16);
            this.lblxPGForzada.TabIndex = 35;
            this.lblxPGForzada.Text = "---";
            // 
            // lblInfoPG09
            // 
            this.lblInfoPG09.AutoSize = true;
            this.lblInfoPG09.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG09.Location = new System.Drawing.Point(277, 12);
            this.lblInfoPG09.Name = "lblInfoPG09";
            this.lblInfoPG09.Size = new System.Drawing.Size(59, 16);
            this.lblInfoPG09.TabIndex = 34;
            this.lblInfoPG09.Text = "Forzada:";
            // 
            // lblxDescFarmacia
            // 
            this.lblxDescFarmacia.AutoSize = true;
            this.lblxDescFarmacia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescFarmacia.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescFarmacia.Location = new System.Drawing.Point(342, 39);
            this.lblxDescFarmacia.Name = "lblxDescFarmacia";
            this.lblxDescFarmacia.Size = new System.Drawing.Size(23, 16);
            this.lblxDescFarmacia.TabIndex = 31;
            this.lblxDescFarmacia.Text = "---";
            // 
            // lblInfoP04
            // 
            this.lblInfoP04.AutoSize = true;
            this.lblInfoP04.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP04.Location = new System.Drawing.Point(270, 39);
            this.lblInfoP04.Name = "lblInfoP04";
            this.lblInfoP04.Size = new System.Drawing.Size(66, 16);
            this.lblInfoP04.TabIndex = 30;
            this.lblInfoP04.Text = "Farmacia:";
            // 
            // lblxDescCodigoRecetaImpresa
            // 
            this.lblxDescCodigoRecetaImpresa.AutoSize = true;
            this.lblxDescCodigoRecetaImpresa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescCodigoRecetaImpresa.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescCodigoRecetaImpresa.Location = new System.Drawing.Point(170, 39);
            this.lblxDescCodigoRecetaImpresa.Name = "lblxDescCodigoRecetaImpresa";
            this.lblxDescCodigoRecetaImpresa.Size = new System.Drawing.Size(23, 16);
            this.lblxDescCodigoRecetaImpresa.TabIndex = 23;
            this.lblxDescCodigoRecetaImpresa.Text = "---";
            // 
            // lblInfoP03
            // 
            this.lblInfoP03.AutoSize = true;
            this.lblInfoP03.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP03.Location = new System.Drawing.Point(12, 39);
            this.lblInfoP03.Name = "lblInfoP03";
            this.lblInfoP03.Size = new System.Drawing.Size(146, 16);
            this.lblInfoP03.TabIndex = 22;
            this.lblInfoP03.Text = "Código Receta Impresa:";
            // 
            // lblxDescProfesionalDispensador
            // 
            this.lblxDescProfesionalDispensador.AutoSize = true;
            this.lblxDescProfesionalDispensador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescProfesionalDispensador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescProfesionalDispensador.Location = new System.Drawing.Point(170, 98);
            this.lblxDescProfesionalDispensador.Name = "lblxDescProfesionalDispensador";
            this.lblxDescProfesionalDispensador.Size = new System.Drawing.Size(23, 16);
            this.lblxDescProfesionalDispensador.TabIndex = 21;
            this.lblxDescProfesionalDispensador.Text = "---";
            // 
            // lblInfoP02
            // 
            this.lblInfoP02.AutoSize = true;
            this.lblInfoP02.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP02.Location = new System.Drawing.Point(14, 98);
            this.lblInfoP02.Name = "lblInfoP02";
            this.lblInfoP02.Size = new System.Drawing.Size(150, 16);
            this.lblInfoP02.TabIndex = 20;
            this.lblInfoP02.Text = "Profesional Dispensador:";
            // 
            // lblxDescIDDispensacion
            // 
            this.lblxDescIDDispensacion.AutoSize = true;
            this.lblxDescIDDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescIDDispensacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescIDDispensacion.Location = new System.Drawing.Point(170, 12);
            this.lblxDescIDDispensacion.Name = "lblxDescIDDispensacion";
            this.lblxDescIDDispensacion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescIDDispensacion.TabIndex = 19;
            this.lblxDescIDDispensacion.Text = "---";
            // 
            // lblInfoP01
            // 
            this.lblInfoP01.AutoSize = true;
            this.lblInfoP01.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP01.Location = new System.Drawing.Point(12, 12);
            this.lblInfoP01.Name = "lblInfoP01";
            this.lblInfoP01.Size = new System.Drawing.Size(107, 16);
            this.lblInfoP01.TabIndex = 18;
            this.lblInfoP01.Text = "ID. Dispensación:";
            // 
            // xTabInfo03
            // 
            this.xTabInfo03.Controls.Add(this.panelPropExt03);
            this.xTabInfo03.Name = "xTabInfo03";
            this.xTabInfo03.Size = new System.Drawing.Size(569, 172);
            this.xTabInfo03.Text = "D&ispensación";
            // 
            // panelPropExt03
            // 
            this.panelPropExt03.Appearance.BackColor = System.Drawing.Color.PaleGoldenrod;
            this.panelPropExt03.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
            this.panelPropExt03.Appearance.Options.UseBackColor = true;
            this.panelPropExt03.Appearance.Options.UseBorderColor = true;
            this.panelPropExt03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt03.Controls.Add(this.lblxDescDAportacion);
            this.panelPropExt03.Controls.Add(this.lblInfoP19);
            this.panelPropExt03.Controls.Add(this.lblxDescDPVP);
            this.panelPropExt03.Controls.Add(this.lblInfoP18);
            this.panelPropExt03.Controls.Add(this.lblxDescDRegimenReceta);
            this.panelPropExt03.Controls.Add(this.lblInfoP17);
            this.panelPropExt03.Controls.Add(this.lblxDescDUnidadesDispensadas);
            this.panelPropExt03.Controls.Add(this.lblInfoP16);
            this.panelPropExt03.Controls.Add(this.lblxDescDMedicamentoDispensado);
            this.panelPropExt03.Controls.Add(this.lblInfoDDescProd);
            this.panelPropExt03.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt03.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt03.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt03.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt03.Name = "panelPropExt03";
            this.panelPropExt03.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt03.TabIndex = 12;
            // 
            // lblxDescDAportacion
            // 
            this.lblxDescDAportacion.AutoSize = true;
            this.lblxDescDAportacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDAportacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDAportacion.Location = new System.Drawing.Point(156, 104);
            this.lblxDescDAportacion.Name = "lblxDescDAportacion";
            this.lblxDescDAportacion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDAportacion.TabIndex = 33;
            this.lblxDescDAportacion.Text = "---";
            // 
            // lblInfoP19
            // 
            this.lblInfoP19.AutoSize = true;
            this.lblInfoP19.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP19.Location = new System.Drawing.Point(12, 104);
            this.lblInfoP19.Name = "lblInfoP19";
            this.lblInfoP19.Size = new System.Drawing.Size(74, 16);
            this.lblInfoP19.TabIndex = 32;
            this.lblInfoP19.Text = "Aportación:";
            // 
            // lblxDescDPVP
            // 
            this.lblxDescDPVP.AutoSize = true;
            this.lblxDescDPVP.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDPVP.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDPVP.Location = new System.Drawing.Point(156, 81);
            this.lblxDescDPVP.Name = "lblxDescDPVP";
            this.lblxDescDPVP.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDPVP.TabIndex = 31;
            this.lblxDescDPVP.Text = "---";
            // 
            // lblInfoP18
            // 
            this.lblInfoP18.AutoSize = true;
            this.lblInfoP18.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP18.Location = new System.Drawing.Point(12, 81);
            this.lblInfoP18.Name = "lblInfoP18";
            this.lblInfoP18.Size = new System.Drawing.Size(35, 16);
            this.lblInfoP18.TabIndex = 30;
            this.lblInfoP18.Text = "PVP:";
            // 
            // lblxDescDRegimenReceta
            // 
            this.lblxDescDRegimenReceta.AutoSize = true;
            this.lblxDescDRegimenReceta.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDRegimenReceta.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDRegimenReceta.Location = new System.Drawing.Point(156, 58);
            this.lblxDescDRegimenReceta.Name = "lblxDescDRegimenReceta";
            this.lblxDescDRegimenReceta.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDRegimenReceta.TabIndex = 29;
            this.lblxDescDRegimenReceta.Text = "---";
            // 
            // lblInfoP17
            // 
            this.lblInfoP17.AutoSize = true;
            this.lblInfoP17.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP17.Location = new System.Drawing.Point(12, 58);
            this.lblInfoP17.Name = "lblInfoP17";
            this.lblInfoP17.Size = new System.Drawing.Size(138, 16);
            this.lblInfoP17.TabIndex = 28;
            this.lblInfoP17.Text = "Régimen de la Receta:";
            // 
            // lblxDescDUnidadesDispensadas
            // 
            this.lblxDescDUnidadesDispensadas.AutoSize = true;
            this.lblxDescDUnidadesDispensadas.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDUnidadesDispensadas.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDUnidadesDispensadas.Location = new System.Drawing.Point(156, 35);
            this.lblxDescDUnidadesDispensadas.Name = "lblxDescDUnidadesDispensadas";
            this.lblxDescDUnidadesDispensadas.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDUnidadesDispensadas.TabIndex = 27;
            this.lblxDescDUnidadesDispensadas.Text = "---";
            // 
            // lblInfoP16
            // 
            this.lblInfoP16.AutoSize = true;
            this.lblInfoP16.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP16.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP16.Name = "lblInfoP16";
            this.lblInfoP16.Size = new System.Drawing.Size(130, 16);
            this.lblInfoP16.TabIndex = 26;
            this.lblInfoP16.Text = "Envases a Dispensar:";
            // 
            // lblxDescDMedicamentoDispensado
            // 
            this.lblxDescDMedicamentoDispensado.AutoSize = true;
            this.lblxDescDMedicamentoDispensado.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescDMedicamentoDispensado.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescDMedicamentoDispensado.Location = new System.Drawing.Point(156, 12);
            this.lblxDescDMedicamentoDispensado.Name = "lblxDescDMedicamentoDispensado";
            this.lblxDescDMedicamentoDispensado.Size = new System.Drawing.Size(23, 16);
            this.lblxDescDMedicamentoDispensado.TabIndex = 25;
            this.lblxDescDMedicamentoDispensado.Text = "---";
            // 
            // lblInfoDDescProd
            // 
            this.lblInfoDDescProd.AutoSize = true;
            this.lblInfoDDescProd.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoDDescProd.Location = new System.Drawing.Point(12, 12);
            this.lblInfoDDescProd.Name = "lblInfoDDescProd";
            this.lblInfoDDescProd.Size = new System.Drawing.Size(132, 16);
            this.lblInfoDDescProd.TabIndex = 24;
            this.lblInfoDDescProd.Text = "Producto Dispensado:";
            // 
            // bsDispensacionesPF
            // 
            this.bsDispensacionesPF.DataSource = typeof(qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoDispensacionFirmable);
            // 
            // ModPendientesFirma
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PFMainSplitContainerControl);
            this.Name = "ModPendientesFirma";
            this.Size = new System.Drawing.Size(759, 439);
            ((System.ComponentModel.ISupportInitialize)(this.PFMainSplitContainerControl)).EndInit();
            this.PFMainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PFSubSplitContainerControl)).EndInit();
            this.PFSubSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridControlPF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewPF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensacionesAnul)).EndInit();
            this.xTabControlInfoDispensacionesAnul.ResumeLayout(false);
            this.xTabInfo01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabInfo03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensacionesPF)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The designer sets only DataMember on the grid, so the binding source is attached here
        /// after InitializeComponent has created both objects.
        /// </summary>
        public ModPendientesFirma() {
            InitializeComponent();
            GridControlPF.DataSource = bsDispensacionesPF;

        }

        #region EVENTOS
        #region Botones Ventana
        /// <summary>
        /// Delegates to the base class, which toggles the given split container using the clicked
        /// button as sender.
        /// </summary>
        private void sBtnPFShowHideActions_Click(object sender, EventArgs e) {
            base.ShowHideLateralBar(sender, PFMainSplitContainerControl);
        }
        private void sBtnPFShowHideProperties_Click(object sender, EventArgs e) {
            base.ShowHideDetailPanel(sender, PFSubSplitContainerControl);
        }
        
        private void sBtnLimpiarPF_Click(object sender, EventArgs e) {
            LimpiarTabPF();
        }
        /// <summary>
        /// Entry point for loading. Nothing is requested unless CheckRequirements passes for the
        /// current Context with the Auxiliar profile.
        /// </summary>
        private void sBtnGetDispensacionesPF_Click(object sender, EventArgs e) {

            int numDisp = -2;
            if (!((Frm_Principal)this.FindForm()).CheckRequirements(Context, false, true, qualeRex.Model.enPerfilUsuario.Auxiliar)) {
                return;
            }

            numDisp = RecuperarDispensacionesPF();
            // Only a count of 0 is reported. RecuperarDispensacionesPF returns -1 for a skipped or
            // failed call, whose error has already been shown; the initial -2 is always overwritten.
            if (numDisp == 0) {
                CMessageFunctions.ShowAlertMessage("No existen dispensaciones pendientes de firma en el servidor.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Obtener Dispensaciones Pendientes de Firma", this);
                return;
            }

        }
        /// <summary>
        /// Closes the whole host form, not just this panel.
        /// </summary>
        private void sBtnClosePF_Click(object sender, EventArgs e) {
            this.FindForm().Close();
        }
        #endregion

        #region Eventos Panel 1
        /// <summary>
        /// Forces the left action panel back to 170 px, the designer's splitter position, whenever
        /// its size changes. The reset is skipped while the inherited SuspendResizeEvent flag is
        /// true.
        /// </summary>
        internal void PFMainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e) {
            if (!base.SuspendResizeEvent) {
                if (PFMainSplitContainerControl.SplitterPosition != 170) {
                    PFMainSplitContainerControl.Panel1.Size = new Size(170, PFMainSplitContainerControl.Panel1.Height);
                    PFMainSplitContainerControl.SplitterPosition = 170;
                }
            }
        }

        #endregion
        #region Eventos Panel 2

        /// <summary>
        /// Same rule for the grid area: when the splitter drifts from 200, Panel1 is resized to the
        /// full control width and 200 px high.
        /// </summary>
        internal void PFSubSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e) {
            if (!base.SuspendResizeEvent) {
                if (PFSubSplitContainerControl.SplitterPosition != 200) {
                    PFSubSplitContainerControl.Panel1.Size = new Size(PFSubSplitContainerControl.Width, 200);
                    PFSubSplitContainerControl.SplitterPosition = 200;
                }
            }
        }

        #endregion

        #endregion

        #region METODOS AUXILIARES

        /// <summary>
        /// Returns the number of rows bound when the call result is 0, otherwise -1. If
        /// processResponse throws, the error is shown and contador stays 0, so the method returns 0
        /// and the caller also shows its "none pending" alert.
        /// </summary>
        private int RecuperarDispensacionesPF() {

            valsaVia.Animacion animacion = new valsaVia.Animacion();
            string request = String.Empty;
            string response = String.Empty;
            int contador = 0;
            int iRes = -1;

            PeticionConsultaDispensacionesPendientesDeFirma peticion = new PeticionConsultaDispensacionesPendientesDeFirma();

            try {
                peticion.agf = Context.AGF;

                // The request is serialized before logging so that the detailed register records
                // exactly the payload that is sent.
                request = Serializer.Serializar(peticion);

                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "ModPendientesFirma", "RecuperarDispensacionesPF", String.Empty);
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, request, System.DateTime.Now);

                // The progress animation is shown on its own thread and closed after the call. The
                // finally block closes it again so an exception cannot leave it on screen.
                animacion.ShowThreaded(valsaVia.Animacion.TipoAnimacion.Comunicacion, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85, FormStartPosition.CenterParent, new Point());
                if (Context.Offline) {
                    // Total, nada mas empezar no se va a poder invocar realmente la w/s. Mejor simplemente recoger el fich. correspondiente
                    iRes = Offline.LoadOfflineResult_RecuperarDispensacionesPendientesFirma(ref response);

                } else {
                    // A live call is made only if the session is already flagged as authenticated
                    // or a fresh AGF authentication succeeds. Otherwise iRes stays -1 and response
                    // stays empty.
                    if ((Context.RealizarPeticiones && Context.AGFAutentificado) || Context.Service.LogInService.AutentificacionAGFProcess()) {
                        iRes = APIGateway.PerformCall(request, ref response, Context.Ip, Context.Puerto, Context);

                    } 
                }
                animacion.Close();
                // The response is logged even when no call was made, in which case the logged text
                // is empty.
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, response, System.DateTime.Now);

                // Only a zero result is parsed. A skipped or failed call returns -1, so the click
                // handler does not report it as "no pending dispensations".
                if (iRes == 0) {
                    object oRes = null;
                    try {
                        oRes = APIGateway.processResponse(Context, typeof(RespuestaConsultaDispensacionesPendientesDeFirma), response, APIGateway.tipoDatos.DispXFirmar);
                    } catch (ProcessingException pExcept) {
                        pExcept.Show(this);
                    }

                    if (oRes != null) {
                        // Each returned documentoDispensacion is Base64-decoded and stripped of
                        // its <dato> and </dato> tags. It is then embedded, replacing the field in
                        // place, inside a complete PeticionRegistroDispensacionSinFirma XML
                        // document with an empty idCredito. For example, a decoded
                        // "<dato><x/></dato>" ends up as
                        // "<documentoDispensacion><x/></documentoDispensacion>" inside that
                        // envelope.
                        for (int i = 0; i < ((List<tipoDispensacionFirmableConValidacion>)oRes).Count; i++) {
                            ((List<tipoDispensacionFirmableConValidacion>)oRes)[i].documentoDispensacion = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                "<PeticionRegistroDispensacionSinFirma xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                                "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://NCD/eRezeta/request/PeticionRegistroDispensacionSinFirma/v1_0\">" +
                                "<agf xmlns=\"\"><idioma>ES</idioma><software><nombre>Galleno</nombre><version>1.0.0</version></software></agf>" +
                                "<dispensacion xmlns=\"\"><idCredito></idCredito><documentoDispensacion>" +
                                CVarias.DesCodificarBase64(((List<tipoDispensacionFirmableConValidacion>)oRes)[i].documentoDispensacion).Replace("<dato>", "").Replace("</dato>", "") +
                                "</documentoDispensacion></dispensacion></PeticionRegistroDispensacionSinFirma>";

                        }

                        // The rewritten items are converted to DispensacionFirmable before
                        // binding, so the grid and the detail labels work on the converted
                        // objects.
                        List<DispensacionFirmable> listResultados = CtrlDispensacionFirmable.ProcessCollection((List<tipoDispensacionFirmableConValidacion>)oRes);
                        bsDispensacionesPF.DataSource = listResultados;

                        if (listResultados != null) {
                            contador = listResultados.Count;
                        } else {
                            contador = 0;
                        }
                    }
                }
            } finally {
                if (animacion != null) {
                    animacion.Close();
                }
            }
            return iRes == 0 ? contador : -1;
        }

        /// <summary>
        /// Empties the grid and resets every detail label to the no-info text. Any exception is
        /// only written to the event register, never rethrown.
        /// </summary>
        private void LimpiarTabPF() {
            try {
                bsDispensacionesPF.Clear();

                InfoDispensacion(null);

                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModPendientesFirma", "LimpiarTabPF", "Limpiada y reiniciada la pestaña 'Dispensaciones'.");
            } catch (Exception exc) {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "ModPendientesFirma", "sBtnLimpiarRP_Click", "Error al tratar de reiniciar la pestaña 'Dispensaciones'.", null, exc);
            }
        }

        /// <summary>
        /// A null argument puts GlobalProperties.STR_NOINFO_TEXT in every label. A non-null
        /// argument reads nested fields of DispensacionOj.documentoDispensacion, and each level
        /// must be present.
        /// </summary>
        private void InfoDispensacion(DispensacionFirmable disp) {
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescIDDispensacion, (disp != null) ? disp.IdDispensacion : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescCodigoRecetaImpresa, (disp != null) ? disp.Codigo : GlobalProperties.STR_NOINFO_TEXT);
            // The "Forzada" label is set to the no-info text in both cases.
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxPGForzada, GlobalProperties.STR_NOINFO_TEXT);

            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescFarmacia, (disp != null) ? obtenerFarmacia(disp.DispensacionOj.documentoDispensacion.farmacia) : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescProfesionalDispensador, (disp != null) ? obtenerProfesional(disp.DispensacionOj.documentoDispensacion.profesionalDispensador) : GlobalProperties.STR_NOINFO_TEXT);

            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDMedicamentoDispensado, (disp != null) ? obtenerMedicamento(disp.DispensacionOj.documentoDispensacion.elementoDispensado) : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDUnidadesDispensadas, (disp != null) ? disp.DispensacionOj.documentoDispensacion.numeroEnvasesDispensados : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDRegimenReceta, (disp != null) ? disp.DispensacionOj.documentoDispensacion.creditoPropuesto.tipoFinanciacion.ToString() : GlobalProperties.STR_NOINFO_TEXT);
            // Both amounts are formatted with the shared currency format so that PVP and
            // Aportación look alike.
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDPVP, (disp != null) ? disp.DispensacionOj.documentoDispensacion.precios.importeTotal.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip, ref lblxDescDAportacion, (disp != null) ? disp.DispensacionOj.documentoDispensacion.precios.importePaciente.ToString(GlobalPropertiesGallania.FORMATO_MONEDA) : GlobalProperties.STR_NOINFO_TEXT);
                     
        }

        /// <summary>
        /// Joins id and description with " - ". For example, id "123" and description "Centro" give
        /// "123 - Centro".
        /// </summary>
        private string obtenerFarmacia(tipoFarmaciaBase farmacia) {
            string s=string.Empty;
            s= farmacia.id+" - "+ farmacia.descripcion;

            return s;
        }

        /// <summary>
        /// Joins the id with the name and both surnames, separated by single spaces. A null part
        /// concatenates as empty text, which leaves a doubled or trailing space.
        /// </summary>
        private string obtenerProfesional(tipoProfesionalFarmacia profesional) {
            string s=string.Empty;
            s= profesional.idProfesional+" - "+profesional.nombre+" "+profesional.apellido1+" "+profesional.apellido2;

            return s;
        }

        /// <summary>
        /// Same " - " pattern, with the national code first and the description second.
        /// </summary>
        private string obtenerMedicamento(tipoElementoSinVDM medicamento) {
            string s=string.Empty;
            s = medicamento.codigoNacional + " - " + medicamento.descripcion;

            return s;
        }

        #endregion

        /// <summary>
        /// Does nothing unless the grid has rows and at least one row is selected.
        /// </summary>
        private void sbtnFirmarSeleccionadas_Click (object sender, EventArgs e) {
            List<DispensacionFirmable> listaDispensSelec = null;
            if (GridTools.existsRow(GridControlPF) && GridTools.existsSelectedRows(GridViewPF)) {
                    listaDispensSelec = new List<DispensacionFirmable>();

                int[] indices = GridViewPF.GetSelectedRows();
                for (int i = 0; i < indices.Length; i++) {

                    // GetSelectedRows returns view row handles. These are mapped to binding-source
                    // indices because sorting by Fecha makes the view order differ from the list
                    // order.
                    DispensacionFirmable disp = (DispensacionFirmable)bsDispensacionesPF[GridViewPF.GetDataSourceRowIndex(indices[i])];
                    listaDispensSelec.Add(disp);
                }

                FirmarLote(listaDispensSelec);

            }
        }

        private void sbtnFirmarTodas_Click(object sender, EventArgs e) {
            if (GridTools.existsRow(GridControlPF)) {

                // The cast relies on bsDispensacionesPF.DataSource being the
                // List<DispensacionFirmable> assigned in RecuperarDispensacionesPF.
                FirmarLote((List<DispensacionFirmable>)bsDispensacionesPF.List);

            }
        }

        /// <summary>
        /// Sends every item in listaDisp in one block request. The success message appears only
        /// when the call returns 0 and processResponse yields a result.
        /// </summary>
        private void FirmarLote (List<DispensacionFirmable> listaDisp) {
            valsaVia.Animacion animacion = new valsaVia.Animacion();
            int iRes = -1;
            
            PeticionRegistroFirmaDispensacionBloque request = new PeticionRegistroFirmaDispensacionBloque();
            string req = String.Empty;
            string rep = String.Empty;
                       
            request.agf = Context.AGF;

            tipoDispensacionFirmable tpDisp = null;

            foreach (DispensacionFirmable dispens in listaDisp) {
                tpDisp = new tipoDispensacionFirmable();
                tpDisp.id = dispens.DispensacionOj.id;
                tpDisp.documentoDispensacion = dispens.DispensacionOj.documentoDispensacion;
                // For each item, the id is copied and the documentoDispensacion object is
                // serialized to a string, which is the form the block request carries.
                request.dispensacion.Add(new tipoDispensacionFirmableConValidacion { id = tpDisp.id, documentoDispensacion = Serializer.Serializar(tpDisp.documentoDispensacion) });
            }

            req = Serializer.Serializar(request);

            CUtilReceta.EventRegister(Context, RegisterType.Informacion, "ModPendientesFirma", "FirmarLote", String.Empty);
            CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, req, System.DateTime.Now);

            animacion.ShowThreaded(valsaVia.Animacion.TipoAnimacion.Comunicacion, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85, FormStartPosition.CenterParent, new Point());

            // && binds tighter than ||, so this is the same condition used in
            // RecuperarDispensacionesPF: use the current authentication, or authenticate again.
            if (Context.RealizarPeticiones && Context.AGFAutentificado || Context.Service.LogInService.AutentificacionAGFProcess()) {
                iRes = APIGateway.PerformCall(req, ref rep, Context.Ip, Context.Puerto, Context);
            }

            animacion.Close();

            CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, rep, System.DateTime.Now);

            object oRes = null;
            try {
                // A non-zero iRes skips parsing, so oRes stays null and no success message is
                // shown.
                oRes = iRes == 0 ? APIGateway.processResponse(Context, typeof(RespuestaRegistroFirmaDispensacionBloque), rep, APIGateway.tipoDatos.RegistroFirmaDispensacionBloque) : null;
            } catch (ProcessingException pExcept) {
                pExcept.Show(this);
            }

            if (oRes != null) {
                CMessageFunctions.ShowInfoMessage("Dispensaciones Firmadas Correctamente.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Firmar Dispensaciones", this);

            }
        }

        private void GridViewPF_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            // Negative row handles are not data rows, so the detail tabs are reset instead of
            // being looked up.
            if (e.FocusedRowHandle < 0) {
                // Si está seleccionando la linea de totales, no hará nada
                InfoDispensacion(null);
                return;
            }
            // The focused handle is converted to a data-source index for the same reason as in
            // sbtnFirmarSeleccionadas_Click: the grid is sorted.
            DispensacionFirmable disp = (DispensacionFirmable)bsDispensacionesPF[GridViewPF.GetDataSourceRowIndex(e.FocusedRowHandle)];
            InfoDispensacion(disp);

        }
    }
}
