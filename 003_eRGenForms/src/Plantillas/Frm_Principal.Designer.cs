using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.EnterpriseServices;

using valsaVia;
using eRGenComponents;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace eRGenForms.Plantillas
{
	public partial class Frm_Principal : System.Windows.Forms.Form
	{
        /// <summary>
        /// Grid DataMember strings must match the TableName values set here, or the grids bind
        /// nothing; KeyPreview sends keys to Frm_Principal_KeyDown first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frm_Principal));
            this.BarraMenu = new System.Windows.Forms.ToolStrip();
            this.MenuPrincipal = new System.Windows.Forms.ToolStripDropDownButton();
            this.MItemTextPrescripcion = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemImprimirPresc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirPreparadas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemImprimirNOPreparadas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemPendientes = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemPreparar = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDesPreparar = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemSeparatorPendientes = new System.Windows.Forms.ToolStripSeparator();
            this.MItemCotejo = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDispensarTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDispensarSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextDispensacion = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator03 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemImprimirDisp = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDImprimirTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemDImprimirSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemAnularTodas = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemAnularSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextRegistro = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator04 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemHabilitarDetalle = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemEvitarCierre = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemLimpiarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemCopiarTextoSelecc = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemCopiarTodoTexto = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemGuardarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextOpciones = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemImpresora = new System.Windows.Forms.ToolStripMenuItem();
            this.MItemTextVentana = new System.Windows.Forms.ToolStripTextBox();
            this.MItemSeparator05 = new System.Windows.Forms.ToolStripSeparator();
            this.MItemClose = new System.Windows.Forms.ToolStripMenuItem();
            this.Separador01 = new System.Windows.Forms.ToolStripSeparator();
            this.tSLblInfo01 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc01 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tSLblInfo02 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc02 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblInfo03 = new System.Windows.Forms.ToolStripLabel();
            this.tSLblDesc03 = new System.Windows.Forms.ToolStripLabel();
            this.tSBtnDetallePaciente = new System.Windows.Forms.ToolStripButton();
            this.BarraStatus = new System.Windows.Forms.StatusStrip();
            this.StatusLabel01 = new System.Windows.Forms.ToolStripStatusLabel();
            this.xTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xTPagePendientes = new DevExpress.XtraTab.XtraTabPage();
            this.PanelGrid = new System.Windows.Forms.Panel();
            this.sBtnShowHideProperties = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlPendientes = new DevExpress.XtraGrid.GridControl();
            this.DSReceta = new System.Data.DataSet();
            this.dTPrescripciones = new System.Data.DataTable();
            this.dColIdPrescripcion = new System.Data.DataColumn();
            this.dColCodigoPrescrito = new System.Data.DataColumn();
            this.dColDescripcionPrescrito = new System.Data.DataColumn();
            this.dColUnidadesPrescrito = new System.Data.DataColumn();
            this.dColIdGrupoGenPrescrito = new System.Data.DataColumn();
            this.dColStockPrescrito = new System.Data.DataColumn();
            this.dColCaducidadPrescrito = new System.Data.DataColumn();
            this.dColPVPPrescrito = new System.Data.DataColumn();
            this.dColCodigoDispensado = new System.Data.DataColumn();
            this.dColDescripcionDispensado = new System.Data.DataColumn();
            this.dColUnidadesDispensado = new System.Data.DataColumn();
            this.dColIdGrupoGenDispensado = new System.Data.DataColumn();
            this.dColStockDispensado = new System.Data.DataColumn();
            this.dColCaducidadDispensado = new System.Data.DataColumn();
            this.dColPVPDispensado = new System.Data.DataColumn();
            this.dColEsPrincipioActivo = new System.Data.DataColumn();
            this.dColEsFormulaMagistral = new System.Data.DataColumn();
            this.dColMarcas = new System.Data.DataColumn();
            this.dColCodigoGrupo = new System.Data.DataColumn();
            this.dColIsRowReady = new System.Data.DataColumn();
            this.dTDispensaciones = new System.Data.DataTable();
            this.dColDIDPrescripcion = new System.Data.DataColumn();
            this.dColDCodigoGrupo = new System.Data.DataColumn();
            this.dColDCodigoPrescrito = new System.Data.DataColumn();
            this.dColDDescripcionPrescrito = new System.Data.DataColumn();
            this.dColDUnidadesPrescrito = new System.Data.DataColumn();
            this.dColDCodigoDispensado = new System.Data.DataColumn();
            this.dColDDescripcionDispensado = new System.Data.DataColumn();
            this.dColDUnidadesDispensado = new System.Data.DataColumn();
            this.dColDIsRowReady = new System.Data.DataColumn();
            this.dTVentasRealizadas = new System.Data.DataTable();
            this.dColVIdPrescripcion = new System.Data.DataColumn();
            this.dColVImporte = new System.Data.DataColumn();
            this.dColVAportacion = new System.Data.DataColumn();
            this.dColVRegimen = new System.Data.DataColumn();
            this.dColVCodigoGrupo = new System.Data.DataColumn();
            this.dColVCodigoPrescrito = new System.Data.DataColumn();
            this.dColVCodigoDispensado = new System.Data.DataColumn();
            this.dColVDescPrescrito = new System.Data.DataColumn();
            this.dColVDescDispensado = new System.Data.DataColumn();
            this.dColVUnidadesPrescrito = new System.Data.DataColumn();
            this.dColVUnidadesDispensado = new System.Data.DataColumn();
            this.dColVFechaHora = new System.Data.DataColumn();
            this.dColVAux1 = new System.Data.DataColumn();
            this.dColVAux2 = new System.Data.DataColumn();
            this.gViewPrescPendientes = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColIsRowReady = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColCodigoPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDescripcionPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColUnidadesPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColCodigoDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDescripcionDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColUnidadesDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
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
            this.gColEsPrincipioActivo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColEsFormulaMagistral = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColCodigoGrupo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.sBtnPrinter = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfoCount = new System.Windows.Forms.Label();
            this.sBtnDetail = new DevExpress.XtraEditors.SimpleButton();
            this.pControlLinSelect = new DevExpress.XtraEditors.PanelControl();
            this.lblInfoSel08 = new System.Windows.Forms.Label();
            this.lblInfoSel07 = new System.Windows.Forms.Label();
            this.lblInfoSel06 = new System.Windows.Forms.Label();
            this.lblInfoSel05 = new System.Windows.Forms.Label();
            this.lblInfoSel04 = new System.Windows.Forms.Label();
            this.lblInfoSel03 = new System.Windows.Forms.Label();
            this.lblInfoSel02 = new System.Windows.Forms.Label();
            this.lblInfoSel01 = new System.Windows.Forms.Label();
            this.sBtnDispensarTodas = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDispSeleccion = new DevExpress.XtraEditors.SimpleButton();
            this.PanelPropiedades = new System.Windows.Forms.Panel();
            this.xTabControlInfoExt = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfoExt01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt01 = new DevExpress.XtraEditors.PanelControl();
            this.xTabInfoExt02 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt02 = new DevExpress.XtraEditors.PanelControl();
            this.xTabInfoExt03 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExt03 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.gControlCarga = new DevExpress.XtraEditors.GroupControl();
            this.txtBoxLectorCarga = new eRGenComponents.TextBoxLector();
            this.picBoxBarCode = new System.Windows.Forms.PictureBox();
            this.lblInfoP002 = new System.Windows.Forms.Label();
            this.gControlPrescripciones = new DevExpress.XtraEditors.GroupControl();
            this.txtBoxLector01 = new eRGenComponents.TextBoxLector();
            this.sBtnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxPCodigos = new DevExpress.XtraEditors.ListBoxControl();
            this.sBtnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfoP001 = new System.Windows.Forms.Label();
            this.sBtnLimpiarRP = new DevExpress.XtraEditors.SimpleButton();
            this.xTPageDispensadas = new DevExpress.XtraTab.XtraTabPage();
            this.PanelPropiedadesDisp = new System.Windows.Forms.Panel();
            this.xTabControlExtD = new DevExpress.XtraTab.XtraTabControl();
            this.xTabInfoExtD01 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExtD01 = new DevExpress.XtraEditors.PanelControl();
            this.xTabInfoExtD02 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExtD02 = new DevExpress.XtraEditors.PanelControl();
            this.xTabInfoExtD03 = new DevExpress.XtraTab.XtraTabPage();
            this.panelPropExtD03 = new DevExpress.XtraEditors.PanelControl();
            this.PanelGridDisp = new System.Windows.Forms.Panel();
            this.sBtnShowHideDispProperties = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAnularSeleccion = new DevExpress.XtraEditors.SimpleButton();
            this.gridControlDispensadas = new DevExpress.XtraGrid.GridControl();
            this.gViewPrescDispensadas = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.gridBand4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColDIsRowReady = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColDCodigoPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDDescripcionPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDUnidadesPrescrito = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColDCodigoDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDDescripcionDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDUnidadesDispensado = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gridBand8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.gColDMarcas = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDIdPrescripcion = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.gColDCodigoGrupo = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.sBtnPrinterD = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnAnularTodas = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDetailD = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCloseD = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLimpiarRD = new DevExpress.XtraEditors.SimpleButton();
            this.gControlPrescDisp = new DevExpress.XtraEditors.GroupControl();
            this.txtBoxLector02 = new eRGenComponents.TextBoxLector();
            this.sBtnRefreshD = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnDeleteD = new DevExpress.XtraEditors.SimpleButton();
            this.listBoxDCodigos = new DevExpress.XtraEditors.ListBoxControl();
            this.sBtnAddD = new DevExpress.XtraEditors.SimpleButton();
            this.lblInfoD001 = new System.Windows.Forms.Label();
            this.xTPageRegistro = new DevExpress.XtraTab.XtraTabPage();
            this.sBtnRegGuardar = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegCopyAll = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegCopySel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnRegLimpiar = new DevExpress.XtraEditors.SimpleButton();
            this.chkEdNoClose = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdRegDetailed = new DevExpress.XtraEditors.CheckEdit();
            this.PanelRegistro = new DevExpress.XtraEditors.PanelControl();
            this.richTxtBoxRegistro = new System.Windows.Forms.RichTextBox();
            this.cntxtMenuStripRegistro = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tSMenuItemLimpiarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.tSSeparator01 = new System.Windows.Forms.ToolStripSeparator();
            this.tSMenuItemCopiarSeleccionado = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMenuItemCopiarTodo = new System.Windows.Forms.ToolStripMenuItem();
            this.tSSeparator02 = new System.Windows.Forms.ToolStripSeparator();
            this.tSMenuItemGuardarRegistro = new System.Windows.Forms.ToolStripMenuItem();
            this.lblInfoR001 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.BarraMenu.SuspendLayout();
            this.BarraStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).BeginInit();
            this.xTabControl.SuspendLayout();
            this.xTPagePendientes.SuspendLayout();
            this.PanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPendientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSReceta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTPrescripciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTDispensaciones)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTVentasRealizadas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescPendientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pControlLinSelect)).BeginInit();
            this.pControlLinSelect.SuspendLayout();
            this.PanelPropiedades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoExt)).BeginInit();
            this.xTabControlInfoExt.SuspendLayout();
            this.xTabInfoExt01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).BeginInit();
            this.xTabInfoExt02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt02)).BeginInit();
            this.xTabInfoExt03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlCarga)).BeginInit();
            this.gControlCarga.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBarCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlPrescripciones)).BeginInit();
            this.gControlPrescripciones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxPCodigos)).BeginInit();
            this.xTPageDispensadas.SuspendLayout();
            this.PanelPropiedadesDisp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlExtD)).BeginInit();
            this.xTabControlExtD.SuspendLayout();
            this.xTabInfoExtD01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD01)).BeginInit();
            this.xTabInfoExtD02.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD02)).BeginInit();
            this.xTabInfoExtD03.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD03)).BeginInit();
            this.PanelGridDisp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDispensadas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescDispensadas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlPrescDisp)).BeginInit();
            this.gControlPrescDisp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDCodigos)).BeginInit();
            this.xTPageRegistro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdNoClose.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdRegDetailed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelRegistro)).BeginInit();
            this.PanelRegistro.SuspendLayout();
            this.cntxtMenuStripRegistro.SuspendLayout();
            this.SuspendLayout();
            // 
            // BarraMenu
            // 
            this.BarraMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuPrincipal,
            this.Separador01,
            this.tSLblInfo01,
            this.tSLblDesc01,
            this.toolStripSeparator1,
            this.tSLblInfo02,
            this.tSLblDesc02,
            this.tSLblInfo03,
            this.tSLblDesc03,
            this.tSBtnDetallePaciente});
            this.BarraMenu.Location = new System.Drawing.Point(0, 0);
            this.BarraMenu.Name = "BarraMenu";
            this.BarraMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.BarraMenu.Size = new System.Drawing.Size(742, 25);
            this.BarraMenu.TabIndex = 0;
            // 
            // MenuPrincipal
            // 
            this.MenuPrincipal.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemTextPrescripcion,
            this.MItemSeparator01,
            this.MItemImprimirPresc,
            this.MItemPendientes,
            this.MItemDispensarTodas,
            this.MItemDispensarSelecc,
            this.MItemTextDispensacion,
            this.MItemSeparator03,
            this.MItemImprimirDisp,
            this.MItemAnularTodas,
            this.MItemAnularSelecc,
            this.MItemTextRegistro,
            this.MItemSeparator04,
            this.MItemHabilitarDetalle,
            this.MItemEvitarCierre,
            this.MItemLimpiarRegistro,
            this.MItemCopiarTextoSelecc,
            this.MItemCopiarTodoTexto,
            this.MItemGuardarRegistro,
            this.MItemTextOpciones,
            this.MItemSeparator02,
            this.MItemImpresora,
            this.MItemTextVentana,
            this.MItemSeparator05,
            this.MItemClose});
            this.MenuPrincipal.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Menu));
            this.MenuPrincipal.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.MenuPrincipal.Name = "MenuPrincipal";
            this.MenuPrincipal.Size = new System.Drawing.Size(80, 22);
            this.MenuPrincipal.Text = "&Opciones";
            this.MenuPrincipal.DropDownOpening += new System.EventHandler(this.MenuPrincipal_DropDownOpening);
            // 
            // MItemTextPrescripcion
            // 
            this.MItemTextPrescripcion.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextPrescripcion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextPrescripcion.Enabled = false;
            this.MItemTextPrescripcion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextPrescripcion.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextPrescripcion.Name = "MItemTextPrescripcion";
            this.MItemTextPrescripcion.Size = new System.Drawing.Size(100, 14);
            this.MItemTextPrescripcion.Text = "Prescripciones";
            // 
            // MItemSeparator01
            // 
            this.MItemSeparator01.Name = "MItemSeparator01";
            this.MItemSeparator01.Size = new System.Drawing.Size(212, 6);
            // 
            // MItemImprimirPresc
            // 
            this.MItemImprimirPresc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemImprimirTodas,
            this.MItemImprimirSelecc,
            this.MItemImprimirPreparadas,
            this.MItemImprimirNOPreparadas});
            this.MItemImprimirPresc.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Printer));
            this.MItemImprimirPresc.Name = "MItemImprimirPresc";
            this.MItemImprimirPresc.Size = new System.Drawing.Size(215, 22);
            this.MItemImprimirPresc.Text = "I&mprimir Prescripciones";
            // 
            // MItemImprimirTodas
            // 
            this.MItemImprimirTodas.Name = "MItemImprimirTodas";
            this.MItemImprimirTodas.Size = new System.Drawing.Size(185, 22);
            this.MItemImprimirTodas.Text = "Toda la &Lista";
            this.MItemImprimirTodas.Click += new System.EventHandler(this.MItemImprimirTodas_Click);
            // 
            // MItemImprimirSelecc
            // 
            this.MItemImprimirSelecc.Name = "MItemImprimirSelecc";
            this.MItemImprimirSelecc.Size = new System.Drawing.Size(185, 22);
            this.MItemImprimirSelecc.Text = "Líneas S&eleccionadas";
            this.MItemImprimirSelecc.Click += new System.EventHandler(this.MItemImprimirSelecc_Click);
            // 
            // MItemImprimirPreparadas
            // 
            this.MItemImprimirPreparadas.Name = "MItemImprimirPreparadas";
            this.MItemImprimirPreparadas.Size = new System.Drawing.Size(185, 22);
            this.MItemImprimirPreparadas.Text = "Líneas P&reparadas";
            this.MItemImprimirPreparadas.Click += new System.EventHandler(this.MItemImprimirPreparadas_Click);
            // 
            // MItemImprimirNOPreparadas
            // 
            this.MItemImprimirNOPreparadas.Name = "MItemImprimirNOPreparadas";
            this.MItemImprimirNOPreparadas.Size = new System.Drawing.Size(185, 22);
            this.MItemImprimirNOPreparadas.Text = "Líneas Si&n Preparar";
            this.MItemImprimirNOPreparadas.Click += new System.EventHandler(this.MItemImprimirNOPreparadas_Click);
            // 
            // MItemPendientes
            // 
            this.MItemPendientes.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemPreparar,
            this.MItemDesPreparar,
            this.MItemSeparatorPendientes,
            this.MItemCotejo});
            this.MItemPendientes.Name = "MItemPendientes";
            this.MItemPendientes.Size = new System.Drawing.Size(215, 22);
            this.MItemPendientes.Text = "Prescripciones &Pendientes";
            // 
            // MItemPreparar
            // 
            this.MItemPreparar.Name = "MItemPreparar";
            this.MItemPreparar.Size = new System.Drawing.Size(192, 22);
            this.MItemPreparar.Text = "Prepararlas &Todas";
            this.MItemPreparar.Click += new System.EventHandler(this.MItemPreparar_Click);
            // 
            // MItemDesPreparar
            // 
            this.MItemDesPreparar.Name = "MItemDesPreparar";
            this.MItemDesPreparar.Size = new System.Drawing.Size(192, 22);
            this.MItemDesPreparar.Text = "&Limpiarlas Todas";
            this.MItemDesPreparar.Click += new System.EventHandler(this.MItemDesPreparar_Click);
            // 
            // MItemSeparatorPendientes
            // 
            this.MItemSeparatorPendientes.Name = "MItemSeparatorPendientes";
            this.MItemSeparatorPendientes.Size = new System.Drawing.Size(189, 6);
            // 
            // MItemCotejo
            // 
            this.MItemCotejo.Name = "MItemCotejo";
            this.MItemCotejo.Size = new System.Drawing.Size(192, 22);
            this.MItemCotejo.Text = "C&otejar Prescripciones";
            this.MItemCotejo.Click += new System.EventHandler(this.MItemCotejo_Click);
            // 
            // MItemDispensarTodas
            // 
            this.MItemDispensarTodas.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.MItemDispensarTodas.Name = "MItemDispensarTodas";
            this.MItemDispensarTodas.Size = new System.Drawing.Size(215, 22);
            this.MItemDispensarTodas.Text = "&Dispensar Todas";
            this.MItemDispensarTodas.Click += new System.EventHandler(this.MItemDispensarTodas_Click);
            // 
            // MItemDispensarSelecc
            // 
            this.MItemDispensarSelecc.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.MItemDispensarSelecc.Name = "MItemDispensarSelecc";
            this.MItemDispensarSelecc.Size = new System.Drawing.Size(215, 22);
            this.MItemDispensarSelecc.Text = "Dispensar &Selección";
            this.MItemDispensarSelecc.Click += new System.EventHandler(this.MItemDispensarSelecc_Click);
            // 
            // MItemTextDispensacion
            // 
            this.MItemTextDispensacion.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextDispensacion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextDispensacion.Enabled = false;
            this.MItemTextDispensacion.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextDispensacion.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextDispensacion.Name = "MItemTextDispensacion";
            this.MItemTextDispensacion.Size = new System.Drawing.Size(100, 14);
            this.MItemTextDispensacion.Text = "Dispensaciones";
            // 
            // MItemSeparator03
            // 
            this.MItemSeparator03.Name = "MItemSeparator03";
            this.MItemSeparator03.Size = new System.Drawing.Size(212, 6);
            // 
            // MItemImprimirDisp
            // 
            this.MItemImprimirDisp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MItemDImprimirTodas,
            this.MItemDImprimirSelecc});
            this.MItemImprimirDisp.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Printer));
            this.MItemImprimirDisp.Name = "MItemImprimirDisp";
            this.MItemImprimirDisp.Size = new System.Drawing.Size(215, 22);
            this.MItemImprimirDisp.Text = "I&mprimir Dispensaciones";
            // 
            // MItemDImprimirTodas
            // 
            this.MItemDImprimirTodas.Name = "MItemDImprimirTodas";
            this.MItemDImprimirTodas.Size = new System.Drawing.Size(185, 22);
            this.MItemDImprimirTodas.Text = "Toda la &Lista";
            this.MItemDImprimirTodas.Click += new System.EventHandler(this.MItemDImprimirTodas_Click);
            // 
            // MItemDImprimirSelecc
            // 
            this.MItemDImprimirSelecc.Name = "MItemDImprimirSelecc";
            this.MItemDImprimirSelecc.Size = new System.Drawing.Size(185, 22);
            this.MItemDImprimirSelecc.Text = "Líneas S&eleccionadas";
            this.MItemDImprimirSelecc.Click += new System.EventHandler(this.MItemDImprimirSelecc_Click);
            // 
            // MItemAnularTodas
            // 
            this.MItemAnularTodas.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.MItemAnularTodas.Name = "MItemAnularTodas";
            this.MItemAnularTodas.Size = new System.Drawing.Size(215, 22);
            this.MItemAnularTodas.Text = "A&nular Todas";
            this.MItemAnularTodas.Click += new System.EventHandler(this.MItemAnularDisp_Click);
            // 
            // MItemAnularSelecc
            // 
            this.MItemAnularSelecc.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.MItemAnularSelecc.Name = "MItemAnularSelecc";
            this.MItemAnularSelecc.Size = new System.Drawing.Size(215, 22);
            this.MItemAnularSelecc.Text = "Anular &Selección";
            this.MItemAnularSelecc.Click += new System.EventHandler(this.MItemAnularSelecc_Click);
            // 
            // MItemTextRegistro
            // 
            this.MItemTextRegistro.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextRegistro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextRegistro.Enabled = false;
            this.MItemTextRegistro.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextRegistro.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextRegistro.Name = "MItemTextRegistro";
            this.MItemTextRegistro.Size = new System.Drawing.Size(100, 14);
            this.MItemTextRegistro.Text = "Registro";
            // 
            // MItemSeparator04
            // 
            this.MItemSeparator04.Name = "MItemSeparator04";
            this.MItemSeparator04.Size = new System.Drawing.Size(212, 6);
            // 
            // MItemHabilitarDetalle
            // 
            this.MItemHabilitarDetalle.Name = "MItemHabilitarDetalle";
            this.MItemHabilitarDetalle.Size = new System.Drawing.Size(215, 22);
            this.MItemHabilitarDetalle.Text = "&Habilitar Registro Detallado";
            this.MItemHabilitarDetalle.Click += new System.EventHandler(this.MItemHabilitarDetalle_Click);
            // 
            // MItemEvitarCierre
            // 
            this.MItemEvitarCierre.Name = "MItemEvitarCierre";
            this.MItemEvitarCierre.Size = new System.Drawing.Size(215, 22);
            this.MItemEvitarCierre.Text = "&Evitar Cierre de la Ventana";
            this.MItemEvitarCierre.Click += new System.EventHandler(this.MItemEvitarCierre_Click);
            // 
            // MItemLimpiarRegistro
            // 
            this.MItemLimpiarRegistro.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Refresh));
            this.MItemLimpiarRegistro.Name = "MItemLimpiarRegistro";
            this.MItemLimpiarRegistro.Size = new System.Drawing.Size(215, 22);
            this.MItemLimpiarRegistro.Text = "&Limpiar Registro";
            this.MItemLimpiarRegistro.Click += new System.EventHandler(this.MItemLimpiarRegistro_Click);
            // 
            // MItemCopiarTextoSelecc
            // 
            this.MItemCopiarTextoSelecc.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.SelectedLines));
            this.MItemCopiarTextoSelecc.Name = "MItemCopiarTextoSelecc";
            this.MItemCopiarTextoSelecc.Size = new System.Drawing.Size(215, 22);
            this.MItemCopiarTextoSelecc.Text = "Copiar &Texto Seleccionado";
            this.MItemCopiarTextoSelecc.Click += new System.EventHandler(this.MItemCopiarTextoSelecc_Click);
            // 
            // MItemCopiarTodoTexto
            // 
            this.MItemCopiarTodoTexto.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.AllLines));
            this.MItemCopiarTodoTexto.Name = "MItemCopiarTodoTexto";
            this.MItemCopiarTodoTexto.Size = new System.Drawing.Size(215, 22);
            this.MItemCopiarTodoTexto.Text = "C&opiar Todo el Texto";
            this.MItemCopiarTodoTexto.Click += new System.EventHandler(this.MItemCopiarTodoTexto_Click);
            // 
            // MItemGuardarRegistro
            // 
            this.MItemGuardarRegistro.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Save));
            this.MItemGuardarRegistro.Name = "MItemGuardarRegistro";
            this.MItemGuardarRegistro.Size = new System.Drawing.Size(215, 22);
            this.MItemGuardarRegistro.Text = "&Guardar Registro";
            this.MItemGuardarRegistro.Click += new System.EventHandler(this.MItemGuardarRegistro_Click);
            // 
            // MItemTextOpciones
            // 
            this.MItemTextOpciones.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextOpciones.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextOpciones.Enabled = false;
            this.MItemTextOpciones.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextOpciones.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextOpciones.Name = "MItemTextOpciones";
            this.MItemTextOpciones.Size = new System.Drawing.Size(100, 14);
            this.MItemTextOpciones.Text = "Opciones";
            // 
            // MItemSeparator02
            // 
            this.MItemSeparator02.Name = "MItemSeparator02";
            this.MItemSeparator02.Size = new System.Drawing.Size(212, 6);
            // 
            // MItemImpresora
            // 
            this.MItemImpresora.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Printer));
            this.MItemImpresora.Name = "MItemImpresora";
            this.MItemImpresora.Size = new System.Drawing.Size(215, 22);
            this.MItemImpresora.Text = "&Impresora";
            // 
            // MItemTextVentana
            // 
            this.MItemTextVentana.BackColor = System.Drawing.SystemColors.Menu;
            this.MItemTextVentana.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MItemTextVentana.Enabled = false;
            this.MItemTextVentana.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MItemTextVentana.ForeColor = System.Drawing.Color.Teal;
            this.MItemTextVentana.Name = "MItemTextVentana";
            this.MItemTextVentana.Size = new System.Drawing.Size(100, 14);
            this.MItemTextVentana.Text = "Ventana";
            // 
            // MItemSeparator05
            // 
            this.MItemSeparator05.Name = "MItemSeparator05";
            this.MItemSeparator05.Size = new System.Drawing.Size(212, 6);
            // 
            // MItemClose
            // 
            this.MItemClose.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Exit));
            this.MItemClose.Name = "MItemClose";
            this.MItemClose.Size = new System.Drawing.Size(215, 22);
            this.MItemClose.Text = "&Cerrar";
            this.MItemClose.Click += new System.EventHandler(this.MItemClose_Click);
            // 
            // Separador01
            // 
            this.Separador01.Name = "Separador01";
            this.Separador01.Size = new System.Drawing.Size(6, 25);
            // 
            // tSLblInfo01
            // 
            this.tSLblInfo01.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo01.Name = "tSLblInfo01";
            this.tSLblInfo01.Size = new System.Drawing.Size(62, 22);
            this.tSLblInfo01.Text = "Farmacia:";
            // 
            // tSLblDesc01
            // 
            this.tSLblDesc01.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc01.Name = "tSLblDesc01";
            this.tSLblDesc01.Size = new System.Drawing.Size(MAXLENGTH_TICKET_DESCRIPTION, 22);
            this.tSLblDesc01.Text = "---";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tSLblInfo02
            // 
            this.tSLblInfo02.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo02.Name = "tSLblInfo02";
            this.tSLblInfo02.Size = new System.Drawing.Size(59, 22);
            this.tSLblInfo02.Text = "Paciente:";
            // 
            // tSLblDesc02
            // 
            this.tSLblDesc02.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc02.Name = "tSLblDesc02";
            this.tSLblDesc02.Size = new System.Drawing.Size(MAXLENGTH_TICKET_DESCRIPTION, 22);
            this.tSLblDesc02.Text = "---";
            // 
            // tSLblInfo03
            // 
            this.tSLblInfo03.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tSLblInfo03.Name = "tSLblInfo03";
            this.tSLblInfo03.Size = new System.Drawing.Size(60, 22);
            this.tSLblInfo03.Text = "Régimen:";
            // 
            // tSLblDesc03
            // 
            this.tSLblDesc03.ForeColor = System.Drawing.Color.Navy;
            this.tSLblDesc03.Name = "tSLblDesc03";
            this.tSLblDesc03.Size = new System.Drawing.Size(MAXLENGTH_TICKET_DESCRIPTION, 22);
            this.tSLblDesc03.Text = "---";
            // 
            // tSBtnDetallePaciente
            // 
            this.tSBtnDetallePaciente.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtnDetallePaciente.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Detail));
            this.tSBtnDetallePaciente.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tSBtnDetallePaciente.Name = "tSBtnDetallePaciente";
            this.tSBtnDetallePaciente.Size = new System.Drawing.Size(23, 22);
            this.tSBtnDetallePaciente.Click += new System.EventHandler(this.tSBtnDetallePaciente_Click);
            // 
            // BarraStatus
            // 
            this.BarraStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.StatusLabel01});
            this.BarraStatus.Location = new System.Drawing.Point(0, 464);
            this.BarraStatus.Name = "BarraStatus";
            this.BarraStatus.Size = new System.Drawing.Size(742, 22);
            this.BarraStatus.TabIndex = 1;
            // 
            // StatusLabel01
            // 
            this.StatusLabel01.Name = "StatusLabel01";
            this.StatusLabel01.Size = new System.Drawing.Size(0, 17);
            // 
            // xTabControl
            // 
            this.xTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControl.Appearance.Options.UseBackColor = true;
            this.xTabControl.Location = new System.Drawing.Point(6, 30);
            this.xTabControl.Name = "xTabControl";
            this.xTabControl.SelectedTabPage = this.xTPagePendientes;
            this.xTabControl.Size = new System.Drawing.Size(732, 433);
            this.xTabControl.TabIndex = 0;
            this.xTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTPagePendientes,
            this.xTPageDispensadas,
            this.xTPageRegistro});
            this.xTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabControl_SelectedPageChanged);
            // 
            // xTPagePendientes
            // 
            this.xTPagePendientes.Controls.Add(this.PanelGrid);
            this.xTPagePendientes.Controls.Add(this.PanelPropiedades);
            this.xTPagePendientes.Controls.Add(this.sBtnClose);
            this.xTPagePendientes.Controls.Add(this.gControlCarga);
            this.xTPagePendientes.Controls.Add(this.gControlPrescripciones);
            this.xTPagePendientes.Controls.Add(this.sBtnLimpiarRP);
            this.xTPagePendientes.Name = "xTPagePendientes";
            this.xTPagePendientes.Size = new System.Drawing.Size(726, 407);
            this.xTPagePendientes.Text = "Prescripciones &Pendientes";
            // 
            // PanelGrid
            // 
            this.PanelGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelGrid.Controls.Add(this.sBtnShowHideProperties);
            this.PanelGrid.Controls.Add(this.gridControlPendientes);
            this.PanelGrid.Controls.Add(this.sBtnPrinter);
            this.PanelGrid.Controls.Add(this.lblInfoCount);
            this.PanelGrid.Controls.Add(this.sBtnDetail);
            this.PanelGrid.Controls.Add(this.pControlLinSelect);
            this.PanelGrid.Controls.Add(this.sBtnDispensarTodas);
            this.PanelGrid.Controls.Add(this.sBtnDispSeleccion);
            this.PanelGrid.Location = new System.Drawing.Point(175, 11);
            this.PanelGrid.Name = "PanelGrid";
            this.PanelGrid.Size = new System.Drawing.Size(545, 198);
            this.PanelGrid.TabIndex = 13;
            // 
            // sBtnShowHideProperties
            // 
            this.sBtnShowHideProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnShowHideProperties.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnShowHideProperties.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.HideProperties));
            this.sBtnShowHideProperties.Location = new System.Drawing.Point(519, 112);
            this.sBtnShowHideProperties.Name = "sBtnShowHideProperties";
            this.sBtnShowHideProperties.Size = new System.Drawing.Size(25, 23);
            this.sBtnShowHideProperties.TabIndex = 14;
            this.sBtnShowHideProperties.Tag = "0";
            this.sBtnShowHideProperties.ToolTip = "Ocultar Propiedades de la Prescripción Seleccionada";
            this.sBtnShowHideProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnShowHideProperties.Click += new System.EventHandler(this.sBtnShowHideProperties_Click);
            // 
            // gridControlPendientes
            // 
            this.gridControlPendientes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlPendientes.DataMember = "TPrescripciones";
            this.gridControlPendientes.DataSource = this.DSReceta;
            // 
            // gridControlPendientes.EmbeddedNavigator
            // 
            this.gridControlPendientes.EmbeddedNavigator.Name = "";
            this.gridControlPendientes.Location = new System.Drawing.Point(1, 1);
            this.gridControlPendientes.MainView = this.gViewPrescPendientes;
            this.gridControlPendientes.Name = "gridControlPendientes";
            this.gridControlPendientes.Size = new System.Drawing.Size(513, 134);
            this.gridControlPendientes.TabIndex = 4;
            this.gridControlPendientes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPrescPendientes});
            this.gridControlPendientes.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlPendientes_EditorKeyDown);
            this.gridControlPendientes.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControlPendientes_KeyDown);
            // 
            // DSReceta
            // 
            this.DSReceta.DataSetName = "DSReceta";
            this.DSReceta.Tables.AddRange(new System.Data.DataTable[] {
            this.dTPrescripciones,
            this.dTDispensaciones,
            this.dTVentasRealizadas});
            // 
            // dTPrescripciones
            // 
            this.dTPrescripciones.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColIdPrescripcion,
            this.dColCodigoPrescrito,
            this.dColDescripcionPrescrito,
            this.dColUnidadesPrescrito,
            this.dColIdGrupoGenPrescrito,
            this.dColStockPrescrito,
            this.dColCaducidadPrescrito,
            this.dColPVPPrescrito,
            this.dColCodigoDispensado,
            this.dColDescripcionDispensado,
            this.dColUnidadesDispensado,
            this.dColIdGrupoGenDispensado,
            this.dColStockDispensado,
            this.dColCaducidadDispensado,
            this.dColPVPDispensado,
            this.dColEsPrincipioActivo,
            this.dColEsFormulaMagistral,
            this.dColMarcas,
            this.dColCodigoGrupo,
            this.dColIsRowReady});
            this.dTPrescripciones.TableName = "TPrescripciones";
            // 
            // dColIdPrescripcion
            // 
            this.dColIdPrescripcion.AllowDBNull = false;
            this.dColIdPrescripcion.Caption = "Id. Prescripción";
            this.dColIdPrescripcion.ColumnName = "IdPrescripcion";
            // 
            // dColCodigoPrescrito
            // 
            this.dColCodigoPrescrito.Caption = "Código";
            this.dColCodigoPrescrito.ColumnName = "CodigoPrescrito";
            // 
            // dColDescripcionPrescrito
            // 
            this.dColDescripcionPrescrito.Caption = "Descripción";
            this.dColDescripcionPrescrito.ColumnName = "DescripcionPrescrito";
            // 
            // dColUnidadesPrescrito
            // 
            this.dColUnidadesPrescrito.Caption = "Und.";
            this.dColUnidadesPrescrito.ColumnName = "UnidadesPrescrito";
            this.dColUnidadesPrescrito.DefaultValue = "0";
            // 
            // dColIdGrupoGenPrescrito
            // 
            this.dColIdGrupoGenPrescrito.Caption = "Grupo Genérico";
            this.dColIdGrupoGenPrescrito.ColumnName = "IdGrupoGenPrescrito";
            // 
            // dColStockPrescrito
            // 
            this.dColStockPrescrito.Caption = "Stock";
            this.dColStockPrescrito.ColumnName = "StockPrescrito";
            // 
            // dColCaducidadPrescrito
            // 
            this.dColCaducidadPrescrito.Caption = "Caducidad";
            this.dColCaducidadPrescrito.ColumnName = "CaducidadPrescrito";
            // 
            // dColPVPPrescrito
            // 
            this.dColPVPPrescrito.Caption = "P.V.P.";
            this.dColPVPPrescrito.ColumnName = "PVPPrescrito";
            // 
            // dColCodigoDispensado
            // 
            this.dColCodigoDispensado.Caption = "Código";
            this.dColCodigoDispensado.ColumnName = "CodigoDispensado";
            // 
            // dColDescripcionDispensado
            // 
            this.dColDescripcionDispensado.Caption = "Descripción";
            this.dColDescripcionDispensado.ColumnName = "DescripcionDispensado";
            // 
            // dColUnidadesDispensado
            // 
            this.dColUnidadesDispensado.Caption = "Und.";
            this.dColUnidadesDispensado.ColumnName = "UnidadesDispensado";
            this.dColUnidadesDispensado.DefaultValue = "0";
            // 
            // dColIdGrupoGenDispensado
            // 
            this.dColIdGrupoGenDispensado.Caption = "Grupo Genérico";
            this.dColIdGrupoGenDispensado.ColumnName = "IdGrupoGenDispensado";
            // 
            // dColStockDispensado
            // 
            this.dColStockDispensado.Caption = "Stock";
            this.dColStockDispensado.ColumnName = "StockDispensado";
            // 
            // dColCaducidadDispensado
            // 
            this.dColCaducidadDispensado.Caption = "Caducidad";
            this.dColCaducidadDispensado.ColumnName = "CaducidadDispensado";
            // 
            // dColPVPDispensado
            // 
            this.dColPVPDispensado.Caption = "P.V.P.";
            this.dColPVPDispensado.ColumnName = "PVPDispensado";
            // 
            // dColEsPrincipioActivo
            // 
            this.dColEsPrincipioActivo.Caption = "Principio Activo";
            this.dColEsPrincipioActivo.ColumnName = "EsPrincipioActivo";
            this.dColEsPrincipioActivo.DataType = typeof(bool);
            this.dColEsPrincipioActivo.DefaultValue = false;
            // 
            // dColEsFormulaMagistral
            // 
            this.dColEsFormulaMagistral.Caption = "Fórmula Magistral";
            this.dColEsFormulaMagistral.ColumnName = "EsFormulaMagistral";
            this.dColEsFormulaMagistral.DataType = typeof(bool);
            this.dColEsFormulaMagistral.DefaultValue = false;
            // 
            // dColMarcas
            // 
            this.dColMarcas.ColumnName = "Marcas";
            // 
            // dColCodigoGrupo
            // 
            this.dColCodigoGrupo.ColumnName = "CodigoGrupo";
            // 
            // dColIsRowReady
            // 
            this.dColIsRowReady.Caption = "Preparada";
            this.dColIsRowReady.ColumnName = "IsRowReady";
            this.dColIsRowReady.DataType = typeof(bool);
            this.dColIsRowReady.DefaultValue = false;
            // 
            // dTDispensaciones
            // 
            this.dTDispensaciones.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColDIDPrescripcion,
            this.dColDCodigoGrupo,
            this.dColDCodigoPrescrito,
            this.dColDDescripcionPrescrito,
            this.dColDUnidadesPrescrito,
            this.dColDCodigoDispensado,
            this.dColDDescripcionDispensado,
            this.dColDUnidadesDispensado,
            this.dColDIsRowReady});
            this.dTDispensaciones.TableName = "TDispensaciones";
            // 
            // dColDIDPrescripcion
            // 
            this.dColDIDPrescripcion.Caption = "ID. Prescripcion";
            this.dColDIDPrescripcion.ColumnName = "IDPrescripcion";
            // 
            // dColDCodigoGrupo
            // 
            this.dColDCodigoGrupo.Caption = "Cod. Grupo";
            this.dColDCodigoGrupo.ColumnName = "CodigoGrupo";
            // 
            // dColDCodigoPrescrito
            // 
            this.dColDCodigoPrescrito.Caption = "Código";
            this.dColDCodigoPrescrito.ColumnName = "CodigoPrescrito";
            // 
            // dColDDescripcionPrescrito
            // 
            this.dColDDescripcionPrescrito.Caption = "Descripción";
            this.dColDDescripcionPrescrito.ColumnName = "DescripcionPrescrito";
            // 
            // dColDUnidadesPrescrito
            // 
            this.dColDUnidadesPrescrito.Caption = "Und.";
            this.dColDUnidadesPrescrito.ColumnName = "UnidadesPrescrito";
            // 
            // dColDCodigoDispensado
            // 
            this.dColDCodigoDispensado.Caption = "Código";
            this.dColDCodigoDispensado.ColumnName = "CodigoDispensado";
            // 
            // dColDDescripcionDispensado
            // 
            this.dColDDescripcionDispensado.Caption = "Descripción";
            this.dColDDescripcionDispensado.ColumnName = "DescripcionDispensado";
            // 
            // dColDUnidadesDispensado
            // 
            this.dColDUnidadesDispensado.Caption = "Und.";
            this.dColDUnidadesDispensado.ColumnName = "UnidadesDispensado";
            // 
            // dColDIsRowReady
            // 
            this.dColDIsRowReady.Caption = "Preparada";
            this.dColDIsRowReady.ColumnName = "IsRowReady";
            this.dColDIsRowReady.DataType = typeof(bool);
            this.dColDIsRowReady.DefaultValue = false;
            // 
            // dTVentasRealizadas
            // 
            this.dTVentasRealizadas.Columns.AddRange(new System.Data.DataColumn[] {
            this.dColVIdPrescripcion,
            this.dColVImporte,
            this.dColVAportacion,
            this.dColVRegimen,
            this.dColVCodigoGrupo,
            this.dColVCodigoPrescrito,
            this.dColVCodigoDispensado,
            this.dColVDescPrescrito,
            this.dColVDescDispensado,
            this.dColVUnidadesPrescrito,
            this.dColVUnidadesDispensado,
            this.dColVFechaHora,
            this.dColVAux1,
            this.dColVAux2});
            this.dTVentasRealizadas.TableName = "TVentasRealizadas";
            // 
            // dColVIdPrescripcion
            // 
            this.dColVIdPrescripcion.Caption = "Prescripción";
            this.dColVIdPrescripcion.ColumnName = "IdPrescripcion";
            // 
            // dColVImporte
            // 
            this.dColVImporte.ColumnName = "Importe";
            // 
            // dColVAportacion
            // 
            this.dColVAportacion.Caption = "Aportación";
            this.dColVAportacion.ColumnName = "Aportacion";
            // 
            // dColVRegimen
            // 
            this.dColVRegimen.Caption = "Régimen";
            this.dColVRegimen.ColumnName = "Regimen";
            // 
            // dColVCodigoGrupo
            // 
            this.dColVCodigoGrupo.Caption = "Grupo";
            this.dColVCodigoGrupo.ColumnName = "CodigoGrupo";
            // 
            // dColVCodigoPrescrito
            // 
            this.dColVCodigoPrescrito.Caption = "Prescrito";
            this.dColVCodigoPrescrito.ColumnName = "CodigoPrescrito";
            // 
            // dColVCodigoDispensado
            // 
            this.dColVCodigoDispensado.Caption = "Dispensado";
            this.dColVCodigoDispensado.ColumnName = "CodigoDispensado";
            // 
            // dColVDescPrescrito
            // 
            this.dColVDescPrescrito.Caption = "DescPrescrito";
            this.dColVDescPrescrito.ColumnName = "DescPrescrito";
            // 
            // dColVDescDispensado
            // 
            this.dColVDescDispensado.ColumnName = "DescDispensado";
            // 
            // dColVUnidadesPrescrito
            // 
            this.dColVUnidadesPrescrito.Caption = "Unds Prescrito";
            this.dColVUnidadesPrescrito.ColumnName = "UnidadesPrescrito";
            // 
            // dColVUnidadesDispensado
            // 
            this.dColVUnidadesDispensado.Caption = "Unds Dispensado";
            this.dColVUnidadesDispensado.ColumnName = "UnidadesDispensado";
            // 
            // dColVFechaHora
            // 
            this.dColVFechaHora.ColumnName = "FechaHora";
            // 
            // dColVAux1
            // 
            this.dColVAux1.ColumnName = "Aux1";
            // 
            // dColVAux2
            // 
            this.dColVAux2.ColumnName = "Aux2";
            // 
            // gViewPrescPendientes
            // 
            this.gViewPrescPendientes.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gViewPrescPendientes.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewPrescPendientes.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewPrescPendientes.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewPrescPendientes.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.gViewPrescPendientes.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gViewPrescPendientes.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseFont = true;
            this.gViewPrescPendientes.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewPrescPendientes.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewPrescPendientes.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gViewPrescPendientes.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.gViewPrescPendientes.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.gColEsPrincipioActivo,
            this.gColEsFormulaMagistral,
            this.gColCodigoGrupo,
            this.gColMarcas,
            this.gColIsRowReady});
            this.gViewPrescPendientes.GridControl = this.gridControlPendientes;
            this.gViewPrescPendientes.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gViewPrescPendientes.Name = "gViewPrescPendientes";
            this.gViewPrescPendientes.OptionsBehavior.AllowIncrementalSearch = true;
            this.gViewPrescPendientes.OptionsCustomization.AllowColumnMoving = false;
            this.gViewPrescPendientes.OptionsCustomization.AllowGroup = false;
            this.gViewPrescPendientes.OptionsMenu.EnableColumnMenu = false;
            this.gViewPrescPendientes.OptionsSelection.MultiSelect = true;
            this.gViewPrescPendientes.OptionsView.ColumnAutoWidth = true;
            this.gViewPrescPendientes.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewPrescPendientes.OptionsView.EnableAppearanceOddRow = true;
            this.gViewPrescPendientes.OptionsView.ShowGroupPanel = false;
            this.gViewPrescPendientes.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gViewPrescPendientes_SelectionChanged);
            this.gViewPrescPendientes.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanging);
            this.gViewPrescPendientes.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescPendientes_CellValueChanged);
            this.gViewPrescPendientes.ShownEditor += new System.EventHandler(this.gViewPrescPendientes_ShownEditor);
            this.gViewPrescPendientes.HiddenEditor += new System.EventHandler(this.gViewPrescPendientes_HiddenEditor);
            // 
            // gridBand7
            // 
            this.gridBand7.Columns.Add(this.gColIsRowReady);
            this.gridBand7.Name = "gridBand7";
            this.gridBand7.Width = 20;
            // 
            // gColIsRowReady
            // 
            this.gColIsRowReady.FieldName = "IsRowReady";
            this.gColIsRowReady.Name = "gColIsRowReady";
            this.gColIsRowReady.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColIsRowReady.OptionsColumn.AllowMove = false;
            this.gColIsRowReady.OptionsColumn.AllowSize = false;
            this.gColIsRowReady.OptionsColumn.FixedWidth = true;
            this.gColIsRowReady.OptionsFilter.AllowFilter = false;
            this.gColIsRowReady.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.gColIsRowReady.Visible = true;
            this.gColIsRowReady.Width = 20;
            // 
            // gridBand1
            // 
            this.gridBand1.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand1.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gridBand1.AppearanceHeader.Options.UseFont = true;
            this.gridBand1.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand1.Caption = "Prescripción";
            this.gridBand1.Columns.Add(this.gColCodigoPrescrito);
            this.gridBand1.Columns.Add(this.gColDescripcionPrescrito);
            this.gridBand1.Columns.Add(this.gColUnidadesPrescrito);
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.Width = 232;
            // 
            // gColCodigoPrescrito
            // 
            this.gColCodigoPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColCodigoPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColCodigoPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColCodigoPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigoPrescrito.Caption = "Código";
            this.gColCodigoPrescrito.FieldName = "CodigoPrescrito";
            this.gColCodigoPrescrito.Name = "gColCodigoPrescrito";
            this.gColCodigoPrescrito.OptionsColumn.AllowEdit = false;
            this.gColCodigoPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodigoPrescrito.OptionsColumn.AllowMove = false;
            this.gColCodigoPrescrito.OptionsColumn.AllowSize = false;
            this.gColCodigoPrescrito.OptionsColumn.FixedWidth = true;
            this.gColCodigoPrescrito.OptionsFilter.AllowFilter = false;
            this.gColCodigoPrescrito.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gColCodigoPrescrito.ToolTip = "Código del Medicamento Prescrito";
            this.gColCodigoPrescrito.Visible = true;
            this.gColCodigoPrescrito.Width = 64;
            // 
            // gColDescripcionPrescrito
            // 
            this.gColDescripcionPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDescripcionPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColDescripcionPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDescripcionPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcionPrescrito.Caption = "Descripción";
            this.gColDescripcionPrescrito.FieldName = "DescripcionPrescrito";
            this.gColDescripcionPrescrito.Name = "gColDescripcionPrescrito";
            this.gColDescripcionPrescrito.OptionsColumn.AllowEdit = false;
            this.gColDescripcionPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcionPrescrito.OptionsColumn.AllowMove = false;
            this.gColDescripcionPrescrito.OptionsFilter.AllowFilter = false;
            this.gColDescripcionPrescrito.ToolTip = "Nombre del Medicamento Prescrito";
            this.gColDescripcionPrescrito.Visible = true;
            this.gColDescripcionPrescrito.Width = 133;
            // 
            // gColUnidadesPrescrito
            // 
            this.gColUnidadesPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColUnidadesPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColUnidadesPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColUnidadesPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidadesPrescrito.Caption = "Und.";
            this.gColUnidadesPrescrito.FieldName = "UnidadesPrescrito";
            this.gColUnidadesPrescrito.Name = "gColUnidadesPrescrito";
            this.gColUnidadesPrescrito.OptionsColumn.AllowEdit = false;
            this.gColUnidadesPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColUnidadesPrescrito.OptionsColumn.AllowMove = false;
            this.gColUnidadesPrescrito.OptionsColumn.AllowSize = false;
            this.gColUnidadesPrescrito.OptionsColumn.FixedWidth = true;
            this.gColUnidadesPrescrito.OptionsFilter.AllowFilter = false;
            this.gColUnidadesPrescrito.ToolTip = "Unidades Prescritas";
            this.gColUnidadesPrescrito.Visible = true;
            this.gColUnidadesPrescrito.Width = 35;
            // 
            // gridBand2
            // 
            this.gridBand2.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand2.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gridBand2.AppearanceHeader.Options.UseFont = true;
            this.gridBand2.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand2.Caption = "Dispensación";
            this.gridBand2.Columns.Add(this.gColCodigoDispensado);
            this.gridBand2.Columns.Add(this.gColDescripcionDispensado);
            this.gridBand2.Columns.Add(this.gColUnidadesDispensado);
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.Width = 208;
            // 
            // gColCodigoDispensado
            // 
            this.gColCodigoDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColCodigoDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColCodigoDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColCodigoDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColCodigoDispensado.Caption = "Código";
            this.gColCodigoDispensado.FieldName = "CodigoDispensado";
            this.gColCodigoDispensado.Name = "gColCodigoDispensado";
            this.gColCodigoDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColCodigoDispensado.OptionsColumn.AllowMove = false;
            this.gColCodigoDispensado.OptionsColumn.AllowSize = false;
            this.gColCodigoDispensado.OptionsColumn.FixedWidth = true;
            this.gColCodigoDispensado.OptionsFilter.AllowFilter = false;
            this.gColCodigoDispensado.ToolTip = "Código del Medicamento a Dispensar";
            this.gColCodigoDispensado.Visible = true;
            this.gColCodigoDispensado.Width = 55;
            // 
            // gColDescripcionDispensado
            // 
            this.gColDescripcionDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcionDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColDescripcionDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDescripcionDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColDescripcionDispensado.Caption = "Descripción";
            this.gColDescripcionDispensado.FieldName = "DescripcionDispensado";
            this.gColDescripcionDispensado.Name = "gColDescripcionDispensado";
            this.gColDescripcionDispensado.OptionsColumn.AllowEdit = false;
            this.gColDescripcionDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDescripcionDispensado.OptionsColumn.AllowMove = false;
            this.gColDescripcionDispensado.OptionsFilter.AllowFilter = false;
            this.gColDescripcionDispensado.ToolTip = "Nombre del Medicamento a Dispensar";
            this.gColDescripcionDispensado.Visible = true;
            this.gColDescripcionDispensado.Width = 118;
            // 
            // gColUnidadesDispensado
            // 
            this.gColUnidadesDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColUnidadesDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColUnidadesDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColUnidadesDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColUnidadesDispensado.Caption = "Und.";
            this.gColUnidadesDispensado.FieldName = "UnidadesDispensado";
            this.gColUnidadesDispensado.Name = "gColUnidadesDispensado";
            this.gColUnidadesDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColUnidadesDispensado.OptionsColumn.AllowMove = false;
            this.gColUnidadesDispensado.OptionsColumn.AllowSize = false;
            this.gColUnidadesDispensado.OptionsColumn.FixedWidth = true;
            this.gColUnidadesDispensado.OptionsFilter.AllowFilter = false;
            this.gColUnidadesDispensado.ToolTip = "Unidades a Dispensar";
            this.gColUnidadesDispensado.Visible = true;
            this.gColUnidadesDispensado.Width = 35;
            // 
            // gridBand3
            // 
            this.gridBand3.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand3.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gridBand3.AppearanceHeader.Options.UseFont = true;
            this.gridBand3.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand3.AutoFillDown = false;
            this.gridBand3.Caption = "Opciones";
            this.gridBand3.Columns.Add(this.gColMarcas);
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.Width = 60;
            // 
            // gColMarcas
            // 
            this.gColMarcas.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gColMarcas.AppearanceCell.Options.UseForeColor = true;
            this.gColMarcas.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColMarcas.AppearanceHeader.Options.UseForeColor = true;
            this.gColMarcas.AppearanceHeader.Options.UseTextOptions = true;
            this.gColMarcas.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gColMarcas.Caption = "Marcas";
            this.gColMarcas.FieldName = "Marcas";
            this.gColMarcas.Name = "gColMarcas";
            this.gColMarcas.OptionsColumn.AllowEdit = false;
            this.gColMarcas.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColMarcas.OptionsColumn.AllowMove = false;
            this.gColMarcas.OptionsColumn.AllowSize = false;
            this.gColMarcas.OptionsColumn.FixedWidth = true;
            this.gColMarcas.OptionsFilter.AllowFilter = false;
            this.gColMarcas.ToolTip = "Marcas que Indican Estados Especiales";
            this.gColMarcas.Visible = true;
            this.gColMarcas.Width = 60;
            // 
            // gColIdPrescripcion
            // 
            this.gColIdPrescripcion.Caption = "Prescripción";
            this.gColIdPrescripcion.FieldName = "IdPrescripcion";
            this.gColIdPrescripcion.Name = "gColIdPrescripcion";
            // 
            // gColIdGrupoGenPrescrito
            // 
            this.gColIdGrupoGenPrescrito.Caption = "Grupo Gen.";
            this.gColIdGrupoGenPrescrito.FieldName = "IdGrupoGenPrescrito";
            this.gColIdGrupoGenPrescrito.Name = "gColIdGrupoGenPrescrito";
            this.gColIdGrupoGenPrescrito.Width = 20;
            // 
            // gColStockPrescrito
            // 
            this.gColStockPrescrito.Caption = "Stock";
            this.gColStockPrescrito.FieldName = "StockPrescrito";
            this.gColStockPrescrito.Name = "gColStockPrescrito";
            this.gColStockPrescrito.Width = 20;
            // 
            // gColCaducidadPrescrito
            // 
            this.gColCaducidadPrescrito.Caption = "Caducidad";
            this.gColCaducidadPrescrito.FieldName = "CaducidadPrescrito";
            this.gColCaducidadPrescrito.Name = "gColCaducidadPrescrito";
            this.gColCaducidadPrescrito.Width = 20;
            // 
            // gColPVPPrescrito
            // 
            this.gColPVPPrescrito.Caption = "PVP";
            this.gColPVPPrescrito.FieldName = "PVPPrescrito";
            this.gColPVPPrescrito.Name = "gColPVPPrescrito";
            this.gColPVPPrescrito.Width = 20;
            // 
            // gColIdGrupoGenDispensado
            // 
            this.gColIdGrupoGenDispensado.Caption = "Grupo Gen.";
            this.gColIdGrupoGenDispensado.FieldName = "IdGrupoGenDispensado";
            this.gColIdGrupoGenDispensado.Name = "gColIdGrupoGenDispensado";
            this.gColIdGrupoGenDispensado.Width = 20;
            // 
            // gColStockDispensado
            // 
            this.gColStockDispensado.Caption = "Stock";
            this.gColStockDispensado.FieldName = "StockDispensado";
            this.gColStockDispensado.Name = "gColStockDispensado";
            this.gColStockDispensado.Width = 20;
            // 
            // gColCaducidadDispensado
            // 
            this.gColCaducidadDispensado.Caption = "Caducidad";
            this.gColCaducidadDispensado.FieldName = "CaducidadDispensado";
            this.gColCaducidadDispensado.Name = "gColCaducidadDispensado";
            this.gColCaducidadDispensado.Width = 20;
            // 
            // gColPVPDispensado
            // 
            this.gColPVPDispensado.Caption = "PVP";
            this.gColPVPDispensado.FieldName = "PVPDispensado";
            this.gColPVPDispensado.Name = "gColPVPDispensado";
            this.gColPVPDispensado.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.gColPVPDispensado.Width = 20;
            // 
            // gColEsPrincipioActivo
            // 
            this.gColEsPrincipioActivo.Caption = "Principio Activo";
            this.gColEsPrincipioActivo.FieldName = "EsPrincipioActivo";
            this.gColEsPrincipioActivo.Name = "gColEsPrincipioActivo";
            this.gColEsPrincipioActivo.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // gColEsFormulaMagistral
            // 
            this.gColEsFormulaMagistral.Caption = "Fórmula Magistral";
            this.gColEsFormulaMagistral.FieldName = "EsFormulaMagistral";
            this.gColEsFormulaMagistral.Name = "gColEsFormulaMagistral";
            this.gColEsFormulaMagistral.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // gColCodigoGrupo
            // 
            this.gColCodigoGrupo.Caption = "Grupo Prescripciones";
            this.gColCodigoGrupo.FieldName = "CodigoGrupo";
            this.gColCodigoGrupo.Name = "gColCodigoGrupo";
            // 
            // sBtnPrinter
            // 
            this.sBtnPrinter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnPrinter.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnPrinter.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Printer));
            this.sBtnPrinter.Location = new System.Drawing.Point(519, 1);
            this.sBtnPrinter.Name = "sBtnPrinter";
            this.sBtnPrinter.Size = new System.Drawing.Size(25, 23);
            this.sBtnPrinter.TabIndex = 5;
            this.sBtnPrinter.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnPrinter.Click += new System.EventHandler(this.sBtnPrinter_Click);
            // 
            // lblInfoCount
            // 
            this.lblInfoCount.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.lblInfoCount.AutoSize = true;
            this.lblInfoCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoCount.ForeColor = System.Drawing.Color.DarkCyan;
            this.lblInfoCount.Location = new System.Drawing.Point(484, 170);
            this.lblInfoCount.Name = "lblInfoCount";
            this.lblInfoCount.Size = new System.Drawing.Size(34, 16);
            this.lblInfoCount.TabIndex = 10;
            this.lblInfoCount.Text = "0 / 0";
            // 
            // sBtnDetail
            // 
            this.sBtnDetail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnDetail.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnDetail.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Detail));
            this.sBtnDetail.Location = new System.Drawing.Point(519, 30);
            this.sBtnDetail.Name = "sBtnDetail";
            this.sBtnDetail.Size = new System.Drawing.Size(25, 23);
            this.sBtnDetail.TabIndex = 6;
            this.sBtnDetail.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDetail.Click += new System.EventHandler(this.sBtnDetail_Click);
            // 
            // pControlLinSelect
            // 
            this.pControlLinSelect.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pControlLinSelect.Appearance.BackColor = System.Drawing.Color.Beige;
            this.pControlLinSelect.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.pControlLinSelect.Appearance.Options.UseBackColor = true;
            this.pControlLinSelect.Appearance.Options.UseBorderColor = true;
            this.pControlLinSelect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pControlLinSelect.Controls.Add(this.lblInfoSel08);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel07);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel06);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel05);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel04);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel03);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel02);
            this.pControlLinSelect.Controls.Add(this.lblInfoSel01);
            this.pControlLinSelect.Location = new System.Drawing.Point(1, 138);
            this.pControlLinSelect.Name = "pControlLinSelect";
            this.pControlLinSelect.Size = new System.Drawing.Size(513, 28);
            this.pControlLinSelect.TabIndex = 7;
            this.pControlLinSelect.Text = "pControlLinSelect";
            // 
            // lblInfoSel08
            // 
            this.lblInfoSel08.AutoSize = true;
            this.lblInfoSel08.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel08.Location = new System.Drawing.Point(443, 9);
            this.lblInfoSel08.Name = "lblInfoSel08";
            this.lblInfoSel08.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel08.TabIndex = 7;
            this.lblInfoSel08.Text = "---";
            // 
            // lblInfoSel07
            // 
            this.lblInfoSel07.AutoSize = true;
            this.lblInfoSel07.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel07.Location = new System.Drawing.Point(393, 9);
            this.lblInfoSel07.Name = "lblInfoSel07";
            this.lblInfoSel07.Size = new System.Drawing.Size(44, 13);
            this.lblInfoSel07.TabIndex = 6;
            this.lblInfoSel07.Text = "Stock:";
            // 
            // lblInfoSel06
            // 
            this.lblInfoSel06.AutoSize = true;
            this.lblInfoSel06.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel06.Location = new System.Drawing.Point(326, 9);
            this.lblInfoSel06.Name = "lblInfoSel06";
            this.lblInfoSel06.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel06.TabIndex = 5;
            this.lblInfoSel06.Text = "---";
            // 
            // lblInfoSel05
            // 
            this.lblInfoSel05.AutoSize = true;
            this.lblInfoSel05.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel05.Location = new System.Drawing.Point(269, 9);
            this.lblInfoSel05.Name = "lblInfoSel05";
            this.lblInfoSel05.Size = new System.Drawing.Size(51, 13);
            this.lblInfoSel05.TabIndex = 4;
            this.lblInfoSel05.Text = "P.V.P. :";
            // 
            // lblInfoSel04
            // 
            this.lblInfoSel04.AutoSize = true;
            this.lblInfoSel04.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel04.Location = new System.Drawing.Point(191, 9);
            this.lblInfoSel04.Name = "lblInfoSel04";
            this.lblInfoSel04.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel04.TabIndex = 3;
            this.lblInfoSel04.Text = "---";
            // 
            // lblInfoSel03
            // 
            this.lblInfoSel03.AutoSize = true;
            this.lblInfoSel03.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel03.Location = new System.Drawing.Point(114, 9);
            this.lblInfoSel03.Name = "lblInfoSel03";
            this.lblInfoSel03.Size = new System.Drawing.Size(71, 13);
            this.lblInfoSel03.TabIndex = 2;
            this.lblInfoSel03.Text = "Caducidad:";
            // 
            // lblInfoSel02
            // 
            this.lblInfoSel02.AutoSize = true;
            this.lblInfoSel02.ForeColor = System.Drawing.Color.Navy;
            this.lblInfoSel02.Location = new System.Drawing.Point(61, 9);
            this.lblInfoSel02.Name = "lblInfoSel02";
            this.lblInfoSel02.Size = new System.Drawing.Size(16, 13);
            this.lblInfoSel02.TabIndex = 1;
            this.lblInfoSel02.Text = "---";
            // 
            // lblInfoSel01
            // 
            this.lblInfoSel01.AutoSize = true;
            this.lblInfoSel01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoSel01.Location = new System.Drawing.Point(5, 9);
            this.lblInfoSel01.Name = "lblInfoSel01";
            this.lblInfoSel01.Size = new System.Drawing.Size(50, 13);
            this.lblInfoSel01.TabIndex = 0;
            this.lblInfoSel01.Text = "Código:";
            // 
            // sBtnDispensarTodas
            // 
            this.sBtnDispensarTodas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnDispensarTodas.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.sBtnDispensarTodas.Location = new System.Drawing.Point(1, 173);
            this.sBtnDispensarTodas.Name = "sBtnDispensarTodas";
            this.sBtnDispensarTodas.Size = new System.Drawing.Size(134, 23);
            this.sBtnDispensarTodas.TabIndex = 8;
            this.sBtnDispensarTodas.Text = "&Dispensar Todas";
            this.sBtnDispensarTodas.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDispensarTodas.Click += new System.EventHandler(this.sBtnDispensarTodas_Click);
            // 
            // sBtnDispSeleccion
            // 
            this.sBtnDispSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnDispSeleccion.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.sBtnDispSeleccion.Location = new System.Drawing.Point(141, 173);
            this.sBtnDispSeleccion.Name = "sBtnDispSeleccion";
            this.sBtnDispSeleccion.Size = new System.Drawing.Size(134, 23);
            this.sBtnDispSeleccion.TabIndex = 9;
            this.sBtnDispSeleccion.Text = "Dispensar &Selección";
            this.sBtnDispSeleccion.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDispSeleccion.Click += new System.EventHandler(this.sBtnDispSeleccion_Click);
            // 
            // PanelPropiedades
            // 
            this.PanelPropiedades.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelPropiedades.Controls.Add(this.xTabControlInfoExt);
            this.PanelPropiedades.Location = new System.Drawing.Point(175, 214);
            this.PanelPropiedades.Name = "PanelPropiedades";
            this.PanelPropiedades.Size = new System.Drawing.Size(545, 187);
            this.PanelPropiedades.TabIndex = 12;
            // 
            // xTabControlInfoExt
            // 
            this.xTabControlInfoExt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlInfoExt.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlInfoExt.Appearance.Options.UseBackColor = true;
            this.xTabControlInfoExt.Location = new System.Drawing.Point(1, 1);
            this.xTabControlInfoExt.Name = "xTabControlInfoExt";
            this.xTabControlInfoExt.SelectedTabPage = this.xTabInfoExt01;
            this.xTabControlInfoExt.Size = new System.Drawing.Size(543, 185);
            this.xTabControlInfoExt.TabIndex = 11;
            this.xTabControlInfoExt.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabInfoExt01,
            this.xTabInfoExt02,
            this.xTabInfoExt03});
            this.xTabControlInfoExt.Click += new System.EventHandler(this.xTabControlInfoExt_Click);
            // 
            // xTabInfoExt01
            // 
            this.xTabInfoExt01.Controls.Add(this.panelPropExt01);
            this.xTabInfoExt01.Name = "xTabInfoExt01";
            this.xTabInfoExt01.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExt01.Text = "&General";
            // 
            // panelPropExt01
            // 
            this.panelPropExt01.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExt01.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExt01.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExt01.Appearance.Options.UseBackColor = true;
            this.panelPropExt01.Appearance.Options.UseBorderColor = true;
            this.panelPropExt01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt01.Location = new System.Drawing.Point(4, 3);
            this.panelPropExt01.Name = "panelPropExt01";
            this.panelPropExt01.Size = new System.Drawing.Size(532, 153);
            this.panelPropExt01.TabIndex = 12;
            // 
            // xTabInfoExt02
            // 
            this.xTabInfoExt02.Controls.Add(this.panelPropExt02);
            this.xTabInfoExt02.Name = "xTabInfoExt02";
            this.xTabInfoExt02.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExt02.Text = "Pr&escripción";
            // 
            // panelPropExt02
            // 
            this.panelPropExt02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExt02.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExt02.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExt02.Appearance.Options.UseBackColor = true;
            this.panelPropExt02.Appearance.Options.UseBorderColor = true;
            this.panelPropExt02.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt02.Location = new System.Drawing.Point(4, 3);
            this.panelPropExt02.Name = "panelPropExt02";
            this.panelPropExt02.Size = new System.Drawing.Size(532, 153);
            this.panelPropExt02.TabIndex = 11;
            // 
            // xTabInfoExt03
            // 
            this.xTabInfoExt03.Controls.Add(this.panelPropExt03);
            this.xTabInfoExt03.Name = "xTabInfoExt03";
            this.xTabInfoExt03.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExt03.Text = "D&ispensación";
            // 
            // panelPropExt03
            // 
            this.panelPropExt03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExt03.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExt03.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExt03.Appearance.Options.UseBackColor = true;
            this.panelPropExt03.Appearance.Options.UseBorderColor = true;
            this.panelPropExt03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExt03.Location = new System.Drawing.Point(4, 3);
            this.panelPropExt03.Name = "panelPropExt03";
            this.panelPropExt03.Size = new System.Drawing.Size(532, 153);
            this.panelPropExt03.TabIndex = 12;
            // 
            // sBtnClose
            // 
            this.sBtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnClose.Appearance.Options.UseTextOptions = true;
            this.sBtnClose.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnClose.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Exit));
            this.sBtnClose.Location = new System.Drawing.Point(5, 377);
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Size = new System.Drawing.Size(161, 23);
            this.sBtnClose.TabIndex = 3;
            this.sBtnClose.Text = "&Cerrar la Ventana";
            this.sBtnClose.ToolTip = "Cierra la Ventana volviendo a la Ventana de Ventas de Farmatic Pasando las Dispen" +
                "saciones Realizadas";
            this.sBtnClose.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // gControlCarga
            // 
            this.gControlCarga.Controls.Add(this.txtBoxLectorCarga);
            this.gControlCarga.Controls.Add(this.picBoxBarCode);
            this.gControlCarga.Controls.Add(this.lblInfoP002);
            this.gControlCarga.Location = new System.Drawing.Point(5, 182);
            this.gControlCarga.Name = "gControlCarga";
            this.gControlCarga.Size = new System.Drawing.Size(161, 59);
            this.gControlCarga.TabIndex = 2;
            // 
            // txtBoxLectorCarga
            // 
            this.txtBoxLectorCarga.AutoSelectOnFocus = true;
            this.txtBoxLectorCarga.CharsToEnsure = 10;
            this.txtBoxLectorCarga.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.txtBoxLectorCarga.Location = new System.Drawing.Point(13, 33);
            this.txtBoxLectorCarga.Name = "txtBoxLectorCarga";
            this.txtBoxLectorCarga.ScannerRetard = 150;
            this.txtBoxLectorCarga.Size = new System.Drawing.Size(119, 20);
            this.txtBoxLectorCarga.TabIndex = 1;
            this.txtBoxLectorCarga.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLectorCarga_KeyDown);
            this.txtBoxLectorCarga.OnReadedFromScanner += new System.EventHandler(this.txtBoxLectorCarga_OnReadedFromScanner);
            // 
            // picBoxBarCode
            // 
            this.picBoxBarCode.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.BarCode));
            this.picBoxBarCode.Location = new System.Drawing.Point(136, 35);
            this.picBoxBarCode.Name = "picBoxBarCode";
            this.picBoxBarCode.Size = new System.Drawing.Size(16, 16);
            this.picBoxBarCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picBoxBarCode.TabIndex = 2;
            this.picBoxBarCode.TabStop = false;
            // 
            // lblInfoP002
            // 
            this.lblInfoP002.AutoSize = true;
            this.lblInfoP002.Location = new System.Drawing.Point(8, 15);
            this.lblInfoP002.Name = "lblInfoP002";
            this.lblInfoP002.Size = new System.Drawing.Size(108, 13);
            this.lblInfoP002.TabIndex = 0;
            this.lblInfoP002.Text = "Cargar &Medicamento:";
            // 
            // gControlPrescripciones
            // 
            this.gControlPrescripciones.Controls.Add(this.txtBoxLector01);
            this.gControlPrescripciones.Controls.Add(this.sBtnRefresh);
            this.gControlPrescripciones.Controls.Add(this.sBtnDelete);
            this.gControlPrescripciones.Controls.Add(this.listBoxPCodigos);
            this.gControlPrescripciones.Controls.Add(this.sBtnAdd);
            this.gControlPrescripciones.Controls.Add(this.lblInfoP001);
            this.gControlPrescripciones.Location = new System.Drawing.Point(5, 41);
            this.gControlPrescripciones.Name = "gControlPrescripciones";
            this.gControlPrescripciones.Size = new System.Drawing.Size(161, 140);
            this.gControlPrescripciones.TabIndex = 1;
            // 
            // txtBoxLector01
            // 
            this.txtBoxLector01.AutoSelectOnFocus = true;
            this.txtBoxLector01.CharsToEnsure = 10;
            this.txtBoxLector01.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.txtBoxLector01.Location = new System.Drawing.Point(10, 33);
            this.txtBoxLector01.Name = "txtBoxLector01";
            this.txtBoxLector01.ScannerRetard = 150;
            this.txtBoxLector01.Size = new System.Drawing.Size(93, 20);
            this.txtBoxLector01.TabIndex = 1;
            this.txtBoxLector01.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLector01_KeyDown);
            // 
            // sBtnRefresh
            // 
            this.sBtnRefresh.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Refresh));
            this.sBtnRefresh.Location = new System.Drawing.Point(10, 108);
            this.sBtnRefresh.Name = "sBtnRefresh";
            this.sBtnRefresh.Size = new System.Drawing.Size(93, 23);
            this.sBtnRefresh.TabIndex = 4;
            this.sBtnRefresh.Text = "Re&frescar";
            this.sBtnRefresh.ToolTip = "Vuelve a Recargar la Lista";
            this.sBtnRefresh.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRefresh.Click += new System.EventHandler(this.sBtnRefresh_Click);
            // 
            // sBtnDelete
            // 
            this.sBtnDelete.Location = new System.Drawing.Point(109, 108);
            this.sBtnDelete.Name = "sBtnDelete";
            this.sBtnDelete.Size = new System.Drawing.Size(48, 23);
            this.sBtnDelete.TabIndex = 5;
            this.sBtnDelete.Text = "E&liminar";
            this.sBtnDelete.ToolTip = "Elimina el Código Seleccionado de la Lista";
            this.sBtnDelete.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDelete.Click += new System.EventHandler(this.sBtnDelete_Click);
            // 
            // listBoxPCodigos
            // 
            this.listBoxPCodigos.Location = new System.Drawing.Point(10, 61);
            this.listBoxPCodigos.Name = "listBoxPCodigos";
            this.listBoxPCodigos.Size = new System.Drawing.Size(147, 43);
            this.listBoxPCodigos.TabIndex = 3;
            // 
            // sBtnAdd
            // 
            this.sBtnAdd.Location = new System.Drawing.Point(109, 31);
            this.sBtnAdd.Name = "sBtnAdd";
            this.sBtnAdd.Size = new System.Drawing.Size(48, 23);
            this.sBtnAdd.TabIndex = 2;
            this.sBtnAdd.Text = "A&ñadir";
            this.sBtnAdd.ToolTip = "Añadir a la Lista";
            this.sBtnAdd.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAdd.Click += new System.EventHandler(this.sBtnAdd_Click);
            // 
            // lblInfoP001
            // 
            this.lblInfoP001.AutoSize = true;
            this.lblInfoP001.Location = new System.Drawing.Point(8, 17);
            this.lblInfoP001.Name = "lblInfoP001";
            this.lblInfoP001.Size = new System.Drawing.Size(60, 13);
            this.lblInfoP001.TabIndex = 0;
            this.lblInfoP001.Text = "lblInfoP001";
            // 
            // sBtnLimpiarRP
            // 
            this.sBtnLimpiarRP.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Delete));
            this.sBtnLimpiarRP.Location = new System.Drawing.Point(5, 12);
            this.sBtnLimpiarRP.Name = "sBtnLimpiarRP";
            this.sBtnLimpiarRP.Size = new System.Drawing.Size(161, 23);
            this.sBtnLimpiarRP.TabIndex = 0;
            this.sBtnLimpiarRP.Text = "&Reiniciar la Pantalla";
            this.sBtnLimpiarRP.ToolTip = "Limpia y Reinicia la Pantalla volviendo al estado Inicial";
            this.sBtnLimpiarRP.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnLimpiarRP.Click += new System.EventHandler(this.sBtnLimpiarRP_Click);
            // 
            // xTPageDispensadas
            // 
            this.xTPageDispensadas.Controls.Add(this.PanelPropiedadesDisp);
            this.xTPageDispensadas.Controls.Add(this.PanelGridDisp);
            this.xTPageDispensadas.Controls.Add(this.sBtnCloseD);
            this.xTPageDispensadas.Controls.Add(this.sBtnLimpiarRD);
            this.xTPageDispensadas.Controls.Add(this.gControlPrescDisp);
            this.xTPageDispensadas.Name = "xTPageDispensadas";
            this.xTPageDispensadas.Size = new System.Drawing.Size(726, 407);
            this.xTPageDispensadas.Text = "Prescripciones Dispe&nsadas";
            // 
            // PanelPropiedadesDisp
            // 
            this.PanelPropiedadesDisp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelPropiedadesDisp.Controls.Add(this.xTabControlExtD);
            this.PanelPropiedadesDisp.Location = new System.Drawing.Point(175, 214);
            this.PanelPropiedadesDisp.Name = "PanelPropiedadesDisp";
            this.PanelPropiedadesDisp.Size = new System.Drawing.Size(545, 187);
            this.PanelPropiedadesDisp.TabIndex = 1;
            // 
            // xTabControlExtD
            // 
            this.xTabControlExtD.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xTabControlExtD.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xTabControlExtD.Appearance.Options.UseBackColor = true;
            this.xTabControlExtD.Location = new System.Drawing.Point(1, 1);
            this.xTabControlExtD.Name = "xTabControlExtD";
            this.xTabControlExtD.SelectedTabPage = this.xTabInfoExtD01;
            this.xTabControlExtD.Size = new System.Drawing.Size(543, 185);
            this.xTabControlExtD.TabIndex = 7;
            this.xTabControlExtD.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xTabInfoExtD01,
            this.xTabInfoExtD02,
            this.xTabInfoExtD03});
            this.xTabControlExtD.Click += new System.EventHandler(this.xTabControlExtD_Click);
            // 
            // xTabInfoExtD01
            // 
            this.xTabInfoExtD01.Controls.Add(this.panelPropExtD01);
            this.xTabInfoExtD01.Name = "xTabInfoExtD01";
            this.xTabInfoExtD01.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExtD01.Text = "&General";
            // 
            // panelPropExtD01
            // 
            this.panelPropExtD01.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExtD01.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExtD01.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExtD01.Appearance.Options.UseBackColor = true;
            this.panelPropExtD01.Appearance.Options.UseBorderColor = true;
            this.panelPropExtD01.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExtD01.Location = new System.Drawing.Point(4, 3);
            this.panelPropExtD01.Name = "panelPropExtD01";
            this.panelPropExtD01.Size = new System.Drawing.Size(532, 153);
            this.panelPropExtD01.TabIndex = 13;
            // 
            // xTabInfoExtD02
            // 
            this.xTabInfoExtD02.Controls.Add(this.panelPropExtD02);
            this.xTabInfoExtD02.Name = "xTabInfoExtD02";
            this.xTabInfoExtD02.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExtD02.Text = "Pr&escripción";
            // 
            // panelPropExtD02
            // 
            this.panelPropExtD02.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExtD02.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExtD02.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExtD02.Appearance.Options.UseBackColor = true;
            this.panelPropExtD02.Appearance.Options.UseBorderColor = true;
            this.panelPropExtD02.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExtD02.Location = new System.Drawing.Point(4, 3);
            this.panelPropExtD02.Name = "panelPropExtD02";
            this.panelPropExtD02.Size = new System.Drawing.Size(532, 153);
            this.panelPropExtD02.TabIndex = 14;
            // 
            // xTabInfoExtD03
            // 
            this.xTabInfoExtD03.Controls.Add(this.panelPropExtD03);
            this.xTabInfoExtD03.Name = "xTabInfoExtD03";
            this.xTabInfoExtD03.Size = new System.Drawing.Size(537, 159);
            this.xTabInfoExtD03.Text = "D&ispensación";
            // 
            // panelPropExtD03
            // 
            this.panelPropExtD03.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPropExtD03.Appearance.BackColor = System.Drawing.Color.Beige;
            this.panelPropExtD03.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.panelPropExtD03.Appearance.Options.UseBackColor = true;
            this.panelPropExtD03.Appearance.Options.UseBorderColor = true;
            this.panelPropExtD03.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelPropExtD03.Location = new System.Drawing.Point(4, 3);
            this.panelPropExtD03.Name = "panelPropExtD03";
            this.panelPropExtD03.Size = new System.Drawing.Size(532, 153);
            this.panelPropExtD03.TabIndex = 14;
            // 
            // PanelGridDisp
            // 
            this.PanelGridDisp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelGridDisp.Controls.Add(this.sBtnShowHideDispProperties);
            this.PanelGridDisp.Controls.Add(this.sBtnAnularSeleccion);
            this.PanelGridDisp.Controls.Add(this.gridControlDispensadas);
            this.PanelGridDisp.Controls.Add(this.sBtnPrinterD);
            this.PanelGridDisp.Controls.Add(this.sBtnAnularTodas);
            this.PanelGridDisp.Controls.Add(this.sBtnDetailD);
            this.PanelGridDisp.Location = new System.Drawing.Point(175, 11);
            this.PanelGridDisp.Name = "PanelGridDisp";
            this.PanelGridDisp.Size = new System.Drawing.Size(545, 198);
            this.PanelGridDisp.TabIndex = 1;
            // 
            // sBtnShowHideDispProperties
            // 
            this.sBtnShowHideDispProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnShowHideDispProperties.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.sBtnShowHideDispProperties.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.HideProperties));
            this.sBtnShowHideDispProperties.Location = new System.Drawing.Point(519, 147);
            this.sBtnShowHideDispProperties.Name = "sBtnShowHideDispProperties";
            this.sBtnShowHideDispProperties.Size = new System.Drawing.Size(25, 23);
            this.sBtnShowHideDispProperties.TabIndex = 15;
            this.sBtnShowHideDispProperties.Tag = "0";
            this.sBtnShowHideDispProperties.ToolTip = "Ocultar Propiedades de la Dispensación Seleccionada";
            this.sBtnShowHideDispProperties.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnShowHideDispProperties.Click += new System.EventHandler(this.sBtnShowHideDispProperties_Click);
            // 
            // sBtnAnularSeleccion
            // 
            this.sBtnAnularSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnAnularSeleccion.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.sBtnAnularSeleccion.Location = new System.Drawing.Point(141, 173);
            this.sBtnAnularSeleccion.Name = "sBtnAnularSeleccion";
            this.sBtnAnularSeleccion.Size = new System.Drawing.Size(134, 23);
            this.sBtnAnularSeleccion.TabIndex = 8;
            this.sBtnAnularSeleccion.Text = "Anular &Selección";
            this.sBtnAnularSeleccion.Click += new System.EventHandler(this.sBtnAnularSeleccion_Click);
            // 
            // gridControlDispensadas
            // 
            this.gridControlDispensadas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridControlDispensadas.DataMember = "TDispensaciones";
            this.gridControlDispensadas.DataSource = this.DSReceta;
            // 
            // gridControlDispensadas.EmbeddedNavigator
            // 
            this.gridControlDispensadas.EmbeddedNavigator.Name = "";
            this.gridControlDispensadas.Location = new System.Drawing.Point(1, 1);
            this.gridControlDispensadas.MainView = this.gViewPrescDispensadas;
            this.gridControlDispensadas.Name = "gridControlDispensadas";
            this.gridControlDispensadas.Size = new System.Drawing.Size(516, 169);
            this.gridControlDispensadas.TabIndex = 9;
            this.gridControlDispensadas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gViewPrescDispensadas});
            // 
            // gViewPrescDispensadas
            // 
            this.gViewPrescDispensadas.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
            this.gViewPrescDispensadas.Appearance.EvenRow.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
            this.gViewPrescDispensadas.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
            this.gViewPrescDispensadas.Appearance.FocusedRow.BorderColor = System.Drawing.Color.DarkGreen;
            this.gViewPrescDispensadas.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.gViewPrescDispensadas.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrescDispensadas.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.gViewPrescDispensadas.Appearance.FocusedRow.Options.UseFont = true;
            this.gViewPrescDispensadas.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(220)))));
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.SaddleBrown;
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.Options.UseFont = true;
            this.gViewPrescDispensadas.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gViewPrescDispensadas.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
            this.gViewPrescDispensadas.Appearance.OddRow.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.Row.BackColor = System.Drawing.Color.LemonChiffon;
            this.gViewPrescDispensadas.Appearance.Row.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.gViewPrescDispensadas.Appearance.Row.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.Row.Options.UseFont = true;
            this.gViewPrescDispensadas.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightGreen;
            this.gViewPrescDispensadas.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.PaleGreen;
            this.gViewPrescDispensadas.Appearance.SelectedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gViewPrescDispensadas.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gViewPrescDispensadas.Appearance.SelectedRow.Options.UseFont = true;
            this.gViewPrescDispensadas.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand4,
            this.gridBand5,
            this.gridBand6,
            this.gridBand8});
            this.gViewPrescDispensadas.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.gColDIdPrescripcion,
            this.gColDCodigoPrescrito,
            this.gColDDescripcionPrescrito,
            this.gColDUnidadesPrescrito,
            this.gColDCodigoDispensado,
            this.gColDDescripcionDispensado,
            this.gColDUnidadesDispensado,
            this.gColDMarcas,
            this.gColDIsRowReady,
            this.gColDCodigoGrupo});
            this.gViewPrescDispensadas.GridControl = this.gridControlDispensadas;
            this.gViewPrescDispensadas.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gViewPrescDispensadas.Name = "gViewPrescDispensadas";
            this.gViewPrescDispensadas.OptionsBehavior.AllowIncrementalSearch = true;
            this.gViewPrescDispensadas.OptionsCustomization.AllowColumnMoving = false;
            this.gViewPrescDispensadas.OptionsCustomization.AllowGroup = false;
            this.gViewPrescDispensadas.OptionsMenu.EnableColumnMenu = false;
            this.gViewPrescDispensadas.OptionsSelection.MultiSelect = true;
            this.gViewPrescDispensadas.OptionsView.ColumnAutoWidth = true;
            this.gViewPrescDispensadas.OptionsView.EnableAppearanceEvenRow = true;
            this.gViewPrescDispensadas.OptionsView.EnableAppearanceOddRow = true;
            this.gViewPrescDispensadas.OptionsView.ShowGroupPanel = false;
            this.gViewPrescDispensadas.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gViewPrescDispensadas_CellValueChanging);
            // 
            // gridBand4
            // 
            this.gridBand4.Columns.Add(this.gColDIsRowReady);
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.Width = 20;
            // 
            // gColDIsRowReady
            // 
            this.gColDIsRowReady.FieldName = "IsRowReady";
            this.gColDIsRowReady.Name = "gColDIsRowReady";
            this.gColDIsRowReady.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDIsRowReady.OptionsColumn.AllowMove = false;
            this.gColDIsRowReady.OptionsColumn.AllowSize = false;
            this.gColDIsRowReady.OptionsColumn.FixedWidth = true;
            this.gColDIsRowReady.OptionsFilter.AllowFilter = false;
            this.gColDIsRowReady.Visible = true;
            this.gColDIsRowReady.Width = 20;
            // 
            // gridBand5
            // 
            this.gridBand5.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand5.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gridBand5.AppearanceHeader.Options.UseFont = true;
            this.gridBand5.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand5.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand5.Caption = "Prescripción";
            this.gridBand5.Columns.Add(this.gColDCodigoPrescrito);
            this.gridBand5.Columns.Add(this.gColDDescripcionPrescrito);
            this.gridBand5.Columns.Add(this.gColDUnidadesPrescrito);
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.Width = 220;
            // 
            // gColDCodigoPrescrito
            // 
            this.gColDCodigoPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDCodigoPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColDCodigoPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDCodigoPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColDCodigoPrescrito.Caption = "Código";
            this.gColDCodigoPrescrito.FieldName = "CodigoPrescrito";
            this.gColDCodigoPrescrito.Name = "gColDCodigoPrescrito";
            this.gColDCodigoPrescrito.OptionsColumn.AllowEdit = false;
            this.gColDCodigoPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDCodigoPrescrito.OptionsColumn.AllowMove = false;
            this.gColDCodigoPrescrito.OptionsColumn.AllowSize = false;
            this.gColDCodigoPrescrito.OptionsColumn.FixedWidth = true;
            this.gColDCodigoPrescrito.OptionsFilter.AllowFilter = false;
            this.gColDCodigoPrescrito.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.gColDCodigoPrescrito.ToolTip = "Código del Medicamento Prescrito";
            this.gColDCodigoPrescrito.Visible = true;
            this.gColDCodigoPrescrito.Width = 64;
            // 
            // gColDDescripcionPrescrito
            // 
            this.gColDDescripcionPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDDescripcionPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColDDescripcionPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDDescripcionPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColDDescripcionPrescrito.Caption = "Descripción";
            this.gColDDescripcionPrescrito.FieldName = "DescripcionPrescrito";
            this.gColDDescripcionPrescrito.Name = "gColDDescripcionPrescrito";
            this.gColDDescripcionPrescrito.OptionsColumn.AllowEdit = false;
            this.gColDDescripcionPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDDescripcionPrescrito.OptionsColumn.AllowMove = false;
            this.gColDDescripcionPrescrito.OptionsFilter.AllowFilter = false;
            this.gColDDescripcionPrescrito.ToolTip = "Nombre del Medicamento Prescrito";
            this.gColDDescripcionPrescrito.Visible = true;
            this.gColDDescripcionPrescrito.Width = 121;
            // 
            // gColDUnidadesPrescrito
            // 
            this.gColDUnidadesPrescrito.AppearanceCell.ForeColor = System.Drawing.Color.Olive;
            this.gColDUnidadesPrescrito.AppearanceCell.Options.UseForeColor = true;
            this.gColDUnidadesPrescrito.AppearanceHeader.ForeColor = System.Drawing.Color.Olive;
            this.gColDUnidadesPrescrito.AppearanceHeader.Options.UseForeColor = true;
            this.gColDUnidadesPrescrito.Caption = "Und.";
            this.gColDUnidadesPrescrito.FieldName = "UnidadesPrescrito";
            this.gColDUnidadesPrescrito.Name = "gColDUnidadesPrescrito";
            this.gColDUnidadesPrescrito.OptionsColumn.AllowEdit = false;
            this.gColDUnidadesPrescrito.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDUnidadesPrescrito.OptionsColumn.AllowMove = false;
            this.gColDUnidadesPrescrito.OptionsColumn.AllowSize = false;
            this.gColDUnidadesPrescrito.OptionsColumn.FixedWidth = true;
            this.gColDUnidadesPrescrito.OptionsFilter.AllowFilter = false;
            this.gColDUnidadesPrescrito.ToolTip = "Unidades Prescritas";
            this.gColDUnidadesPrescrito.Visible = true;
            this.gColDUnidadesPrescrito.Width = 35;
            // 
            // gridBand6
            // 
            this.gridBand6.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand6.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gridBand6.AppearanceHeader.Options.UseFont = true;
            this.gridBand6.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand6.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand6.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand6.Caption = "Dispensación";
            this.gridBand6.Columns.Add(this.gColDCodigoDispensado);
            this.gridBand6.Columns.Add(this.gColDDescripcionDispensado);
            this.gridBand6.Columns.Add(this.gColDUnidadesDispensado);
            this.gridBand6.Name = "gridBand6";
            this.gridBand6.Width = 197;
            // 
            // gColDCodigoDispensado
            // 
            this.gColDCodigoDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDCodigoDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColDCodigoDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDCodigoDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColDCodigoDispensado.Caption = "Código";
            this.gColDCodigoDispensado.FieldName = "CodigoDispensado";
            this.gColDCodigoDispensado.Name = "gColDCodigoDispensado";
            this.gColDCodigoDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDCodigoDispensado.OptionsColumn.AllowMove = false;
            this.gColDCodigoDispensado.OptionsColumn.AllowSize = false;
            this.gColDCodigoDispensado.OptionsColumn.FixedWidth = true;
            this.gColDCodigoDispensado.OptionsFilter.AllowFilter = false;
            this.gColDCodigoDispensado.ToolTip = "Código del Medicamento a Dispensar";
            this.gColDCodigoDispensado.Visible = true;
            this.gColDCodigoDispensado.Width = 55;
            // 
            // gColDDescripcionDispensado
            // 
            this.gColDDescripcionDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDDescripcionDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColDDescripcionDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDDescripcionDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColDDescripcionDispensado.Caption = "Descripción";
            this.gColDDescripcionDispensado.FieldName = "DescripcionDispensado";
            this.gColDDescripcionDispensado.Name = "gColDDescripcionDispensado";
            this.gColDDescripcionDispensado.OptionsColumn.AllowEdit = false;
            this.gColDDescripcionDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDDescripcionDispensado.OptionsColumn.AllowMove = false;
            this.gColDDescripcionDispensado.OptionsFilter.AllowFilter = false;
            this.gColDDescripcionDispensado.ToolTip = "Nombre del Medicamento a Dispensar";
            this.gColDDescripcionDispensado.Visible = true;
            this.gColDDescripcionDispensado.Width = 107;
            // 
            // gColDUnidadesDispensado
            // 
            this.gColDUnidadesDispensado.AppearanceCell.ForeColor = System.Drawing.Color.Green;
            this.gColDUnidadesDispensado.AppearanceCell.Options.UseForeColor = true;
            this.gColDUnidadesDispensado.AppearanceHeader.ForeColor = System.Drawing.Color.Green;
            this.gColDUnidadesDispensado.AppearanceHeader.Options.UseForeColor = true;
            this.gColDUnidadesDispensado.Caption = "Und.";
            this.gColDUnidadesDispensado.FieldName = "UnidadesDispensado";
            this.gColDUnidadesDispensado.Name = "gColDUnidadesDispensado";
            this.gColDUnidadesDispensado.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDUnidadesDispensado.OptionsColumn.AllowMove = false;
            this.gColDUnidadesDispensado.OptionsColumn.AllowSize = false;
            this.gColDUnidadesDispensado.OptionsColumn.FixedWidth = true;
            this.gColDUnidadesDispensado.OptionsFilter.AllowFilter = false;
            this.gColDUnidadesDispensado.ToolTip = "Unidades a Dispensar";
            this.gColDUnidadesDispensado.Visible = true;
            this.gColDUnidadesDispensado.Width = 35;
            // 
            // gridBand8
            // 
            this.gridBand8.AppearanceHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridBand8.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gridBand8.AppearanceHeader.Options.UseFont = true;
            this.gridBand8.AppearanceHeader.Options.UseForeColor = true;
            this.gridBand8.AppearanceHeader.Options.UseTextOptions = true;
            this.gridBand8.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridBand8.AutoFillDown = false;
            this.gridBand8.Caption = "Opciones";
            this.gridBand8.Columns.Add(this.gColDMarcas);
            this.gridBand8.Name = "gridBand8";
            this.gridBand8.Width = 60;
            // 
            // gColDMarcas
            // 
            this.gColDMarcas.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.gColDMarcas.AppearanceCell.Options.UseForeColor = true;
            this.gColDMarcas.AppearanceHeader.ForeColor = System.Drawing.Color.Maroon;
            this.gColDMarcas.AppearanceHeader.Options.UseForeColor = true;
            this.gColDMarcas.AppearanceHeader.Options.UseTextOptions = true;
            this.gColDMarcas.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gColDMarcas.Caption = "Marcas";
            this.gColDMarcas.FieldName = "Marcas";
            this.gColDMarcas.Name = "gColDMarcas";
            this.gColDMarcas.OptionsColumn.AllowEdit = false;
            this.gColDMarcas.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gColDMarcas.OptionsColumn.AllowMove = false;
            this.gColDMarcas.OptionsColumn.AllowSize = false;
            this.gColDMarcas.OptionsColumn.FixedWidth = true;
            this.gColDMarcas.OptionsFilter.AllowFilter = false;
            this.gColDMarcas.ToolTip = "Marcas que Indican Estados Especiales";
            this.gColDMarcas.Visible = true;
            this.gColDMarcas.Width = 60;
            // 
            // gColDIdPrescripcion
            // 
            this.gColDIdPrescripcion.Caption = "Prescripción";
            this.gColDIdPrescripcion.FieldName = "IDPrescripcion";
            this.gColDIdPrescripcion.Name = "gColDIdPrescripcion";
            // 
            // gColDCodigoGrupo
            // 
            this.gColDCodigoGrupo.Caption = "Código Grupo";
            this.gColDCodigoGrupo.FieldName = "CodigoGrupo";
            this.gColDCodigoGrupo.Name = "gColDCodigoGrupo";
            // 
            // sBtnPrinterD
            // 
            this.sBtnPrinterD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnPrinterD.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.sBtnPrinterD.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Printer));
            this.sBtnPrinterD.Location = new System.Drawing.Point(519, 1);
            this.sBtnPrinterD.Name = "sBtnPrinterD";
            this.sBtnPrinterD.Size = new System.Drawing.Size(25, 23);
            this.sBtnPrinterD.TabIndex = 4;
            this.sBtnPrinterD.ToolTip = "Imprimir Lista de Dispensaciones";
            this.sBtnPrinterD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnPrinterD.Click += new System.EventHandler(this.sBtnPrinterD_Click);
            // 
            // sBtnAnularTodas
            // 
            this.sBtnAnularTodas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnAnularTodas.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.ToWebService));
            this.sBtnAnularTodas.Location = new System.Drawing.Point(1, 173);
            this.sBtnAnularTodas.Name = "sBtnAnularTodas";
            this.sBtnAnularTodas.Size = new System.Drawing.Size(134, 23);
            this.sBtnAnularTodas.TabIndex = 6;
            this.sBtnAnularTodas.Text = "A&nular Todas";
            this.sBtnAnularTodas.Click += new System.EventHandler(this.sBtnAnularTodas_Click);
            // 
            // sBtnDetailD
            // 
            this.sBtnDetailD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnDetailD.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.sBtnDetailD.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Detail));
            this.sBtnDetailD.Location = new System.Drawing.Point(519, 30);
            this.sBtnDetailD.Name = "sBtnDetailD";
            this.sBtnDetailD.Size = new System.Drawing.Size(25, 23);
            this.sBtnDetailD.TabIndex = 5;
            this.sBtnDetailD.ToolTip = "Ver Dispensación en Detalle";
            this.sBtnDetailD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDetailD.Click += new System.EventHandler(this.sBtnDetailD_Click);
            // 
            // sBtnCloseD
            // 
            this.sBtnCloseD.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnCloseD.Appearance.Options.UseTextOptions = true;
            this.sBtnCloseD.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sBtnCloseD.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Exit));
            this.sBtnCloseD.Location = new System.Drawing.Point(5, 381);
            this.sBtnCloseD.Name = "sBtnCloseD";
            this.sBtnCloseD.Size = new System.Drawing.Size(161, 23);
            this.sBtnCloseD.TabIndex = 2;
            this.sBtnCloseD.Text = "&Cerrar la Ventana";
            this.sBtnCloseD.ToolTip = "Cierra la Ventana volviendo a la Ventana de Ventas de Farmatic Pasando las Dispen" +
                "saciones Realizadas";
            this.sBtnCloseD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnCloseD.Click += new System.EventHandler(this.sBtnCloseD_Click);
            // 
            // sBtnLimpiarRD
            // 
            this.sBtnLimpiarRD.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Delete));
            this.sBtnLimpiarRD.Location = new System.Drawing.Point(5, 12);
            this.sBtnLimpiarRD.Name = "sBtnLimpiarRD";
            this.sBtnLimpiarRD.Size = new System.Drawing.Size(161, 23);
            this.sBtnLimpiarRD.TabIndex = 0;
            this.sBtnLimpiarRD.Text = "&Reiniciar la Pantalla";
            this.sBtnLimpiarRD.ToolTip = "Limpia y Reinicia la Pantalla volviendo al estado Inicial";
            this.sBtnLimpiarRD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnLimpiarRD.Click += new System.EventHandler(this.sBtnLimpiarRD_Click);
            // 
            // gControlPrescDisp
            // 
            this.gControlPrescDisp.Controls.Add(this.txtBoxLector02);
            this.gControlPrescDisp.Controls.Add(this.sBtnRefreshD);
            this.gControlPrescDisp.Controls.Add(this.sBtnDeleteD);
            this.gControlPrescDisp.Controls.Add(this.listBoxDCodigos);
            this.gControlPrescDisp.Controls.Add(this.sBtnAddD);
            this.gControlPrescDisp.Controls.Add(this.lblInfoD001);
            this.gControlPrescDisp.Location = new System.Drawing.Point(5, 41);
            this.gControlPrescDisp.Name = "gControlPrescDisp";
            this.gControlPrescDisp.Size = new System.Drawing.Size(161, 140);
            this.gControlPrescDisp.TabIndex = 1;
            // 
            // txtBoxLector02
            // 
            this.txtBoxLector02.AutoSelectOnFocus = false;
            this.txtBoxLector02.CharsToEnsure = 10;
            this.txtBoxLector02.FocusedControlColor = System.Drawing.Color.DarkSeaGreen;
            this.txtBoxLector02.Location = new System.Drawing.Point(10, 33);
            this.txtBoxLector02.Name = "txtBoxLector02";
            this.txtBoxLector02.ScannerRetard = 150;
            this.txtBoxLector02.Size = new System.Drawing.Size(93, 20);
            this.txtBoxLector02.TabIndex = 1;
            this.txtBoxLector02.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBoxLector02_KeyDown);
            // 
            // sBtnRefreshD
            // 
            this.sBtnRefreshD.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Refresh));
            this.sBtnRefreshD.Location = new System.Drawing.Point(10, 108);
            this.sBtnRefreshD.Name = "sBtnRefreshD";
            this.sBtnRefreshD.Size = new System.Drawing.Size(93, 23);
            this.sBtnRefreshD.TabIndex = 4;
            this.sBtnRefreshD.Text = "Re&frescar";
            this.sBtnRefreshD.ToolTip = "Vuelve a Recargar la Lista";
            this.sBtnRefreshD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRefreshD.Click += new System.EventHandler(this.sBtnRefreshD_Click);
            // 
            // sBtnDeleteD
            // 
            this.sBtnDeleteD.Location = new System.Drawing.Point(109, 108);
            this.sBtnDeleteD.Name = "sBtnDeleteD";
            this.sBtnDeleteD.Size = new System.Drawing.Size(48, 23);
            this.sBtnDeleteD.TabIndex = 5;
            this.sBtnDeleteD.Text = "E&liminar";
            this.sBtnDeleteD.ToolTip = "Eliminar de la Lista";
            this.sBtnDeleteD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnDeleteD.Click += new System.EventHandler(this.sBtnDeleteD_Click);
            // 
            // listBoxDCodigos
            // 
            this.listBoxDCodigos.Location = new System.Drawing.Point(10, 61);
            this.listBoxDCodigos.Name = "listBoxDCodigos";
            this.listBoxDCodigos.Size = new System.Drawing.Size(147, 43);
            this.listBoxDCodigos.TabIndex = 3;
            // 
            // sBtnAddD
            // 
            this.sBtnAddD.Location = new System.Drawing.Point(109, 31);
            this.sBtnAddD.Name = "sBtnAddD";
            this.sBtnAddD.Size = new System.Drawing.Size(48, 23);
            this.sBtnAddD.TabIndex = 2;
            this.sBtnAddD.Text = "A&ñadir";
            this.sBtnAddD.ToolTip = "Añadir a la Lista";
            this.sBtnAddD.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnAddD.Click += new System.EventHandler(this.sBtnAddD_Click);
            // 
            // lblInfoD001
            // 
            this.lblInfoD001.AutoSize = true;
            this.lblInfoD001.Location = new System.Drawing.Point(8, 17);
            this.lblInfoD001.Name = "lblInfoD001";
            this.lblInfoD001.Size = new System.Drawing.Size(61, 13);
            this.lblInfoD001.TabIndex = 0;
            this.lblInfoD001.Text = "lblInfoD001";
            // 
            // xTPageRegistro
            // 
            this.xTPageRegistro.Controls.Add(this.sBtnRegGuardar);
            this.xTPageRegistro.Controls.Add(this.sBtnRegCopyAll);
            this.xTPageRegistro.Controls.Add(this.sBtnRegCopySel);
            this.xTPageRegistro.Controls.Add(this.sBtnRegLimpiar);
            this.xTPageRegistro.Controls.Add(this.chkEdNoClose);
            this.xTPageRegistro.Controls.Add(this.chkEdRegDetailed);
            this.xTPageRegistro.Controls.Add(this.PanelRegistro);
            this.xTPageRegistro.Controls.Add(this.lblInfoR001);
            this.xTPageRegistro.Name = "xTPageRegistro";
            this.xTPageRegistro.Size = new System.Drawing.Size(726, 407);
            this.xTPageRegistro.Text = "Regis&tro";
            // 
            // sBtnRegGuardar
            // 
            this.sBtnRegGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegGuardar.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Save));
            this.sBtnRegGuardar.Location = new System.Drawing.Point(562, 381);
            this.sBtnRegGuardar.Name = "sBtnRegGuardar";
            this.sBtnRegGuardar.Size = new System.Drawing.Size(148, 23);
            this.sBtnRegGuardar.TabIndex = 6;
            this.sBtnRegGuardar.Text = "&Guardar Registro";
            this.sBtnRegGuardar.ToolTip = "Guarda el Registro en Disco";
            this.sBtnRegGuardar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRegGuardar.Click += new System.EventHandler(this.sBtnRegGuardar_Click);
            // 
            // sBtnRegCopyAll
            // 
            this.sBtnRegCopyAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegCopyAll.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.AllLines));
            this.sBtnRegCopyAll.Location = new System.Drawing.Point(408, 381);
            this.sBtnRegCopyAll.Name = "sBtnRegCopyAll";
            this.sBtnRegCopyAll.Size = new System.Drawing.Size(148, 23);
            this.sBtnRegCopyAll.TabIndex = 5;
            this.sBtnRegCopyAll.Text = "&Copiar Todo el Texto";
            this.sBtnRegCopyAll.ToolTip = "Copia el Registro al Portapapeles de Windows";
            this.sBtnRegCopyAll.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRegCopyAll.Click += new System.EventHandler(this.sBtnRegCopyAll_Click);
            // 
            // sBtnRegCopySel
            // 
            this.sBtnRegCopySel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.sBtnRegCopySel.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.SelectedLines));
            this.sBtnRegCopySel.Location = new System.Drawing.Point(240, 381);
            this.sBtnRegCopySel.Name = "sBtnRegCopySel";
            this.sBtnRegCopySel.Size = new System.Drawing.Size(162, 23);
            this.sBtnRegCopySel.TabIndex = 4;
            this.sBtnRegCopySel.Text = "Copiar Texto &Seleccionado";
            this.sBtnRegCopySel.ToolTip = "Copia el Texto Seleccionado del Registro al Portapapeles de Windows";
            this.sBtnRegCopySel.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRegCopySel.Click += new System.EventHandler(this.sBtnRegCopySel_Click);
            // 
            // sBtnRegLimpiar
            // 
            this.sBtnRegLimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.sBtnRegLimpiar.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Refresh));
            this.sBtnRegLimpiar.Location = new System.Drawing.Point(18, 381);
            this.sBtnRegLimpiar.Name = "sBtnRegLimpiar";
            this.sBtnRegLimpiar.Size = new System.Drawing.Size(114, 23);
            this.sBtnRegLimpiar.TabIndex = 3;
            this.sBtnRegLimpiar.Text = "&Limpiar Registro";
            this.sBtnRegLimpiar.ToolTip = "Limpia el Texto del Registro Realizado hasta el Momento";
            this.sBtnRegLimpiar.ToolTipIconType = DevExpress.Utils.ToolTipIconType.Information;
            this.sBtnRegLimpiar.Click += new System.EventHandler(this.sBtnRegLimpiar_Click);
            // 
            // chkEdNoClose
            // 
            this.chkEdNoClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEdNoClose.Location = new System.Drawing.Point(304, 358);
            this.chkEdNoClose.Name = "chkEdNoClose";
            this.chkEdNoClose.Properties.Caption = "&Evitar Cierre Automático del Formulario";
            this.chkEdNoClose.Size = new System.Drawing.Size(212, 18);
            this.chkEdNoClose.TabIndex = 2;
            this.chkEdNoClose.CheckedChanged += new System.EventHandler(this.chkEdNoClose_CheckedChanged);
            // 
            // chkEdRegDetailed
            // 
            this.chkEdRegDetailed.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkEdRegDetailed.Location = new System.Drawing.Point(18, 358);
            this.chkEdRegDetailed.Name = "chkEdRegDetailed";
            this.chkEdRegDetailed.Properties.Caption = "&Habilitar Registro Detallado para Informes de Errores";
            this.chkEdRegDetailed.Size = new System.Drawing.Size(279, 18);
            this.chkEdRegDetailed.TabIndex = 1;
            this.chkEdRegDetailed.CheckedChanged += new System.EventHandler(this.chkEdRegDetailed_CheckedChanged);
            // 
            // PanelRegistro
            // 
            this.PanelRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PanelRegistro.Appearance.BorderColor = System.Drawing.Color.DarkKhaki;
            this.PanelRegistro.Appearance.Options.UseBorderColor = true;
            this.PanelRegistro.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.PanelRegistro.Controls.Add(this.richTxtBoxRegistro);
            this.PanelRegistro.Location = new System.Drawing.Point(18, 30);
            this.PanelRegistro.Name = "PanelRegistro";
            this.PanelRegistro.Size = new System.Drawing.Size(692, 322);
            this.PanelRegistro.TabIndex = 2;
            // 
            // richTxtBoxRegistro
            // 
            this.richTxtBoxRegistro.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.richTxtBoxRegistro.BackColor = System.Drawing.Color.LemonChiffon;
            this.richTxtBoxRegistro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTxtBoxRegistro.ContextMenuStrip = this.cntxtMenuStripRegistro;
            this.richTxtBoxRegistro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTxtBoxRegistro.Location = new System.Drawing.Point(2, 2);
            this.richTxtBoxRegistro.Name = "richTxtBoxRegistro";
            this.richTxtBoxRegistro.ReadOnly = true;
            this.richTxtBoxRegistro.Size = new System.Drawing.Size(686, 316);
            this.richTxtBoxRegistro.TabIndex = 0;
            this.richTxtBoxRegistro.Text = "";
            // 
            // cntxtMenuStripRegistro
            // 
            this.cntxtMenuStripRegistro.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cntxtMenuStripRegistro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMenuItemLimpiarRegistro,
            this.tSSeparator01,
            this.tSMenuItemCopiarSeleccionado,
            this.tSMenuItemCopiarTodo,
            this.tSSeparator02,
            this.tSMenuItemGuardarRegistro});
            this.cntxtMenuStripRegistro.Name = "cntxtMenuStripRegistro";
            this.cntxtMenuStripRegistro.Size = new System.Drawing.Size(232, 104);
            // 
            // tSMenuItemLimpiarRegistro
            // 
            this.tSMenuItemLimpiarRegistro.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Refresh));
            this.tSMenuItemLimpiarRegistro.Name = "tSMenuItemLimpiarRegistro";
            this.tSMenuItemLimpiarRegistro.Size = new System.Drawing.Size(231, 22);
            this.tSMenuItemLimpiarRegistro.Text = "&Limpiar Registro";
            this.tSMenuItemLimpiarRegistro.Click += new System.EventHandler(this.sBtnRegLimpiar_Click);
            // 
            // tSSeparator01
            // 
            this.tSSeparator01.Name = "tSSeparator01";
            this.tSSeparator01.Size = new System.Drawing.Size(228, 6);
            // 
            // tSMenuItemCopiarSeleccionado
            // 
            this.tSMenuItemCopiarSeleccionado.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.SelectedLines));
            this.tSMenuItemCopiarSeleccionado.Name = "tSMenuItemCopiarSeleccionado";
            this.tSMenuItemCopiarSeleccionado.Size = new System.Drawing.Size(231, 22);
            this.tSMenuItemCopiarSeleccionado.Text = "Copiar Texto &Seleccionado";
            this.tSMenuItemCopiarSeleccionado.Click += new System.EventHandler(this.sBtnRegCopySel_Click);
            // 
            // tSMenuItemCopiarTodo
            // 
            this.tSMenuItemCopiarTodo.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.AllLines));
            this.tSMenuItemCopiarTodo.Name = "tSMenuItemCopiarTodo";
            this.tSMenuItemCopiarTodo.Size = new System.Drawing.Size(231, 22);
            this.tSMenuItemCopiarTodo.Text = "&Copiar Todo el Texto";
            this.tSMenuItemCopiarTodo.Click += new System.EventHandler(this.sBtnRegCopyAll_Click);
            // 
            // tSSeparator02
            // 
            this.tSSeparator02.Name = "tSSeparator02";
            this.tSSeparator02.Size = new System.Drawing.Size(228, 6);
            // 
            // tSMenuItemGuardarRegistro
            // 
            this.tSMenuItemGuardarRegistro.Image = ((System.Drawing.Image)(global::eRGenForms.Properties.Resources.Save));
            this.tSMenuItemGuardarRegistro.Name = "tSMenuItemGuardarRegistro";
            this.tSMenuItemGuardarRegistro.Size = new System.Drawing.Size(231, 22);
            this.tSMenuItemGuardarRegistro.Text = "&Guardar Registro";
            this.tSMenuItemGuardarRegistro.Click += new System.EventHandler(this.sBtnRegGuardar_Click);
            // 
            // lblInfoR001
            // 
            this.lblInfoR001.AutoSize = true;
            this.lblInfoR001.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoR001.ForeColor = System.Drawing.Color.SaddleBrown;
            this.lblInfoR001.Location = new System.Drawing.Point(15, 12);
            this.lblInfoR001.Name = "lblInfoR001";
            this.lblInfoR001.Size = new System.Drawing.Size(326, 13);
            this.lblInfoR001.TabIndex = 0;
            this.lblInfoR001.Text = "Registro de Acciones que se llevan a Cabo en la Sesión";
            // 
            // Frm_Principal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(742, 486);
            this.Controls.Add(this.xTabControl);
            this.Controls.Add(this.BarraStatus);
            this.Controls.Add(this.BarraMenu);
            this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
            this.KeyPreview = true;
            this.Name = "Frm_Principal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Minetra - Dispensación de Recetas Electrónicas de ---";
            this.Load += new System.EventHandler(this.Frm_Principal_Load);
            this.Shown += new System.EventHandler(this.Frm_Principal_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Frm_Principal_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Frm_Principal_KeyDown);
            this.BarraMenu.ResumeLayout(false);
            this.BarraMenu.PerformLayout();
            this.BarraStatus.ResumeLayout(false);
            this.BarraStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTabControl)).EndInit();
            this.xTabControl.ResumeLayout(false);
            this.xTPagePendientes.ResumeLayout(false);
            this.PanelGrid.ResumeLayout(false);
            this.PanelGrid.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlPendientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DSReceta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTPrescripciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTDispensaciones)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dTVentasRealizadas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescPendientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pControlLinSelect)).EndInit();
            this.pControlLinSelect.ResumeLayout(false);
            this.pControlLinSelect.PerformLayout();
            this.PanelPropiedades.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlInfoExt)).EndInit();
            this.xTabControlInfoExt.ResumeLayout(false);
            this.xTabInfoExt01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt01)).EndInit();
            this.xTabInfoExt02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt02)).EndInit();
            this.xTabInfoExt03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExt03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlCarga)).EndInit();
            this.gControlCarga.ResumeLayout(false);
            this.gControlCarga.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxBarCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlPrescripciones)).EndInit();
            this.gControlPrescripciones.ResumeLayout(false);
            this.gControlPrescripciones.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxPCodigos)).EndInit();
            this.xTPageDispensadas.ResumeLayout(false);
            this.PanelPropiedadesDisp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xTabControlExtD)).EndInit();
            this.xTabControlExtD.ResumeLayout(false);
            this.xTabInfoExtD01.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD01)).EndInit();
            this.xTabInfoExtD02.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD02)).EndInit();
            this.xTabInfoExtD03.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelPropExtD03)).EndInit();
            this.PanelGridDisp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlDispensadas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gViewPrescDispensadas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gControlPrescDisp)).EndInit();
            this.gControlPrescDisp.ResumeLayout(false);
            this.gControlPrescDisp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxDCodigos)).EndInit();
            this.xTPageRegistro.ResumeLayout(false);
            this.xTPageRegistro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdNoClose.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdRegDetailed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PanelRegistro)).EndInit();
            this.PanelRegistro.ResumeLayout(false);
            this.cntxtMenuStripRegistro.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
	}
}
