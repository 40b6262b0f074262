/*
 * Holds the state and construction logic of a Windows Forms dialog for picking one medicine
 * article from several tabbed lists: warehouse, council, external, homogeneous sets, maximum-price
 * groups, active ingredients and VMPP groups. Each list pairs DataTables with DevExpress grids.
 * Every constructor calls InitializeComponent first and resolves the connection string, falling
 * back to CBDFarmaticBase.GetLastLoginConnectionString when given null or empty. It then records
 * which tab to open, what code or description to search for and how sets are ordered. Callers read
 * the result through OperacionCancelada and MedicamentoSeleccionado, and tune behaviour through
 * plain flag properties that no constructor reads.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using valsaVia;
using valsaVia.Configuracion;
using Minetra.eRGenCommons;
using eRGenFunctions;

namespace eRGenForms.Busquedas
{
	/// <summary>
	/// Formulario para seleccionar un artículo de almacén o un artículo del consejo
	/// </summary>
	public partial class SearchFrm_Articulo : System.Windows.Forms.Form
	{
		#region Constantes
		#endregion

		#region Atributos
		private DevExpress.XtraEditors.SimpleButton	sBtnCancelar;		// Botón para cancelar la searchFrm_Articulo
		private DevExpress.XtraEditors.SimpleButton	sBtnAceptar;		// Botón para aceptar la searchFrm_Articulo
		private DevExpress.XtraTab.XtraTabControl	xTabControl;		// Tabcontrol principal que contiene las diferentes pestañas para los diferentes modos de selección
		private DevExpress.XtraTab.XtraTabPage		xPageAlmacen;		// Pestaña que muestra los artículos de almacén
		private System.ComponentModel.IContainer	components;
		/// <summary>
		/// Position helper of type CPosition; no constructor assigns it.
		/// </summary>
		CPosition					FormPosition;
		/// <summary>
		/// ADO.NET objects for querying the database at CadenaConexion; none of them is created by
		/// the constructors.
		/// </summary>
		private		SqlConnection					sqlConn;
		private		SqlCommand						sqlCommand;
		private		SqlDataAdapter                  DAdapter;
		/// <summary>
		/// Every constructor sets this, using the last login connection string when the argument is
		/// null or empty.
		/// </summary>
		private		string                          CadenaConexion;
		private		string							sSQL;
		/// <summary>
		/// Tab to open; constructors without a TabSeleccionado argument leave it at the enum's
		/// default value, the member numbered 0.
		/// </summary>
		private		eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage	SelectedPage;
		/// <summary>
		/// Filled from CodigoABuscar, from the set code CodigoConjuntoHomogeneo or from the DOE
		/// code pt_DOECodigo, depending on the constructor; null when none of these is passed.
		/// </summary>
		private		string							CodeToSearch;
		/// <summary>
		/// Passed only by the constructors taking DescABuscar or DescripcionConjunto; otherwise
		/// null.
		/// </summary>
		private		string							DescriptionToSearch;
		/// <summary>
		/// Set only by the homogeneous-set constructor, from its CodigoArticulo argument; null
		/// otherwise.
		/// </summary>
		private		string							LastMedicineCode;
		/// <summary>
		/// The tables below come in pairs where a list and the articles of its selected row are
		/// kept apart, for example dTConjuntos with dTArticulosConjunto and dTPreciosMaximos with
		/// dTArticulosPMaximos.
		/// </summary>
		private		DataSet							DSArticulos;		// Dataset de articulos
		private		DataTable						dTAlmacen;			// Articulos de almacén
		private		DataTable						dTConsejo;			// Articulos de consejo
		private		DataTable						dTExternas;			// Articulos externos
		private		DataTable						dTConjuntos;		// Conjuntos homogéneos
		private		DataTable						dTArticulosConjunto;// Articulos de los conjuntos homogéneos
		private		DataTable						dTPreciosMaximos;		// Tabla de grupos genéricos con precio máximo
		private		DataTable						dTArticulosPMaximos;	// Artículos con precios máximos
		private		DataTable						dTPrincipioActivo;	// Principios activos seleccionables
		private		DataTable						dTArticulosPActivo;	// Artículos cuyo principio activo ha sido seleccionado
		/// <summary>
		/// Starts true; the constructors do not change it.
		/// </summary>
		private		bool							ExisteTablaCatalogo=true;
		/// <summary>
		/// The homogeneous-set constructor has a parameter with this same name, which shadows this
		/// field there, so that value goes to Tipo and this string stays unset.
		/// </summary>
		private		string							OrderBy;

		#endregion

		#region Propiedades
		/// <summary>
		/// Grid, view and columns for the council article list.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridConsejo;
		DevExpress.XtraGrid.Views.Grid.GridView gViewConsejo;
		DevExpress.XtraGrid.Columns.GridColumn Consejo_colNombre;
		DevExpress.XtraGrid.Columns.GridColumn Consejo_colPresentacion;
		DevExpress.XtraGrid.Columns.GridColumn Consejo_colCodigo;
		DevExpress.XtraGrid.Columns.GridColumn Consejo_colPVP;

		/// <summary>
		/// Grid, view and columns for the warehouse list, including stock and preferred-article
		/// columns.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridAlmacen;
		DevExpress.XtraGrid.Views.Grid.GridView gViewAlmacen;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colNombre;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colCodigo;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colTipo;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colPVP;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colStock;
		DevExpress.XtraGrid.Columns.GridColumn Almacen_colPreferido;

		/// <summary>
		/// Grid and columns for external articles; the columns are identified only by number.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridExternas;
		DevExpress.XtraGrid.Views.Grid.GridView gViewExternas;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn9;

		/// <summary>
		/// Grid for the homogeneous sets themselves; the next group shows the articles of a set,
		/// with EFG, price, stock and expiry columns.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridConjuntos;
		DevExpress.XtraGrid.Views.Grid.GridView gViewConjuntos;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn17;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn20;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn21;

		DevExpress.XtraGrid.GridControl gridArticulosConjunto;
		DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosConjunto;
		DevExpress.XtraGrid.Columns.GridColumn colArtDescripcion;
		DevExpress.XtraGrid.Columns.GridColumn colArtIdArticu;
		DevExpress.XtraGrid.Columns.GridColumn colEFG;
		DevExpress.XtraGrid.Columns.GridColumn colArtPVP;
		DevExpress.XtraGrid.Columns.GridColumn colArtStockActual;
		DevExpress.XtraGrid.Columns.GridColumn colArtFechaCaducidad;

		/// <summary>
		/// Grid and columns for the articles of the maximum-price groups.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridArticulosPMaximos;
		DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosPMaximo;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn18;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn19;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn23;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn24;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn25;

		/// <summary>
		/// Grid for articles by active ingredient, followed by the grid listing the active
		/// ingredients that can be chosen.
		/// </summary>
		DevExpress.XtraGrid.GridControl gridArticulosPActivo;
		DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosPActivo;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn22;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn28;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn29;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn30;
		DevExpress.XtraGrid.GridControl gridPrincipiosActivos;
		DevExpress.XtraGrid.Views.Grid.GridView gViewPrincipiosActivos;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn32;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn33;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn35;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn36;
		DevExpress.XtraGrid.Columns.GridColumn gridColumn34;
		DevExpress.XtraTab.XtraTabPage xPageConsejo;
		DevExpress.XtraTab.XtraTabPage xPageExternas;
		DevExpress.XtraTab.XtraTabPage xPageConjuntos;
		DevExpress.XtraTab.XtraTabPage xPagePMaximos;
		DevExpress.XtraTab.XtraTabPage xPagePrincipioActivo;

		private System.Windows.Forms.CheckBox chkMostrarFiltros;
		private System.Windows.Forms.Timer tmrCloseFilter;

		/// <summary>
		/// Typed DataColumns for the council table; the following groups use the prefixes Alm, Ext,
		/// Hom, Art, Max, ArtMax, PAct and ArtPA for the other tables.
		/// </summary>
		private System.Data.DataColumn dColConNombre;
		private System.Data.DataColumn dColConPresentacion;
		private System.Data.DataColumn dColConCodigo;
		private System.Data.DataColumn dColConPVP;

		private System.Data.DataColumn dColAlmDescripcion;
		private System.Data.DataColumn dColAlmCodigo;
		private System.Data.DataColumn dColAlmTipo;
		private System.Data.DataColumn dColAlmPVP;
		private System.Data.DataColumn dColAlmStock;

		private System.Data.DataColumn dColExtDescripcion;
		private System.Data.DataColumn dColExtCodigo;
		private System.Data.DataColumn dColExtPVP;
		private System.Data.DataColumn dColExtPVF;
		private System.Data.DataColumn dColExtTipoIVA;
		private System.Data.DataColumn dColExtIdArticuProveedor;
		private System.Data.DataColumn dColExtFUA;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn14;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn15;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn16;

		private System.Data.DataColumn dColHomIdGrupoGen;
		private System.Data.DataColumn dColHomDescripcion;
		private System.Data.DataColumn dColHomPrecioRef;
		private System.Data.DataColumn dColHomPrecioMenor;

		private System.Data.DataColumn dColArtDescripcion;
		private System.Data.DataColumn dColArtIdArticu;
		private System.Data.DataColumn dColArtEFG;
		private System.Data.DataColumn dColArtPVP;
		private System.Data.DataColumn dColArtStockActual;
		private System.Data.DataColumn dColArtFechaCaducidad;

		private DevExpress.XtraGrid.GridControl gridPMaximos;
		private DevExpress.XtraGrid.Views.Grid.GridView gViewPreciosMaximos;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn26;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn27;
		private System.Data.DataColumn dColMaxIdGrupoGen;
		private System.Data.DataColumn dColMaxDescripcion;
		private System.Data.DataColumn dColMaxPrecioRef;
		private System.Data.DataColumn dColArtMaxDescripcion;
		private System.Data.DataColumn dColArtMaxIdArticu;
		private System.Data.DataColumn dColArtMaxPvp;
		private System.Data.DataColumn dColArtMaxStockActual;
		private System.Data.DataColumn dColArtMaxFechaCaducidad;

		private System.Data.DataColumn dColPActPActivo;
		private System.Data.DataColumn dColPActNombre;
		private System.Data.DataColumn dColPActCantidad;
		private System.Data.DataColumn dColPActUnidad;
		private System.Data.DataColumn dColArtPACodigo;
		private System.Data.DataColumn dColArtPANombre;
		private System.Data.DataColumn dColArtPAPresentacion;
		private System.Data.DataColumn dColArtPAEFG;
		private System.Data.DataColumn dColArtPAPrecioVenta;
		private System.Data.DataColumn dColArtPAStockActual;

		private System.Data.DataColumn dColExtIdBase;
		private System.Data.DataColumn dColArtPrecioRef;
		private DevExpress.XtraGrid.Columns.GridColumn colArtPrecioRef;
		private DevExpress.XtraGrid.Columns.GridColumn gColArtMaxDispensable;
		private System.Data.DataColumn dColArtMaxDispensable;
		private System.Data.DataColumn dColAlmEsPreferido;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private System.Data.DataColumn dColArtMaxEsPreferido;
		private DevExpress.XtraGrid.Columns.GridColumn gColArtMaxEsPreferido;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private System.Data.DataColumn dColArtEsPreferido;
		private DevExpress.XtraGrid.Columns.GridColumn colArtEsPreferido;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private System.Data.DataColumn dColAlmEFG;
		private System.Data.DataColumn dColArtMaxEFG;
		private DevExpress.XtraGrid.Columns.GridColumn Almacen_colEFG;
		private DevExpress.XtraGrid.Columns.GridColumn ArtPM_colEFG;
		private System.Data.DataColumn dColArtEstadoComerc;
		private System.Data.DataColumn dColArtMaxEstadoComerc;
		private DevExpress.XtraGrid.Columns.GridColumn colArtEstadoComerc;
		private DevExpress.XtraGrid.Columns.GridColumn colArtMaxEstadoComerc;
		private DevExpress.XtraGrid.Columns.GridColumn gColArtMaxRobot;
		private System.Data.DataColumn dColArtMaxInRobot;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditRobot;
		private DevExpress.XtraGrid.Columns.GridColumn colArtInRobot;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditRobotConjuntos;
		private System.Data.DataColumn dataColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn Almacen_colRobot;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditRobotAlmacen;
		private System.Data.DataColumn dataColumn2;

		/// <summary>
		/// Ordering for homogeneous sets; starts at PVP and is replaced only by the two
		/// constructors that take a SelectOrderConjuntos argument.
		/// </summary>
		private CConfigParametros.SelectOrderConjuntos Tipo = CConfigParametros.SelectOrderConjuntos.PVP;
		/// <summary>
		/// DOE quantity and unit; empty strings unless the five-argument DOE constructor supplies
		/// them.
		/// </summary>
		private string _DOECantidad = string.Empty;
		private string _DOEUnidad = string.Empty;
		/// <summary>
		/// Starts true; most constructors copy ShowPreciosMaximos into it and hide xPagePMaximos
		/// when it is false, while the homogeneous-set constructor leaves it true and sets the page
		/// visibility directly.
		/// </summary>
		private bool PMaximos = true;
		
		/// <summary>
		/// Starts true, so OperacionCancelada reports a cancellation until something sets this to
		/// false.
		/// </summary>
		private bool vOperacionCancelada = true;
		/// <summary>
		/// Both preference flags start true; callers change them through OrdenarConPreferidos and
		/// MostrarPreferidos.
		/// </summary>
		private bool vOrdenarConPreferidos = true;
		private bool vMostrarPreferidos = true;
		
		/// <summary>
		/// Both start true, so selection is enabled and the EFG column is shown unless a caller
		/// turns them off.
		/// </summary>
		private bool _EnableItemSelection = true;
		private bool _ShowEFGColumn = true;

		/// <summary>
		/// Indica si se ha cancelado la operación o se ha escogido un articulo
		/// </summary>
		public bool OperacionCancelada
		{
			// Read-only to callers, since there is no setter.
			get { return vOperacionCancelada; }
		}
 
		/// <summary>
		/// Starts false and is not changed by the constructors.
		/// </summary>
		private bool HayPrecioRefArticu=false;
		// Artículo que ha sido escogido al seleccionar
		CMedicineBasicInfo Medicamento;
		/// <summary>
		/// Indica el artículo que se ha seleccionado cuando se llama a la searchFrm_Articulo
		/// </summary>
		public CMedicineBasicInfo MedicamentoSeleccionado
		{
			// Returns null unless something assigns Medicamento, because the field has no
			// initializer and no constructor sets it.
			get { return Medicamento; }
		}

		/// <summary>
		/// Backed by _ForceToSelectPA, false by default; the DOE constructor sets it to true
		/// together with opening the Principios tab.
		/// </summary>
		public bool ForceToSelectPA
		{
			set { _ForceToSelectPA = value; }
			get { return _ForceToSelectPA; }
		}
		private bool _ForceToSelectPA=false;
		/// <summary>
		/// Plain flag backed by vGaliciaPriorizado, false by default.
		/// </summary>
		public bool Galicia_CatalogoPriorizado
		{
			set { vGaliciaPriorizado = value; }
			get { return vGaliciaPriorizado; }
		}
		private bool vGaliciaPriorizado=false;
		/// <summary>
		/// Indica si se tiene que cargar la tabla de articulos con los artículos preferidos en primer lugar
		/// </summary>
		public bool OrdenarConPreferidos
		{
			set { vOrdenarConPreferidos = value; }
			get { return vOrdenarConPreferidos; }
		}
		/// <summary>
		/// Indica si el se tienen que mostrar los artículos preferidos en color diferente
		/// </summary>
		public bool MostrarPreferidos
		{
			set { vMostrarPreferidos = value; }
			get { return vMostrarPreferidos; }
		}

		/// <summary>
		/// Indica si se implementa la oportunidad de poder seleccionar algún elemento o si simplemente se hace una búsqueda sin poder seleccionar nada
		/// </summary>
		public bool EnableItemSelection
		{
			set { _EnableItemSelection = value; }
			get { return _EnableItemSelection; }
		}

		/// <summary>
		/// Indica si se tiene que mostrar la columna del EFG
		/// </summary>
		public bool ShowEFGColumn
		{
			set { _ShowEFGColumn = value; }
			get { return _ShowEFGColumn; }
		}

		private RecetaCaller _recetaCaller;
		/// <summary>
		/// Stored as given, with no null check.
		/// </summary>
		public RecetaCaller recetaCaller
		{
			get { return _recetaCaller; }
			set { _recetaCaller = value;}
		}

		private string vCodigoMaestro;
		/// <summary>
		/// Code and description pair stored exactly as given; the constructors do not set them.
		/// </summary>
		public string CodigoMaestro
		{
			get{return vCodigoMaestro;}
			set{vCodigoMaestro = value;}
		}
		private string vDescripcionMaestro;
		
		public string DescripcionMaestro
		{
			get{return vDescripcionMaestro;}
			set{vDescripcionMaestro = value;}
		}

		private bool vMostrarGruposVMPP;		
		/// <summary>
		/// Backed by vMostrarGruposVMPP, which has no initializer and so is false until set.
		/// </summary>
		public bool MostrarGruposVMPP
		{
			set { vMostrarGruposVMPP = value; }
			get { return vMostrarGruposVMPP; }
		}
		/// <summary>
		/// Tab, grids and DataTables for VMPP groups and the articles of each group, laid out like
		/// the homogeneous-set pair.
		/// </summary>
		private DevExpress.XtraTab.XtraTabPage xPageGruposVMPP;
		private DevExpress.XtraGrid.GridControl gridArticulosGrupoVMPP;
		private DevExpress.XtraGrid.Views.Grid.GridView gViewArticulosGrupoVMPP;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn13;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn31;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn37;
		private DevExpress.XtraGrid.GridControl gridGruposVMPP;
		private DevExpress.XtraGrid.Views.Grid.GridView gViewGruposVMPP;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn38;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn39;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn40;
		private System.Data.DataTable dTGruposVMPP;
		private System.Data.DataTable dTArticulosGrupoVMPP;
		private System.Data.DataColumn dColVMPPCodigo;
		private System.Data.DataColumn dColVMPPDescripcion;
		private System.Data.DataColumn dColArticuVMPPDescripcion;
		private System.Data.DataColumn dColArticuVMPPIdArticu;
		private System.Data.DataColumn dColArticuVMPPEFG;
		private System.Data.DataColumn dColArticuVMPPPvp;
		private System.Data.DataColumn dColArticuVMPPStockActual;
		private System.Data.DataColumn dColArticuVMPPFechaCaducidad;
		private System.Data.DataColumn dColArticuVMPPPrecioRef;
		private System.Data.DataColumn dColArticuVMPPEsPreferido;
		private System.Data.DataColumn dColArticuVMPPEstadoComerc;
		private System.Data.DataColumn dColArticuVMPPInRobot;
		#endregion

		#region Constructores
		/// <summary>
		/// Basic form taking only the connection string and the maximum-price switch; SelectedPage
		/// and the search fields keep their defaults.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos)
		{
			// Must run first, because the constructor then uses xPagePMaximos and that page is not
			// created in these constructors.
			InitializeComponent();

			if( string.IsNullOrEmpty(CadenaConexion) ) {
				// A null argument and an empty string both fall back to the connection string of
				// the last login.
				this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
			}
			else {
				this.CadenaConexion = CadenaConexion;
			}
									
			PMaximos = ShowPreciosMaximos;

			// Only hides the page; when the flag is true, the page keeps the visibility it was
			// given during initialization.
			if (!ShowPreciosMaximos) {
				xPagePMaximos.PageVisible = false;
			}
		}

		/// <summary>
		/// Same as the basic form, plus the tab to open.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos, eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage TabSeleccionado)
		{
			InitializeComponent();

			if( string.IsNullOrEmpty(CadenaConexion) ) {
				this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
			}
			else {
				this.CadenaConexion = CadenaConexion;
			}
									
			PMaximos = ShowPreciosMaximos;

			if (!ShowPreciosMaximos) {
				xPagePMaximos.PageVisible = false;
			}

			SelectedPage = TabSeleccionado;
		}

		/// <summary>
		/// Adds a code to search for on the chosen tab.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos, eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage TabSeleccionado, string CodigoABuscar)
		{
			InitializeComponent();

			if( string.IsNullOrEmpty(CadenaConexion) ) {
				this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
			}
			else {
				this.CadenaConexion = CadenaConexion;
			}
									
			PMaximos = ShowPreciosMaximos;

			if (!ShowPreciosMaximos) {
				xPagePMaximos.PageVisible = false;
			}

			SelectedPage = TabSeleccionado;
			CodeToSearch = CodigoABuscar;

		}

		/// <summary>
		/// DOE form: always opens the Principios tab and forces active-ingredient selection,
		/// passing the DOE code, quantity and unit through CodeToSearch, _DOECantidad and
		/// _DOEUnidad.
		/// </summary>
		public SearchFrm_Articulo( string pt_ConnectionString , bool pt_ShowPreciosMaximos , string pt_DOECodigo , string pt_DOECantidad , string pt_DOEUnidad )
		{
			InitializeComponent();

			// Exceptions thrown in this block are caught and discarded, and the constructor
			// returns with whichever values were assigned before the throw.
			try {
				if( string.IsNullOrEmpty( pt_ConnectionString ) ) {
					// Reassigns the parameter before copying it into CadenaConexion, which has the
					// same effect as the other constructors.
					pt_ConnectionString = CBDFarmaticBase.GetLastLoginConnectionString();
				}

				CadenaConexion = pt_ConnectionString;
				PMaximos = pt_ShowPreciosMaximos;

				if( !pt_ShowPreciosMaximos ) {
					xPagePMaximos.PageVisible = false;
				}

				SelectedPage  = ActivePage.Principios;
				_ForceToSelectPA = true;
				CodeToSearch  = pt_DOECodigo;
				_DOECantidad  = pt_DOECantidad;
				_DOEUnidad    = pt_DOEUnidad;
			}
			catch {
			}

		}

		/// <summary>
		/// Homogeneous-set form: opens TabSeleccionado with the set code and description as search
		/// values, keeps CodigoArticulo in LastMedicineCode and orders sets by the OrderBy
		/// argument.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos, string CodigoConjuntoHomogeneo, string DescripcionConjunto, string CodigoArticulo, CConfigParametros.SelectOrderConjuntos OrderBy, eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage TabSeleccionado)
		{
			InitializeComponent();

			// Same null-or-empty fallback as the other constructors, written as a conditional
			// expression.
			this.CadenaConexion = String.IsNullOrEmpty(CadenaConexion) ? CBDFarmaticBase.GetLastLoginConnectionString() : CadenaConexion;
			// Sets the visibility both ways from the flag; PMaximos is not assigned here and keeps
			// its initial true.
			this.xPagePMaximos.PageVisible = ShowPreciosMaximos;

			this.SelectedPage = TabSeleccionado;
			this.CodeToSearch = CodigoConjuntoHomogeneo;
			this.DescriptionToSearch = DescripcionConjunto;
			this.LastMedicineCode = CodigoArticulo;

			// This overrides the default group ordering, PVP, for this dialog
			// only.
			this.Tipo = OrderBy;
		}

		/// <summary>
		/// Adds a description to search for, alongside the code.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos, eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage TabSeleccionado, string CodigoABuscar, string DescABuscar)
		{
			InitializeComponent();

			if( String.IsNullOrEmpty(CadenaConexion) ) {
				this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
			}
			else {
				this.CadenaConexion = CadenaConexion;
			}
									
			PMaximos = ShowPreciosMaximos;

			if (!ShowPreciosMaximos) {
				xPagePMaximos.PageVisible = false;
			}

			SelectedPage = TabSeleccionado;
			CodeToSearch = CodigoABuscar;
			DescriptionToSearch = DescABuscar;
		}

		/// <summary>
		/// Same as the code-and-description form, plus the set ordering stored in Tipo, which
		/// replaces the PVP default.
		/// </summary>
		public SearchFrm_Articulo(string CadenaConexion, bool ShowPreciosMaximos, eRGenForms.Busquedas.SearchFrm_Articulo.ActivePage TabSeleccionado, string CodigoABuscar, string DescABuscar, CConfigParametros.SelectOrderConjuntos tipo)
		{
			InitializeComponent();

			if( String.IsNullOrEmpty(CadenaConexion) ) {
				this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
			}
			else {
				this.CadenaConexion = CadenaConexion;
			}
			
			PMaximos = ShowPreciosMaximos;

			if (!ShowPreciosMaximos) {
				xPagePMaximos.PageVisible = false;
			}

			SelectedPage = TabSeleccionado;
			CodeToSearch = CodigoABuscar;
			DescriptionToSearch = DescABuscar;

			this.Tipo = tipo;
		}
		#endregion
	}
}
