/*
 * Provides a panel that downloads dispensation e-tickets from a remote service, either for a date
 * range or with no dates, lists them in a grid and shows the details of the focused one.
 * Synchronizing builds a request from the date editors, serializes and logs it, then sends it
 * through APIGateway or loads a stored result when the context is offline. The XML answer is
 * turned into a list that replaces the data behind bsDispensaciones. Focusing a grid row maps it
 * back to its list item and writes its fields into the labels of two detail tabs. Clearing empties
 * the list, resets the dates and puts the no-info text back into those labels. A second request
 * path sends the context's AGF for a coupon template and parses the reply, with Context holding
 * the offline flag, authentication state and server address both paths use.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using eRGenFunctions;
using valsaVia;
using eRGenForms;

using qualeRex.Beans.Ncd;
using qualeRex.Beans.Ncd.PeticionDispensacionesOffLine;
using qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine;
using qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones;
using qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas;

using qualeRex.View.Modules;
using qualeRex.View.Forms;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services.CustomException;

namespace qualeRex.View.Modules
{
    /// <summary>
    /// Context, SuspendResizeEvent, ShowHideDetailPanel and ShowHideLateralBar are not declared in
    /// this class and come from its base; the members here only read or call them.
    /// </summary>
    public class ModDispensaciones : BasePanel
    {
        #region Miembros

        /// <summary>
        /// Binding source the grid reads from. The constructor points it at an empty typed list,
        /// RecuperarDispensaciones swaps its DataSource for the downloaded list,
        /// LimpiarTabDispensaciones empties it and the focused-row handler indexes into it, so all
        /// four rely on it holding tipoEticket items.
        /// </summary>
        public System.Windows.Forms.BindingSource bsDispensaciones;

        #endregion

        #region Controles de la interfaz: Pestaña de Dispensaciones

        /// <summary>
        /// Designer container; Dispose releases everything registered in it, including the tooltip
        /// created in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton sBtnDispClose;
        internal DevExpress.XtraEditors.SimpleButton sBtnGetDispensaciones;
        private DevExpress.XtraEditors.SimpleButton sBtnLimpiarDispensaciones;
        private DevExpress.XtraEditors.SimpleButton sBtnDispShowHideActions;
        internal DevExpress.XtraEditors.SimpleButton sBtnDispShowHideProperties;
        private DevExpress.XtraGrid.GridControl GridControlDispensaciones;
        /// <summary>
        /// Read-only, multi-select view sorted by GColFecha descending; its FocusedRowChanged event
        /// fills the detail tabs.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView GridViewDispensaciones;
        private DevExpress.XtraGrid.Columns.GridColumn GColIdDispensacion;
        private DevExpress.XtraGrid.Columns.GridColumn GColFecha;
        private DevExpress.XtraGrid.Columns.GridColumn GColProducto;
        private DevExpress.XtraGrid.Columns.GridColumn GColNumEnvases;
        private DevExpress.XtraTab.XtraTabControl xTabControlInfoDispensaciones;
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
        private System.Windows.Forms.Label lblxPGProfesionalAnulador;
        private System.Windows.Forms.Label label2;
        private GridColumn GColCodigo;
        private GroupControl groupControl1;
        /// <summary>
        /// Upper bound of the query; set to one day after now by ReiniciarCamposFecha and ignored
        /// while chkBoxTodas is ticked.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit DTabDispensacionesHasta;
        private System.Windows.Forms.Label LTabHistoricoDesde;
        /// <summary>
        /// Lower bound of the query; one month before now after each reset.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit DTabDispensacionesDesde;
        private System.Windows.Forms.Label LTabHistoricoHasta;
        /// <summary>
        /// Left side holds the action buttons and date filters; its splitter is pulled back to 170
        /// by the Panel1 size handler.
        /// </summary>
        internal DevExpress.XtraEditors.SplitContainerControl DispensacionesMainSplitContainerControl;
        /// <summary>
        /// Vertical split with the grid on top and the detail tabs in the fixed bottom panel; its
        /// splitter is pulled back to 200 by its size handler.
        /// </summary>
        internal DevExpress.XtraEditors.SplitContainerControl DispensacionesSubSplitContainerControl;
        /// <summary>
        /// Passed with each label to CUtilFormulario.SetTextInLabel whenever the detail labels are
        /// filled or cleared.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip;
        private Label lblxDispCampSan;
        private Label label3;
        private Label lblxDispFecha;
        private Label label5;
        /// <summary>
        /// When ticked, disables both date editors and makes RecuperarDispensaciones send the
        /// request without a date range.
        /// </summary>
        private CheckBox chkBoxTodas;
        private Label lblInfo01;

        #endregion

        #region Códigos referentes a los métodos del formulario

        #region Constructor y métodos Dispose y InitializeComponent

        /// <summary>
        /// Builds the designer controls first, then replaces the binding source made there with one
        /// over an empty List of tipoEticket. The grid columns can then resolve their FieldName
        /// values against that item type before any data arrives.
        /// </summary>
        public ModDispensaciones()
        {
            // Esta llamada es necesaria para los Diseñadores de Windows.
            InitializeComponent();

            // Crear la instancia del binding source sobre una lista de e-tickets de dispensaciones OffLine
            bsDispensaciones = new BindingSource(new System.Collections.Generic.List<qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticket>(), string.Empty);

            // The grid keeps this binding source for its whole life; later loads change only the
            // binding source's DataSource, and the grid follows through it.
            this.GridControlDispensaciones.DataSource = this.bsDispensaciones;
        }

        /// <summary> 
        /// Limpiar los recursos que se están utilizando.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed resources are released only on an explicit Dispose, not from a finalizer.
            if( disposing )
            {
                // components is assigned in InitializeComponent, so the check covers a panel whose
                // construction stopped before that.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base class then disposes the child controls.
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Método necesario para admitir el Diseñador, no se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
            this.DispensacionesMainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.lblInfo01 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.chkBoxTodas = new System.Windows.Forms.CheckBox();
            this.DTabDispensacionesHasta = new DevExpress.XtraEditors.DateEdit();
            this.LTabHistoricoDesde = new System.Windows.Forms.Label();
            this.DTabDispensacionesDesde = new DevExpress.XtraEditors.DateEdit();
            this.LTabHistoricoHasta = new System.Windows.Forms.Label();
            this.sBtnDispClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnGetDispensaciones = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLimpiarDispensaciones = new DevExpress.XtraEditors.SimpleButton();
            this.DispensacionesSubSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.GridControlDispensaciones = new DevExpress.XtraGrid.GridControl();
            this.GridViewDispensaciones = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.GColIdDispensacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColFecha = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColProducto = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColNumEnvases = new DevExpress.XtraGrid.Columns.GridColumn();
            this.GColCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sBtnDispShowHideActions = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDispShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
            this.xTabControlInfoDispensaciones = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfo01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.lblxDispCampSan = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblxDispFecha = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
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
            this.bsDispensaciones = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.DispensacionesMainSplitContainerControl)).BeginInit();
            this.DispensacionesMainSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesHasta.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesHasta.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesDesde.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesDesde.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DispensacionesSubSplitContainerControl)).BeginInit();
            this.DispensacionesSubSplitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridControlDispensaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewDispensaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensaciones)).BeginInit();
            this.xTabControlInfoDispensaciones.SuspendLayout();
            this.xTabInfo01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.panelPropExt01.SuspendLayout();
            this.xTabInfo03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
            this.panelPropExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensaciones)).BeginInit();
            this.SuspendLayout();
            // 
            // DispensacionesMainSplitContainerControl
            // 
            this.DispensacionesMainSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DispensacionesMainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.DispensacionesMainSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.DispensacionesMainSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DispensacionesMainSplitContainerControl.Name = "DispensacionesMainSplitContainerControl";
            // 
            // DispensacionesMainSplitContainerControl.Panel1
            // 
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.lblInfo01);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.groupControl1);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnDispClose);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnGetDispensaciones);
            this.DispensacionesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiarDispensaciones);
            this.DispensacionesMainSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
            // 
            // DispensacionesMainSplitContainerControl.Panel2
            // 
            this.DispensacionesMainSplitContainerControl.Panel2.Controls.Add(this.DispensacionesSubSplitContainerControl);
            this.DispensacionesMainSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
            this.DispensacionesMainSplitContainerControl.Size = new System.Drawing.Size(759, 439);
            this.DispensacionesMainSplitContainerControl.SplitterPosition = 170;
            this.DispensacionesMainSplitContainerControl.TabIndex = 0;
            this.DispensacionesMainSplitContainerControl.Text = "splitContainerControl1";
            // 
            // lblInfo01
            // 
            this.lblInfo01.AutoSize = true;
            this.lblInfo01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo01.ForeColor = System.Drawing.Color.Navy;
            this.lblInfo01.Location = new System.Drawing.Point(10, 52);
            this.lblInfo01.Name = "lblInfo01";
            this.lblInfo01.Size = new System.Drawing.Size(143, 13);
            this.lblInfo01.TabIndex = 34;
            this.lblInfo01.Text = "--- Fil&tros de consulta ---";
            // 
            // groupControl1
            // 
            this.groupControl1.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupControl1.AppearanceCaption.Options.UseFont = true;
            this.groupControl1.Controls.Add(this.chkBoxTodas);
            this.groupControl1.Controls.Add(this.DTabDispensacionesHasta);
            this.groupControl1.Controls.Add(this.LTabHistoricoDesde);
            this.groupControl1.Controls.Add(this.DTabDispensacionesDesde);
            this.groupControl1.Controls.Add(this.LTabHistoricoHasta);
            this.groupControl1.Location = new System.Drawing.Point(3, 68);
            this.groupControl1.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(155, 108);
            this.groupControl1.TabIndex = 33;
            // 
            // chkBoxTodas
            // 
            this.chkBoxTodas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxTodas.Location = new System.Drawing.Point(3, 80);
            this.chkBoxTodas.Name = "chkBoxTodas";
            this.chkBoxTodas.Size = new System.Drawing.Size(150, 17);
            this.chkBoxTodas.TabIndex = 21;
            this.chkBoxTodas.Text = "No &especificar fechas";
            this.chkBoxTodas.UseVisualStyleBackColor = true;
            this.chkBoxTodas.CheckedChanged += new System.EventHandler(this.chkBoxTodas_CheckedChanged);
            // 
            // DTabDispensacionesHasta
            // 
            this.DTabDispensacionesHasta.EditValue = new System.DateTime(2012, 3, 1, 0, 0, 0, 0);
            this.DTabDispensacionesHasta.Location = new System.Drawing.Point(53, 48);
            this.DTabDispensacionesHasta.Name = "DTabDispensacionesHasta";
            this.DTabDispensacionesHasta.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, global::qualeRex.Properties.Resources.calendar, ((DevExpress.Utils.SuperToolTip)(null)))});
            this.DTabDispensacionesHasta.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DTabDispensacionesHasta.Size = new System.Drawing.Size(97, 22);
            this.DTabDispensacionesHasta.TabIndex = 30;
            // 
            // LTabHistoricoDesde
            // 
            this.LTabHistoricoDesde.AutoSize = true;
            this.LTabHistoricoDesde.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LTabHistoricoDesde.Location = new System.Drawing.Point(4, 22);
            this.LTabHistoricoDesde.Name = "LTabHistoricoDesde";
            this.LTabHistoricoDesde.Size = new System.Drawing.Size(47, 13);
            this.LTabHistoricoDesde.TabIndex = 31;
            this.LTabHistoricoDesde.Text = "Desde:";
            // 
            // DTabDispensacionesDesde
            // 
            this.DTabDispensacionesDesde.EditValue = new System.DateTime(2012, 3, 1, 0, 0, 0, 0);
            this.DTabDispensacionesDesde.Location = new System.Drawing.Point(53, 18);
            this.DTabDispensacionesDesde.Name = "DTabDispensacionesDesde";
            this.DTabDispensacionesDesde.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, global::qualeRex.Properties.Resources.calendar, ((DevExpress.Utils.SuperToolTip)(null)))});
            this.DTabDispensacionesDesde.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DTabDispensacionesDesde.Size = new System.Drawing.Size(97, 22);
            this.DTabDispensacionesDesde.TabIndex = 29;
            // 
            // LTabHistoricoHasta
            // 
            this.LTabHistoricoHasta.AutoSize = true;
            this.LTabHistoricoHasta.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LTabHistoricoHasta.Location = new System.Drawing.Point(4, 52);
            this.LTabHistoricoHasta.Name = "LTabHistoricoHasta";
            this.LTabHistoricoHasta.Size = new System.Drawing.Size(44, 13);
            this.LTabHistoricoHasta.TabIndex = 32;
            this.LTabHistoricoHasta.Text = "Hasta:";
            // 
            // sBtnDispClose
            // 
            this.sBtnDispClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnDispClose.Appearance.Options.UseTextOptions = true;
            this.sBtnDispClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnDispClose.Image = global::qualeRex.Properties.Resources.x16Close;
            this.sBtnDispClose.Location = new System.Drawing.Point(3, 389);
            this.sBtnDispClose.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispClose.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispClose.Name = "sBtnDispClose";
            this.sBtnDispClose.Size = new System.Drawing.Size(155, 38);
            this.sBtnDispClose.TabIndex = 15;
            this.sBtnDispClose.Text = "&Cerrar la ventana";
            this.sBtnDispClose.ToolTip = "Cierra la ventana de receta electrónica";
            this.sBtnDispClose.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDispClose.Click += new System.EventHandler(this.sBtnDispClose_Click);
            // 
            // sBtnGetDispensaciones
            // 
            this.sBtnGetDispensaciones.Image = global::qualeRex.Properties.Resources.x16DataDown;
            this.sBtnGetDispensaciones.Location = new System.Drawing.Point(3, 182);
            this.sBtnGetDispensaciones.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnGetDispensaciones.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnGetDispensaciones.Name = "sBtnGetDispensaciones";
            this.sBtnGetDispensaciones.Size = new System.Drawing.Size(155, 38);
            this.sBtnGetDispensaciones.TabIndex = 14;
            this.sBtnGetDispensaciones.Text = "Sinc&ronizar";
            this.sBtnGetDispensaciones.ToolTip = "Sincroniza las dispensaciones realizadas por contingencia con el nodo colegial";
            this.sBtnGetDispensaciones.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnGetDispensaciones.Click += new System.EventHandler(this.sBtnGetDispensaciones_Click);
            // 
            // sBtnLimpiarDispensaciones
            // 
            this.sBtnLimpiarDispensaciones.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
            this.sBtnLimpiarDispensaciones.Location = new System.Drawing.Point(3, 3);
            this.sBtnLimpiarDispensaciones.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnLimpiarDispensaciones.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnLimpiarDispensaciones.Name = "sBtnLimpiarDispensaciones";
            this.sBtnLimpiarDispensaciones.Size = new System.Drawing.Size(155, 38);
            this.sBtnLimpiarDispensaciones.TabIndex = 13;
            this.sBtnLimpiarDispensaciones.Text = "&Reiniciar la pantalla";
            this.sBtnLimpiarDispensaciones.ToolTip = "Limpia los datos actuales en la ventana";
            this.sBtnLimpiarDispensaciones.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnLimpiarDispensaciones.Click += new System.EventHandler(this.sBtnLimpiarDispensaciones_Click);
            // 
            // DispensacionesSubSplitContainerControl
            // 
            this.DispensacionesSubSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DispensacionesSubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.DispensacionesSubSplitContainerControl.Horizontal = false;
            this.DispensacionesSubSplitContainerControl.Location = new System.Drawing.Point(0, 0);
            this.DispensacionesSubSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.DispensacionesSubSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DispensacionesSubSplitContainerControl.Name = "DispensacionesSubSplitContainerControl";
            // 
            // DispensacionesSubSplitContainerControl.Panel1
            // 
            this.DispensacionesSubSplitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.GridControlDispensaciones);
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnDispShowHideActions);
            this.DispensacionesSubSplitContainerControl.Panel1.Controls.Add(this.sBtnDispShowHideProperties);
            this.DispensacionesSubSplitContainerControl.Panel1.Text = "splitContainerControl2_Panel1";
            // 
            // DispensacionesSubSplitContainerControl.Panel2
            // 
            this.DispensacionesSubSplitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DispensacionesSubSplitContainerControl.Panel2.Controls.Add(this.xTabControlInfoDispensaciones);
            this.DispensacionesSubSplitContainerControl.Panel2.Text = "splitContainerControl2_Panel2";
            this.DispensacionesSubSplitContainerControl.Size = new System.Drawing.Size(579, 433);
            this.DispensacionesSubSplitContainerControl.SplitterPosition = 200;
            this.DispensacionesSubSplitContainerControl.TabIndex = 0;
            this.DispensacionesSubSplitContainerControl.Text = "splitContainerControl2";
            // 
            // GridControlDispensaciones
            // 
            this.GridControlDispensaciones.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GridControlDispensaciones.DataMember = "MainTable";
            this.GridControlDispensaciones.Location = new System.Drawing.Point(3, 3);
            this.GridControlDispensaciones.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.GridControlDispensaciones.LookAndFeel.UseDefaultLookAndFeel = false;
            this.GridControlDispensaciones.MainView = this.GridViewDispensaciones;
            this.GridControlDispensaciones.Name = "GridControlDispensaciones";
            this.GridControlDispensaciones.Size = new System.Drawing.Size(573, 192);
            this.GridControlDispensaciones.TabIndex = 20;
            this.GridControlDispensaciones.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.GridViewDispensaciones});
            // 
            // GridViewDispensaciones
            // 
            this.GridViewDispensaciones.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.GridViewDispensaciones.Appearance.EvenRow.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.GridViewDispensaciones.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.GridViewDispensaciones.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.GridViewDispensaciones.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewDispensaciones.Appearance.FocusedRow.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.GridViewDispensaciones.Appearance.FocusedRow.Options.UseForeColor = true;
            this.GridViewDispensaciones.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Olive;
            this.GridViewDispensaciones.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.GridViewDispensaciones.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.GridViewDispensaciones.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.GridViewDispensaciones.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewDispensaciones.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.GridViewDispensaciones.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.HideSelectionRow.Options.UseFont = true;
            this.GridViewDispensaciones.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.GridViewDispensaciones.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.GridViewDispensaciones.Appearance.OddRow.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.GridViewDispensaciones.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.GridViewDispensaciones.Appearance.Row.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.Row.Options.UseFont = true;
            this.GridViewDispensaciones.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.GridViewDispensaciones.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.GridViewDispensaciones.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GridViewDispensaciones.Appearance.SelectedRow.Options.UseBackColor = true;
            this.GridViewDispensaciones.Appearance.SelectedRow.Options.UseFont = true;
            this.GridViewDispensaciones.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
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
            this.GridViewDispensaciones.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
            this.GridViewDispensaciones.GridControl = this.GridControlDispensaciones;
            this.GridViewDispensaciones.Name = "GridViewDispensaciones";
            this.GridViewDispensaciones.RowHeight = 23;
            this.GridViewDispensaciones.OptionsBehavior.Editable = false;
            this.GridViewDispensaciones.OptionsCustomization.AllowFilter = false;
            this.GridViewDispensaciones.OptionsCustomization.AllowGroup = false;
            this.GridViewDispensaciones.OptionsSelection.MultiSelect = true;
            this.GridViewDispensaciones.OptionsView.EnableAppearanceEvenRow = true;
            this.GridViewDispensaciones.OptionsView.EnableAppearanceOddRow = true;
            this.GridViewDispensaciones.OptionsView.ShowGroupPanel = false;
            this.GridViewDispensaciones.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.GColFecha, DevExpress.Data.ColumnSortOrder.Descending)});
            this.GridViewDispensaciones.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.GridViewDispensaciones_FocusedRowChanged);
            // 
            // GColIdDispensacion
            // 
            this.GColIdDispensacion.Caption = "Id Dispensación";
            this.GColIdDispensacion.FieldName = "CodigoDispensacion";
            this.GColIdDispensacion.Name = "GColIdDispensacion";
            this.GColIdDispensacion.OptionsColumn.FixedWidth = true;
            this.GColIdDispensacion.OptionsColumn.ReadOnly = true;
            this.GColIdDispensacion.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColIdDispensacion.Width = 82;
            // 
            // GColFecha
            // 
            this.GColFecha.Caption = "Fecha";
            this.GColFecha.FieldName = "FechaDispensacion";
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
            this.GColProducto.FieldName = "DescripcionProductoDispensado";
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
            this.GColNumEnvases.FieldName = "NumeroEnvasesDispensados";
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
            this.GColCodigo.FieldName = "CodigoNacionalProductoDispensado";
            this.GColCodigo.Name = "GColCodigo";
            this.GColCodigo.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.GColCodigo.Visible = true;
            this.GColCodigo.VisibleIndex = 1;
            // 
            // sBtnDispShowHideActions
            // 
            this.sBtnDispShowHideActions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnDispShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
            this.sBtnDispShowHideActions.Location = new System.Drawing.Point(3, 201);
            this.sBtnDispShowHideActions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispShowHideActions.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispShowHideActions.Name = "sBtnDispShowHideActions";
            this.sBtnDispShowHideActions.Size = new System.Drawing.Size(25, 25);
            this.sBtnDispShowHideActions.TabIndex = 19;
            this.sBtnDispShowHideActions.Tag = "0";
            this.sBtnDispShowHideActions.ToolTip = "Ocultar Panel Lateral";
            this.sBtnDispShowHideActions.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDispShowHideActions.Click += new System.EventHandler(this.sBtnDispShowHideActions_Click);
            // 
            // sBtnDispShowHideProperties
            // 
            this.sBtnDispShowHideProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnDispShowHideProperties.Image = global::qualeRex.Properties.Resources.x16NavDown;
            this.sBtnDispShowHideProperties.Location = new System.Drawing.Point(551, 201);
            this.sBtnDispShowHideProperties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.sBtnDispShowHideProperties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.sBtnDispShowHideProperties.Name = "sBtnDispShowHideProperties";
            this.sBtnDispShowHideProperties.Size = new System.Drawing.Size(25, 25);
            this.sBtnDispShowHideProperties.TabIndex = 18;
            this.sBtnDispShowHideProperties.Tag = "0";
            this.sBtnDispShowHideProperties.ToolTip = "Ocultar Panel de Detalles";
            this.sBtnDispShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDispShowHideProperties.Click += new System.EventHandler(this.sBtnDispShowHideProperties_Click);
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
            this.xTabControlInfoDispensaciones.SelectedTabPage = this.xTabInfo01;
            this.xTabControlInfoDispensaciones.Size = new System.Drawing.Size(573, 198);
            this.xTabControlInfoDispensaciones.TabIndex = 12;
            this.xTabControlInfoDispensaciones.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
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
            this.panelPropExt01.Controls.Add(this.lblxDispCampSan);
            this.panelPropExt01.Controls.Add(this.label3);
            this.panelPropExt01.Controls.Add(this.lblxDispFecha);
            this.panelPropExt01.Controls.Add(this.label5);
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
            this.panelPropExt01.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelPropExt01.Location = new System.Drawing.Point(0, 0);
            this.panelPropExt01.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelPropExt01.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(569, 172);
            this.panelPropExt01.TabIndex = 0;
            // 
            // lblxDispCampSan
            // 
            this.lblxDispCampSan.AutoSize = true;
            this.lblxDispCampSan.BackColor = System.Drawing.Color.Transparent;
            this.lblxDispCampSan.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDispCampSan.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDispCampSan.Location = new System.Drawing.Point(409, 58);
            this.lblxDispCampSan.Name = "lblxDispCampSan";
            this.lblxDispCampSan.Size = new System.Drawing.Size(23, 16);
            this.lblxDispCampSan.TabIndex = 43;
            this.lblxDispCampSan.Text = "---";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(253, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(122, 16);
            this.label3.TabIndex = 42;
            this.label3.Text = "Campaña Sanitaria:";
            // 
            // lblxDispFecha
            // 
            this.lblxDispFecha.AutoSize = true;
            this.lblxDispFecha.BackColor = System.Drawing.Color.Transparent;
            this.lblxDispFecha.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDispFecha.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDispFecha.Location = new System.Drawing.Point(409, 12);
            this.lblxDispFecha.Name = "lblxDispFecha";
            this.lblxDispFecha.Size = new System.Drawing.Size(23, 16);
            this.lblxDispFecha.TabIndex = 41;
            this.lblxDispFecha.Text = "---";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(328, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 16);
            this.label5.TabIndex = 40;
            this.label5.Text = "Fecha:";
            // 
            // lblxPGProfesionalAnulador
            // 
            this.lblxPGProfesionalAnulador.AutoSize = true;
            this.lblxPGProfesionalAnulador.BackColor = System.Drawing.Color.Transparent;
            this.lblxPGProfesionalAnulador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalAnulador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalAnulador.Location = new System.Drawing.Point(168, 127);
            this.lblxPGProfesionalAnulador.Name = "lblxPGProfesionalAnulador";
            this.lblxPGProfesionalAnulador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalAnulador.TabIndex = 39;
            this.lblxPGProfesionalAnulador.Text = "---";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(131, 16);
            this.label2.TabIndex = 38;
            this.label2.Text = "Profesional Anulador:";
            // 
            // lblxPGProfesionalFirmador
            // 
            this.lblxPGProfesionalFirmador.AutoSize = true;
            this.lblxPGProfesionalFirmador.BackColor = System.Drawing.Color.Transparent;
            this.lblxPGProfesionalFirmador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGProfesionalFirmador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGProfesionalFirmador.Location = new System.Drawing.Point(168, 104);
            this.lblxPGProfesionalFirmador.Name = "lblxPGProfesionalFirmador";
            this.lblxPGProfesionalFirmador.Size = new System.Drawing.Size(23, 16);
            this.lblxPGProfesionalFirmador.TabIndex = 37;
            this.lblxPGProfesionalFirmador.Text = "---";
            // 
            // lblInfoPG10
            // 
            this.lblInfoPG10.AutoSize = true;
            this.lblInfoPG10.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoPG10.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG10.Location = new System.Drawing.Point(12, 104);
            this.lblInfoPG10.Name = "lblInfoPG10";
            this.lblInfoPG10.Size = new System.Drawing.Size(132, 16);
            this.lblInfoPG10.TabIndex = 36;
            this.lblInfoPG10.Text = "Profesional Firmador:";
            // 
            // lblxPGForzada
            // 
            this.lblxPGForzada.AutoSize = true;
            this.lblxPGForzada.BackColor = System.Drawing.Color.Transparent;
            this.lblxPGForzada.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxPGForzada.ForeColor = System.Drawing.Color.Maroon;
            this.lblxPGForzada.Location = new System.Drawing.Point(168, 58);
            this.lblxPGForzada.Name = "lblxPGForzada";
            this.lblxPGForzada.Size = new System.Drawing.Size(23, 16);
            this.lblxPGForzada.TabIndex = 35;
            this.lblxPGForzada.Text = "---";
            // 
            // lblInfoPG09
            // 
            this.lblInfoPG09.AutoSize = true;
            this.lblInfoPG09.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoPG09.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoPG09.Location = new System.Drawing.Point(12, 58);
            this.lblInfoPG09.Name = "lblInfoPG09";
            this.lblInfoPG09.Size = new System.Drawing.Size(59, 16);
            this.lblInfoPG09.TabIndex = 34;
            this.lblInfoPG09.Text = "Forzada:";
            // 
            // lblxDescFarmacia
            // 
            this.lblxDescFarmacia.AutoSize = true;
            this.lblxDescFarmacia.BackColor = System.Drawing.Color.Transparent;
            this.lblxDescFarmacia.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescFarmacia.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescFarmacia.Location = new System.Drawing.Point(409, 35);
            this.lblxDescFarmacia.Name = "lblxDescFarmacia";
            this.lblxDescFarmacia.Size = new System.Drawing.Size(23, 16);
            this.lblxDescFarmacia.TabIndex = 31;
            this.lblxDescFarmacia.Text = "---";
            // 
            // lblInfoP04
            // 
            this.lblInfoP04.AutoSize = true;
            this.lblInfoP04.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoP04.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP04.Location = new System.Drawing.Point(309, 35);
            this.lblInfoP04.Name = "lblInfoP04";
            this.lblInfoP04.Size = new System.Drawing.Size(66, 16);
            this.lblInfoP04.TabIndex = 30;
            this.lblInfoP04.Text = "Farmacia:";
            // 
            // lblxDescCodigoRecetaImpresa
            // 
            this.lblxDescCodigoRecetaImpresa.AutoSize = true;
            this.lblxDescCodigoRecetaImpresa.BackColor = System.Drawing.Color.Transparent;
            this.lblxDescCodigoRecetaImpresa.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescCodigoRecetaImpresa.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescCodigoRecetaImpresa.Location = new System.Drawing.Point(168, 35);
            this.lblxDescCodigoRecetaImpresa.Name = "lblxDescCodigoRecetaImpresa";
            this.lblxDescCodigoRecetaImpresa.Size = new System.Drawing.Size(23, 16);
            this.lblxDescCodigoRecetaImpresa.TabIndex = 23;
            this.lblxDescCodigoRecetaImpresa.Text = "---";
            // 
            // lblInfoP03
            // 
            this.lblInfoP03.AutoSize = true;
            this.lblInfoP03.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoP03.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP03.Location = new System.Drawing.Point(12, 35);
            this.lblInfoP03.Name = "lblInfoP03";
            this.lblInfoP03.Size = new System.Drawing.Size(146, 16);
            this.lblInfoP03.TabIndex = 22;
            this.lblInfoP03.Text = "Código Receta Impresa:";
            // 
            // lblxDescProfesionalDispensador
            // 
            this.lblxDescProfesionalDispensador.AutoSize = true;
            this.lblxDescProfesionalDispensador.BackColor = System.Drawing.Color.Transparent;
            this.lblxDescProfesionalDispensador.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescProfesionalDispensador.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescProfesionalDispensador.Location = new System.Drawing.Point(168, 81);
            this.lblxDescProfesionalDispensador.Name = "lblxDescProfesionalDispensador";
            this.lblxDescProfesionalDispensador.Size = new System.Drawing.Size(23, 16);
            this.lblxDescProfesionalDispensador.TabIndex = 21;
            this.lblxDescProfesionalDispensador.Text = "---";
            // 
            // lblInfoP02
            // 
            this.lblInfoP02.AutoSize = true;
            this.lblInfoP02.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoP02.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoP02.Location = new System.Drawing.Point(12, 81);
            this.lblInfoP02.Name = "lblInfoP02";
            this.lblInfoP02.Size = new System.Drawing.Size(150, 16);
            this.lblInfoP02.TabIndex = 20;
            this.lblInfoP02.Text = "Profesional Dispensador:";
            // 
            // lblxDescIDDispensacion
            // 
            this.lblxDescIDDispensacion.AutoSize = true;
            this.lblxDescIDDispensacion.BackColor = System.Drawing.Color.Transparent;
            this.lblxDescIDDispensacion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblxDescIDDispensacion.ForeColor = System.Drawing.Color.Maroon;
            this.lblxDescIDDispensacion.Location = new System.Drawing.Point(168, 12);
            this.lblxDescIDDispensacion.Name = "lblxDescIDDispensacion";
            this.lblxDescIDDispensacion.Size = new System.Drawing.Size(23, 16);
            this.lblxDescIDDispensacion.TabIndex = 19;
            this.lblxDescIDDispensacion.Text = "---";
            // 
            // lblInfoP01
            // 
            this.lblInfoP01.AutoSize = true;
            this.lblInfoP01.BackColor = System.Drawing.Color.Transparent;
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
            this.lblxDescDAportacion.BackColor = System.Drawing.Color.Transparent;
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
            this.lblInfoP19.BackColor = System.Drawing.Color.Transparent;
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
            this.lblxDescDPVP.BackColor = System.Drawing.Color.Transparent;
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
            this.lblInfoP18.BackColor = System.Drawing.Color.Transparent;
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
            this.lblxDescDRegimenReceta.BackColor = System.Drawing.Color.Transparent;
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
            this.lblInfoP17.BackColor = System.Drawing.Color.Transparent;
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
            this.lblxDescDUnidadesDispensadas.BackColor = System.Drawing.Color.Transparent;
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
            this.lblInfoP16.BackColor = System.Drawing.Color.Transparent;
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
            this.lblxDescDMedicamentoDispensado.BackColor = System.Drawing.Color.Transparent;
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
            this.lblInfoDDescProd.BackColor = System.Drawing.Color.Transparent;
            this.lblInfoDDescProd.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoDDescProd.Location = new System.Drawing.Point(12, 12);
            this.lblInfoDDescProd.Name = "lblInfoDDescProd";
            this.lblInfoDDescProd.Size = new System.Drawing.Size(132, 16);
            this.lblInfoDDescProd.TabIndex = 24;
            this.lblInfoDDescProd.Text = "Producto Dispensado:";
            // 
            // ModDispensaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DispensacionesMainSplitContainerControl);
            this.Name = "ModDispensaciones";
            this.Size = new System.Drawing.Size(759, 439);
            this.Load += new System.EventHandler(this.ModDispensaciones_Load);
            ((System.ComponentModel.ISupportInitialize)(this.DispensacionesMainSplitContainerControl)).EndInit();
            this.DispensacionesMainSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesHasta.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesHasta.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesDesde.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DTabDispensacionesDesde.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DispensacionesSubSplitContainerControl)).EndInit();
            this.DispensacionesSubSplitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridControlDispensaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridViewDispensaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoDispensaciones)).EndInit();
            this.xTabControlInfoDispensaciones.ResumeLayout(false);
            this.xTabInfo01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.panelPropExt01.ResumeLayout(false);
            this.panelPropExt01.PerformLayout();
            this.xTabInfo03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            this.panelPropExt03.ResumeLayout(false);
            this.panelPropExt03.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bsDispensaciones)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Métodos

        #region Métodos Click Event

        /// <summary>
        /// Handler for the Sincronizar button: checks the user's requirements, runs the download
        /// and tells the user when the server returned an empty list.
        /// </summary>
        private void sBtnGetDispensaciones_Click(object sender, System.EventArgs e)
        {
            // -2 is only a starting value; RecuperarDispensaciones overwrites it with a count or
            // -1.
            int ResultadoPeticion = -2;

            // Stops before any request when CheckRequirements on the hosting Frm_Principal returns
            // false; the cast requires this panel to sit on a form of that type.
            if (!((Frm_Principal)this.FindForm()).CheckRequirements(this.Context, true, true, qualeRex.Model.enPerfilUsuario.Auxiliar))
                return;

            ResultadoPeticion = RecuperarDispensaciones();
            // Only a count of 0 gets a message here; -1 gets none from this method, and a positive
            // count is already visible in the grid.
            if (ResultadoPeticion == 0)
            {
                CMessageFunctions.ShowAlertMessage("No existen dispensaciones en el servidor para las fechas seleccionadas.",
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Obtener Dispensaciones", this);
                return;
            }
        }

        /// <summary>
        /// Downloads the e-tickets and loads them into the grid, returning the number received, 0
        /// for an empty list, or -1 when the call fails, is not made, or the answer has no list.
        /// For example, a reply with three e-tickets sets bsDispensaciones.DataSource to that list
        /// and returns 3.
        /// </summary>
        private int RecuperarDispensaciones()
        {
            // Loading animation shown on its own thread during the call; it is closed right after
            // the call and again in finally, so an exception thrown earlier still removes it.
            Animacion AnimacionCarga = new Animacion();

            // Cadena que se extrae fuera del bloque TRY para poder hacer posible su registro ante un error
            string XML = string.Empty;
            // Filled through ref by the offline loader or by APIGateway.PerformCall; stays empty
            // if neither branch runs.
            string XMLResultado = string.Empty;

            // Starts at 0; the branches after the call set the list count or -1.
            int ResultadoPeticion = 0;

            // Stays -1 when neither branch runs, for instance online without authentication, which
            // skips response processing and ends in -1.
            int ret = -1;

            qualeRex.Beans.Ncd.PeticionDispensacionesOffLine.tipoPeticionDescargaEtickets PeticionDescargaEtickets = new qualeRex.Beans.Ncd.PeticionDispensacionesOffLine.tipoPeticionDescargaEtickets();

            
            // Only assigned when the reply holds a non-null ListaEtickets.
            qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine RespuestaPeticionDescargaEtickets = null;

            // Any unexpected exception while building, sending or reading the request is logged
            // with the context's Paciente.TIS, shown to the user and turned into -1.
            try
            {
                // Opción de recuperar las dispensaciones pertenecientes a las FECHAS desde-hasta señaladas
                if (!chkBoxTodas.Checked)
                {
                    // Both bounds are taken as full DateTime values, so after ReiniciarCamposFecha
                    // they carry the current time of day.
                    PeticionDescargaEtickets.Fecha_desde = DTabDispensacionesDesde.DateTime;
                    // Each bound is paired with its Specified flag set to true so the value counts
                    // as given.
                    PeticionDescargaEtickets.Fecha_desdeSpecified = true;
                    PeticionDescargaEtickets.Fecha_hasta = DTabDispensacionesHasta.DateTime;
                    PeticionDescargaEtickets.Fecha_hastaSpecified = true;
                }
                // Opción de recuperar todas las DISPENSACIONES DEL USUARIO
                else
                {
                    // Clearing both flags marks the range as absent whatever the editors show; the
                    // date fields keep their default values.
                    PeticionDescargaEtickets.Fecha_desdeSpecified = false;
                    PeticionDescargaEtickets.Fecha_hastaSpecified = false;
                }

                // Serializamos la consulta
                XML = qualeRex.Model.Serializer.Serializar(PeticionDescargaEtickets);

                // Registramos la llegada de la petición al método
                CUtilReceta.EventRegister(Context, RegisterType.Informacion, "ModDispensaciones", "RecuperarDispensaciones", null);

                // Registramos el envio de información
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Enviar, XML, DateTime.Now);

                // Thread de Animación
                AnimacionCarga.ShowThreaded(Animacion.TipoAnimacion.alertIconAndText, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85, FormStartPosition.CenterParent);

                // In offline mode the answer XML comes from Model.Offline instead of the network,
                // and its return code plays the same role as PerformCall's.
                if (Context.Offline)
                {
                    ret = Model.Offline.LoadOfflineResult_RecuperarDispensacionesDetalle(ref XMLResultado);
                }
                // Ejecucion Online
                else if ((Context.RealizarPeticiones && Context.AGFAutentificado) || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    // Reached when requests are allowed and the AGF is already authenticated, or
                    // otherwise when AutentificacionAGFProcess succeeds; thanks to
                    // short-circuiting, authentication is attempted only if the first pair is not
                    // both true.
                    ret = APIGateway.PerformCall(XML, ref XMLResultado, Context.Ip, Context.Puerto, Context);
                }

                // Paramos la Animación
                AnimacionCarga.Close();

                // Registramos la respuesta recibida por parte del servicio de prescripción
                CUtilReceta.DetailedRegister(Context, CUtilReceta.DetailedRegisterType.Recibir, XMLResultado, DateTime.Now);
                        
                // Stays null when ret is not 0 or when processResponse throws a
                // ProcessingException.
                object respuesta = null;
                // Realizamos la importación de los datos del XML de respuesta
                try
                {
                    // Only a return code of 0 counts as a successful call; the XML is then parsed
                    // into tipoRespuestaPeticionDispensacionesOffLine.
                    respuesta = (ret == 0) ? APIGateway.processResponse(
                        Context,                                                                                   // evento de registro
                        typeof(qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine),  // tipo de retorno
                        XMLResultado,                                                                              // XML con la respuesta a tratar
                        APIGateway.tipoDatos.DispensacionesOffLine) : null;                                                   // Tipo de datos recibido
                }
                catch (qualeRex.Services.CustomException.ProcessingException E)
                {
                    // A ProcessingException is shown to the user here and never reaches the outer
                    // catch, so the method goes on to return -1.
                    E.Show(this);
                }
                         
                // Si la respuesta es distinta de null fijamos el resultado a OK, en caso contrario lo fijamos a ERROR 
                if (respuesta != null
                    && ((qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine)respuesta).ListaEtickets != null)
                {
                    RespuestaPeticionDescargaEtickets = (qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine)respuesta;


                    // Replacing the DataSource makes the grid show the downloaded list, sorted by
                    // date descending by the view, and drops the earlier rows.
                    this.bsDispensaciones.DataSource = RespuestaPeticionDescargaEtickets.ListaEtickets;
                    // An empty list returns 0, which the caller reports as no dispensations for
                    // the selected dates.
                    ResultadoPeticion = RespuestaPeticionDescargaEtickets.ListaEtickets.Count;
                }
                else
                {
                    // No usable answer: a null response or a reply without a list.
                    ResultadoPeticion = -1;
                }
            }
            catch (Exception E)
            {    
                // Paramos la Animación
                if (AnimacionCarga != null)
                    AnimacionCarga.Close();

                // Registramos el error
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "RecuperarDispensaciones", "Error inesperado al tratar de solicitar las dispensaciones al Servicio remoto.", new string[] { "TIS:" + Context.Paciente.TIS }, E);

                // Marcamos como ERROR la Operacion
                ResultadoPeticion = -1;

                // The message carries the exception text; ResultadoPeticion is already -1, so the
                // caller adds nothing.
                CMessageFunctions.ShowErrorMessage("Error inesperado al tratar de solicitar las dispensaciones al Servicio:\n" + E.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando dispensaciones", this);
            }
            finally
            {
                // Paramos la Animación
                if (AnimacionCarga != null)
                    AnimacionCarga.Close();
            }

            return ResultadoPeticion;
        }

        #endregion

        #region Códigos Event HANDLERS

        /// <summary>
        /// Evento Click del botón btnLimpiar. Borra los campos del FORM actual,
        /// de tal manera que se queda vacio sin datos escritos.
        /// El objetivo de este botón es el de ahorrar tiempo al usuario a la
        /// hora de borrar los datos que ha puesto en los TEXTBOX.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnLimpiarDispensaciones_Click(object sender, EventArgs e)
        {
            LimpiarTabDispensaciones();
        }

        /// <summary>
        /// Empties the grid's list, resets the date editors to the default range, puts the no-info
        /// text back into every detail label and logs the reset; internal so it can be called from
        /// outside the panel. A failure is only logged, and the steps after the failing one do not
        /// run.
        /// </summary>
        internal void LimpiarTabDispensaciones()
        {
            // Limpiamos el Dataset
            try
            {
                // BindingSource.Clear removes the items from whichever list
                // RecuperarDispensaciones last assigned.
                this.bsDispensaciones.Clear();
                ReiniciarCamposFecha();

                // Needed because emptying the grid leaves the labels as LoadInfoDispensacion
                // filled them: the focused-row handler returns early once no valid row remains.
                this.ClearInfoDispensacion();
                
                CUtilReceta.EventRegister(Context, RegisterType.Suceso, "ModDispensaciones", "LimpiarTabDispensaciones", "Limpiada y reiniciada la pestaña 'Dispensaciones'.");
            }
            catch (Exception E)
            {
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, string.Empty, "sBtnLimpiarRP_Click", "Error al tratar de reiniciar la pestaña 'Dispensaciones'.", null, E);
            }
        }


        private void sBtnDispClose_Click(object sender, System.EventArgs e)
        {

            // Closes the whole hosting form, not only this panel.
            this.FindForm().Close();
        }

        /// <summary>
        /// Oculta y reclama el espacio ocupado por el panel de propiedades de la dispensación seleccionada
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnDispShowHideProperties_Click(object sender, System.EventArgs e)
        {
            // Passes the clicked button together with the split that holds the detail tabs.
            ShowHideDetailPanel(sender, DispensacionesSubSplitContainerControl);
        }

        /// <summary>
        /// Oculta y reclama el espacio ocupado por el panel lateral de acciones
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void sBtnDispShowHideActions_Click(object sender, System.EventArgs e)
        {
            // Passes the clicked button together with the split that holds the side panel.
            ShowHideLateralBar(sender, DispensacionesMainSplitContainerControl);
        }

        #endregion

        #region Código Funcionalidad PDF Cupones Precinto

        private void sBtnImprimirDCP_Click(object sender, EventArgs e)
        {
            GetPDFCuponesPrecinto();
        }
        /// <summary>
        /// Sends a template request carrying the context's AGF, with the same offline or online
        /// choice, logging and animation as RecuperarDispensaciones. It parses a
        /// RespuestaImpresionPlantillaCupones reply when the return code is 0; errors are logged
        /// and shown, and nothing is returned.
        /// </summary>
        private void GetPDFCuponesPrecinto()
        {
            Animacion AnimacionCarga = new Animacion();

            // Cadena que se extrae fuera del bloque TRY para poder hacer posible su registro ante un error
            string XML = string.Empty;
            string XMLResultado = string.Empty;

            // Remains -1 when neither branch runs, so the reply is not parsed.
            int ret = -1;

            qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones Peticion = new qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones();            

            try
            {
                // The AGF from the shared context is the only request field set here.
                Peticion.agf = Context.AGF;

                // Serializamos la consulta
                XML = qualeRex.Model.Serializer.Serializar(Peticion);

                // Registramos la llegada de la petición al método
                CUtilReceta.EventRegister(this.Context, RegisterType.Informacion, "ModDispensaciones", "GetPDFCuponesPrecinto", null);

                // Registramos el envio de información
                CUtilReceta.DetailedRegister(this.Context, CUtilReceta.DetailedRegisterType.Enviar, XML, DateTime.Now);

                // Thread de Animación
                AnimacionCarga.ShowThreaded(Animacion.TipoAnimacion.alertIconAndText, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...", 0.85, FormStartPosition.CenterParent);

                // Offline mode uses the local loader in this class instead of the network.
                if (Context.Offline)
                {
                    ret = LoadOfflineResult_PlantillaCupones(ref XMLResultado);
                }
                else if ((Context.RealizarPeticiones && Context.AGFAutentificado) || Context.Service.LogInService.AutentificacionAGFProcess())
                {
                    ret = APIGateway.PerformCall(XML, ref XMLResultado, this.Context.Ip, this.Context.Puerto, Context);
                }

                // Paramos la Animación
                AnimacionCarga.Close();

                // Registramos la respuesta recibida por parte del servicio de prescripción
                CUtilReceta.DetailedRegister(this.Context, CUtilReceta.DetailedRegisterType.Recibir, XMLResultado, DateTime.Now);

                qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones RespuestaImpresionPlantillaCupones;
                object respuesta = null;

                // Realizamos la importación de los datos del XML de respuesta
                try
                {
                    // Parsed only on return code 0.
                    respuesta = (ret == 0) ? APIGateway.processResponse(
                                                                    Context,                                                                                    // evento
                                                                    typeof(qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones),   // tipo de retorno
                                                                    XMLResultado,                                                                               // XML con la respuesta a tratar
                                                                    APIGateway.tipoDatos.ImpresionPlantillaCupones) : null;                                              // tipo de los datos recibidos
                }
                catch (qualeRex.Services.CustomException.ProcessingException E)
                {
                    // A parsing failure is shown here and leaves respuesta null.
                    E.Show(this);
                }

                if (respuesta != null)
                {
                    RespuestaImpresionPlantillaCupones = (qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones)respuesta;                    
                }
            }
            catch (Exception E)
            {
                // Paramos la Animación
                if (AnimacionCarga != null)
                    AnimacionCarga.Close();

                // Registramos el error
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "RecuperarDispensaciones", "Error recuperando PDF de plantilla cupones precinto.", new string[] { "TIS:" + Context.Paciente.TIS }, E);

                // Shows the exception text after the error has been logged.
                CMessageFunctions.ShowErrorMessage("Error recuperando PDF de plantilla cupones precinto\n" + E.Message,
                    GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando PDF de plantilla cupones precinto", this);
            }
            finally
            {
                // Paramos la Animación
                if (AnimacionCarga != null)
                    AnimacionCarga.Close();
            }
        }

        private int LoadOfflineResult_PlantillaCupones(ref string OutXML)
        {
            System.Windows.Forms.MessageBox.Show("The method or operation is not implemented.");

            return 0;
        }

        #endregion

        #region Funcionalidad Interna

        /// <summary>
        /// Replaces the designer's fixed start values with a range relative to the current time
        /// each time the panel loads.
        /// </summary>
        private void ModDispensaciones_Load(object sender, System.EventArgs e)
        {
            ReiniciarCamposFecha();
        }

        /// <summary>
        /// Sets the default query range, from one month before now to one day after now; used on
        /// load and on every reset.
        /// </summary>
        private void ReiniciarCamposFecha()
        {

            // AddMonths keeps the time of day and clamps the day, so a 31st becomes the last day
            // of a shorter previous month.
            DTabDispensacionesDesde.DateTime = System.DateTime.Now.AddMonths(-1);
            // Adding a day keeps all of the current day's dispensations inside the range.
            DTabDispensacionesHasta.DateTime = System.DateTime.Now.AddDays(1);

        }

        /// <summary>
        /// Registra que se ha realizado un evento de cambio de tamaño de la parte izquierda de la SplitControl
        /// para que el tamaño se mantenga estable respondiendo siempre al mismo tamaño
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DispensacionesMainSplitContainerControl_Panel1_SizeChanged(object sender, System.EventArgs e)
        {
            // SuspendResizeEvent lets other code resize the panel without this handler pulling the
            // splitter back.
            if (!this.SuspendResizeEvent)
            {
                // Any splitter position other than 170 is undone: dragging it to 250 sets Panel1
                // back to 170 pixels wide, keeping its height, and the splitter back to 170.
                if (DispensacionesMainSplitContainerControl.SplitterPosition != 170)
                {
                    DispensacionesMainSplitContainerControl.Panel1.Size = new Size(170, DispensacionesMainSplitContainerControl.Panel1.Height);
                    DispensacionesMainSplitContainerControl.SplitterPosition = 170;
                }
            }
        }

        /// <summary>
        /// Registra que se ha realizado un evento de cambio de tamaño de la parte superior de la SplitControl en la que se 
        /// almacena el GRID de Dispensaciones
        /// para que el tamaño se mantenga estable respondiendo siempre al mismo tamaño
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DispensacionesSubSplitContainerControl_Panel1_SizeChanged(object sender, System.EventArgs e)
        {
            if (!this.SuspendResizeEvent)
            {
                // Same rule for the vertical split at 200: the top panel gets the control's full
                // width and a height of 200.
                if (DispensacionesSubSplitContainerControl.SplitterPosition != 200)
                {
                    DispensacionesSubSplitContainerControl.Panel1.Size = new Size(this.DispensacionesSubSplitContainerControl.Width, 200);
                    DispensacionesSubSplitContainerControl.SplitterPosition = 200;
                }
            }
        }

        #endregion

        #endregion

        #region Focused Row Change
        
        /// <summary>
        /// Shows the focused e-ticket in the detail tabs.
        /// </summary>
        private void GridViewDispensaciones_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Returns when no valid row is focused, for example in an empty grid, leaving the
            // labels as they were.
            if (!GridViewDispensaciones.IsValidRowHandle(this.GridViewDispensaciones.FocusedRowHandle))
                return;

            qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticket FocusedDispensacion = null;

            // The view sorts by date descending, so the row handle must be mapped back to the list
            // index. With [older, newer] in the list, the newer item appears at row 0 and maps to
            // index 1.
            FocusedDispensacion = (qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticket)bsDispensaciones[this.GridViewDispensaciones.GetDataSourceRowIndex(this.GridViewDispensaciones.FocusedRowHandle)];

            this.LoadInfoDispensacion(FocusedDispensacion);
        }

        /// <summary>
        /// Carga en el panel informativo la información relativa a la dispensación seleccionada.
        /// </summary>
        /// <param name="FocusedDispensacion">RESPUESTA de Dispensación (Mediante BINDING Source DATA) de la que mostramos los DATOS</param>
        private void LoadInfoDispensacion(qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticket FocusedDispensacion)
        {
            // Any exception is swallowed, so labels set before it keep their new text and those
            // after keep their previous text; a null PVPAportacionPaciente, for instance, throws
            // at Replace.
            try
            {
                // Información de la Dispensación
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescIDDispensacion, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.CodigoDispensacion));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescCodigoRecetaImpresa, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.CodigoReceta));
                // Boolean fields are shown as SÍ or NO and do not go through
                // NullString2NoInfoText.
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxPGForzada, FocusedDispensacion.DispensacionForzada ? "SÍ" : "NO");
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescFarmacia, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.CodigoFarmacia));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescProfesionalDispensador, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.CodigoProfesional));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxPGProfesionalFirmador,  CUtilReceta.NullString2NoInfoText(FocusedDispensacion.ProfesionalFirmador));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxPGProfesionalAnulador,  CUtilReceta.NullString2NoInfoText(FocusedDispensacion.ProfesionalAnulador));

                // Información del Medicamento
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescDMedicamentoDispensado, CUtilReceta.NullString2NoInfoText("[" + FocusedDispensacion.CodigoNacionalProductoDispensado + "] " + FocusedDispensacion.DescripcionProductoDispensado));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescDUnidadesDispensadas, CUtilReceta.NullString2NoInfoText( FocusedDispensacion.NumeroEnvasesDispensados) );
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescDRegimenReceta, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.TipoReceta.ToString()));
                // The #,##0.00 format uses the current culture's separators and exactly two
                // decimals, so 1234.5 shows as 1.234,50 under a Spanish culture or 1,234.50 under
                // an English one.
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescDPVP, CUtilReceta.NullString2NoInfoText(FocusedDispensacion.PVPReal.ToString("#,##0.00")));

                decimal Val;
                // The patient's share arrives as text. Dots become commas so that a value like
                // 2.50 parses as 2,50 under a culture with a comma decimal separator; if parsing
                // fails, Val is 0 and the label shows zero.
                decimal.TryParse(FocusedDispensacion.PVPAportacionPaciente.Replace(".", ","), out Val);
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDescDAportacion, Val.ToString("#,##0.00"));
                // In a custom format the slash is replaced by the current culture's date
                // separator.
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDispFecha, FocusedDispensacion.FechaDispensacion.ToString("dd/MM/yyyy"));
                CUtilFormulario.SetTextInLabel(ref toolTip,
                    ref lblxDispCampSan, FocusedDispensacion.CampanaSanitaria ? "SÍ" : "NO");

            }
            catch
            {
            }
        }

        /// <summary>
        /// Limpia el panel informativo
        /// </summary>
        private void ClearInfoDispensacion()
        {
            // Resets each of the fourteen labels that LoadInfoDispensacion fills, using the shared
            // no-info text.
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescIDDispensacion, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescCodigoRecetaImpresa, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxPGForzada, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescFarmacia, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescProfesionalDispensador, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxPGProfesionalFirmador, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxPGProfesionalAnulador, GlobalProperties.STR_NOINFO_TEXT);

            // Labels of the Dispensación tab.
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescDMedicamentoDispensado, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescDUnidadesDispensadas, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescDRegimenReceta, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescDPVP, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDescDAportacion, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDispFecha, GlobalProperties.STR_NOINFO_TEXT);
            CUtilFormulario.SetTextInLabel(ref toolTip,
                ref lblxDispCampSan, GlobalProperties.STR_NOINFO_TEXT);
        }

        #endregion

        /// <summary>
        /// Keeps the editors' enabled state in step with the checkbox; their values are kept and
        /// used again once it is unticked.
        /// </summary>
        private void chkBoxTodas_CheckedChanged(object sender, EventArgs e)
        {
            DTabDispensacionesDesde.Enabled=!chkBoxTodas.Checked;
            DTabDispensacionesHasta.Enabled=!chkBoxTodas.Checked;

        }

        #endregion

    }
}
