using System;
using System.Windows.Forms;

namespace eRGenForms.Busquedas
{
	public partial class SearchFrm_Articulo : System.Windows.Forms.Form
	{
		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Crea los controles de la ventana: una pestaña por modo de búsqueda, cada una con su rejilla
		/// (o rejilla maestra y rejilla de artículos) enlazada a su tabla del DataSet DSArticulos, cuyos
		/// nombres y columnas son los que rellenan los métodos CargarDS*.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.xTabControl = new DevExpress.XtraTab.XtraTabControl();
			this.xPageAlmacen = new DevExpress.XtraTab.XtraTabPage();
			this.xPageConsejo = new DevExpress.XtraTab.XtraTabPage();
			this.xPageExternas = new DevExpress.XtraTab.XtraTabPage();
			this.xPageConjuntos = new DevExpress.XtraTab.XtraTabPage();
			this.xPagePMaximos = new DevExpress.XtraTab.XtraTabPage();
			this.xPagePrincipioActivo = new DevExpress.XtraTab.XtraTabPage();
			this.xPageGruposVMPP = new DevExpress.XtraTab.XtraTabPage();
			this.gridAlmacen = new DevExpress.XtraGrid.GridControl();
			this.gViewAlmacen = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.Almacen_colNombre = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colPreferido = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colRobot = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colTipo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colEFG = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colPVP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Almacen_colStock = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridConsejo = new DevExpress.XtraGrid.GridControl();
			this.gViewConsejo = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.Consejo_colNombre = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Consejo_colPresentacion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Consejo_colCodigo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.Consejo_colPVP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridExternas = new DevExpress.XtraGrid.GridControl();
			this.gViewExternas = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn14 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn15 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn16 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridConjuntos = new DevExpress.XtraGrid.GridControl();
			this.gViewConjuntos = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn17 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn20 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn21 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridArticulosConjunto = new DevExpress.XtraGrid.GridControl();
			this.gViewArticulosConjunto = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colArtDescripcion = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtEsPreferido = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtIdArticu = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtInRobot = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colEFG = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtPVP = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtPrecioRef = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtStockActual = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtFechaCaducidad = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtEstadoComerc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridPMaximos = new DevExpress.XtraGrid.GridControl();
			this.gViewPreciosMaximos = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn26 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn27 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridArticulosPMaximos = new DevExpress.XtraGrid.GridControl();
			this.gViewArticulosPMaximo = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn18 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gColArtMaxEsPreferido = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn19 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gColArtMaxRobot = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ArtPM_colEFG = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn23 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn24 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn25 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colArtMaxEstadoComerc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gColArtMaxDispensable = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridPrincipiosActivos = new DevExpress.XtraGrid.GridControl();
			this.gViewPrincipiosActivos = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn32 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn33 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn35 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn36 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridArticulosPActivo = new DevExpress.XtraGrid.GridControl();
			this.gViewArticulosPActivo = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn22 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn28 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn34 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn29 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn30 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridGruposVMPP = new DevExpress.XtraGrid.GridControl();
			this.gViewGruposVMPP = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn38 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn39 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridArticulosGrupoVMPP = new DevExpress.XtraGrid.GridControl();
			this.gViewArticulosGrupoVMPP = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn31 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn37 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn13 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditRobot = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditRobotConjuntos = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemCheckEditRobotAlmacen = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.DSArticulos = new System.Data.DataSet();
			this.dTAlmacen = new System.Data.DataTable();
			this.dColAlmDescripcion = new System.Data.DataColumn();
			this.dColAlmCodigo = new System.Data.DataColumn();
			this.dColAlmTipo = new System.Data.DataColumn();
			this.dColAlmPVP = new System.Data.DataColumn();
			this.dColAlmStock = new System.Data.DataColumn();
			this.dColAlmEsPreferido = new System.Data.DataColumn();
			this.dColAlmEFG = new System.Data.DataColumn();
			this.dataColumn2 = new System.Data.DataColumn();
			this.dTConsejo = new System.Data.DataTable();
			this.dColConNombre = new System.Data.DataColumn();
			this.dColConPresentacion = new System.Data.DataColumn();
			this.dColConCodigo = new System.Data.DataColumn();
			this.dColConPVP = new System.Data.DataColumn();
			this.dTExternas = new System.Data.DataTable();
			this.dColExtIdBase = new System.Data.DataColumn();
			this.dColExtDescripcion = new System.Data.DataColumn();
			this.dColExtPVP = new System.Data.DataColumn();
			this.dColExtPVF = new System.Data.DataColumn();
			this.dColExtCodigo = new System.Data.DataColumn();
			this.dColExtTipoIVA = new System.Data.DataColumn();
			this.dColExtIdArticuProveedor = new System.Data.DataColumn();
			this.dColExtFUA = new System.Data.DataColumn();
			this.dTConjuntos = new System.Data.DataTable();
			this.dColHomIdGrupoGen = new System.Data.DataColumn();
			this.dColHomDescripcion = new System.Data.DataColumn();
			this.dColHomPrecioRef = new System.Data.DataColumn();
			this.dColHomPrecioMenor = new System.Data.DataColumn();
			this.dTArticulosConjunto = new System.Data.DataTable();
			this.dColArtDescripcion = new System.Data.DataColumn();
			this.dColArtIdArticu = new System.Data.DataColumn();
			this.dColArtEFG = new System.Data.DataColumn();
			this.dColArtPVP = new System.Data.DataColumn();
			this.dColArtStockActual = new System.Data.DataColumn();
			this.dColArtFechaCaducidad = new System.Data.DataColumn();
			this.dColArtPrecioRef = new System.Data.DataColumn();
			this.dColArtEsPreferido = new System.Data.DataColumn();
			this.dColArtEstadoComerc = new System.Data.DataColumn();
			this.dataColumn1 = new System.Data.DataColumn();
			this.dTPreciosMaximos = new System.Data.DataTable();
			this.dColMaxIdGrupoGen = new System.Data.DataColumn();
			this.dColMaxDescripcion = new System.Data.DataColumn();
			this.dColMaxPrecioRef = new System.Data.DataColumn();
			this.dTArticulosPMaximos = new System.Data.DataTable();
			this.dColArtMaxDescripcion = new System.Data.DataColumn();
			this.dColArtMaxIdArticu = new System.Data.DataColumn();
			this.dColArtMaxPvp = new System.Data.DataColumn();
			this.dColArtMaxStockActual = new System.Data.DataColumn();
			this.dColArtMaxFechaCaducidad = new System.Data.DataColumn();
			this.dColArtMaxDispensable = new System.Data.DataColumn();
			this.dColArtMaxEsPreferido = new System.Data.DataColumn();
			this.dColArtMaxEFG = new System.Data.DataColumn();
			this.dColArtMaxEstadoComerc = new System.Data.DataColumn();
			this.dColArtMaxInRobot = new System.Data.DataColumn();
			this.dTPrincipioActivo = new System.Data.DataTable();
			this.dColPActPActivo = new System.Data.DataColumn();
			this.dColPActNombre = new System.Data.DataColumn();
			this.dColPActCantidad = new System.Data.DataColumn();
			this.dColPActUnidad = new System.Data.DataColumn();
			this.dTArticulosPActivo = new System.Data.DataTable();
			this.dColArtPACodigo = new System.Data.DataColumn();
			this.dColArtPANombre = new System.Data.DataColumn();
			this.dColArtPAPresentacion = new System.Data.DataColumn();
			this.dColArtPAEFG = new System.Data.DataColumn();
			this.dColArtPAPrecioVenta = new System.Data.DataColumn();
			this.dColArtPAStockActual = new System.Data.DataColumn();
			this.dTGruposVMPP = new System.Data.DataTable();
			this.dColVMPPCodigo = new System.Data.DataColumn();
			this.dColVMPPDescripcion = new System.Data.DataColumn();
			this.dTArticulosGrupoVMPP = new System.Data.DataTable();
			this.dColArticuVMPPDescripcion = new System.Data.DataColumn();
			this.dColArticuVMPPIdArticu = new System.Data.DataColumn();
			this.dColArticuVMPPEFG = new System.Data.DataColumn();
			this.dColArticuVMPPPvp = new System.Data.DataColumn();
			this.dColArticuVMPPStockActual = new System.Data.DataColumn();
			this.dColArticuVMPPFechaCaducidad = new System.Data.DataColumn();
			this.dColArticuVMPPPrecioRef = new System.Data.DataColumn();
			this.dColArticuVMPPEsPreferido = new System.Data.DataColumn();
			this.dColArticuVMPPEstadoComerc = new System.Data.DataColumn();
			this.dColArticuVMPPInRobot = new System.Data.DataColumn();
			this.chkMostrarFiltros = new System.Windows.Forms.CheckBox();
			this.sBtnAceptar = new DevExpress.XtraEditors.SimpleButton();
			this.sBtnCancelar = new DevExpress.XtraEditors.SimpleButton();
			this.tmrCloseFilter = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.xTabControl)).BeginInit();
			this.xTabControl.SuspendLayout();
			this.xPageAlmacen.SuspendLayout();
			this.xPageConsejo.SuspendLayout();
			this.xPageExternas.SuspendLayout();
			this.xPageConjuntos.SuspendLayout();
			this.xPagePMaximos.SuspendLayout();
			this.xPagePrincipioActivo.SuspendLayout();
			this.xPageGruposVMPP.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAlmacen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewAlmacen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridConsejo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewConsejo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExternas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewExternas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridConjuntos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewConjuntos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosConjunto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosConjunto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPMaximos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewPreciosMaximos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosPMaximos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosPMaximo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrincipiosActivos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewPrincipiosActivos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosPActivo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosPActivo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridGruposVMPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewGruposVMPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosGrupoVMPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosGrupoVMPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobot)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobotConjuntos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobotAlmacen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DSArticulos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTAlmacen)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTConsejo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTExternas)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTConjuntos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosConjunto)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTPreciosMaximos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosPMaximos)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTPrincipioActivo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosPActivo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTGruposVMPP)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosGrupoVMPP)).BeginInit();
			this.SuspendLayout();
			// 
			// xTabControl
			// 
			this.xTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.xTabControl.Location = new System.Drawing.Point(12, 12);
			this.xTabControl.Name = "xTabControl";
			this.xTabControl.SelectedTabPage = this.xPageAlmacen;
			this.xTabControl.Size = new System.Drawing.Size(768, 504);
			this.xTabControl.TabIndex = 0;
			this.xTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.xPageAlmacen,
			this.xPageConsejo,
			this.xPageExternas,
			this.xPageConjuntos,
			this.xPagePMaximos,
			this.xPagePrincipioActivo,
			this.xPageGruposVMPP});
			this.xTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xTabControl_SelectedPageChanged);
			// 
			// xPageAlmacen
			// 
			this.xPageAlmacen.Controls.Add(this.gridAlmacen);
			this.xPageAlmacen.Name = "xPageAlmacen";
			this.xPageAlmacen.Size = new System.Drawing.Size(762, 478);
			this.xPageAlmacen.Text = "Artículos de &Almacén";
			// 
			// gridAlmacen
			// 
			this.gridAlmacen.DataMember = "TAlmacen";
			this.gridAlmacen.DataSource = this.DSArticulos;
			this.gridAlmacen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridAlmacen.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridAlmacen.MainView = this.gViewAlmacen;
			this.gridAlmacen.Name = "gridAlmacen";
			this.gridAlmacen.Size = new System.Drawing.Size(762, 478);
			this.gridAlmacen.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1,
			this.repositoryItemCheckEditRobotAlmacen});
			this.gridAlmacen.TabIndex = 0;
			this.gridAlmacen.UseEmbeddedNavigator = true;
			this.gridAlmacen.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewAlmacen});
			this.gridAlmacen.DoubleClick += new System.EventHandler(this.gridAlmacen_DoubleClick);
			this.gridAlmacen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAlmacen_KeyDown);
			this.gridAlmacen.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridAlmacen_EditorKeyDown);
			// 
			// gViewAlmacen
			// 
			this.gViewAlmacen.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewAlmacen.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewAlmacen.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewAlmacen.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewAlmacen.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewAlmacen.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewAlmacen.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewAlmacen.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewAlmacen.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewAlmacen.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewAlmacen.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewAlmacen.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewAlmacen.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewAlmacen.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewAlmacen.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewAlmacen.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.Almacen_colNombre,
			this.Almacen_colPreferido,
			this.Almacen_colCodigo,
			this.Almacen_colRobot,
			this.Almacen_colTipo,
			this.Almacen_colEFG,
			this.Almacen_colPVP,
			this.Almacen_colStock});
			this.gViewAlmacen.GridControl = this.gridAlmacen;
			this.gViewAlmacen.Name = "gViewAlmacen";
			this.gViewAlmacen.OptionsBehavior.Editable = false;
			this.gViewAlmacen.OptionsCustomization.AllowColumnMoving = false;
			this.gViewAlmacen.OptionsCustomization.AllowGroup = false;
			this.gViewAlmacen.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewAlmacen.OptionsView.EnableAppearanceOddRow = true;
			this.gViewAlmacen.OptionsView.ShowGroupPanel = false;
			this.gViewAlmacen.TopRowChanged += new System.EventHandler(this.gViewAlmacen_TopRowChanged);
			// 
			// Almacen_colNombre
			// 
			this.Almacen_colNombre.Caption = "Descripción";
			this.Almacen_colNombre.FieldName = "Descripcion";
			this.Almacen_colNombre.Name = "Almacen_colNombre";
			this.Almacen_colNombre.Visible = true;
			this.Almacen_colNombre.VisibleIndex = 0;
			this.Almacen_colNombre.Width = 300;
			// 
			// Almacen_colPreferido
			// 
			this.Almacen_colPreferido.Caption = "Preferido";
			this.Almacen_colPreferido.ColumnEdit = this.repositoryItemCheckEdit1;
			this.Almacen_colPreferido.FieldName = "EsPreferido";
			this.Almacen_colPreferido.Name = "Almacen_colPreferido";
			this.Almacen_colPreferido.Width = 60;
			// 
			// Almacen_colCodigo
			// 
			this.Almacen_colCodigo.Caption = "Código";
			this.Almacen_colCodigo.FieldName = "Codigo";
			this.Almacen_colCodigo.Name = "Almacen_colCodigo";
			this.Almacen_colCodigo.Visible = true;
			this.Almacen_colCodigo.VisibleIndex = 1;
			this.Almacen_colCodigo.Width = 70;
			// 
			// Almacen_colRobot
			// 
			this.Almacen_colRobot.Caption = "Robot";
			this.Almacen_colRobot.ColumnEdit = this.repositoryItemCheckEditRobotAlmacen;
			this.Almacen_colRobot.FieldName = "InRobot";
			this.Almacen_colRobot.Name = "Almacen_colRobot";
			this.Almacen_colRobot.Width = 50;
			// 
			// Almacen_colTipo
			// 
			this.Almacen_colTipo.Caption = "Tipo";
			this.Almacen_colTipo.FieldName = "Tipo";
			this.Almacen_colTipo.Name = "Almacen_colTipo";
			this.Almacen_colTipo.Visible = true;
			this.Almacen_colTipo.VisibleIndex = 2;
			this.Almacen_colTipo.Width = 110;
			// 
			// Almacen_colEFG
			// 
			this.Almacen_colEFG.Caption = "EFG";
			this.Almacen_colEFG.FieldName = "EFG";
			this.Almacen_colEFG.Name = "Almacen_colEFG";
			this.Almacen_colEFG.Visible = true;
			this.Almacen_colEFG.VisibleIndex = 3;
			this.Almacen_colEFG.Width = 40;
			// 
			// Almacen_colPVP
			// 
			this.Almacen_colPVP.Caption = "P.V.P.";
			this.Almacen_colPVP.DisplayFormat.FormatString = "n2";
			this.Almacen_colPVP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.Almacen_colPVP.FieldName = "PVP";
			this.Almacen_colPVP.Name = "Almacen_colPVP";
			this.Almacen_colPVP.Visible = true;
			this.Almacen_colPVP.VisibleIndex = 4;
			this.Almacen_colPVP.Width = 70;
			// 
			// Almacen_colStock
			// 
			this.Almacen_colStock.Caption = "Stock";
			this.Almacen_colStock.FieldName = "Stock";
			this.Almacen_colStock.Name = "Almacen_colStock";
			this.Almacen_colStock.Visible = true;
			this.Almacen_colStock.VisibleIndex = 5;
			this.Almacen_colStock.Width = 50;
			// 
			// xPageConsejo
			// 
			this.xPageConsejo.Controls.Add(this.gridConsejo);
			this.xPageConsejo.Name = "xPageConsejo";
			this.xPageConsejo.Size = new System.Drawing.Size(762, 478);
			this.xPageConsejo.Text = "Artículos del &Consejo";
			// 
			// gridConsejo
			// 
			this.gridConsejo.DataMember = "TConsejo";
			this.gridConsejo.DataSource = this.DSArticulos;
			this.gridConsejo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridConsejo.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridConsejo.MainView = this.gViewConsejo;
			this.gridConsejo.Name = "gridConsejo";
			this.gridConsejo.Size = new System.Drawing.Size(762, 478);
			this.gridConsejo.TabIndex = 0;
			this.gridConsejo.UseEmbeddedNavigator = true;
			this.gridConsejo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewConsejo});
			this.gridConsejo.DoubleClick += new System.EventHandler(this.gridConsejo_DoubleClick);
			this.gridConsejo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridConsejo_KeyDown);
			this.gridConsejo.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridConsejo_EditorKeyDown);
			// 
			// gViewConsejo
			// 
			this.gViewConsejo.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewConsejo.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewConsejo.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewConsejo.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewConsejo.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewConsejo.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewConsejo.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewConsejo.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewConsejo.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewConsejo.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewConsejo.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewConsejo.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewConsejo.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewConsejo.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewConsejo.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewConsejo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.Consejo_colNombre,
			this.Consejo_colPresentacion,
			this.Consejo_colCodigo,
			this.Consejo_colPVP});
			this.gViewConsejo.GridControl = this.gridConsejo;
			this.gViewConsejo.Name = "gViewConsejo";
			this.gViewConsejo.OptionsBehavior.Editable = false;
			this.gViewConsejo.OptionsCustomization.AllowColumnMoving = false;
			this.gViewConsejo.OptionsCustomization.AllowGroup = false;
			this.gViewConsejo.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewConsejo.OptionsView.EnableAppearanceOddRow = true;
			this.gViewConsejo.OptionsView.ShowGroupPanel = false;
			this.gViewConsejo.TopRowChanged += new System.EventHandler(this.gViewConsejo_TopRowChanged);
			// 
			// Consejo_colNombre
			// 
			this.Consejo_colNombre.Caption = "Nombre";
			this.Consejo_colNombre.FieldName = "Nombre";
			this.Consejo_colNombre.Name = "Consejo_colNombre";
			this.Consejo_colNombre.Visible = true;
			this.Consejo_colNombre.VisibleIndex = 0;
			this.Consejo_colNombre.Width = 250;
			// 
			// Consejo_colPresentacion
			// 
			this.Consejo_colPresentacion.Caption = "Presentación";
			this.Consejo_colPresentacion.FieldName = "Presentacion";
			this.Consejo_colPresentacion.Name = "Consejo_colPresentacion";
			this.Consejo_colPresentacion.Visible = true;
			this.Consejo_colPresentacion.VisibleIndex = 1;
			this.Consejo_colPresentacion.Width = 220;
			// 
			// Consejo_colCodigo
			// 
			this.Consejo_colCodigo.Caption = "Código";
			this.Consejo_colCodigo.FieldName = "Codigo";
			this.Consejo_colCodigo.Name = "Consejo_colCodigo";
			this.Consejo_colCodigo.Visible = true;
			this.Consejo_colCodigo.VisibleIndex = 2;
			this.Consejo_colCodigo.Width = 70;
			// 
			// Consejo_colPVP
			// 
			this.Consejo_colPVP.Caption = "P.V.P.";
			this.Consejo_colPVP.DisplayFormat.FormatString = "n2";
			this.Consejo_colPVP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.Consejo_colPVP.FieldName = "PVP";
			this.Consejo_colPVP.Name = "Consejo_colPVP";
			this.Consejo_colPVP.Visible = true;
			this.Consejo_colPVP.VisibleIndex = 3;
			this.Consejo_colPVP.Width = 70;
			// 
			// xPageExternas
			// 
			this.xPageExternas.Controls.Add(this.gridExternas);
			this.xPageExternas.Name = "xPageExternas";
			this.xPageExternas.Size = new System.Drawing.Size(762, 478);
			this.xPageExternas.Text = "Bases &Externas";
			// 
			// gridExternas
			// 
			this.gridExternas.DataMember = "TExternas";
			this.gridExternas.DataSource = this.DSArticulos;
			this.gridExternas.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridExternas.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridExternas.MainView = this.gViewExternas;
			this.gridExternas.Name = "gridExternas";
			this.gridExternas.Size = new System.Drawing.Size(762, 478);
			this.gridExternas.TabIndex = 0;
			this.gridExternas.UseEmbeddedNavigator = true;
			this.gridExternas.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewExternas});
			this.gridExternas.DoubleClick += new System.EventHandler(this.gridExternas_DoubleClick);
			this.gridExternas.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridExternas_KeyDown);
			this.gridExternas.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridExternas_EditorKeyDown);
			// 
			// gViewExternas
			// 
			this.gViewExternas.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewExternas.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewExternas.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewExternas.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewExternas.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewExternas.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewExternas.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewExternas.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewExternas.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewExternas.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewExternas.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewExternas.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewExternas.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewExternas.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewExternas.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewExternas.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn6,
			this.gridColumn8,
			this.gridColumn9,
			this.gridColumn7,
			this.gridColumn10,
			this.gridColumn14,
			this.gridColumn15,
			this.gridColumn16});
			this.gViewExternas.GridControl = this.gridExternas;
			this.gViewExternas.Name = "gViewExternas";
			this.gViewExternas.OptionsBehavior.Editable = false;
			this.gViewExternas.OptionsCustomization.AllowColumnMoving = false;
			this.gViewExternas.OptionsCustomization.AllowGroup = false;
			this.gViewExternas.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewExternas.OptionsView.EnableAppearanceOddRow = true;
			this.gViewExternas.OptionsView.ShowGroupPanel = false;
			this.gViewExternas.TopRowChanged += new System.EventHandler(this.gViewExternas_TopRowChanged);
			// 
			// gridColumn6
			// 
			this.gridColumn6.Caption = "Descripción";
			this.gridColumn6.FieldName = "Descripcion";
			this.gridColumn6.Name = "gridColumn6";
			this.gridColumn6.Visible = true;
			this.gridColumn6.VisibleIndex = 0;
			this.gridColumn6.Width = 250;
			// 
			// gridColumn8
			// 
			this.gridColumn8.Caption = "Código";
			this.gridColumn8.FieldName = "Codigo";
			this.gridColumn8.Name = "gridColumn8";
			this.gridColumn8.Visible = true;
			this.gridColumn8.VisibleIndex = 1;
			this.gridColumn8.Width = 70;
			// 
			// gridColumn9
			// 
			this.gridColumn9.Caption = "P.V.P.";
			this.gridColumn9.DisplayFormat.FormatString = "n2";
			this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn9.FieldName = "PVP";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 2;
			this.gridColumn9.Width = 70;
			// 
			// gridColumn7
			// 
			this.gridColumn7.Caption = "P.V.F.";
			this.gridColumn7.DisplayFormat.FormatString = "n2";
			this.gridColumn7.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn7.FieldName = "PVF";
			this.gridColumn7.Name = "gridColumn7";
			this.gridColumn7.Visible = true;
			this.gridColumn7.VisibleIndex = 3;
			this.gridColumn7.Width = 70;
			// 
			// gridColumn10
			// 
			this.gridColumn10.Caption = "Tipo I.V.A.";
			this.gridColumn10.FieldName = "TipoIVA";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 4;
			this.gridColumn10.Width = 80;
			// 
			// gridColumn14
			// 
			this.gridColumn14.Caption = "Cód. Proveedor";
			this.gridColumn14.FieldName = "IdArticuProveedor";
			this.gridColumn14.Name = "gridColumn14";
			this.gridColumn14.Visible = true;
			this.gridColumn14.VisibleIndex = 5;
			this.gridColumn14.Width = 90;
			// 
			// gridColumn15
			// 
			this.gridColumn15.Caption = "Últ. Actualización";
			this.gridColumn15.DisplayFormat.FormatString = "d";
			this.gridColumn15.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumn15.FieldName = "FUA";
			this.gridColumn15.Name = "gridColumn15";
			this.gridColumn15.Visible = true;
			this.gridColumn15.VisibleIndex = 6;
			this.gridColumn15.Width = 90;
			// 
			// gridColumn16
			// 
			this.gridColumn16.Caption = "Base";
			this.gridColumn16.FieldName = "IdBase";
			this.gridColumn16.Name = "gridColumn16";
			this.gridColumn16.Visible = true;
			this.gridColumn16.VisibleIndex = 7;
			this.gridColumn16.Width = 50;
			// 
			// xPageConjuntos
			// 
			this.xPageConjuntos.Controls.Add(this.gridArticulosConjunto);
			this.xPageConjuntos.Controls.Add(this.gridConjuntos);
			this.xPageConjuntos.Name = "xPageConjuntos";
			this.xPageConjuntos.Size = new System.Drawing.Size(762, 478);
			this.xPageConjuntos.Text = "Con&juntos Homogéneos";
			// 
			// gridConjuntos
			// 
			this.gridConjuntos.DataMember = "TConjuntos";
			this.gridConjuntos.DataSource = this.DSArticulos;
			this.gridConjuntos.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridConjuntos.EmbeddedNavigator.TextStringFormat = "Conjunto {0} de {1}";
			this.gridConjuntos.MainView = this.gViewConjuntos;
			this.gridConjuntos.Name = "gridConjuntos";
			this.gridConjuntos.Size = new System.Drawing.Size(762, 190);
			this.gridConjuntos.TabIndex = 0;
			this.gridConjuntos.UseEmbeddedNavigator = true;
			this.gridConjuntos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewConjuntos});
			this.gridConjuntos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridConjuntos_KeyDown);
			this.gridConjuntos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridConjuntos_EditorKeyDown);
			// 
			// gViewConjuntos
			// 
			this.gViewConjuntos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewConjuntos.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewConjuntos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewConjuntos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewConjuntos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewConjuntos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewConjuntos.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewConjuntos.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewConjuntos.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewConjuntos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewConjuntos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewConjuntos.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewConjuntos.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewConjuntos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewConjuntos.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewConjuntos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn17,
			this.gridColumn20,
			this.gridColumn21});
			this.gViewConjuntos.GridControl = this.gridConjuntos;
			this.gViewConjuntos.Name = "gViewConjuntos";
			this.gViewConjuntos.OptionsBehavior.Editable = false;
			this.gViewConjuntos.OptionsCustomization.AllowColumnMoving = false;
			this.gViewConjuntos.OptionsCustomization.AllowGroup = false;
			this.gViewConjuntos.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewConjuntos.OptionsView.EnableAppearanceOddRow = true;
			this.gViewConjuntos.OptionsView.ShowGroupPanel = false;
			this.gViewConjuntos.TopRowChanged += new System.EventHandler(this.gViewConjuntos_TopRowChanged);
			this.gViewConjuntos.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewConjuntos_FocusedRowChanged);
			this.gViewConjuntos.HiddenEditor += new System.EventHandler(this.gViewConjuntos_HiddenEditor);
			// 
			// gridColumn17
			// 
			this.gridColumn17.Caption = "Conjunto Homogéneo";
			this.gridColumn17.FieldName = "Descripcion";
			this.gridColumn17.Name = "gridColumn17";
			this.gridColumn17.Visible = true;
			this.gridColumn17.VisibleIndex = 0;
			this.gridColumn17.Width = 350;
			// 
			// gridColumn20
			// 
			this.gridColumn20.Caption = "Precio Referencia";
			this.gridColumn20.DisplayFormat.FormatString = "n2";
			this.gridColumn20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn20.FieldName = "PrecioRef";
			this.gridColumn20.Name = "gridColumn20";
			this.gridColumn20.Visible = true;
			this.gridColumn20.VisibleIndex = 1;
			this.gridColumn20.Width = 90;
			// 
			// gridColumn21
			// 
			this.gridColumn21.Caption = "Precio Menor";
			this.gridColumn21.DisplayFormat.FormatString = "n2";
			this.gridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn21.FieldName = "PrecioMenor";
			this.gridColumn21.Name = "gridColumn21";
			this.gridColumn21.Visible = true;
			this.gridColumn21.VisibleIndex = 2;
			this.gridColumn21.Width = 90;
			// 
			// gridArticulosConjunto
			// 
			this.gridArticulosConjunto.DataMember = "TArticulosConjunto";
			this.gridArticulosConjunto.DataSource = this.DSArticulos;
			this.gridArticulosConjunto.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridArticulosConjunto.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridArticulosConjunto.MainView = this.gViewArticulosConjunto;
			this.gridArticulosConjunto.Name = "gridArticulosConjunto";
			this.gridArticulosConjunto.Size = new System.Drawing.Size(762, 288);
			this.gridArticulosConjunto.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit3,
			this.repositoryItemCheckEditRobotConjuntos});
			this.gridArticulosConjunto.TabIndex = 1;
			this.gridArticulosConjunto.UseEmbeddedNavigator = true;
			this.gridArticulosConjunto.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewArticulosConjunto});
			this.gridArticulosConjunto.DoubleClick += new System.EventHandler(this.gridArticulosConjunto_DoubleClick);
			this.gridArticulosConjunto.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosConjunto_KeyDown);
			this.gridArticulosConjunto.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosConjunto_EditorKeyDown);
			// 
			// gViewArticulosConjunto
			// 
			this.gViewArticulosConjunto.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewArticulosConjunto.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewArticulosConjunto.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewArticulosConjunto.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewArticulosConjunto.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosConjunto.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewArticulosConjunto.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewArticulosConjunto.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewArticulosConjunto.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewArticulosConjunto.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosConjunto.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewArticulosConjunto.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewArticulosConjunto.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewArticulosConjunto.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewArticulosConjunto.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewArticulosConjunto.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colArtDescripcion,
			this.colArtEsPreferido,
			this.colArtIdArticu,
			this.colArtInRobot,
			this.colEFG,
			this.colArtPVP,
			this.colArtPrecioRef,
			this.colArtStockActual,
			this.colArtFechaCaducidad,
			this.colArtEstadoComerc});
			this.gViewArticulosConjunto.GridControl = this.gridArticulosConjunto;
			this.gViewArticulosConjunto.Name = "gViewArticulosConjunto";
			this.gViewArticulosConjunto.OptionsBehavior.Editable = false;
			this.gViewArticulosConjunto.OptionsCustomization.AllowColumnMoving = false;
			this.gViewArticulosConjunto.OptionsCustomization.AllowGroup = false;
			this.gViewArticulosConjunto.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewArticulosConjunto.OptionsView.EnableAppearanceOddRow = true;
			this.gViewArticulosConjunto.OptionsView.ShowGroupPanel = false;
			this.gViewArticulosConjunto.TopRowChanged += new System.EventHandler(this.gViewArticulosConjunto_TopRowChanged);
			this.gViewArticulosConjunto.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gViewArticulosConjunto_RowCellStyle);
			// 
			// colArtDescripcion
			// 
			this.colArtDescripcion.Caption = "Descripción";
			this.colArtDescripcion.FieldName = "Descripcion";
			this.colArtDescripcion.Name = "colArtDescripcion";
			this.colArtDescripcion.Visible = true;
			this.colArtDescripcion.VisibleIndex = 0;
			this.colArtDescripcion.Width = 250;
			// 
			// colArtEsPreferido
			// 
			this.colArtEsPreferido.Caption = "Preferido";
			this.colArtEsPreferido.ColumnEdit = this.repositoryItemCheckEdit3;
			this.colArtEsPreferido.FieldName = "EsPreferido";
			this.colArtEsPreferido.Name = "colArtEsPreferido";
			this.colArtEsPreferido.Width = 60;
			// 
			// colArtIdArticu
			// 
			this.colArtIdArticu.Caption = "Código";
			this.colArtIdArticu.FieldName = "IdArticu";
			this.colArtIdArticu.Name = "colArtIdArticu";
			this.colArtIdArticu.Visible = true;
			this.colArtIdArticu.VisibleIndex = 1;
			this.colArtIdArticu.Width = 70;
			// 
			// colArtInRobot
			// 
			this.colArtInRobot.Caption = "Robot";
			this.colArtInRobot.ColumnEdit = this.repositoryItemCheckEditRobotConjuntos;
			this.colArtInRobot.FieldName = "InRobot";
			this.colArtInRobot.Name = "colArtInRobot";
			this.colArtInRobot.Width = 50;
			// 
			// colEFG
			// 
			this.colEFG.Caption = "EFG";
			this.colEFG.FieldName = "EFG";
			this.colEFG.Name = "colEFG";
			this.colEFG.Visible = true;
			this.colEFG.VisibleIndex = 2;
			this.colEFG.Width = 40;
			// 
			// colArtPVP
			// 
			this.colArtPVP.Caption = "P.V.P.";
			this.colArtPVP.DisplayFormat.FormatString = "n2";
			this.colArtPVP.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colArtPVP.FieldName = "Pvp";
			this.colArtPVP.Name = "colArtPVP";
			this.colArtPVP.Visible = true;
			this.colArtPVP.VisibleIndex = 3;
			this.colArtPVP.Width = 70;
			// 
			// colArtPrecioRef
			// 
			this.colArtPrecioRef.Caption = "Precio Ref.";
			this.colArtPrecioRef.DisplayFormat.FormatString = "n2";
			this.colArtPrecioRef.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colArtPrecioRef.FieldName = "PrecioRef";
			this.colArtPrecioRef.Name = "colArtPrecioRef";
			this.colArtPrecioRef.Visible = true;
			this.colArtPrecioRef.VisibleIndex = 4;
			this.colArtPrecioRef.Width = 70;
			// 
			// colArtStockActual
			// 
			this.colArtStockActual.Caption = "Stock";
			this.colArtStockActual.FieldName = "StockActual";
			this.colArtStockActual.Name = "colArtStockActual";
			this.colArtStockActual.Visible = true;
			this.colArtStockActual.VisibleIndex = 5;
			this.colArtStockActual.Width = 50;
			// 
			// colArtFechaCaducidad
			// 
			this.colArtFechaCaducidad.Caption = "Caducidad";
			this.colArtFechaCaducidad.DisplayFormat.FormatString = "d";
			this.colArtFechaCaducidad.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.colArtFechaCaducidad.FieldName = "FechaCaducidad";
			this.colArtFechaCaducidad.Name = "colArtFechaCaducidad";
			this.colArtFechaCaducidad.Visible = true;
			this.colArtFechaCaducidad.VisibleIndex = 6;
			this.colArtFechaCaducidad.Width = 80;
			// 
			// colArtEstadoComerc
			// 
			this.colArtEstadoComerc.Caption = "Estado";
			this.colArtEstadoComerc.FieldName = "EstadoComerc";
			this.colArtEstadoComerc.Name = "colArtEstadoComerc";
			this.colArtEstadoComerc.Visible = true;
			this.colArtEstadoComerc.VisibleIndex = 7;
			this.colArtEstadoComerc.Width = 120;
			// 
			// xPagePMaximos
			// 
			this.xPagePMaximos.Controls.Add(this.gridArticulosPMaximos);
			this.xPagePMaximos.Controls.Add(this.gridPMaximos);
			this.xPagePMaximos.Name = "xPagePMaximos";
			this.xPagePMaximos.Size = new System.Drawing.Size(762, 478);
			this.xPagePMaximos.Text = "&Precios Máximos";
			// 
			// gridPMaximos
			// 
			this.gridPMaximos.DataMember = "TPreciosMaximos";
			this.gridPMaximos.DataSource = this.DSArticulos;
			this.gridPMaximos.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridPMaximos.EmbeddedNavigator.TextStringFormat = "Acuerdo {0} de {1}";
			this.gridPMaximos.MainView = this.gViewPreciosMaximos;
			this.gridPMaximos.Name = "gridPMaximos";
			this.gridPMaximos.Size = new System.Drawing.Size(762, 190);
			this.gridPMaximos.TabIndex = 0;
			this.gridPMaximos.UseEmbeddedNavigator = true;
			this.gridPMaximos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewPreciosMaximos});
			this.gridPMaximos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPMaximos_KeyDown);
			this.gridPMaximos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPMaximos_EditorKeyDown);
			// 
			// gViewPreciosMaximos
			// 
			this.gViewPreciosMaximos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewPreciosMaximos.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewPreciosMaximos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewPreciosMaximos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewPreciosMaximos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewPreciosMaximos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewPreciosMaximos.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewPreciosMaximos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewPreciosMaximos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewPreciosMaximos.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewPreciosMaximos.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewPreciosMaximos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewPreciosMaximos.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewPreciosMaximos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn26,
			this.gridColumn27});
			this.gViewPreciosMaximos.GridControl = this.gridPMaximos;
			this.gViewPreciosMaximos.Name = "gViewPreciosMaximos";
			this.gViewPreciosMaximos.OptionsBehavior.Editable = false;
			this.gViewPreciosMaximos.OptionsCustomization.AllowColumnMoving = false;
			this.gViewPreciosMaximos.OptionsCustomization.AllowGroup = false;
			this.gViewPreciosMaximos.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewPreciosMaximos.OptionsView.EnableAppearanceOddRow = true;
			this.gViewPreciosMaximos.OptionsView.ShowGroupPanel = false;
			this.gViewPreciosMaximos.TopRowChanged += new System.EventHandler(this.gViewPreciosMaximos_TopRowChanged);
			this.gViewPreciosMaximos.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewPreciosMaximos_FocusedRowChanged);
			this.gViewPreciosMaximos.HiddenEditor += new System.EventHandler(this.gViewPreciosMaximos_HiddenEditor);
			// 
			// gridColumn26
			// 
			this.gridColumn26.Caption = "D.C.I. / D.O.E.";
			this.gridColumn26.FieldName = "Descripcion";
			this.gridColumn26.Name = "gridColumn26";
			this.gridColumn26.Visible = true;
			this.gridColumn26.VisibleIndex = 0;
			this.gridColumn26.Width = 350;
			// 
			// gridColumn27
			// 
			this.gridColumn27.Caption = "Precio Menor";
			this.gridColumn27.DisplayFormat.FormatString = "n2";
			this.gridColumn27.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn27.FieldName = "PrecioRef";
			this.gridColumn27.Name = "gridColumn27";
			this.gridColumn27.Visible = true;
			this.gridColumn27.VisibleIndex = 1;
			this.gridColumn27.Width = 90;
			// 
			// gridArticulosPMaximos
			// 
			this.gridArticulosPMaximos.DataMember = "TArticulosPMaximos";
			this.gridArticulosPMaximos.DataSource = this.DSArticulos;
			this.gridArticulosPMaximos.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridArticulosPMaximos.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridArticulosPMaximos.MainView = this.gViewArticulosPMaximo;
			this.gridArticulosPMaximos.Name = "gridArticulosPMaximos";
			this.gridArticulosPMaximos.Size = new System.Drawing.Size(762, 288);
			this.gridArticulosPMaximos.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit2,
			this.repositoryItemCheckEditRobot});
			this.gridArticulosPMaximos.TabIndex = 1;
			this.gridArticulosPMaximos.UseEmbeddedNavigator = true;
			this.gridArticulosPMaximos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewArticulosPMaximo});
			this.gridArticulosPMaximos.DoubleClick += new System.EventHandler(this.gridArticulosPMaximos_DoubleClick);
			this.gridArticulosPMaximos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosPMaximos_KeyDown);
			this.gridArticulosPMaximos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosPMaximos_EditorKeyDown);
			// 
			// gViewArticulosPMaximo
			// 
			this.gViewArticulosPMaximo.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewArticulosPMaximo.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosPMaximo.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewArticulosPMaximo.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewArticulosPMaximo.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosPMaximo.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewArticulosPMaximo.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewArticulosPMaximo.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewArticulosPMaximo.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewArticulosPMaximo.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewArticulosPMaximo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn18,
			this.gColArtMaxEsPreferido,
			this.gridColumn19,
			this.gColArtMaxRobot,
			this.ArtPM_colEFG,
			this.gridColumn23,
			this.gridColumn24,
			this.gridColumn25,
			this.colArtMaxEstadoComerc,
			this.gColArtMaxDispensable});
			this.gViewArticulosPMaximo.GridControl = this.gridArticulosPMaximos;
			this.gViewArticulosPMaximo.Name = "gViewArticulosPMaximo";
			this.gViewArticulosPMaximo.OptionsBehavior.Editable = false;
			this.gViewArticulosPMaximo.OptionsCustomization.AllowColumnMoving = false;
			this.gViewArticulosPMaximo.OptionsCustomization.AllowGroup = false;
			this.gViewArticulosPMaximo.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewArticulosPMaximo.OptionsView.EnableAppearanceOddRow = true;
			this.gViewArticulosPMaximo.OptionsView.ShowGroupPanel = false;
			this.gViewArticulosPMaximo.TopRowChanged += new System.EventHandler(this.gViewArticulosPMaximo_TopRowChanged);
			// 
			// gridColumn18
			// 
			this.gridColumn18.Caption = "Descripción";
			this.gridColumn18.FieldName = "Descripcion";
			this.gridColumn18.Name = "gridColumn18";
			this.gridColumn18.Visible = true;
			this.gridColumn18.VisibleIndex = 0;
			this.gridColumn18.Width = 250;
			// 
			// gColArtMaxEsPreferido
			// 
			this.gColArtMaxEsPreferido.Caption = "Preferido";
			this.gColArtMaxEsPreferido.ColumnEdit = this.repositoryItemCheckEdit2;
			this.gColArtMaxEsPreferido.FieldName = "EsPreferido";
			this.gColArtMaxEsPreferido.Name = "gColArtMaxEsPreferido";
			this.gColArtMaxEsPreferido.Width = 60;
			// 
			// gridColumn19
			// 
			this.gridColumn19.Caption = "Código";
			this.gridColumn19.FieldName = "IdArticu";
			this.gridColumn19.Name = "gridColumn19";
			this.gridColumn19.Visible = true;
			this.gridColumn19.VisibleIndex = 1;
			this.gridColumn19.Width = 70;
			// 
			// gColArtMaxRobot
			// 
			this.gColArtMaxRobot.Caption = "Robot";
			this.gColArtMaxRobot.ColumnEdit = this.repositoryItemCheckEditRobot;
			this.gColArtMaxRobot.FieldName = "InRobot";
			this.gColArtMaxRobot.Name = "gColArtMaxRobot";
			this.gColArtMaxRobot.Width = 50;
			// 
			// ArtPM_colEFG
			// 
			this.ArtPM_colEFG.Caption = "EFG";
			this.ArtPM_colEFG.FieldName = "EFG";
			this.ArtPM_colEFG.Name = "ArtPM_colEFG";
			this.ArtPM_colEFG.Visible = true;
			this.ArtPM_colEFG.VisibleIndex = 2;
			this.ArtPM_colEFG.Width = 40;
			// 
			// gridColumn23
			// 
			this.gridColumn23.Caption = "P.V.P.";
			this.gridColumn23.DisplayFormat.FormatString = "n2";
			this.gridColumn23.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn23.FieldName = "Pvp";
			this.gridColumn23.Name = "gridColumn23";
			this.gridColumn23.Visible = true;
			this.gridColumn23.VisibleIndex = 3;
			this.gridColumn23.Width = 70;
			// 
			// gridColumn24
			// 
			this.gridColumn24.Caption = "Stock";
			this.gridColumn24.FieldName = "StockActual";
			this.gridColumn24.Name = "gridColumn24";
			this.gridColumn24.Visible = true;
			this.gridColumn24.VisibleIndex = 4;
			this.gridColumn24.Width = 50;
			// 
			// gridColumn25
			// 
			this.gridColumn25.Caption = "Caducidad";
			this.gridColumn25.DisplayFormat.FormatString = "d";
			this.gridColumn25.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumn25.FieldName = "FechaCaducidad";
			this.gridColumn25.Name = "gridColumn25";
			this.gridColumn25.Visible = true;
			this.gridColumn25.VisibleIndex = 5;
			this.gridColumn25.Width = 80;
			// 
			// colArtMaxEstadoComerc
			// 
			this.colArtMaxEstadoComerc.Caption = "Estado";
			this.colArtMaxEstadoComerc.FieldName = "EstadoComerc";
			this.colArtMaxEstadoComerc.Name = "colArtMaxEstadoComerc";
			this.colArtMaxEstadoComerc.Visible = true;
			this.colArtMaxEstadoComerc.VisibleIndex = 6;
			this.colArtMaxEstadoComerc.Width = 120;
			// 
			// gColArtMaxDispensable
			// 
			this.gColArtMaxDispensable.Caption = "Dispensable";
			this.gColArtMaxDispensable.FieldName = "Dispensable";
			this.gColArtMaxDispensable.Name = "gColArtMaxDispensable";
			this.gColArtMaxDispensable.Width = 70;
			// 
			// xPagePrincipioActivo
			// 
			this.xPagePrincipioActivo.Controls.Add(this.gridArticulosPActivo);
			this.xPagePrincipioActivo.Controls.Add(this.gridPrincipiosActivos);
			this.xPagePrincipioActivo.Name = "xPagePrincipioActivo";
			this.xPagePrincipioActivo.Size = new System.Drawing.Size(762, 478);
			this.xPagePrincipioActivo.Text = "Principios Ac&tivos";
			// 
			// gridPrincipiosActivos
			// 
			this.gridPrincipiosActivos.DataMember = "TPrincipioActivo";
			this.gridPrincipiosActivos.DataSource = this.DSArticulos;
			this.gridPrincipiosActivos.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridPrincipiosActivos.EmbeddedNavigator.TextStringFormat = "Principio Activo {0} de {1}";
			this.gridPrincipiosActivos.MainView = this.gViewPrincipiosActivos;
			this.gridPrincipiosActivos.Name = "gridPrincipiosActivos";
			this.gridPrincipiosActivos.Size = new System.Drawing.Size(762, 190);
			this.gridPrincipiosActivos.TabIndex = 0;
			this.gridPrincipiosActivos.UseEmbeddedNavigator = true;
			this.gridPrincipiosActivos.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewPrincipiosActivos});
			this.gridPrincipiosActivos.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPrincipiosActivos_KeyDown);
			this.gridPrincipiosActivos.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPrincipiosActivos_EditorKeyDown);
			// 
			// gViewPrincipiosActivos
			// 
			this.gViewPrincipiosActivos.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewPrincipiosActivos.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewPrincipiosActivos.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewPrincipiosActivos.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewPrincipiosActivos.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewPrincipiosActivos.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewPrincipiosActivos.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewPrincipiosActivos.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewPrincipiosActivos.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewPrincipiosActivos.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewPrincipiosActivos.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn32,
			this.gridColumn33,
			this.gridColumn35,
			this.gridColumn36});
			this.gViewPrincipiosActivos.GridControl = this.gridPrincipiosActivos;
			this.gViewPrincipiosActivos.Name = "gViewPrincipiosActivos";
			this.gViewPrincipiosActivos.OptionsBehavior.Editable = false;
			this.gViewPrincipiosActivos.OptionsCustomization.AllowColumnMoving = false;
			this.gViewPrincipiosActivos.OptionsCustomization.AllowGroup = false;
			this.gViewPrincipiosActivos.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewPrincipiosActivos.OptionsView.EnableAppearanceOddRow = true;
			this.gViewPrincipiosActivos.OptionsView.ShowGroupPanel = false;
			this.gViewPrincipiosActivos.TopRowChanged += new System.EventHandler(this.gViewPrincipiosActivos_TopRowChanged);
			this.gViewPrincipiosActivos.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewPrincipiosActivos_FocusedRowChanged);
			this.gViewPrincipiosActivos.HiddenEditor += new System.EventHandler(this.gViewPrincipiosActivos_HiddenEditor);
			// 
			// gridColumn32
			// 
			this.gridColumn32.Caption = "Principio Activo";
			this.gridColumn32.FieldName = "Nombre";
			this.gridColumn32.Name = "gridColumn32";
			this.gridColumn32.Visible = true;
			this.gridColumn32.VisibleIndex = 0;
			this.gridColumn32.Width = 300;
			// 
			// gridColumn33
			// 
			this.gridColumn33.Caption = "Código";
			this.gridColumn33.FieldName = "Pactivo";
			this.gridColumn33.Name = "gridColumn33";
			this.gridColumn33.Visible = true;
			this.gridColumn33.VisibleIndex = 1;
			this.gridColumn33.Width = 70;
			// 
			// gridColumn35
			// 
			this.gridColumn35.Caption = "Cantidad";
			this.gridColumn35.FieldName = "Cantidad";
			this.gridColumn35.Name = "gridColumn35";
			this.gridColumn35.Visible = true;
			this.gridColumn35.VisibleIndex = 2;
			this.gridColumn35.Width = 70;
			// 
			// gridColumn36
			// 
			this.gridColumn36.Caption = "Unidad";
			this.gridColumn36.FieldName = "Unidad";
			this.gridColumn36.Name = "gridColumn36";
			this.gridColumn36.Visible = true;
			this.gridColumn36.VisibleIndex = 3;
			this.gridColumn36.Width = 70;
			// 
			// gridArticulosPActivo
			// 
			this.gridArticulosPActivo.DataMember = "TArticulosPActivo";
			this.gridArticulosPActivo.DataSource = this.DSArticulos;
			this.gridArticulosPActivo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridArticulosPActivo.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridArticulosPActivo.MainView = this.gViewArticulosPActivo;
			this.gridArticulosPActivo.Name = "gridArticulosPActivo";
			this.gridArticulosPActivo.Size = new System.Drawing.Size(762, 288);
			this.gridArticulosPActivo.TabIndex = 1;
			this.gridArticulosPActivo.UseEmbeddedNavigator = true;
			this.gridArticulosPActivo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewArticulosPActivo});
			this.gridArticulosPActivo.DoubleClick += new System.EventHandler(this.gridArticulosPActivo_DoubleClick);
			this.gridArticulosPActivo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosPActivo_KeyDown);
			this.gridArticulosPActivo.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosPActivo_EditorKeyDown);
			// 
			// gViewArticulosPActivo
			// 
			this.gViewArticulosPActivo.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewArticulosPActivo.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewArticulosPActivo.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewArticulosPActivo.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewArticulosPActivo.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosPActivo.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewArticulosPActivo.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewArticulosPActivo.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewArticulosPActivo.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewArticulosPActivo.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosPActivo.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewArticulosPActivo.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewArticulosPActivo.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewArticulosPActivo.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewArticulosPActivo.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewArticulosPActivo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn22,
			this.gridColumn28,
			this.gridColumn34,
			this.gridColumn29,
			this.gridColumn30});
			this.gViewArticulosPActivo.GridControl = this.gridArticulosPActivo;
			this.gViewArticulosPActivo.Name = "gViewArticulosPActivo";
			this.gViewArticulosPActivo.OptionsBehavior.Editable = false;
			this.gViewArticulosPActivo.OptionsCustomization.AllowColumnMoving = false;
			this.gViewArticulosPActivo.OptionsCustomization.AllowGroup = false;
			this.gViewArticulosPActivo.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewArticulosPActivo.OptionsView.EnableAppearanceOddRow = true;
			this.gViewArticulosPActivo.OptionsView.ShowGroupPanel = false;
			this.gViewArticulosPActivo.TopRowChanged += new System.EventHandler(this.gViewArticulosPActivo_TopRowChanged);
			// 
			// gridColumn22
			// 
			this.gridColumn22.Caption = "Nombre";
			this.gridColumn22.FieldName = "Nombre";
			this.gridColumn22.Name = "gridColumn22";
			this.gridColumn22.Visible = true;
			this.gridColumn22.VisibleIndex = 0;
			this.gridColumn22.Width = 220;
			// 
			// gridColumn28
			// 
			this.gridColumn28.Caption = "Presentación";
			this.gridColumn28.FieldName = "Presentacion";
			this.gridColumn28.Name = "gridColumn28";
			this.gridColumn28.Visible = true;
			this.gridColumn28.VisibleIndex = 1;
			this.gridColumn28.Width = 220;
			// 
			// gridColumn34
			// 
			this.gridColumn34.Caption = "EFG";
			this.gridColumn34.FieldName = "EFG";
			this.gridColumn34.Name = "gridColumn34";
			this.gridColumn34.Visible = true;
			this.gridColumn34.VisibleIndex = 2;
			this.gridColumn34.Width = 40;
			// 
			// gridColumn29
			// 
			this.gridColumn29.Caption = "P.V.P.";
			this.gridColumn29.DisplayFormat.FormatString = "n2";
			this.gridColumn29.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn29.FieldName = "PrecioVenta";
			this.gridColumn29.Name = "gridColumn29";
			this.gridColumn29.Visible = true;
			this.gridColumn29.VisibleIndex = 3;
			this.gridColumn29.Width = 70;
			// 
			// gridColumn30
			// 
			this.gridColumn30.Caption = "Stock";
			this.gridColumn30.FieldName = "StockActual";
			this.gridColumn30.Name = "gridColumn30";
			this.gridColumn30.Visible = true;
			this.gridColumn30.VisibleIndex = 4;
			this.gridColumn30.Width = 50;
			// 
			// xPageGruposVMPP
			// 
			this.xPageGruposVMPP.Controls.Add(this.gridArticulosGrupoVMPP);
			this.xPageGruposVMPP.Controls.Add(this.gridGruposVMPP);
			this.xPageGruposVMPP.Name = "xPageGruposVMPP";
			this.xPageGruposVMPP.Size = new System.Drawing.Size(762, 478);
			this.xPageGruposVMPP.Text = "&Grupos VMPP";
			// 
			// gridGruposVMPP
			// 
			this.gridGruposVMPP.DataMember = "TGruposVMPP";
			this.gridGruposVMPP.DataSource = this.DSArticulos;
			this.gridGruposVMPP.Dock = System.Windows.Forms.DockStyle.Top;
			this.gridGruposVMPP.EmbeddedNavigator.TextStringFormat = "Grupo {0} de {1}";
			this.gridGruposVMPP.MainView = this.gViewGruposVMPP;
			this.gridGruposVMPP.Name = "gridGruposVMPP";
			this.gridGruposVMPP.Size = new System.Drawing.Size(762, 190);
			this.gridGruposVMPP.TabIndex = 0;
			this.gridGruposVMPP.UseEmbeddedNavigator = true;
			this.gridGruposVMPP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewGruposVMPP});
			this.gridGruposVMPP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridGruposVMPP_KeyDown);
			this.gridGruposVMPP.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridGruposVMPP_EditorKeyDown);
			// 
			// gViewGruposVMPP
			// 
			this.gViewGruposVMPP.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewGruposVMPP.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewGruposVMPP.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewGruposVMPP.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewGruposVMPP.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewGruposVMPP.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewGruposVMPP.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewGruposVMPP.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewGruposVMPP.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewGruposVMPP.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewGruposVMPP.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewGruposVMPP.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewGruposVMPP.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewGruposVMPP.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewGruposVMPP.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewGruposVMPP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn38,
			this.gridColumn39});
			this.gViewGruposVMPP.GridControl = this.gridGruposVMPP;
			this.gViewGruposVMPP.Name = "gViewGruposVMPP";
			this.gViewGruposVMPP.OptionsBehavior.Editable = false;
			this.gViewGruposVMPP.OptionsCustomization.AllowColumnMoving = false;
			this.gViewGruposVMPP.OptionsCustomization.AllowGroup = false;
			this.gViewGruposVMPP.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewGruposVMPP.OptionsView.EnableAppearanceOddRow = true;
			this.gViewGruposVMPP.OptionsView.ShowGroupPanel = false;
			this.gViewGruposVMPP.TopRowChanged += new System.EventHandler(this.gViewGruposVMPP_TopRowChanged);
			this.gViewGruposVMPP.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gViewGruposVMPP_FocusedRowChanged);
			this.gViewGruposVMPP.HiddenEditor += new System.EventHandler(this.gViewGruposVMPP_HiddenEditor);
			// 
			// gridColumn38
			// 
			this.gridColumn38.Caption = "Grupo Terapéutico VMPP";
			this.gridColumn38.FieldName = "Descripcion";
			this.gridColumn38.Name = "gridColumn38";
			this.gridColumn38.Visible = true;
			this.gridColumn38.VisibleIndex = 0;
			this.gridColumn38.Width = 400;
			// 
			// gridColumn39
			// 
			this.gridColumn39.Caption = "Código";
			this.gridColumn39.FieldName = "Codigo";
			this.gridColumn39.Name = "gridColumn39";
			this.gridColumn39.Visible = true;
			this.gridColumn39.VisibleIndex = 1;
			this.gridColumn39.Width = 90;
			// 
			// gridArticulosGrupoVMPP
			// 
			this.gridArticulosGrupoVMPP.DataMember = "TArticulosGrupoVMPP";
			this.gridArticulosGrupoVMPP.DataSource = this.DSArticulos;
			this.gridArticulosGrupoVMPP.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridArticulosGrupoVMPP.EmbeddedNavigator.TextStringFormat = "Artículo {0} de {1}";
			this.gridArticulosGrupoVMPP.MainView = this.gViewArticulosGrupoVMPP;
			this.gridArticulosGrupoVMPP.Name = "gridArticulosGrupoVMPP";
			this.gridArticulosGrupoVMPP.Size = new System.Drawing.Size(762, 288);
			this.gridArticulosGrupoVMPP.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit4,
			this.repositoryItemCheckEdit5});
			this.gridArticulosGrupoVMPP.TabIndex = 1;
			this.gridArticulosGrupoVMPP.UseEmbeddedNavigator = true;
			this.gridArticulosGrupoVMPP.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gViewArticulosGrupoVMPP});
			this.gridArticulosGrupoVMPP.DoubleClick += new System.EventHandler(this.gridArticulosGrupoVMPP_DoubleClick);
			this.gridArticulosGrupoVMPP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosGrupoVMPP_KeyDown);
			this.gridArticulosGrupoVMPP.EditorKeyDown += new System.Windows.Forms.KeyEventHandler(this.gridArticulosGrupoVMPP_EditorKeyDown);
			// 
			// gViewArticulosGrupoVMPP
			// 
			this.gViewArticulosGrupoVMPP.Appearance.EvenRow.BackColor = System.Drawing.Color.Lavender;
			this.gViewArticulosGrupoVMPP.Appearance.EvenRow.Options.UseBackColor = true;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.BackColor = System.Drawing.Color.YellowGreen;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.GreenYellow;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.ForeColor = System.Drawing.Color.SaddleBrown;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.Options.UseBackColor = true;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.Options.UseFont = true;
			this.gViewArticulosGrupoVMPP.Appearance.FocusedRow.Options.UseForeColor = true;
			this.gViewArticulosGrupoVMPP.Appearance.HeaderPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.gViewArticulosGrupoVMPP.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.DarkBlue;
			this.gViewArticulosGrupoVMPP.Appearance.HeaderPanel.Options.UseFont = true;
			this.gViewArticulosGrupoVMPP.Appearance.HeaderPanel.Options.UseForeColor = true;
			this.gViewArticulosGrupoVMPP.Appearance.OddRow.BackColor = System.Drawing.Color.Beige;
			this.gViewArticulosGrupoVMPP.Appearance.OddRow.Options.UseBackColor = true;
			this.gViewArticulosGrupoVMPP.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1,
			this.gridColumn31,
			this.gridColumn2,
			this.gridColumn37,
			this.gridColumn3,
			this.gridColumn4,
			this.gridColumn5,
			this.gridColumn11,
			this.gridColumn12,
			this.gridColumn13});
			this.gViewArticulosGrupoVMPP.GridControl = this.gridArticulosGrupoVMPP;
			this.gViewArticulosGrupoVMPP.Name = "gViewArticulosGrupoVMPP";
			this.gViewArticulosGrupoVMPP.OptionsBehavior.Editable = false;
			this.gViewArticulosGrupoVMPP.OptionsCustomization.AllowColumnMoving = false;
			this.gViewArticulosGrupoVMPP.OptionsCustomization.AllowGroup = false;
			this.gViewArticulosGrupoVMPP.OptionsView.EnableAppearanceEvenRow = true;
			this.gViewArticulosGrupoVMPP.OptionsView.EnableAppearanceOddRow = true;
			this.gViewArticulosGrupoVMPP.OptionsView.ShowGroupPanel = false;
			this.gViewArticulosGrupoVMPP.TopRowChanged += new System.EventHandler(this.gViewArticulosGrupoVMPP_TopRowChanged);
			this.gViewArticulosGrupoVMPP.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gViewArticulosGrupoVMPP_RowCellStyle);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "Descripción";
			this.gridColumn1.FieldName = "Descripcion";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 250;
			// 
			// gridColumn31
			// 
			this.gridColumn31.Caption = "Preferido";
			this.gridColumn31.ColumnEdit = this.repositoryItemCheckEdit4;
			this.gridColumn31.FieldName = "EsPreferido";
			this.gridColumn31.Name = "gridColumn31";
			this.gridColumn31.Width = 60;
			// 
			// gridColumn2
			// 
			this.gridColumn2.Caption = "Código";
			this.gridColumn2.FieldName = "IdArticu";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 70;
			// 
			// gridColumn37
			// 
			this.gridColumn37.Caption = "Robot";
			this.gridColumn37.ColumnEdit = this.repositoryItemCheckEdit5;
			this.gridColumn37.FieldName = "InRobot";
			this.gridColumn37.Name = "gridColumn37";
			this.gridColumn37.Width = 50;
			// 
			// gridColumn3
			// 
			this.gridColumn3.Caption = "EFG";
			this.gridColumn3.FieldName = "EFG";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 2;
			this.gridColumn3.Width = 40;
			// 
			// gridColumn4
			// 
			this.gridColumn4.Caption = "P.V.P.";
			this.gridColumn4.DisplayFormat.FormatString = "n2";
			this.gridColumn4.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn4.FieldName = "Pvp";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			this.gridColumn4.Width = 70;
			// 
			// gridColumn5
			// 
			this.gridColumn5.Caption = "Precio Ref.";
			this.gridColumn5.DisplayFormat.FormatString = "n2";
			this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumn5.FieldName = "PrecioRef";
			this.gridColumn5.Name = "gridColumn5";
			this.gridColumn5.Visible = true;
			this.gridColumn5.VisibleIndex = 4;
			this.gridColumn5.Width = 70;
			// 
			// gridColumn11
			// 
			this.gridColumn11.Caption = "Stock";
			this.gridColumn11.FieldName = "StockActual";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.Visible = true;
			this.gridColumn11.VisibleIndex = 5;
			this.gridColumn11.Width = 50;
			// 
			// gridColumn12
			// 
			this.gridColumn12.Caption = "Caducidad";
			this.gridColumn12.DisplayFormat.FormatString = "d";
			this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.gridColumn12.FieldName = "FechaCaducidad";
			this.gridColumn12.Name = "gridColumn12";
			this.gridColumn12.Visible = true;
			this.gridColumn12.VisibleIndex = 6;
			this.gridColumn12.Width = 80;
			// 
			// gridColumn13
			// 
			this.gridColumn13.Caption = "Estado";
			this.gridColumn13.FieldName = "EstadoComerc";
			this.gridColumn13.Name = "gridColumn13";
			this.gridColumn13.Visible = true;
			this.gridColumn13.VisibleIndex = 7;
			this.gridColumn13.Width = 120;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// repositoryItemCheckEdit2
			// 
			this.repositoryItemCheckEdit2.AutoHeight = false;
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// repositoryItemCheckEdit3
			// 
			this.repositoryItemCheckEdit3.AutoHeight = false;
			this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
			// 
			// repositoryItemCheckEdit4
			// 
			this.repositoryItemCheckEdit4.AutoHeight = false;
			this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
			// 
			// repositoryItemCheckEdit5
			// 
			this.repositoryItemCheckEdit5.AutoHeight = false;
			this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
			// 
			// repositoryItemCheckEditRobot
			// 
			this.repositoryItemCheckEditRobot.AutoHeight = false;
			this.repositoryItemCheckEditRobot.Name = "repositoryItemCheckEditRobot";
			// 
			// repositoryItemCheckEditRobotConjuntos
			// 
			this.repositoryItemCheckEditRobotConjuntos.AutoHeight = false;
			this.repositoryItemCheckEditRobotConjuntos.Name = "repositoryItemCheckEditRobotConjuntos";
			// 
			// repositoryItemCheckEditRobotAlmacen
			// 
			this.repositoryItemCheckEditRobotAlmacen.AutoHeight = false;
			this.repositoryItemCheckEditRobotAlmacen.Name = "repositoryItemCheckEditRobotAlmacen";
			// 
			// DSArticulos
			// 
			this.DSArticulos.DataSetName = "DSArticulos";
			this.DSArticulos.Tables.AddRange(new System.Data.DataTable[] {
			this.dTAlmacen,
			this.dTConsejo,
			this.dTExternas,
			this.dTConjuntos,
			this.dTArticulosConjunto,
			this.dTPreciosMaximos,
			this.dTArticulosPMaximos,
			this.dTPrincipioActivo,
			this.dTArticulosPActivo,
			this.dTGruposVMPP,
			this.dTArticulosGrupoVMPP});
			// 
			// dTAlmacen
			// 
			this.dTAlmacen.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColAlmDescripcion,
			this.dColAlmCodigo,
			this.dColAlmTipo,
			this.dColAlmPVP,
			this.dColAlmStock,
			this.dColAlmEsPreferido,
			this.dColAlmEFG,
			this.dataColumn2});
			this.dTAlmacen.TableName = "TAlmacen";
			// 
			// dColAlmDescripcion
			// 
			this.dColAlmDescripcion.ColumnName = "Descripcion";
			// 
			// dColAlmCodigo
			// 
			this.dColAlmCodigo.ColumnName = "Codigo";
			// 
			// dColAlmTipo
			// 
			this.dColAlmTipo.ColumnName = "Tipo";
			// 
			// dColAlmPVP
			// 
			this.dColAlmPVP.ColumnName = "PVP";
			this.dColAlmPVP.DataType = typeof(decimal);
			// 
			// dColAlmStock
			// 
			this.dColAlmStock.ColumnName = "Stock";
			this.dColAlmStock.DataType = typeof(int);
			// 
			// dColAlmEsPreferido
			// 
			this.dColAlmEsPreferido.ColumnName = "EsPreferido";
			this.dColAlmEsPreferido.DataType = typeof(bool);
			// 
			// dColAlmEFG
			// 
			this.dColAlmEFG.ColumnName = "EFG";
			// 
			// dataColumn2
			// 
			this.dataColumn2.ColumnName = "InRobot";
			this.dataColumn2.DataType = typeof(bool);
			// 
			// dTConsejo
			// 
			this.dTConsejo.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColConNombre,
			this.dColConPresentacion,
			this.dColConCodigo,
			this.dColConPVP});
			this.dTConsejo.TableName = "TConsejo";
			// 
			// dColConNombre
			// 
			this.dColConNombre.ColumnName = "Nombre";
			// 
			// dColConPresentacion
			// 
			this.dColConPresentacion.ColumnName = "Presentacion";
			// 
			// dColConCodigo
			// 
			this.dColConCodigo.ColumnName = "Codigo";
			// 
			// dColConPVP
			// 
			this.dColConPVP.ColumnName = "PVP";
			this.dColConPVP.DataType = typeof(decimal);
			// 
			// dTExternas
			// 
			this.dTExternas.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColExtIdBase,
			this.dColExtDescripcion,
			this.dColExtPVP,
			this.dColExtPVF,
			this.dColExtCodigo,
			this.dColExtTipoIVA,
			this.dColExtIdArticuProveedor,
			this.dColExtFUA});
			this.dTExternas.TableName = "TExternas";
			// 
			// dColExtIdBase
			// 
			this.dColExtIdBase.ColumnName = "IdBase";
			// 
			// dColExtDescripcion
			// 
			this.dColExtDescripcion.ColumnName = "Descripcion";
			// 
			// dColExtPVP
			// 
			this.dColExtPVP.ColumnName = "PVP";
			this.dColExtPVP.DataType = typeof(decimal);
			// 
			// dColExtPVF
			// 
			this.dColExtPVF.ColumnName = "PVF";
			this.dColExtPVF.DataType = typeof(decimal);
			// 
			// dColExtCodigo
			// 
			this.dColExtCodigo.ColumnName = "Codigo";
			// 
			// dColExtTipoIVA
			// 
			this.dColExtTipoIVA.ColumnName = "TipoIVA";
			// 
			// dColExtIdArticuProveedor
			// 
			this.dColExtIdArticuProveedor.ColumnName = "IdArticuProveedor";
			// 
			// dColExtFUA
			// 
			this.dColExtFUA.ColumnName = "FUA";
			this.dColExtFUA.DataType = typeof(System.DateTime);
			// 
			// dTConjuntos
			// 
			this.dTConjuntos.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColHomIdGrupoGen,
			this.dColHomDescripcion,
			this.dColHomPrecioRef,
			this.dColHomPrecioMenor});
			this.dTConjuntos.TableName = "TConjuntos";
			// 
			// dColHomIdGrupoGen
			// 
			this.dColHomIdGrupoGen.ColumnName = "IdGrupoGen";
			// 
			// dColHomDescripcion
			// 
			this.dColHomDescripcion.ColumnName = "Descripcion";
			// 
			// dColHomPrecioRef
			// 
			this.dColHomPrecioRef.ColumnName = "PrecioRef";
			this.dColHomPrecioRef.DataType = typeof(decimal);
			// 
			// dColHomPrecioMenor
			// 
			this.dColHomPrecioMenor.ColumnName = "PrecioMenor";
			this.dColHomPrecioMenor.DataType = typeof(decimal);
			// 
			// dTArticulosConjunto
			// 
			this.dTArticulosConjunto.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColArtDescripcion,
			this.dColArtIdArticu,
			this.dColArtEFG,
			this.dColArtPVP,
			this.dColArtStockActual,
			this.dColArtFechaCaducidad,
			this.dColArtPrecioRef,
			this.dColArtEsPreferido,
			this.dColArtEstadoComerc,
			this.dataColumn1});
			this.dTArticulosConjunto.TableName = "TArticulosConjunto";
			// 
			// dColArtDescripcion
			// 
			this.dColArtDescripcion.ColumnName = "Descripcion";
			// 
			// dColArtIdArticu
			// 
			this.dColArtIdArticu.ColumnName = "IdArticu";
			// 
			// dColArtEFG
			// 
			this.dColArtEFG.ColumnName = "EFG";
			// 
			// dColArtPVP
			// 
			this.dColArtPVP.ColumnName = "Pvp";
			this.dColArtPVP.DataType = typeof(decimal);
			// 
			// dColArtStockActual
			// 
			this.dColArtStockActual.ColumnName = "StockActual";
			this.dColArtStockActual.DataType = typeof(int);
			// 
			// dColArtFechaCaducidad
			// 
			this.dColArtFechaCaducidad.ColumnName = "FechaCaducidad";
			this.dColArtFechaCaducidad.DataType = typeof(System.DateTime);
			// 
			// dColArtPrecioRef
			// 
			this.dColArtPrecioRef.ColumnName = "PrecioRef";
			this.dColArtPrecioRef.DataType = typeof(decimal);
			// 
			// dColArtEsPreferido
			// 
			this.dColArtEsPreferido.ColumnName = "EsPreferido";
			this.dColArtEsPreferido.DataType = typeof(bool);
			// 
			// dColArtEstadoComerc
			// 
			this.dColArtEstadoComerc.ColumnName = "EstadoComerc";
			// 
			// dataColumn1
			// 
			this.dataColumn1.ColumnName = "InRobot";
			this.dataColumn1.DataType = typeof(bool);
			// 
			// dTPreciosMaximos
			// 
			this.dTPreciosMaximos.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColMaxIdGrupoGen,
			this.dColMaxDescripcion,
			this.dColMaxPrecioRef});
			this.dTPreciosMaximos.TableName = "TPreciosMaximos";
			// 
			// dColMaxIdGrupoGen
			// 
			this.dColMaxIdGrupoGen.ColumnName = "IdGrupoGen";
			// 
			// dColMaxDescripcion
			// 
			this.dColMaxDescripcion.ColumnName = "Descripcion";
			// 
			// dColMaxPrecioRef
			// 
			this.dColMaxPrecioRef.ColumnName = "PrecioRef";
			this.dColMaxPrecioRef.DataType = typeof(decimal);
			// 
			// dTArticulosPMaximos
			// 
			this.dTArticulosPMaximos.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColArtMaxDescripcion,
			this.dColArtMaxIdArticu,
			this.dColArtMaxPvp,
			this.dColArtMaxStockActual,
			this.dColArtMaxFechaCaducidad,
			this.dColArtMaxDispensable,
			this.dColArtMaxEsPreferido,
			this.dColArtMaxEFG,
			this.dColArtMaxEstadoComerc,
			this.dColArtMaxInRobot});
			this.dTArticulosPMaximos.TableName = "TArticulosPMaximos";
			// 
			// dColArtMaxDescripcion
			// 
			this.dColArtMaxDescripcion.ColumnName = "Descripcion";
			// 
			// dColArtMaxIdArticu
			// 
			this.dColArtMaxIdArticu.ColumnName = "IdArticu";
			// 
			// dColArtMaxPvp
			// 
			this.dColArtMaxPvp.ColumnName = "Pvp";
			this.dColArtMaxPvp.DataType = typeof(decimal);
			// 
			// dColArtMaxStockActual
			// 
			this.dColArtMaxStockActual.ColumnName = "StockActual";
			this.dColArtMaxStockActual.DataType = typeof(int);
			// 
			// dColArtMaxFechaCaducidad
			// 
			this.dColArtMaxFechaCaducidad.ColumnName = "FechaCaducidad";
			this.dColArtMaxFechaCaducidad.DataType = typeof(System.DateTime);
			// 
			// dColArtMaxDispensable
			// 
			this.dColArtMaxDispensable.ColumnName = "Dispensable";
			// 
			// dColArtMaxEsPreferido
			// 
			this.dColArtMaxEsPreferido.ColumnName = "EsPreferido";
			this.dColArtMaxEsPreferido.DataType = typeof(bool);
			// 
			// dColArtMaxEFG
			// 
			this.dColArtMaxEFG.ColumnName = "EFG";
			// 
			// dColArtMaxEstadoComerc
			// 
			this.dColArtMaxEstadoComerc.ColumnName = "EstadoComerc";
			// 
			// dColArtMaxInRobot
			// 
			this.dColArtMaxInRobot.ColumnName = "InRobot";
			this.dColArtMaxInRobot.DataType = typeof(bool);
			// 
			// dTPrincipioActivo
			// 
			this.dTPrincipioActivo.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColPActPActivo,
			this.dColPActNombre,
			this.dColPActCantidad,
			this.dColPActUnidad});
			this.dTPrincipioActivo.TableName = "TPrincipioActivo";
			// 
			// dColPActPActivo
			// 
			this.dColPActPActivo.ColumnName = "Pactivo";
			// 
			// dColPActNombre
			// 
			this.dColPActNombre.ColumnName = "Nombre";
			// 
			// dColPActCantidad
			// 
			this.dColPActCantidad.ColumnName = "Cantidad";
			// 
			// dColPActUnidad
			// 
			this.dColPActUnidad.ColumnName = "Unidad";
			// 
			// dTArticulosPActivo
			// 
			this.dTArticulosPActivo.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColArtPACodigo,
			this.dColArtPANombre,
			this.dColArtPAPresentacion,
			this.dColArtPAEFG,
			this.dColArtPAPrecioVenta,
			this.dColArtPAStockActual});
			this.dTArticulosPActivo.TableName = "TArticulosPActivo";
			// 
			// dColArtPACodigo
			// 
			this.dColArtPACodigo.ColumnName = "Codigo";
			// 
			// dColArtPANombre
			// 
			this.dColArtPANombre.ColumnName = "Nombre";
			// 
			// dColArtPAPresentacion
			// 
			this.dColArtPAPresentacion.ColumnName = "Presentacion";
			// 
			// dColArtPAEFG
			// 
			this.dColArtPAEFG.ColumnName = "EFG";
			// 
			// dColArtPAPrecioVenta
			// 
			this.dColArtPAPrecioVenta.ColumnName = "PrecioVenta";
			this.dColArtPAPrecioVenta.DataType = typeof(decimal);
			// 
			// dColArtPAStockActual
			// 
			this.dColArtPAStockActual.ColumnName = "StockActual";
			this.dColArtPAStockActual.DataType = typeof(int);
			// 
			// dTGruposVMPP
			// 
			this.dTGruposVMPP.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColVMPPCodigo,
			this.dColVMPPDescripcion});
			this.dTGruposVMPP.TableName = "TGruposVMPP";
			// 
			// dColVMPPCodigo
			// 
			this.dColVMPPCodigo.ColumnName = "Codigo";
			// 
			// dColVMPPDescripcion
			// 
			this.dColVMPPDescripcion.ColumnName = "Descripcion";
			// 
			// dTArticulosGrupoVMPP
			// 
			this.dTArticulosGrupoVMPP.Columns.AddRange(new System.Data.DataColumn[] {
			this.dColArticuVMPPDescripcion,
			this.dColArticuVMPPIdArticu,
			this.dColArticuVMPPEFG,
			this.dColArticuVMPPPvp,
			this.dColArticuVMPPStockActual,
			this.dColArticuVMPPFechaCaducidad,
			this.dColArticuVMPPPrecioRef,
			this.dColArticuVMPPEsPreferido,
			this.dColArticuVMPPEstadoComerc,
			this.dColArticuVMPPInRobot});
			this.dTArticulosGrupoVMPP.TableName = "TArticulosGrupoVMPP";
			// 
			// dColArticuVMPPDescripcion
			// 
			this.dColArticuVMPPDescripcion.ColumnName = "Descripcion";
			// 
			// dColArticuVMPPIdArticu
			// 
			this.dColArticuVMPPIdArticu.ColumnName = "IdArticu";
			// 
			// dColArticuVMPPEFG
			// 
			this.dColArticuVMPPEFG.ColumnName = "EFG";
			// 
			// dColArticuVMPPPvp
			// 
			this.dColArticuVMPPPvp.ColumnName = "Pvp";
			this.dColArticuVMPPPvp.DataType = typeof(decimal);
			// 
			// dColArticuVMPPStockActual
			// 
			this.dColArticuVMPPStockActual.ColumnName = "StockActual";
			this.dColArticuVMPPStockActual.DataType = typeof(int);
			// 
			// dColArticuVMPPFechaCaducidad
			// 
			this.dColArticuVMPPFechaCaducidad.ColumnName = "FechaCaducidad";
			this.dColArticuVMPPFechaCaducidad.DataType = typeof(System.DateTime);
			// 
			// dColArticuVMPPPrecioRef
			// 
			this.dColArticuVMPPPrecioRef.ColumnName = "PrecioRef";
			this.dColArticuVMPPPrecioRef.DataType = typeof(decimal);
			// 
			// dColArticuVMPPEsPreferido
			// 
			this.dColArticuVMPPEsPreferido.ColumnName = "EsPreferido";
			this.dColArticuVMPPEsPreferido.DataType = typeof(bool);
			// 
			// dColArticuVMPPEstadoComerc
			// 
			this.dColArticuVMPPEstadoComerc.ColumnName = "EstadoComerc";
			// 
			// dColArticuVMPPInRobot
			// 
			this.dColArticuVMPPInRobot.ColumnName = "InRobot";
			this.dColArticuVMPPInRobot.DataType = typeof(bool);
			// 
			// chkMostrarFiltros
			// 
			this.chkMostrarFiltros.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkMostrarFiltros.Image = global::eRGenForms.Properties.Resources.Filter;
			this.chkMostrarFiltros.Location = new System.Drawing.Point(12, 524);
			this.chkMostrarFiltros.Name = "chkMostrarFiltros";
			this.chkMostrarFiltros.Size = new System.Drawing.Size(125, 28);
			this.chkMostrarFiltros.TabIndex = 1;
			this.chkMostrarFiltros.Text = "Mostrar &Filtros";
			this.chkMostrarFiltros.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.chkMostrarFiltros.UseVisualStyleBackColor = true;
			this.chkMostrarFiltros.CheckedChanged += new System.EventHandler(this.chkMostrarFiltros_CheckedChanged);
			// 
			// sBtnAceptar
			// 
			this.sBtnAceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sBtnAceptar.Image = global::eRGenForms.Properties.Resources.x16Aceptar;
			this.sBtnAceptar.Location = new System.Drawing.Point(624, 528);
			this.sBtnAceptar.Name = "sBtnAceptar";
			this.sBtnAceptar.Size = new System.Drawing.Size(75, 23);
			this.sBtnAceptar.TabIndex = 2;
			this.sBtnAceptar.Text = "&Aceptar";
			this.sBtnAceptar.Click += new System.EventHandler(this.sBtnAceptar_Click);
			// 
			// sBtnCancelar
			// 
			this.sBtnCancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.sBtnCancelar.Image = global::eRGenForms.Properties.Resources.x16Cancelar;
			this.sBtnCancelar.Location = new System.Drawing.Point(705, 528);
			this.sBtnCancelar.Name = "sBtnCancelar";
			this.sBtnCancelar.Size = new System.Drawing.Size(75, 23);
			this.sBtnCancelar.TabIndex = 3;
			this.sBtnCancelar.Text = "&Cancelar";
			this.sBtnCancelar.Click += new System.EventHandler(this.sBtnCancelar_Click);
			// 
			// tmrCloseFilter
			// 
			this.tmrCloseFilter.Interval = 2000;
			this.tmrCloseFilter.Tick += new System.EventHandler(this.tmrCloseFilter_Tick);
			// 
			// SearchFrm_Articulo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 562);
			this.Controls.Add(this.sBtnCancelar);
			this.Controls.Add(this.sBtnAceptar);
			this.Controls.Add(this.chkMostrarFiltros);
			this.Controls.Add(this.xTabControl);
			this.Icon = global::eRGenForms.Properties.Resources.OVAL_Azul_48;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.Name = "SearchFrm_Articulo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "eReceta - Búsqueda de Artículos";
			this.Load += new System.EventHandler(this.SearchFrm_Articulo_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchFrm_Articulo_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchFrm_Articulo_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.xTabControl)).EndInit();
			this.xTabControl.ResumeLayout(false);
			this.xPageAlmacen.ResumeLayout(false);
			this.xPageConsejo.ResumeLayout(false);
			this.xPageExternas.ResumeLayout(false);
			this.xPageConjuntos.ResumeLayout(false);
			this.xPagePMaximos.ResumeLayout(false);
			this.xPagePrincipioActivo.ResumeLayout(false);
			this.xPageGruposVMPP.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAlmacen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewAlmacen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridConsejo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewConsejo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridExternas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewExternas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridConjuntos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewConjuntos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosConjunto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosConjunto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPMaximos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewPreciosMaximos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosPMaximos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosPMaximo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridPrincipiosActivos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewPrincipiosActivos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosPActivo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosPActivo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridGruposVMPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewGruposVMPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridArticulosGrupoVMPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gViewArticulosGrupoVMPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobot)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobotConjuntos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRobotAlmacen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DSArticulos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTAlmacen)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTConsejo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTExternas)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTConjuntos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosConjunto)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTPreciosMaximos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosPMaximos)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTPrincipioActivo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosPActivo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTGruposVMPP)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dTArticulosGrupoVMPP)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
