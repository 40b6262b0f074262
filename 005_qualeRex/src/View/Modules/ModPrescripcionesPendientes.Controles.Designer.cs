namespace qualeRex.View.Modules {
	#region Usings

	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Collections.Generic;
	using System.EnterpriseServices;
	using PrintUtilsNet;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.Data;
	using valsaVia;


	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.Utils;

	#endregion

	public partial class ModPrescripcionesPendientes : BasePanel {
		/// <summary>
		/// Rows whose unbound Boolean column EsUltimoCreditoCronico is true are shaded SeaShell to
		/// Bisque; setup continues in InitializeComponentPart2 through Part5.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModPrescripcionesPendientes));
			DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraGrid.StyleFormatCondition();
			this.components = new System.ComponentModel.Container();
			this.gColEsUltimoCreditoCronico = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.PendientesMainSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.checkEditFirmar = new DevExpress.XtraEditors.CheckEdit();
			this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnAdd = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnLimpiarRP = new DevExpress.XtraEditors.SimpleButton();
			this.gControlCarga = new DevExpress.XtraEditors.GroupControl();
			this.lblInfo04 = new System.Windows.Forms.Label();
			this.txtBoxLectorCarga = new eRGenComponents.DXTextBoxLector();
			this.picBoxBarCode = new System.Windows.Forms.PictureBox();
			this.PendientesSubSplitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
			this.PanelGrid = new System.Windows.Forms.Panel();
			this.sBtnDispensacionesPrescripcion = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
			this.lblTotalAPagar = new System.Windows.Forms.Label();
			this.lblTotal = new System.Windows.Forms.Label();
			this.fRobot = new eRGenComponents.Robot.FarmaRobot();
			this.sbtnPDF = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnHTA = new DevExpress.XtraEditors.SimpleButton();
			this.sbtExtendedInfo = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnShowHideActions = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
			this.gridControlPendientes = new DevExpress.XtraGrid.GridControl();
			this.gViewPrescPendientes = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
			this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gColIsReadyForDispensing = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gColCodigoPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColDescripcionPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColUnidadesPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColFechaProximaRecogida = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColOrderColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gColCodigoDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColDescripcionDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColUnidadesDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.gColIconosTipoReceta = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gColIconosPresc = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gColIconosCred = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gColIconos = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
			this.gColMarcas = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColIdPrescripcion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColIdGrupoGenPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColStockPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColCaducidadPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColPVPPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColIdGrupoGenDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColStockDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColCaducidadDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColPVPDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColCodigoGrupo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gColFecha = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.gcolFechaInicioTratamiento = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
			this.sBtnPrinter = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnDispensarTodas = new DevExpress.XtraEditors.SimpleButton();
			this.lblInfoCount = new System.Windows.Forms.Label();
			this.pControlLinSelect = new DevExpress.XtraEditors.PanelControl();
			this.lblInfoSelSituacion = new System.Windows.Forms.Label();
			this.label31 = new System.Windows.Forms.Label();
			this.lblInfoSelPMenor = new System.Windows.Forms.Label();
			this.label34 = new System.Windows.Forms.Label();
			this.lblInfoSel07 = new System.Windows.Forms.Label();
			this.lblInfoSel06 = new System.Windows.Forms.Label();
			this.lblInfoSel05 = new System.Windows.Forms.Label();
			this.lblInfoSel04 = new System.Windows.Forms.Label();
			this.lblInfoSel03 = new System.Windows.Forms.Label();
			this.lblInfoSel02 = new System.Windows.Forms.Label();
			this.lblInfoSel01 = new System.Windows.Forms.Label();
			this.lblInfoSel08 = new System.Windows.Forms.Label();
			this.PanelPropiedades = new System.Windows.Forms.Panel();
			this.xTabInfoPrescripcion = new DevExpress.XtraTab.XtraTabControl();
			this.xTabGeneral = new DevExpress.XtraTab.XtraTabPage();
			this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
			this.lblxVisadoIndicacion = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.lblxPVPFacturacionServidor = new System.Windows.Forms.Label();
			this.label39 = new System.Windows.Forms.Label();
			this.lblxPVPMenorServidor = new System.Windows.Forms.Label();
			this.label36 = new System.Windows.Forms.Label();
			this.lblxFRecogida = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.lblxFFinalizacion = new System.Windows.Forms.Label();
			this.label46 = new System.Windows.Forms.Label();
			this.lblxFRevision = new System.Windows.Forms.Label();
			this.label44 = new System.Windows.Forms.Label();
			this.lblxCampSan = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblxPGArticulo = new System.Windows.Forms.Label();
			this.lblInfoPG10 = new System.Windows.Forms.Label();
			this.lblxPGVisada = new System.Windows.Forms.Label();
			this.lblInfoPG09 = new System.Windows.Forms.Label();
			this.lblxDescVisado = new System.Windows.Forms.Label();
			this.lblInfoP04 = new System.Windows.Forms.Label();
			this.lblxPVPMenor = new System.Windows.Forms.Label();
			this.lblInfoP07 = new System.Windows.Forms.Label();
			this.lblxPVPFacturacion = new System.Windows.Forms.Label();
			this.lblInfoP06 = new System.Windows.Forms.Label();
			this.lblxDescRegimenReceta = new System.Windows.Forms.Label();
			this.lblInfoP05 = new System.Windows.Forms.Label();
			this.lblxDescTipoPrescripcion = new System.Windows.Forms.Label();
			this.lblInfoP03 = new System.Windows.Forms.Label();
			this.lblxDescIDPrescripcion = new System.Windows.Forms.Label();
			this.lblInfoP01 = new System.Windows.Forms.Label();
			this.xTabImportes = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl21 = new DevExpress.XtraEditors.PanelControl();
			this.lblxImpTotalPacienteTeo = new System.Windows.Forms.Label();
			this.lblImpTotalPacienteTeo = new System.Windows.Forms.Label();
			this.lblxImpSaldo = new System.Windows.Forms.Label();
			this.lblImpSaldo = new System.Windows.Forms.Label();
			this.lblxImpTope = new System.Windows.Forms.Label();
			this.lblImpTope = new System.Windows.Forms.Label();
			this.lblxImpTsi = new System.Windows.Forms.Label();
			this.lblImpTsi = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblImpTotalPacienteReal = new System.Windows.Forms.Label();
			this.lblxImpTotalPacienteReal = new System.Windows.Forms.Label();
			this.lblxImpTotalDispensado = new System.Windows.Forms.Label();
			this.lblImpTotalDisp = new System.Windows.Forms.Label();
			this.lblxImpTotalEntidad = new System.Windows.Forms.Label();
			this.lblImpTotalEntidad = new System.Windows.Forms.Label();
			this.xTabPreciosMenores = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl11 = new DevExpress.XtraEditors.PanelControl();
			this.lstBoxPPrecioMenor = new System.Windows.Forms.ListBox();
			this.xTabPrescripcion = new DevExpress.XtraTab.XtraTabPage();
			this.panelPropExt02 = new DevExpress.XtraEditors.PanelControl();
			this.lblxPFinanciado = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lblxPTipo = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblxPMaxDemanda = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblxPrescAport = new System.Windows.Forms.Label();
			this.label45 = new System.Windows.Forms.Label();
			this.lblxPrescImporte = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.lblxDescPRegimenReceta = new System.Windows.Forms.Label();
			this.lblInfoP13 = new System.Windows.Forms.Label();
			this.lblxDescPUnidadesPrescritas = new System.Windows.Forms.Label();
			this.lblInfoP12 = new System.Windows.Forms.Label();
			this.lblxDescPMedicamentoPrescrito = new System.Windows.Forms.Label();
			this.lblInfoP11 = new System.Windows.Forms.Label();
			this.lblxDescPIDPrescripcion = new System.Windows.Forms.Label();
			this.lblInfoP08 = new System.Windows.Forms.Label();
			this.xTabDispensacion = new DevExpress.XtraTab.XtraTabPage();
			this.panelPropExt03 = new DevExpress.XtraEditors.PanelControl();
			this.lblxDescDAportacion = new System.Windows.Forms.Label();
			this.lblInfoP19 = new System.Windows.Forms.Label();
			this.lblxDescDImporte = new System.Windows.Forms.Label();
			this.lblInfoP18 = new System.Windows.Forms.Label();
			this.lblxDescDRegimenReceta = new System.Windows.Forms.Label();
			this.lblInfoP17 = new System.Windows.Forms.Label();
			this.lblxDescDUnidadesDispensadas = new System.Windows.Forms.Label();
			this.lblInfoP16 = new System.Windows.Forms.Label();
			this.lblxDescDMedicamentoDispensado = new System.Windows.Forms.Label();
			this.lblInfoP15 = new System.Windows.Forms.Label();
			this.xTabErrores = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.sBtnCleanErrors = new DevExpress.XtraEditors.SimpleButton();
			this.panelErroresServicio = new DevExpress.XtraEditors.PanelControl();
			this.richTxtBoxErrores = new System.Windows.Forms.RichTextBox();
			this.lblInfoErroresServicio = new System.Windows.Forms.Label();
			this.xTabDiligencia = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
			this.memoEditObservaciones = new DevExpress.XtraEditors.MemoEdit();
			this.label16 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.comboBoxTipo = new System.Windows.Forms.ComboBox();
			this.comboBoxMotivo = new System.Windows.Forms.ComboBox();
			this.xTabMedico = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.lblxApellidosColegiado = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.lblxNombreColegiado = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.lblxNColegiado = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.xTabAdvertencias = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.richTextBoxAlertas = new System.Windows.Forms.RichTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.xTabCredito = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.lblxDescFechaCredito = new System.Windows.Forms.Label();
			this.lblInfoP02 = new System.Windows.Forms.Label();
			this.lblxTipoCredito = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.lblxFinanciacionCredito = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.lblxEnvasesCredito = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.lblxIdCredito = new System.Windows.Forms.Label();
			this.label32 = new System.Windows.Forms.Label();
			this.xTabUltimaDispensacion = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.lblxUDEsProd = new System.Windows.Forms.Label();
			this.label35 = new System.Windows.Forms.Label();
			this.lblxUDEsCI = new System.Windows.Forms.Label();
			this.label37 = new System.Windows.Forms.Label();
			this.lblxUDEstu = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.lblxUDPsico = new System.Windows.Forms.Label();
			this.label33 = new System.Windows.Forms.Label();
			this.lblxUDFinTrat = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.lblxUDIniTrat = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.lblxUDPVPMenor = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.lblxUDPVPFact = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.lblxUDTipo = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.lblxUDFinanciado = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.lblxUD_IDVDM = new System.Windows.Forms.Label();
			this.label40 = new System.Windows.Forms.Label();
			this.lblxUDProducto = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.xTabPaciente = new DevExpress.XtraTab.XtraTabPage();
			this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
			this.lblxPacPorcentaje = new System.Windows.Forms.Label();
			this.lblPacPorcentaje = new System.Windows.Forms.Label();
			this.lblxPacSaldoRestante = new System.Windows.Forms.Label();
			this.lblPacSaldoRestante = new System.Windows.Forms.Label();
			this.lblxPacTopeMensual = new System.Windows.Forms.Label();
			this.lblPacTopeMensual = new System.Windows.Forms.Label();
			this.lblxPacTsi = new System.Windows.Forms.Label();
			this.lblPacTsi = new System.Windows.Forms.Label();
			this.lblxPacFarmacia = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.lblxPacNSS = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.lblxPacNac = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.lblxPacDocumento = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lblxPacSexo = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblxPacNombre = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.lblxPacApell = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelControl12 = new DevExpress.XtraEditors.PanelControl();
			this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
			this.label20 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.comboBox1 = new System.Windows.Forms.ComboBox();
			this.comboBox2 = new System.Windows.Forms.ComboBox();
			this.bsMotivos = new System.Windows.Forms.BindingSource(this.components);
			this.TimerGridDelay = new System.Windows.Forms.Timer(this.components);
			this.bsPrescripcionesDispensables = new System.Windows.Forms.BindingSource(this.components);
			this.bsTipos = new System.Windows.Forms.BindingSource(this.components);
			this.timerRobotF5 = new System.Windows.Forms.Timer(this.components);
			this.ordenacion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
			((System.ComponentModel.ISupportInitialize)(this.PendientesMainSplitContainerControl)).BeginInit();
			this.PendientesMainSplitContainerControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditFirmar.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gControlCarga)).BeginInit();
			this.gControlCarga.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picBoxBarCode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PendientesSubSplitContainerControl)).BeginInit();
			this.PendientesSubSplitContainerControl.SuspendLayout();
			this.PanelGrid.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
			this.panelControl10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControlPendientes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewPrescPendientes)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pControlLinSelect)).BeginInit();
			this.pControlLinSelect.SuspendLayout();
			this.PanelPropiedades.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xTabInfoPrescripcion)).BeginInit();
			this.xTabInfoPrescripcion.SuspendLayout();
			this.xTabGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
			this.panelPropExt01.SuspendLayout();
			this.xTabImportes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl21)).BeginInit();
			this.panelControl21.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.xTabPreciosMenores.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl11)).BeginInit();
			this.panelControl11.SuspendLayout();
			this.xTabPrescripcion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelPropExt02)).BeginInit();
			this.panelPropExt02.SuspendLayout();
			this.xTabDispensacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
			this.panelPropExt03.SuspendLayout();
			this.xTabErrores.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelErroresServicio)).BeginInit();
			this.panelErroresServicio.SuspendLayout();
			this.xTabDiligencia.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
			this.panelControl8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
			this.panelControl9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEditObservaciones.Properties)).BeginInit();
			this.xTabMedico.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.xTabAdvertencias.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			this.xTabCredito.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			this.xTabUltimaDispensacion.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			this.xTabPaciente.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
			this.panelControl7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl12)).BeginInit();
			this.panelControl12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsMotivos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsPrescripcionesDispensables)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bsTipos)).BeginInit();
			this.SuspendLayout();
			this.gColEsUltimoCreditoCronico.Caption = "bandedGridColumn1";
			this.gColEsUltimoCreditoCronico.FieldName = "EsUltimoCreditoCronico";
			this.gColEsUltimoCreditoCronico.Name = "gColEsUltimoCreditoCronico";
			this.gColEsUltimoCreditoCronico.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
			//  
			// PendientesMainSplitContainerControl
			//  
			this.PendientesMainSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PendientesMainSplitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.PendientesMainSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.PendientesMainSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.PendientesMainSplitContainerControl.Name = "PendientesMainSplitContainerControl";
			this.PendientesMainSplitContainerControl.Panel1.Controls.Add(this.checkEditFirmar);
			this.PendientesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnClose);
			this.PendientesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnAdd);
			this.PendientesMainSplitContainerControl.Panel1.Controls.Add(this.sBtnLimpiarRP);
			this.PendientesMainSplitContainerControl.Panel1.Controls.Add(this.gControlCarga);
			this.PendientesMainSplitContainerControl.Panel1.Text = "splitContainerControl1_Panel1";
			this.PendientesMainSplitContainerControl.Panel2.Controls.Add(this.PendientesSubSplitContainerControl);
			this.PendientesMainSplitContainerControl.Panel2.Text = "splitContainerControl1_Panel2";
			this.PendientesMainSplitContainerControl.Size = new System.Drawing.Size(759, 439);
			this.PendientesMainSplitContainerControl.SplitterPosition = 170;
			this.PendientesMainSplitContainerControl.TabIndex = 2;
			this.PendientesMainSplitContainerControl.Text = "splitContainerControl1";
			//  
			// checkEditFirmar
			//  
			this.checkEditFirmar.Enabled = false;
			this.checkEditFirmar.Location = new System.Drawing.Point(14, 173);
			this.checkEditFirmar.Name = "checkEditFirmar";
			this.checkEditFirmar.Properties.Caption = "Firmar Dispensaciones";
			this.checkEditFirmar.Size = new System.Drawing.Size(137, 19);
			this.checkEditFirmar.TabIndex = 13;
			this.checkEditFirmar.ToolTip = "Incluye la firma del colegiado en el acto de dispensación";
			this.checkEditFirmar.Visible = false;
			//  
			// sBtnClose
			//  
			this.sBtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.sBtnClose.Appearance.Options.UseTextOptions = true;
			this.sBtnClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.sBtnClose.Image = global::qualeRex.Properties.Resources.x16Close;
			this.sBtnClose.Location = new System.Drawing.Point(3, 349);
			this.sBtnClose.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sBtnClose.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sBtnClose.Name = "sBtnClose";
			this.sBtnClose.Size = new System.Drawing.Size(155, 38);
			this.sBtnClose.TabIndex = 2;
			this.sBtnClose.Text = "&Cerrar la ventana";
			this.sBtnClose.ToolTip = "Cierra la ventana de receta electrónica";
			this.sBtnClose.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
			//  
			// sBtnAdd
			//  
			this.sBtnAdd.Image = global::qualeRex.Properties.Resources.x16DataDown;
			this.sBtnAdd.Location = new System.Drawing.Point(3, 47);
			this.sBtnAdd.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sBtnAdd.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sBtnAdd.Name = "sBtnAdd";
			this.sBtnAdd.Size = new System.Drawing.Size(155, 38);
			this.sBtnAdd.TabIndex = 0;
			this.sBtnAdd.Text = "So&licitar Prescripciones";
			this.sBtnAdd.ToolTip = "Solicitar la prescripciones pendientes de dispensación del paciente actual";
			this.sBtnAdd.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnAdd.Click += new System.EventHandler(this.sBtnAdd_Click);
			//  
			// sBtnLimpiarRP
			//  
			this.sBtnLimpiarRP.Image = global::qualeRex.Properties.Resources.x16RestarScreen;
			this.sBtnLimpiarRP.Location = new System.Drawing.Point(3, 3);
			this.sBtnLimpiarRP.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sBtnLimpiarRP.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sBtnLimpiarRP.Name = "sBtnLimpiarRP";
			this.sBtnLimpiarRP.Size = new System.Drawing.Size(155, 38);
			this.sBtnLimpiarRP.TabIndex = 1;
			this.sBtnLimpiarRP.Text = "&Reiniciar la pantalla";
			this.sBtnLimpiarRP.ToolTip = "Limpia los datos actuales en la ventana";
			this.sBtnLimpiarRP.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnLimpiarRP.Click += new System.EventHandler(this.sBtnLimpiarRP_Click);
			//  
			// gControlCarga
			//  
			this.gControlCarga.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gControlCarga.Appearance.Options.UseFont = true;
			this.gControlCarga.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gControlCarga.AppearanceCaption.Options.UseFont = true;
			this.gControlCarga.Controls.Add(this.lblInfo04);
			this.gControlCarga.Controls.Add(this.txtBoxLectorCarga);
			this.gControlCarga.Controls.Add(this.picBoxBarCode);
			this.gControlCarga.Location = new System.Drawing.Point(3, 94);
			this.gControlCarga.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.gControlCarga.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gControlCarga.Name = "gControlCarga";
			this.gControlCarga.Size = new System.Drawing.Size(155, 64);
			this.gControlCarga.TabIndex = 0;
			//  
			// lblInfo04
			//  
			this.lblInfo04.AutoSize = true;
			this.lblInfo04.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo04.Location = new System.Drawing.Point(11, 15);
			this.lblInfo04.Name = "lblInfo04";
			this.lblInfo04.Size = new System.Drawing.Size(127, 13);
			this.lblInfo04.TabIndex = 0;
			this.lblInfo04.Text = "Cargar Medicamen&to:";
			//  
			// txtBoxLectorCarga
			//  
			this.txtBoxLectorCarga.AutoSelectOnFocus = true;
			this.txtBoxLectorCarga.CharsToEnsure = 10;
			this.txtBoxLectorCarga.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
			this.txtBoxLectorCarga.Location = new System.Drawing.Point(13, 35);
			this.txtBoxLectorCarga.Name = "txtBoxLectorCarga";
			this.txtBoxLectorCarga.ScannerRetard = 150;
			this.txtBoxLectorCarga.Size = new System.Drawing.Size(115, 20);
			this.txtBoxLectorCarga.TabIndex = 1;
			this.txtBoxLectorCarga.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLectorCarga_KeyDown);
			this.txtBoxLectorCarga.OnReadedFromScanner += new System.EventHandler(this.txtBoxLectorCarga_OnReadedFromScanner);
			//  
			// picBoxBarCode
			//  
			this.picBoxBarCode.Image = global::qualeRex.Properties.Resources.x16BarCode;
			this.picBoxBarCode.Location = new System.Drawing.Point(134, 35);
			this.picBoxBarCode.Name = "picBoxBarCode";
			this.picBoxBarCode.Size = new System.Drawing.Size(16, 16);
			this.picBoxBarCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picBoxBarCode.TabIndex = 2;
			this.picBoxBarCode.TabStop = false;
			//  
			// PendientesSubSplitContainerControl
			//  
			this.PendientesSubSplitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PendientesSubSplitContainerControl.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.PendientesSubSplitContainerControl.Horizontal = false;
			this.PendientesSubSplitContainerControl.Location = new System.Drawing.Point(0, 0);
			this.PendientesSubSplitContainerControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.PendientesSubSplitContainerControl.LookAndFeel.UseDefaultLookAndFeel = false;
			this.PendientesSubSplitContainerControl.Name = "PendientesSubSplitContainerControl";
			this.PendientesSubSplitContainerControl.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.PendientesSubSplitContainerControl.Panel1.Controls.Add(this.PanelGrid);
			this.PendientesSubSplitContainerControl.Panel1.Text = "splitContainerControl2_Panel1";
			this.PendientesSubSplitContainerControl.Panel2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.PendientesSubSplitContainerControl.Panel2.Controls.Add(this.PanelPropiedades);
			this.PendientesSubSplitContainerControl.Panel2.Text = "splitContainerControl2_Panel2";
			this.PendientesSubSplitContainerControl.Size = new System.Drawing.Size(579, 433);
			this.PendientesSubSplitContainerControl.SplitterPosition = 200;
			this.PendientesSubSplitContainerControl.TabIndex = 0;
			this.PendientesSubSplitContainerControl.Text = "splitContainerControl2";
			//  
			// PanelGrid
			//  
			this.PanelGrid.Controls.Add(this.sBtnDispensacionesPrescripcion);
			this.PanelGrid.Controls.Add(this.panelControl10);
			this.PanelGrid.Controls.Add(this.fRobot);
			this.PanelGrid.Controls.Add(this.sbtnPDF);
			this.PanelGrid.Controls.Add(this.sbtnHTA);
			this.PanelGrid.Controls.Add(this.sbtExtendedInfo);
			this.PanelGrid.Controls.Add(this.sBtnShowHideActions);
			this.PanelGrid.Controls.Add(this.sBtnShowHideProperties);
			this.PanelGrid.Controls.Add(this.gridControlPendientes);
			this.PanelGrid.Controls.Add(this.sBtnPrinter);
			this.PanelGrid.Controls.Add(this.sBtnDispensarTodas);
			this.PanelGrid.Controls.Add(this.lblInfoCount);
			this.PanelGrid.Controls.Add(this.pControlLinSelect);
			this.PanelGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelGrid.Location = new System.Drawing.Point(0, 0);
			this.PanelGrid.Name = "PanelGrid";
			this.PanelGrid.Size = new System.Drawing.Size(579, 229);
			this.PanelGrid.TabIndex = 15;
			//  
			// sBtnDispensacionesPrescripcion
			//  
			this.sBtnDispensacionesPrescripcion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sBtnDispensacionesPrescripcion.Image = global::qualeRex.Properties.Resources.x16DataDown;
			this.sBtnDispensacionesPrescripcion.Location = new System.Drawing.Point(551, 109);
			this.sBtnDispensacionesPrescripcion.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sBtnDispensacionesPrescripcion.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sBtnDispensacionesPrescripcion.Name = "sBtnDispensacionesPrescripcion";
			this.sBtnDispensacionesPrescripcion.Size = new System.Drawing.Size(25, 25);
			this.sBtnDispensacionesPrescripcion.TabIndex = 13;
			this.sBtnDispensacionesPrescripcion.ToolTip = "Dispensaciones de la prescripción";
			this.sBtnDispensacionesPrescripcion.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnDispensacionesPrescripcion.Click += new System.EventHandler(this.sBtnDispensacionesPrescripcion_Click);
			//  
			// panelControl10
			//  
			this.panelControl10.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.panelControl10.Appearance.BackColor = System.Drawing.Color.Beige;
			this.panelControl10.Appearance.BorderColor = System.Drawing.Color.DarkGoldenrod;
			this.panelControl10.Appearance.Options.UseBackColor = true;
			this.panelControl10.Appearance.Options.UseBorderColor = true;
			this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.panelControl10.Controls.Add(this.lblTotalAPagar);
			this.panelControl10.Controls.Add(this.lblTotal);
			this.panelControl10.Location = new System.Drawing.Point(367, 198);
			this.panelControl10.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.panelControl10.LookAndFeel.UseDefaultLookAndFeel = false;
			this.panelControl10.Name = "panelControl10";
			this.panelControl10.Size = new System.Drawing.Size(181, 28);
			this.panelControl10.TabIndex = 8;
			//  
			// lblTotalAPagar
			//  
			this.lblTotalAPagar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.lblTotalAPagar.AutoSize = true;
			this.lblTotalAPagar.BackColor = System.Drawing.Color.Transparent;
			this.lblTotalAPagar.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotalAPagar.ForeColor = System.Drawing.Color.Maroon;
			this.lblTotalAPagar.Location = new System.Drawing.Point(116, 6);
			this.lblTotalAPagar.Name = "lblTotalAPagar";
			this.lblTotalAPagar.Size = new System.Drawing.Size(26, 16);
			this.lblTotalAPagar.TabIndex = 29;
			this.lblTotalAPagar.Text = "---";
			//  
			// lblTotal
			//  
			this.lblTotal.AutoSize = true;
			this.lblTotal.BackColor = System.Drawing.Color.Transparent;
			this.lblTotal.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTotal.Location = new System.Drawing.Point(7, 6);
			this.lblTotal.Name = "lblTotal";
			this.lblTotal.Size = new System.Drawing.Size(101, 16);
			this.lblTotal.TabIndex = 28;
			this.lblTotal.Text = "Total A Pagar:";
			//  
			// fRobot
			//  
			this.fRobot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.fRobot.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.fRobot.ForeColor = System.Drawing.SystemColors.ButtonShadow;
			this.fRobot.Image = (System.Drawing.Image)(resources.GetObject("fRobot.Image"));
			this.fRobot.Location = new System.Drawing.Point(551, 80);
			this.fRobot.Name = "fRobot";
			this.fRobot.Size = new System.Drawing.Size(25, 23);
			this.fRobot.TabIndex = 12;
			this.fRobot.TimerInterval = 1000;
			this.fRobot.UnEnvasePorOrden = true;
			this.fRobot.UseVisualStyleBackColor = true;
			this.fRobot.VisibleChanged += new System.EventHandler(this.fRobot_VisibleChanged);
			this.fRobot.EstadoActualizado += new eRGenComponents.Robot.FarmaRobot.EstadoActualizadoEventHandler(this.fRobot_EstadoActualizado);
			this.fRobot.Click += new System.EventHandler(this.fRobot_Click);
			this.fRobot.RobotEncontrado += new System.EventHandler(this.fRobot_RobotEncontrado);
			//  
			// sbtnPDF
			//  
			this.sbtnPDF.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sbtnPDF.Image = global::qualeRex.Properties.Resources.Detail;
			this.sbtnPDF.Location = new System.Drawing.Point(551, 48);
			this.sbtnPDF.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sbtnPDF.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sbtnPDF.Name = "sbtnPDF";
			this.sbtnPDF.Size = new System.Drawing.Size(25, 25);
			this.sbtnPDF.TabIndex = 11;
			this.sbtnPDF.ToolTip = "Imprimir Plantilla Cupones Precinto";
			this.sbtnPDF.Click += new System.EventHandler(this.sbtnPDF_Click);
			//  
			// sbtnHTA
			//  
			this.sbtnHTA.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sbtnHTA.Image = global::qualeRex.Properties.Resources.index1;
			this.sbtnHTA.Location = new System.Drawing.Point(551, 140);
			this.sbtnHTA.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sbtnHTA.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sbtnHTA.Name = "sbtnHTA";
			this.sbtnHTA.Size = new System.Drawing.Size(25, 25);
			this.sbtnHTA.TabIndex = 14;
			this.sbtnHTA.ToolTip = "Consultar Hoja de Tratamiento Activo";
			this.sbtnHTA.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sbtnHTA.Click += new System.EventHandler(this.sbtnHTA_Click);
			//  
			// sbtExtendedInfo
			//  
			this.sbtExtendedInfo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.sbtExtendedInfo.Image = global::qualeRex.Properties.Resources.x16more_info;
			this.sbtExtendedInfo.Location = new System.Drawing.Point(551, 171);
			this.sbtExtendedInfo.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sbtExtendedInfo.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sbtExtendedInfo.Name = "sbtExtendedInfo";
			this.sbtExtendedInfo.Size = new System.Drawing.Size(25, 25);
			this.sbtExtendedInfo.TabIndex = 15;
			this.sbtExtendedInfo.ToolTip = "Obtener información adicional de la prescripción que tiene el foco";
			this.sbtExtendedInfo.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sbtExtendedInfo.Visible = false;
			this.sbtExtendedInfo.Click += new System.EventHandler(this.sbtExtendedInfo_Click);
			//  
			// sBtnShowHideActions
			//  
			this.sBtnShowHideActions.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.sBtnShowHideActions.Image = global::qualeRex.Properties.Resources.x16NavLeft;
			this.sBtnShowHideActions.Location = new System.Drawing.Point(3, 201);
			this.sBtnShowHideActions.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.sBtnShowHideActions.LookAndFeel.UseDefaultLookAndFeel = false;
			this.sBtnShowHideActions.Name = "sBtnShowHideActions";
			this.sBtnShowHideActions.Size = new System.Drawing.Size(25, 25);
			this.sBtnShowHideActions.TabIndex = 0;
			this.sBtnShowHideActions.Tag = "0";
			this.sBtnShowHideActions.ToolTip = "Ocultar Panel Lateral";
			this.sBtnShowHideActions.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnShowHideActions.Click += new System.EventHandler(this.sBtnShowHideActions_Click);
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
			this.sBtnShowHideProperties.TabIndex = 2;
			this.sBtnShowHideProperties.Tag = "0";
			this.sBtnShowHideProperties.ToolTip = "Ocultar Panel de Detalles";
			this.sBtnShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
			this.sBtnShowHideProperties.Click += new System.EventHandler(this.sBtnShowHideProperties_Click);
			//  
			// gridControlPendientes
			//  
			this.gridControlPendientes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.gridControlPendientes.DataMember = "TPrescripciones";
			this.gridControlPendientes.Location = new System.Drawing.Point(3, 3);
			this.gridControlPendientes.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
			this.gridControlPendientes.LookAndFeel.UseDefaultLookAndFeel = false;
			this.gridControlPendientes.MainView = this.gViewPrescPendientes;
			this.gridControlPendientes.Name = "gridControlPendientes";
			this.gridControlPendientes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1,
            this.repositoryItemPictureEdit2,
            this.repositoryItemPictureEdit3,
            this.repositoryItemPictureEdit4});
			this.gridControlPendientes.Size = new System.Drawing.Size(545, 159);
			this.gridControlPendientes.TabIndex = 30;
			this.gridControlPendientes.ToolTipController = this.toolTipController1;
			this.gridControlPendientes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPrescPendientes});
			this.gridControlPendientes.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlPendientes_EditorKeyDown);
			this.gridControlPendientes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlPendientes_KeyDown);
			//  
			// gViewPrescPendientes
			//  
			this.gViewPrescPendientes.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewPrescPendientes.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewPrescPendientes.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewPrescPendientes.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.gViewPrescPendientes.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewPrescPendientes.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.gViewPrescPendientes.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
			this.gViewPrescPendientes.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.gViewPrescPendientes.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewPrescPendientes.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.HideSelectionRow.Options.UseFont = true;
			this.gViewPrescPendientes.Appearance.HideSelectionRow.Options.UseForeColor = true;
			this.gViewPrescPendientes.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewPrescPendientes.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
			this.gViewPrescPendientes.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
			this.gViewPrescPendientes.Appearance.Row.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.Row.Options.UseFont = true;
			this.gViewPrescPendientes.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
			this.gViewPrescPendientes.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
			this.gViewPrescPendientes.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
			this.gViewPrescPendientes.Appearance.SelectedRow.Options.UseBackColor = true;
			this.gViewPrescPendientes.Appearance.SelectedRow.Options.UseFont = true;
			this.gViewPrescPendientes.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand7,
            this.gridBand1,
            this.gridBand2,
            this.gridBand3});
			this.gViewPrescPendientes.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gColIdPrescripcion,
            this.gColCodigoPrescrito,
            this.gColDescripcionPrescrito,
            this.gColUnidadesPrescrito,
            this.gColIdGrupoGenPrescrito,
            this.gColStockPrescrito,
            this.gColCaducidadPrescrito,
            this.gColPVPPrescrito,
            this.gColCodigoDispensado,
            this.gColDescripcionDispensado,
            this.gColUnidadesDispensado,
            this.gColIdGrupoGenDispensado,
            this.gColStockDispensado,
            this.gColCaducidadDispensado,
            this.gColPVPDispensado,
            this.gColCodigoGrupo,
            this.gColMarcas,
            this.gColIsReadyForDispensing,
            this.gColOrderColumn,
            this.gColIconosTipoReceta,
            this.gColIconosPresc,
            this.gColIconosCred,
            this.gColIconos,
            this.gColFecha,
            this.gColEsUltimoCreditoCronico,
            this.gcolFechaInicioTratamiento,
            this.gColFechaProximaRecogida,
            this.ordenacion});
			styleFormatCondition1.Appearance.BackColor = System.Drawing.Color.SeaShell;
			styleFormatCondition1.Appearance.BackColor2 = System.Drawing.Color.Bisque;
			styleFormatCondition1.Appearance.Options.UseBackColor = true;
			styleFormatCondition1.ApplyToRow = true;
			styleFormatCondition1.Column = this.gColEsUltimoCreditoCronico;
			styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			styleFormatCondition1.Value1 = true;
			this.gViewPrescPendientes.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition1});
			this.gViewPrescPendientes.GridControl = this.gridControlPendientes;
			this.gViewPrescPendientes.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gViewPrescPendientes.Name = "gViewPrescPendientes";
			this.gViewPrescPendientes.OptionsBehavior.AllowIncrementalSearch = true;
			this.gViewPrescPendientes.OptionsCustomization.AllowColumnMoving = false;
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
		}
	}
}
