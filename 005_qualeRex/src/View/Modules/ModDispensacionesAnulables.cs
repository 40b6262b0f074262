/*
 * Implements a panel that asks the server which dispensations can be cancelled for the patient in
 * Context, lists them in a grid and shows the details of the focused one. The request button first
 * passes the hosting form's requirement check, then RecuperarDispensacionesAnulables serializes a
 * request, either loads a stored offline result or calls the API gateway, decodes and parses the
 * reply, and binds the converted list to bsAnulaciones. The grid reads from that binding source,
 * and so do the focus handler and the cancel button. The reset button clears the binding source
 * and puts the no-info text back in the detail labels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eRGenForms;
using qualeRex.Beans.Ncd.PeticionConsultaDispensacionesAnulables;
using qualeRex.Beans.Ncd.RespuestaConsultaDispensacionesAnulables;
using qualeRex.Classes;
using qualeRex.Controller;
using qualeRex.Model;
using qualeRex.Services.CustomException;
using qualeRex.View.Forms;

namespace qualeRex.View.Modules
{
    public class ModDispensacionesAnulables : qualeRex.View.Modules.BasePanel
    {

        // CONSTANTES
        private static string DISPANU_OPEN = "<dispensacionAnulable>";
        private static string DISPANU_CLOSE = "</dispensacionAnulable>";


        /// <summary>
        /// InitializeComponent must run first because it creates both the grid and bsAnulaciones.
        /// Binding the grid to the source here means that replacing bsAnulaciones.DataSource later
        /// refreshes the grid with no further wiring.
        /// </summary>
        public ModDispensacionesAnulables()
        {
            // Esta llamada es necesaria para el diseñador.
            InitializeComponent();
            this.GridControlAnulables.DataSource = this.bsAnulaciones;
        }


        private System.ComponentModel.IContainer components;
        internal DevExpress.XtraEditors.SplitContainerControl AnulablesMainSplitContainerControl;
        private DevExpress.XtraEditors.SimpleButton sBtnDispAnulClose;
        internal DevExpress.XtraEditors.SimpleButton sBtnGetDispensacionesAnul;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarAnulables;
        internal DevExpress.XtraEditors.SplitContainerControl AnulablesSubSplitContainerControl;
        private DevExpress.XtraEditors.SimpleButton sBtnAnularDisp;
        private DevExpress.XtraGrid.GridControl GridControlAnulables;
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewAnulables;
        private DevExpress.XtraGrid.Columns.GridColumn GColIdDispensacion;
        private DevExpress.XtraGrid.Columns.GridColumn GColFecha;
        private DevExpress.XtraGrid.Columns.GridColumn GColProducto;
        private DevExpress.XtraGrid.Columns.GridColumn GColNumEnvases;
        private DevExpress.XtraGrid.Columns.GridColumn GColCodigo;
        private DevExpress.XtraEditors.SimpleButton sBtnDispAnulShowHideActions;
        internal DevExpress.XtraEditors.SimpleButton sBtnDispAnulShowHideProperties;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensacionesAnul;
        private DevExpress.XtraTab.XtraTabPage xTabInfo01;
        private DevExpress.XtraEditors.PanelControl panelPropExt01;
        private System.Windows.Forms.Label lblxPGProfesionalAnulador;
        private System.Windows.Forms.Label label2;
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
        private System.Windows.Forms.ToolTip toolTip;
        /// <summary>
        /// The designer sets its DataSource to the DispensacionAnulable type, and a successful load
        /// replaces it with the loaded list. The grid, the focus handler and the cancel button all
        /// index into this source.
        /// </summary>
        public BindingSource bsAnulaciones;

        /// <summary>
        /// The components container owns toolTip and bsAnulaciones, so disposing it releases both.
        /// This happens only when disposing is true, not during finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// DO NOT modify this method. This method is used by the VS designer.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition XtraGridStyleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.AnulablesMainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.sBtnDispAnulClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnGetDispensacionesAnul = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLimpiarAnulables = new DevExpress.XtraEditors.SimpleButton();
            this.AnulablesSubSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.sBtnAnularDisp = new DevExpress.XtraEditors.SimpleButton();
            this.GridControlAnulables = new DevExpress.XtraGrid.GridControl();
            this.GridViewAnulables = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GColIdDispensacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColProducto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColNumEnvases = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnDispAnulShowHideActions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDispAnulShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
            this.xTabControlInfoDispensacionesAnul = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfo01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.lblxPGProfesionalAnulador = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.bsAnulaciones = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)this.AnulablesMainSplitContainerControl).BeginInit();
            this.AnulablesMainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.AnulablesSubSplitContainerControl).BeginInit();
            this.AnulablesSubSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.GridControlAnulables).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.GridViewAnulables).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.xTabControlInfoDispensacionesAnul).BeginInit();
            this.xTabControlInfoDispensacionesAnul.SuspendLayout();
            this.xTabInfo01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelPropExt01).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabInfo03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.panelPropExt03).BeginInit();
            this.panelPropExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsAnulaciones).BeginInit();
            this.SuspendLayout();
            // 
            // AnulablesMainSplitContainerControl
            // 
            this.AnulablesMainSplitContainerControl.Dock = DockStyle.Fill;
            this.AnulablesMainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.AnulablesMainSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.AnulablesMainSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.AnulablesMainSplitContainerControl.Name = "AnulablesMainSplitContainerControl";
            // 
            // AnulablesMainSplitContainerControl.Panel1
            // 
            this.AnulablesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnDispAnulClose);
            this.AnulablesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnGetDispensacionesAnul);
            this.AnulablesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiarAnulables);
            this.AnulablesMainSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // AnulablesMainSplitContainerControl.Panel2
            // 
            this.AnulablesMainSplitContainerControl.Panel2.Controls.Add(this.AnulablesSubSplitContainerControl);
            this.AnulablesMainSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
            this.AnulablesMainSplitContainerControl.Size = new System.Drawing.Size(759, 439);
            this.AnulablesMainSplitContainerControl.SplitterPosition = 170;
            this.AnulablesMainSplitContainerControl.TabIndex = 1;
            this.AnulablesMainSplitContainerControl.Text = "splitContainerControl1";
            // 
            // sBtnDispAnulClose
            // 
            this.sBtnDispAnulClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnDispAnulClose.Appearance.Options.UseTextOptions = true;
            this.sBtnDispAnulClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnDispAnulClose.Image = Properties.Resources.x16Close;
            this.sBtnDispAnulClose.Location = new System.Drawing.Point(3, 391);
            this.sBtnDispAnulClose.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispAnulClose.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispAnulClose.Name = "sBtnDispAnulClose";
            this.sBtnDispAnulClose.Size = new System.Drawing.Size(155, 38);
            this.sBtnDispAnulClose.TabIndex = 15;
            this.sBtnDispAnulClose.Text = "&Cerrar la ventana";
            this.sBtnDispAnulClose.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnDispAnulClose.Click += new System.EventHandler(sBtnDispAnulClose_Click);
            // 
            // sBtnGetDispensacionesAnul
            // 
            this.sBtnGetDispensacionesAnul.Image = Properties.Resources.x16DataDown;
            this.sBtnGetDispensacionesAnul.Location = new System.Drawing.Point(3, 47);
            this.sBtnGetDispensacionesAnul.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnGetDispensacionesAnul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnGetDispensacionesAnul.Name = "sBtnGetDispensacionesAnul";
            this.sBtnGetDispensacionesAnul.Size = new System.Drawing.Size(155, 38);
            this.sBtnGetDispensacionesAnul.TabIndex = 14;
            this.sBtnGetDispensacionesAnul.Text = "So&licitar Dispensaciones";
            this.sBtnGetDispensacionesAnul.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnGetDispensacionesAnul.Click += new System.EventHandler(sBtnGetDispensacionesAnul_Click);
            // 
            // sBtnLimpiarAnulables
            // 
            this.sBtnLimpiarAnulables.Image = Properties.Resources.x16RestarScreen;
            this.sBtnLimpiarAnulables.Location = new System.Drawing.Point(3, 3);
            this.sBtnLimpiarAnulables.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnLimpiarAnulables.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnLimpiarAnulables.Name = "sBtnLimpiarAnulables";
            this.sBtnLimpiarAnulables.Size = new System.Drawing.Size(155, 38);
            this.sBtnLimpiarAnulables.TabIndex = 13;
            this.sBtnLimpiarAnulables.Text = "&Reiniciar la pantalla";
            this.sBtnLimpiarAnulables.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnLimpiarAnulables.Click += new System.EventHandler(sBtnLimpiarAnulables_Click);
            // 
            // AnulablesSubSplitContainerControl
            // 
            this.AnulablesSubSplitContainerControl.Dock = DockStyle.Fill;
            this.AnulablesSubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.AnulablesSubSplitContainerControl.Horizontal = false;
            this.AnulablesSubSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.AnulablesSubSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.AnulablesSubSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.AnulablesSubSplitContainerControl.Name = "AnulablesSubSplitContainerControl";
            // 
            // AnulablesSubSplitContainerControl.Panel1
            // 
            this.AnulablesSubSplitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AnulablesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnAnularDisp);
            this.AnulablesSubSplitContainerControl.Panel1.Controls.Add(this.GridControlAnulables);
            this.AnulablesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnDispAnulShowHideActions);
            this.AnulablesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnDispAnulShowHideProperties);
            this.AnulablesSubSplitContainerControl.Panel1.Text = "splitContainerControl2_Panel1";
            // 
            // AnulablesSubSplitContainerControl.Panel2
            // 
            this.AnulablesSubSplitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.AnulablesSubSplitContainerControl.Panel2.Controls.Add(this.xTabControlInfoDispensacionesAnul);
            this.AnulablesSubSplitContainerControl.Panel2.Text = "splitContainerControl2_Panel2";
            this.AnulablesSubSplitContainerControl.Size = new System.Drawing.Size(579, 433);
            this.AnulablesSubSplitContainerControl.SplitterPosition = 200;
            this.AnulablesSubSplitContainerControl.TabIndex = 0;
            this.AnulablesSubSplitContainerControl.Text = "splitContainerControl2";
            // 
            // sBtnAnularDisp
            // 
            this.sBtnAnularDisp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnAnularDisp.Image = Properties.Resources.x16Cancelar;
            this.sBtnAnularDisp.Location = new System.Drawing.Point(34, 203);
            this.sBtnAnularDisp.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnAnularDisp.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnAnularDisp.Name = "sBtnAnularDisp";
            this.sBtnAnularDisp.Size = new System.Drawing.Size(142, 25);
            this.sBtnAnularDisp.TabIndex = 21;
            this.sBtnAnularDisp.Text = "&Anular Dispensación";
            this.sBtnAnularDisp.ToolTip = "Solicita la anulación de la dispensación seleccionada";
            this.sBtnAnularDisp.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnAnularDisp.Click += new System.EventHandler(this.sBtnAnularDisp_Click);
            // 
            // GridControlAnulables
            // 
            this.GridControlAnulables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GridControlAnulables.DataMember = "MainTable";
            this.GridControlAnulables.Location = new System.Drawing.Point(3, 3);
            this.GridControlAnulables.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.GridControlAnulables.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControlAnulables.MainView = this.GridViewAnulables;
            this.GridControlAnulables.Name = "GridControlAnulables";
            this.GridControlAnulables.Size = new System.Drawing.Size(573, 194);
            this.GridControlAnulables.TabIndex = 20;
            this.GridControlAnulables.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.GridViewAnulables });
            // 
            // GridViewAnulables
            // 
            this.GridViewAnulables.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.GridViewAnulables.Appearance.EvenRow.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.GridViewAnulables.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.GridViewAnulables.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.GridViewAnulables.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewAnulables.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.GridViewAnulables.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GridViewAnulables.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Olive;
            this.GridViewAnulables.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.GridViewAnulables.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.GridViewAnulables.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(192, 255, 220);
            this.GridViewAnulables.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewAnulables.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewAnulables.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.HideSelectionRow.Options.UseFont = true;
            this.GridViewAnulables.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GridViewAnulables.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.GridViewAnulables.Appearance.OddRow.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.GridViewAnulables.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75f);
            this.GridViewAnulables.Appearance.Row.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.Row.Options.UseFont = true;
            this.GridViewAnulables.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.GridViewAnulables.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.GridViewAnulables.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewAnulables.Appearance.SelectedRow.Options.UseBackColor = true;
            this.GridViewAnulables.Appearance.SelectedRow.Options.UseFont = true;
            this.GridViewAnulables.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.GColIdDispensacion, this.GColFecha, this.GColProducto, this.GColNumEnvases, this.GColCodigo });
            XtraGridStyleFormatCondition1.Appearance.BackColor = System.Drawing.Color.DarkSalmon;
            XtraGridStyleFormatCondition1.Appearance.Options.UseBackColor = true;
            XtraGridStyleFormatCondition1.ApplyToRow = true;
            XtraGridStyleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            XtraGridStyleFormatCondition1.Value1 = false;
            this.GridViewAnulables.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] { XtraGridStyleFormatCondition1 });
            this.GridViewAnulables.GridControl = this.GridControlAnulables;
            this.GridViewAnulables.Name = "GridViewAnulables";
            this.GridViewAnulables.RowHeight = 23;
            this.GridViewAnulables.OptionsBehavior.Editable = false;
            this.GridViewAnulables.OptionsCustomization.AllowFilter = false;
            this.GridViewAnulables.OptionsCustomization.AllowGroup = false;
            this.GridViewAnulables.OptionsSelection.MultiSelect = true;
            this.GridViewAnulables.OptionsView.EnableAppearanceEvenRow = true;
            this.GridViewAnulables.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewAnulables.OptionsView.ShowGroupPanel = false;
            this.GridViewAnulables.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GColFecha, DevExpress.Data.ColumnSortOrder.Descending) });
            this.GridViewAnulables.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(GridViewAnulables_FocusedRowChanged);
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
            // sBtnDispAnulShowHideActions
            // 
            this.sBtnDispAnulShowHideActions.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.sBtnDispAnulShowHideActions.Image = Properties.Resources.x16NavLeft;
            this.sBtnDispAnulShowHideActions.Location = new System.Drawing.Point(3, 203);
            this.sBtnDispAnulShowHideActions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispAnulShowHideActions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispAnulShowHideActions.Name = "sBtnDispAnulShowHideActions";
            this.sBtnDispAnulShowHideActions.Size = new System.Drawing.Size(25, 25);
            this.sBtnDispAnulShowHideActions.TabIndex = 19;
            this.sBtnDispAnulShowHideActions.Tag = "0";
            this.sBtnDispAnulShowHideActions.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnDispAnulShowHideActions.Click += new System.EventHandler(sBtnDispAnulShowHideActions_Click);
            // 
            // sBtnDispAnulShowHideProperties
            // 
            this.sBtnDispAnulShowHideProperties.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.sBtnDispAnulShowHideProperties.Image = Properties.Resources.x16NavDown;
            this.sBtnDispAnulShowHideProperties.Location = new System.Drawing.Point(551, 203);
            this.sBtnDispAnulShowHideProperties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispAnulShowHideProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispAnulShowHideProperties.Name = "sBtnDispAnulShowHideProperties";
            this.sBtnDispAnulShowHideProperties.Size = new System.Drawing.Size(25, 25);
            this.sBtnDispAnulShowHideProperties.TabIndex = 18;
            this.sBtnDispAnulShowHideProperties.Tag = "0";
            this.sBtnDispAnulShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Hand;
            this.sBtnDispAnulShowHideProperties.Click += new System.EventHandler(sBtnDispAnulShowHideProperties_Click);
            // 
            // xTabControlInfoDispensacionesAnul
            // 
            this.xTabControlInfoDispensacionesAnul.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.xTabControlInfoDispensacionesAnul.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoDispensacionesAnul.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoDispensacionesAnul.Location = new System.Drawing.Point(3, 0);
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xTabControlInfoDispensacionesAnul.LookAndFeel.UseDefaultLookAndFeel = false;
            this.xTabControlInfoDispensacionesAnul.Name = "xTabControlInfoDispensacionesAnul";
            this.xTabControlInfoDispensacionesAnul.SelectedTabPage = this.xTabInfo01;
            this.xTabControlInfoDispensacionesAnul.Size = new System.Drawing.Size(573, 198);
            this.xTabControlInfoDispensacionesAnul.TabIndex = 12;
            this.xTabControlInfoDispensacionesAnul.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xTabInfo01, this.xTabInfo03 });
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
            this.panelPropExt01.Controls.Add(this.lblxPGProfesionalAnulador);
            this.panelPropExt01.Controls.Add(this.label2);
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
            this.panelPropExt01.Dock = DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt01.TabIndex = 0;
            // 
            // lblxPGProfesionalAnulador
            // 
            this.lblxPGProfesionalAnulador.AutoSize = true;
            this.lblxPGProfesionalAnulador.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalAnulador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalAnulador.Location = new System.Drawing.Point(170, 104);
            this.lblxPGProfesionalAnulador.Name = "lblxPGProfesionalAnulador";
            this.lblxPGProfesionalAnulador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalAnulador.TabIndex = 39;
            this.lblxPGProfesionalAnulador.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "Profesional Anulador:";
            // 
            // lblxPGProfesionalFirmador
            // 
            this.lblxPGProfesionalFirmador.AutoSize = true;
            this.lblxPGProfesionalFirmador.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalFirmador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalFirmador.Location = new System.Drawing.Point(170, 81);
            this.lblxPGProfesionalFirmador.Name = "lblxPGProfesionalFirmador";
            this.lblxPGProfesionalFirmador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalFirmador.TabIndex = 37;
            this.lblxPGProfesionalFirmador.Text = "---";
            // 
            // lblInfoPG10
            // 
            this.lblInfoPG10.AutoSize = true;
            this.lblInfoPG10.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG10.Location = new System.Drawing.Point(12, 81);
            this.lblInfoPG10.Name = "lblInfoPG10";
            this.lblInfoPG10.Size = new System.Drawing.Size(132, 16);
            this.lblInfoPG10.TabIndex = 36;
            this.lblInfoPG10.Text = "Profesional Firmador:";
            // 
            // lblxPGForzada
            // 
            this.lblxPGForzada.AutoSize = true;
            this.lblxPGForzada.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGForzada.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGForzada.Location = new System.Drawing.Point(170, 127);
            this.lblxPGForzada.Name = "lblxPGForzada";
            this.lblxPGForzada.Size = new System.Drawing.Size(23, 16);
            this.lblxPGForzada.TabIndex = 35;
            this.lblxPGForzada.Text = "---";
            // 
            // lblInfoPG09
            // 
            this.lblInfoPG09.AutoSize = true;
            this.lblInfoPG09.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG09.Location = new System.Drawing.Point(12, 127);
            this.lblInfoPG09.Name = "lblInfoPG09";
            this.lblInfoPG09.Size = new System.Drawing.Size(59, 16);
            this.lblInfoPG09.TabIndex = 34;
            this.lblInfoPG09.Text = "Forzada:";
            // 
            // lblxDescFarmacia
            // 
            this.lblxDescFarmacia.AutoSize = true;
            this.lblxDescFarmacia.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescFarmacia.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescFarmacia.Location = new System.Drawing.Point(170, 150);
            this.lblxDescFarmacia.Name = "lblxDescFarmacia";
            this.lblxDescFarmacia.Size = new System.Drawing.Size(23, 16);
            this.lblxDescFarmacia.TabIndex = 31;
            this.lblxDescFarmacia.Text = "---";
            // 
            // lblInfoP04
            // 
            this.lblInfoP04.AutoSize = true;
            this.lblInfoP04.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP04.Location = new System.Drawing.Point(12, 150);
            this.lblInfoP04.Name = "lblInfoP04";
            this.lblInfoP04.Size = new System.Drawing.Size(66, 16);
            this.lblInfoP04.TabIndex = 30;
            this.lblInfoP04.Text = "Farmacia:";
            // 
            // lblxDescCodigoRecetaImpresa
            // 
            this.lblxDescCodigoRecetaImpresa.AutoSize = true;
            this.lblxDescCodigoRecetaImpresa.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescCodigoRecetaImpresa.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescCodigoRecetaImpresa.Location = new System.Drawing.Point(170, 35);
            this.lblxDescCodigoRecetaImpresa.Name = "lblxDescCodigoRecetaImpresa";
            this.lblxDescCodigoRecetaImpresa.Size = new System.Drawing.Size(23, 16);
            this.lblxDescCodigoRecetaImpresa.TabIndex = 23;
            this.lblxDescCodigoRecetaImpresa.Text = "---";
            // 
            // lblInfoP03
            // 
            this.lblInfoP03.AutoSize = true;
            this.lblInfoP03.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP03.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP03.Name = "lblInfoP03";
            this.lblInfoP03.Size = new System.Drawing.Size(146, 16);
            this.lblInfoP03.TabIndex = 22;
            this.lblInfoP03.Text = "Código Receta Impresa:";
            // 
            // lblxDescProfesionalDispensador
            // 
            this.lblxDescProfesionalDispensador.AutoSize = true;
            this.lblxDescProfesionalDispensador.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescProfesionalDispensador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescProfesionalDispensador.Location = new System.Drawing.Point(170, 58);
            this.lblxDescProfesionalDispensador.Name = "lblxDescProfesionalDispensador";
            this.lblxDescProfesionalDispensador.Size = new System.Drawing.Size(23, 16);
            this.lblxDescProfesionalDispensador.TabIndex = 21;
            this.lblxDescProfesionalDispensador.Text = "---";
            // 
            // lblInfoP02
            // 
            this.lblInfoP02.AutoSize = true;
            this.lblInfoP02.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP02.Location = new System.Drawing.Point(12, 58);
            this.lblInfoP02.Name = "lblInfoP02";
            this.lblInfoP02.Size = new System.Drawing.Size(150, 16);
            this.lblInfoP02.TabIndex = 20;
            this.lblInfoP02.Text = "Profesional Dispensador:";
            // 
            // lblxDescIDDispensacion
            // 
            this.lblxDescIDDispensacion.AutoSize = true;
            this.lblxDescIDDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoP01.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.panelPropExt03.Dock = DockStyle.Fill;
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
            this.lblxDescDAportacion.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoP19.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP19.Location = new System.Drawing.Point(12, 104);
            this.lblInfoP19.Name = "lblInfoP19";
            this.lblInfoP19.Size = new System.Drawing.Size(74, 16);
            this.lblInfoP19.TabIndex = 32;
            this.lblInfoP19.Text = "Aportación:";
            // 
            // lblxDescDPVP
            // 
            this.lblxDescDPVP.AutoSize = true;
            this.lblxDescDPVP.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoP18.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP18.Location = new System.Drawing.Point(12, 81);
            this.lblInfoP18.Name = "lblInfoP18";
            this.lblInfoP18.Size = new System.Drawing.Size(35, 16);
            this.lblInfoP18.TabIndex = 30;
            this.lblInfoP18.Text = "PVP:";
            // 
            // lblxDescDRegimenReceta
            // 
            this.lblxDescDRegimenReceta.AutoSize = true;
            this.lblxDescDRegimenReceta.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoP17.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP17.Location = new System.Drawing.Point(12, 58);
            this.lblInfoP17.Name = "lblInfoP17";
            this.lblInfoP17.Size = new System.Drawing.Size(138, 16);
            this.lblInfoP17.TabIndex = 28;
            this.lblInfoP17.Text = "Régimen de la Receta:";
            // 
            // lblxDescDUnidadesDispensadas
            // 
            this.lblxDescDUnidadesDispensadas.AutoSize = true;
            this.lblxDescDUnidadesDispensadas.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoP16.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP16.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP16.Name = "lblInfoP16";
            this.lblInfoP16.Size = new System.Drawing.Size(130, 16);
            this.lblInfoP16.TabIndex = 26;
            this.lblInfoP16.Text = "Envases a Dispensar:";
            // 
            // lblxDescDMedicamentoDispensado
            // 
            this.lblxDescDMedicamentoDispensado.AutoSize = true;
            this.lblxDescDMedicamentoDispensado.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.lblInfoDDescProd.Font = new System.Drawing.Font("Tahoma", 9.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoDDescProd.Location = new System.Drawing.Point(12, 12);
            this.lblInfoDDescProd.Name = "lblInfoDDescProd";
            this.lblInfoDDescProd.Size = new System.Drawing.Size(132, 16);
            this.lblInfoDDescProd.TabIndex = 24;
            this.lblInfoDDescProd.Text = "Producto Dispensado:";
            // 
            // bsAnulaciones
            // 
            this.bsAnulaciones.DataSource = typeof(DispensacionAnulable);
            // 
            // ModDispensacionesAnulables
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.AnulablesMainSplitContainerControl);
            this.Name = "ModDispensacionesAnulables";
            this.Size = new System.Drawing.Size(759, 439);
            ((System.ComponentModel.ISupportInitialize)this.AnulablesMainSplitContainerControl).EndInit();
            this.AnulablesMainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.AnulablesSubSplitContainerControl).EndInit();
            this.AnulablesSubSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.GridControlAnulables).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.GridViewAnulables).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.xTabControlInfoDispensacionesAnul).EndInit();
            this.xTabControlInfoDispensacionesAnul.ResumeLayout(false);
            this.xTabInfo01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.panelPropExt01).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabInfo03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.panelPropExt03).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.bsAnulaciones).EndInit();
            this.ResumeLayout(false);
        }



        /// <summary>
        /// Empties the grid and the detail labels through LimpiarTabAnulables.
        /// </summary>
        private void sBtnLimpiarAnulables_Click(object sender, EventArgs e)
        {
            this.LimpiarTabAnulables();
        }
        private void sBtnGetDispensacionesAnul_Click(object sender, EventArgs e)
        {
            int nResultado = -2;

            // The cast assumes the panel is hosted in a Frm_Principal; any other host form throws
            // InvalidCastException. If the check fails, nothing is requested.
            if (((Frm_Principal)this.FindForm()).CheckRequirements(Context, true, true, enPerfilUsuario.Auxiliar) == false)
            {
                return;
            }

            nResultado = RecuperarDispensacionesAnulables();
            // Only 0 shows the alert. A -1 result returns silently, since a call error has
            // already been shown by PerformCall and a parse error by exc.Show.
            if (nResultado == 0)
            {
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("No existen dispensaciones anulables en el servidor.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Obtener Dispensaciones Anulables", this);
            }
        }

        /// <summary>
        /// Returns the number of rows loaded, or -1 when the response parses to no dispensations,
        /// the call code is non-zero or no call is made.
        /// </summary>
        private int RecuperarDispensacionesAnulables()
        {
            // The animation is created outside the try block so that the finally block can always
            // reach it and close it.
            valsaVia.Animacion animacion = new valsaVia.Animacion();
            string strXMLOrigen = string.Empty;
            string strXMLRespuesta = string.Empty;
            // The result stays -1 unless a call returns code 0 and the reply parses into a
            // non-empty list.
            int nResultado = -1;
            // This value stays -1 when Context is not offline and both authentication conditions
            // below are false, so no call is made and the response part is skipped.
            int nRespuesta = -1;

            var peticion = new PeticionConsultaDispensacionesAnulables();
            try
            {
                // The request carries the agent identifier and the current patient's
                // identification mode and card number, all read from Context.
                peticion.agf = Context.AGF;
                peticion.modoIdentificacion = Context.Paciente.TipoIdPaciente;
                peticion.tis = Context.Paciente.TIS;

                strXMLOrigen = Model.Serializer.Serializar(peticion);

                CUtilReceta.EventRegister(Context, RegisterType.Informacion, nameof(ModDispensacionesAnulables), nameof(RecuperarDispensacionesAnulables), string.Empty, null, null);

                // The outgoing XML is logged with a timestamp before anything is sent; the
                // received XML is logged later in the same way.
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, strXMLOrigen, DateTime.Now);

                animacion.ShowThreaded(valsaVia.Animacion.TipoAnimacion.Network, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85d, FormStartPosition.CenterParent, new System.Drawing.Point());

                // In offline mode a stored result replaces the network call and sets both the
                // response code and the response text.
                if (Context.Offline)
                {
                    nRespuesta = Model.Offline.LoadOfflineResult_RecuperarDispensacionesAnulables(ref strXMLRespuesta);
                }
                else if (Context.RealizarPeticiones && Context.AGFAutentificado || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    nRespuesta = APIGateway.PerformCall(strXMLOrigen, ref strXMLRespuesta, Context.Ip, Context.Puerto, Context);
                }
                // Closing here removes the animation before the response is logged and parsed. The
                // finally block calls Close again and also covers any exception thrown earlier.
                animacion.Close();

                // This runs even when no call was made, in which case the logged text is the empty
                // initial response.
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, strXMLRespuesta, DateTime.Now);

                if (nRespuesta == 0)
                {
                    // The response text is replaced by the decoded section between DISPANU_OPEN
                    // and DISPANU_CLOSE before it is parsed.
                    strXMLRespuesta = XMLTools.DescodificarBase64XML(DISPANU_OPEN, DISPANU_CLOSE, strXMLRespuesta);

                    object respuesta = null;
                    try
                    {
                        // A ProcessingException is shown to the user and leaves respuesta null,
                        // which leads to the -1 result. Any other exception passes through the
                        // finally block up to the click handler.
                        respuesta = APIGateway.processResponse(Context, typeof(RespuestaConsultaDispensacionesAnulables), strXMLRespuesta, APIGateway.tipoDatos.DispAnu);
                    }
                    catch (ProcessingException exc)
                    {
                        exc.Show(this);
                    }

                    // The parsed object must be a non-empty list of
                    // RespuestaConsultaDispensacionesAnulablesDispensacion for any rows to be
                    // loaded.
                    if (respuesta != null && (respuesta as List<RespuestaConsultaDispensacionesAnulablesDispensacion>).Count > 0)
                    {
                        List<DispensacionAnulable> col = CtrlDispensacionAnulable.ProcessCollection(((List<RespuestaConsultaDispensacionesAnulablesDispensacion>)respuesta));

                        // Assigning the new list replaces whatever rows the grid showed before.
                        // For example, three converted items make the method return 3.
                        this.bsAnulaciones.DataSource = col;
                        nResultado = col.Count;
                    }
                    else
                    {
                        nResultado = -1;
                    }
                }
            }
            finally
            {
                if (animacion != null)
                {
                    animacion.Close();
                }
            }

            return nResultado;
        }



        /// <summary>
        /// Closes the whole hosting form, not just this panel.
        /// </summary>
        private void sBtnDispAnulClose_Click(object sender, EventArgs e)
        {
            this.FindForm().Close();
        }

        /// <summary>
        /// Hands the clicked button and the outer split container to the base panel's
        /// ShowHideLateralBar.
        /// </summary>
        private void sBtnDispAnulShowHideActions_Click(object sender, EventArgs e)
        {
            this.ShowHideLateralBar(sender, this.AnulablesMainSplitContainerControl);
        }

        /// <summary>
        /// Hands the clicked button and the inner split container to the base panel's
        /// ShowHideDetailPanel.
        /// </summary>
        private void sBtnDispAnulShowHideProperties_Click(object sender, EventArgs e)
        {
            this.ShowHideDetailPanel(sender, this.AnulablesSubSplitContainerControl);
        }

        /// <summary>
        /// Multi-select is enabled, but only the focused row is used here, and only when the grid
        /// has rows and a selection.
        /// </summary>
        private void sBtnAnularDisp_Click(object sender, EventArgs e)
        {
            // Solicitamos la anulación de la dispensación
            if (Classes.GridTools.existsRow(GridControlAnulables) && Classes.GridTools.existsSelectedRow(GridViewAnulables))
            {
                // GetDataSourceRowIndex maps the view's row handle to the list index. This is
                // needed because the view sorts by Fecha in descending order, so the row shown
                // first is not necessarily item 0 of bsAnulaciones.
                FrmAnularDispensacion f = new FrmAnularDispensacion(Context, ((DispensacionAnulable)this.bsAnulaciones[GridViewAnulables.GetDataSourceRowIndex(GridViewAnulables.FocusedRowHandle)]));
                // The form opens non-modally, so this method returns at once and does not reload
                // the grid afterwards.
                f.Show();
            }
        }

        /// <summary>
        /// Forces the button column back to a width of 170 unless SuspendResizeEvent is set. For
        /// example, dragging the splitter to 250 resets both the panel width and SplitterPosition
        /// to 170.
        /// </summary>
        internal void AnulablesMainSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (SuspendResizeEvent == false && AnulablesMainSplitContainerControl.SplitterPosition != 170)
            {
                var SupportSize = new System.Drawing.Size(170, AnulablesMainSplitContainerControl.Panel1.Height);
                AnulablesMainSplitContainerControl.Panel1.Size = SupportSize;
                AnulablesMainSplitContainerControl.SplitterPosition = 170;
            }
        }

        /// <summary>
        /// Holds the grid area at a height of 200 in the same way, keeping the current width of the
        /// container.
        /// </summary>
        internal void AnulablesSubSplitContainerControl_Panel1_SizeChanged(object sender, EventArgs e)
        {
            if (SuspendResizeEvent == false && AnulablesSubSplitContainerControl.SplitterPosition != 200)
            {
                var SupportSize = new System.Drawing.Size(this.AnulablesSubSplitContainerControl.Width, 200);
                AnulablesSubSplitContainerControl.Panel1.Size = SupportSize;
                AnulablesSubSplitContainerControl.SplitterPosition = 200;
            }
        }



        // PROCEDIMIENTOS ESPECÍFICOS ##########################################################################################################################################################

        internal void LimpiarTabAnulables()
        {
            try
            {
                // Clear removes the items from whichever list is currently bound, which empties
                // the grid.
                this.bsAnulaciones.Clear();
                // Passing null resets the detail labels to the no-info text.
                InfoDispensacionAnulable(null);
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, nameof(ModDispensacionesAnulables), nameof(LimpiarTabAnulables), "Limpiada y reiniciada la pestaña 'Dispensaciones Anulables'.", null, null);
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so a failed reset leaves the panel as it
                // was.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, nameof(LimpiarTabAnulables), "Error al tratar de reiniciar la pestaña 'Dispensaciones Anulables'.", null, ex);
            }
        }




        // PROCEDIMIENTOS GENÉRICOS #############################################################################################################################################################

        private void InfoDispensacionAnulable(DispensacionAnulable disp)
        {
            // With no dispensation, each label shows STR_NOINFO_TEXT; otherwise the ID and code
            // come from the item.
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescIDDispensacion, (disp != null ? disp.IdDispensacion : eRGenForms.GlobalProperties.STR_NOINFO_TEXT));
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxDescCodigoRecetaImpresa, (disp != null ? disp.Codigo : eRGenForms.GlobalProperties.STR_NOINFO_TEXT));
            // The forced flag and the cancelling professional always show the no-info text,
            // whatever dispensation is passed.
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPGForzada, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
            eRGenFunctions.CUtilFormulario.SetTextInLabel(ref this.toolTip, ref this.lblxPGProfesionalAnulador, eRGenForms.GlobalProperties.STR_NOINFO_TEXT);
        }

        private string obtenerFarmacia(Beans.Ncd.API_NCD_ComunV3.tipoFarmaciaBase farmacia)
        {
            string retVal = string.Empty;
            // Produces "id - descripcion". A null farmacia throws NullReferenceException, while
            // null fields become empty text in the concatenation.
            retVal = farmacia.id + " - " + farmacia.descripcion;
            return retVal;
        }

        private string obtenerProfesional(Beans.Ncd.API_NCD_ComunV3.tipoProfesionalFarmacia profesional)
        {
            string retVal = string.Empty;
            // Joins the ID with the name and both surnames using single spaces, so a null
            // apellido2 leaves a trailing space.
            retVal = profesional.idProfesional + " - " + profesional.nombre + " " + profesional.apellido1 + " " + profesional.apellido2;
            return retVal;
        }

        private string obtenerMedicamento(Beans.Edis.Comu.tipoElementoSinVDM medicamento)
        {
            string retVal = string.Empty;
            // Produces "codigoNacional - descripcion" in the same form as obtenerFarmacia.
            retVal = medicamento.codigoNacional + " - " + medicamento.descripcion;
            return retVal;
        }

        private void GridViewAnulables_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles, such as when no row is focused after the list empties, do not map
            // to a source item, so the details are cleared instead.
            if (e.FocusedRowHandle < 0)
            {
                InfoDispensacionAnulable(null);
                return;
            }
            // Uses the same handle-to-index mapping as sBtnAnularDisp_Click, so the details match
            // the focused row despite the date sort.
            DispensacionAnulable disp = ((DispensacionAnulable)this.bsAnulaciones[GridViewAnulables.GetDataSourceRowIndex(e.FocusedRowHandle)]);
            InfoDispensacionAnulable(disp);
        }
    }
}
