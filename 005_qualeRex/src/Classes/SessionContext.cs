/*
 * Holds the state of one working session: settings, the current patient, the printer helpers,
 * logging and connections. Most yes/no and numeric settings are read from the database the first
 * time they are asked for, then cached in nullable fields. Printer names are read from and written
 * to an XML file. Helper objects such as the patient, printer, log register, wait animation and
 * bindings are created the first time they are read. The connection string and the socket timeout
 * are static, so every session shares them. Dispose uses reflection to call Dispose on the fields.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using valsaVia;
using valsaVia.Log;
using valsaVia.Tools;
using eRGenFunctions;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo;
using qualeRex.Beans.Ncd.RespuestaTablasDiligencias;
using qualeRex.Classes;
using qualeRex.Components;
using qualeRex.Model;
using qualeRex.Services;
using Minetra.eRGenCommons;

namespace qualeRex.Classes
{
    /// <summary>
    /// None of the lazy getters take a lock. If two threads read an uncached setting at the same
    /// moment, both can query the database, and the later result overwrites the earlier one.
    /// </summary>
    public class SessionContext : IDisposable
    {
        public const string LAST_API_VERSION = "1.7";

        /// <summary>
        /// Computed once, when the type is first used, from the common application data folder. The
        /// ImpresoraDCP, ImpresoraGenerica and ImpresoraTickets getters and setters load and save
        /// this XML file. The field is static and writable, so assigning it sends every session's
        /// later printer reads and writes to another file.
        /// </summary>
        public static string XMLCONF = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Farmatic\\eRecetaGallania\\eRConfGallania.xml";

        #region Parametros BD Auxiliar
        /// <summary>
        /// Indica si se han de ordenar las prescripciones por la fecha de inicio.
        /// </summary>
        public const string ORDEN_PRESCRIP_FECHA_INICIO = "OrdenPrescFechaIni";
        /// <summary>
        /// Key names passed to DBGateway.GetConfig by the cached setting getters below. For each
        /// key, the matching Default constant is used when the stored value is missing or empty.
        /// </summary>
        public const string DniPsicotro = "DNIPsicotropos";
        public const string TimeOutSocket = "TimeOut";
        public const string Idioma = "Idioma";
        public const string PrintProximaRecogida = "PrintTicket";
        public const string SelecIdiomaAgfEnHta = "IdiomaHTA";
        public const string UtilizarCopagoIntegrado = "CopagoIntegrado";
        public const string AvisoMasDeUnaUnidadDispensable = "MultiplesUniDisp";
        public const string NUEVO_FLUJO_DISPENSACION = "NuevoFlujoDisp";
        public const string NUEVO_FLUJO_DISPENSACION_ESTRICTO = "NuevoFlujoDispEs";
        public const string PACIENTE_RESIDENCIADO = "PaciResidApor";
        public const string MARGEN_AVISO_RENOVACION = "MargenAvisoReno";
        public const string MARGEN_AVISO_CIERRE_FACTURACION = "DiasAvisoFacturacion";
        /// <summary>
        /// Fallbacks used only when a setting's stored value is null or empty. A stored value that
        /// is present but is not exactly "Sí" gives false, not this default.
        /// </summary>
        public const bool SolicitarDniEnPsicotroposDefault = true;
        public const bool ImprimirFechaProximaRecogidaDefault = false;
        public const bool SeleccionarIdiomaHtaDefault = true;
        public const bool UtilizarCopagoYRegistroBloqueDefault = true;
        public const bool MostrarAvisoMasDeUnaUnidadDispensableDefault = false;
        public const bool UtilizarNuevoFlujoDispensacionDefault = true;
        public const bool UtilizarNuevoFlujoDispEstrictoDefault = false;
        public const bool UtilizarPacienteResidenciadoDefault = true;
        /// <summary>
        /// Por defecto ya no es posible pegar la banda de la dispensacion.
        /// </summary>
        public const bool PermitirPegarBandaDefault = false;
        public const bool OrdenarPrescripcionesFechaInicioDefault = false;

        /// <summary>
        /// Used by TimeOut in two ways: its text form is the fallback passed to the parameter
        /// lookup, and it is the value kept when the returned text is empty or not an integer.
        /// </summary>
        public const int TimeOutDefault = 0;

        /// <summary>
        /// Null means "not loaded yet". Each getter fills its field from the database on first
        /// read. Assigning null through the setter makes the next read query the database again.
        /// </summary>
        private bool? _DNI_en_Psicotropo = null;
        private bool? imprimirFechaProximaRecogida = null;
        private bool? seleccionarIdiomaHta = null;
        private bool? utilizarCopagoYRegistroBloque = null;
        #endregion

        #region data session
        private String _puerto = string.Empty;
        private String _ip = string.Empty;
        private bool _Offline = false;
        /// <summary>
        /// Set to true by the first Dispose call and never reset, so the field cleanup runs at most
        /// once per instance.
        /// </summary>
        private bool disposing = false;

        private string _IdSession;
        private CPaciente _Paciente;
        private tipoCabeceraAgf _Agf;
        /// <summary>
        /// Stays Auxiliar until a caller assigns another profile.
        /// </summary>
        private enPerfilUsuario _PerfilUsuario = enPerfilUsuario.Auxiliar;
        private String _sVersion = string.Empty;
        private String _productVersion = string.Empty;
        private RespuestaTablasDiligencias _Diligencias;
        private bool _realizarPeticiones = false;
        private int _hashCode;
        private bool? mostrarAvisoMasDeUnaUnidadDispensable = null;

        private bool? utilizarNuevoFlujoDispensacion = null;
        private bool? utilizarNuevoFlujoDispEstricto = null;
        private bool? utilizarPacienteResidenciado = null;
        private bool? ordenarPrescripcionesFechaInicio = null;
        private bool? permitirPegarBanda = null;

        private String _versionBotPlus = string.Empty;
        private CConfig _configuracion;
        private Printer _myPrinter;
        /// <summary>
        /// Static, so one value serves every SessionContext; see CadenaConexionBd for how it is
        /// filled.
        /// </summary>
        private static string cadenaConexionBd;

        /// <summary>
        /// Created eagerly for every session, unlike most helpers here. It can be replaced through
        /// CompImpresion.
        /// </summary>
        private PrintUtilsNet.Printing _compImpresion = new PrintUtilsNet.Printing();
        private SqlConnection _masterConn;
        private Registro registro;
        List<FarmaticSale> ventas;
        TipoCertificado _enumTipoCertificado = TipoCertificado.Usuario;
        private string _ImpresoraDCP = string.Empty;
        private string _ImpresoraGenerica = string.Empty;
        private string _ImpresoraTickets = string.Empty;
        private List<IEInfo> _errorList = new List<IEInfo>();
        private Logger _oGenLogger = new Logger();


        String encargos = string.Empty;
        private Animacion _fEspera;
        private RespuestaPacienteInfoDatos _datosCopago;
        private bool _autentificado = false;
        private ComponenteRobot _componenteRobot;
        private CRichTextBoxPrint _LogRtf;
        private List<string> _listaDispensadas = new List<string>();
        private string _apiVersion = String.Empty;
        private BaseService _services;
        private int? _margenAvisoRenovacion = null;
        private int? _margenAvisoCierreFacturacion = null;
        private bool _showAskingHta = false;

        /// <summary>
        /// Static cache behind TimeOut, shared by every session. It stays null until the first
        /// read.
        /// </summary>
        private static int? timeOut = null;

        #endregion


        /// <summary>
        /// The configuration is stored without a null check. Ip, MasterConn and VersionBotPlus
        /// dereference it later, so a null here only fails when one of them is read. The Printer is
        /// built here with this still partly set up, so it must not depend on session values
        /// assigned after construction.
        /// </summary>
        public SessionContext(CConfig Configuracion)
        {
            _configuracion = Configuracion;
            _myPrinter = new Printer(this);
        }

        public string IdSession
        {
            get { return _IdSession; }
            set { _IdSession = value; }
        }
        /// <summary>
        /// Never returns null. If nothing is set, or the field is set to null, the next read
        /// creates and keeps an empty CPaciente.
        /// </summary>
        public CPaciente Paciente
        {
            get
            {
                if (_Paciente == null)
                {
                    _Paciente = new CPaciente();
                }
                return _Paciente;
            }
            set { _Paciente = value; }
        }
        /// <summary>
        /// Built once on first read. The language comes from the database key Idioma; a missing or
        /// empty key gives ES, the value CheckDataBase inserts. Any other value must match a
        /// tipoIdioma member name, because Enum.Parse throws on an unknown one, and the exception
        /// reaches the caller. The software name and version start as empty strings.
        /// </summary>
        public tipoCabeceraAgf AGF
        {
            get
            {
                if (_Agf == null) { 
                    String idioma = DBGateway.GetConfig(this, Idioma);
                    _Agf = new tipoCabeceraAgf();
                    _Agf.software = new tipoSoftwareAgf();
                    _Agf.software.nombre = string.Empty;
                    _Agf.software.version = string.Empty;
                    _Agf.idioma = string.IsNullOrEmpty(idioma) ? tipoIdioma.ES : (tipoIdioma)Enum.Parse(typeof(tipoIdioma), idioma);
                }

                return _Agf;
            }
            set { _Agf = value; }
        }
        /// <summary>
        /// Shared pattern of the cached yes/no settings: on first read the key is fetched once
        /// through DBGateway.GetConfig. A null or empty value gives the constant default (here
        /// true). Any other value is true only if it equals "Sí" exactly, with ordinal comparison,
        /// so "Si", "sí" or "SI" all give false. The result is cached until the setter stores null.
        /// </summary>
        public bool? DNI_en_Psicotropo
        {
            get
            {
                if (!this._DNI_en_Psicotropo.HasValue)
                {
                    string dniPsicotro = DBGateway.GetConfig(this, DniPsicotro);
                    if (string.IsNullOrEmpty(dniPsicotro))
                    {
                        this._DNI_en_Psicotropo = SolicitarDniEnPsicotroposDefault;
                    }
                    else
                    {
                        this._DNI_en_Psicotropo = "Sí".Equals(dniPsicotro);
                    }
                }
                return this._DNI_en_Psicotropo;
            }
            set { this._DNI_en_Psicotropo = value; }
        }
        /// <summary>
        /// Uses the key PrintTicket. The default is false, so a missing value means the next pickup
        /// date is not printed.
        /// </summary>
        public bool? ImprimirFechaProximaRecogida
        {
            get
            {
                if (!this.imprimirFechaProximaRecogida.HasValue)
                {
                    string impr = DBGateway.GetConfig(this, PrintProximaRecogida);
                    if (string.IsNullOrEmpty(impr))
                    {
                        this.imprimirFechaProximaRecogida = ImprimirFechaProximaRecogidaDefault;
                    }
                    else
                    {
                        this.imprimirFechaProximaRecogida = "Sí".Equals(impr);
                    }
                }
                return this.imprimirFechaProximaRecogida;
            }
            set { this.imprimirFechaProximaRecogida = value; }
        }
        /// <summary>
        /// Uses the key IdiomaHTA. The default is true when the key is missing or empty.
        /// </summary>
        public bool? SeleccionarIdiomaHta
        {
            get
            {
                if (!this.seleccionarIdiomaHta.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, SelecIdiomaAgfEnHta);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.seleccionarIdiomaHta = SeleccionarIdiomaHtaDefault;
                    }
                    else
                    {
                        this.seleccionarIdiomaHta = "Sí".Equals(dbConfig);
                    }
                }
                return this.seleccionarIdiomaHta;
            }
            set { this.seleccionarIdiomaHta = value; }
        }
        /// <summary>
        /// Uses the key CopagoIntegrado. The default is true when the key is missing or empty.
        /// </summary>
        public bool? UtilizarCopagoYRegistroBloque
        {
            get
            {
                if (!this.utilizarCopagoYRegistroBloque.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, UtilizarCopagoIntegrado);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.utilizarCopagoYRegistroBloque = UtilizarCopagoYRegistroBloqueDefault;
                    }
                    else
                    {
                        this.utilizarCopagoYRegistroBloque = "Sí".Equals(dbConfig);
                    }
                }
                return this.utilizarCopagoYRegistroBloque;
            }
            set { this.utilizarCopagoYRegistroBloque = value; }
        }

        public string Puerto
        {
            get
            {
                return this._puerto;
            }
            set
            {
                this._puerto = value;
            }
        }
        /// <summary>
        /// An empty or null _ip falls back to the configured web service URL. The fallback is
        /// re-read from Configuracion on every call and never cached, so setting Ip to empty
        /// restores it.
        /// </summary>
        public string Ip
        {
            get
            {
                if (string.IsNullOrEmpty(_ip))
                {
                    return this.Configuracion.Parametros.URLWebService;
                }
                else
                {
                    return _ip;
                }
            }
            set
            {
                this._ip = value;
            }
        }
        public bool Offline
        {
            get { return this._Offline; }
            set { this._Offline = value; }
        }
        public enPerfilUsuario PerfilUsuario
        {
            get
            {
                return _PerfilUsuario;
            }

            set
            {
                _PerfilUsuario = value;
            }
        }
        public string AppVersion
        {
            get
            {
                return _sVersion;
            }

            set
            {
                _sVersion = value;
            }
        }
        public RespuestaTablasDiligencias Diligencias
        {
            get
            {
                return _Diligencias;
            }

            set
            {
                _Diligencias = value;
            }
        }
        public bool RealizarPeticiones
        {
            get
            {
                return _realizarPeticiones;
            }

            set
            {
                _realizarPeticiones = value;
            }
        }
        public string ProductVersion
        {
            get
            {
                return _productVersion;
            }

            set
            {
                _productVersion = value;
            }
        }
        public int HashCode
        {
            get
            {
                return _hashCode;
            }

            set
            {
                _hashCode = value;
            }
        }
        /// <summary>
        /// If the printer is set to null, the next read creates a new Printer bound to this
        /// session.
        /// </summary>
        public Printer MyPrinter
        {
            get
            {
                if (_myPrinter == null)
                {
                    _myPrinter = new Printer(this);
                }
                return this._myPrinter;
            }
            set { this._myPrinter = value; }
        }
        /// <summary>
        /// Uses the key MultiplesUniDisp. The default is false when the key is missing or empty.
        /// </summary>
        public bool? MostrarAvisoMasDeUnaUnidadDispensable
        {
            get
            {
                if (!this.mostrarAvisoMasDeUnaUnidadDispensable.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, AvisoMasDeUnaUnidadDispensable);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.mostrarAvisoMasDeUnaUnidadDispensable = MostrarAvisoMasDeUnaUnidadDispensableDefault;
                    }
                    else
                    {
                        this.mostrarAvisoMasDeUnaUnidadDispensable = "Sí".Equals(dbConfig);
                    }
                }
                return this.mostrarAvisoMasDeUnaUnidadDispensable;
            }
            set { this.mostrarAvisoMasDeUnaUnidadDispensable = value; }
        }
        /// <summary>
        /// Uses the key NuevoFlujoDisp. The default is true when the key is missing or empty.
        /// </summary>
        public bool? UtilizarNuevoFlujoDispensacion
        {
            get
            {
                if (!this.utilizarNuevoFlujoDispensacion.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, NUEVO_FLUJO_DISPENSACION);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.utilizarNuevoFlujoDispensacion = UtilizarNuevoFlujoDispensacionDefault;
                    }
                    else
                    {
                        this.utilizarNuevoFlujoDispensacion = "Sí".Equals(dbConfig);
                    }
                }
                return this.utilizarNuevoFlujoDispensacion;
            }
            set { this.utilizarNuevoFlujoDispensacion = value; }
        }
        /// <summary>
        /// Uses the key NuevoFlujoDispEs. The default is false when the key is missing or empty.
        /// </summary>
        public bool? UtilizarNuevoFlujoDispEstricto
        {
            get
            {
                if (!this.utilizarNuevoFlujoDispEstricto.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, NUEVO_FLUJO_DISPENSACION_ESTRICTO);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.utilizarNuevoFlujoDispEstricto = UtilizarNuevoFlujoDispEstrictoDefault;
                    }
                    else
                    {
                        this.utilizarNuevoFlujoDispEstricto = "Sí".Equals(dbConfig);
                    }
                }
                return this.utilizarNuevoFlujoDispEstricto;
            }
            set { this.utilizarNuevoFlujoDispEstricto = value; }
        }
        /// <summary>
        /// Uses the key PaciResidApor. The default is true when the key is missing or empty.
        /// </summary>
        public bool? UtilizarPacienteResidenciado
        {
            get
            {
                if (!this.utilizarPacienteResidenciado.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, PACIENTE_RESIDENCIADO);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.utilizarPacienteResidenciado = UtilizarPacienteResidenciadoDefault;
                    }
                    else
                    {
                        this.utilizarPacienteResidenciado = "Sí".Equals(dbConfig);
                    }
                }
                return this.utilizarPacienteResidenciado;
            }
            set { this.utilizarPacienteResidenciado = value; }
        }
        /// <summary>
        /// Uses the key OrdenPrescFechaIni. The default is false when the key is missing or empty.
        /// </summary>
        public bool? OrdenarPrescripcionesFechaInicio
        {
            get
            {
                if (!this.ordenarPrescripcionesFechaInicio.HasValue)
                {
                    string dbConfig = DBGateway.GetConfig(this, ORDEN_PRESCRIP_FECHA_INICIO);
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.ordenarPrescripcionesFechaInicio = OrdenarPrescripcionesFechaInicioDefault;
                    }
                    else
                    {
                        this.ordenarPrescripcionesFechaInicio = "Sí".Equals(dbConfig);
                    }
                }
                return this.ordenarPrescripcionesFechaInicio;
            }
            set { this.ordenarPrescripcionesFechaInicio = value; }
        }
        /// <summary>
        /// Por defecto ya no es posible pegar la banda de la dispensacion.
        /// </summary>
        public bool? PermitirPegarBanda
        {
            get
            {
                if (!this.permitirPegarBanda.HasValue)
                {
                    // Unlike the other flags, this one is read through the parameter helper with
                    // the static CadenaConexionBd, not through DBGateway. "No" is passed as the
                    // fourth argument, and any returned value other than exactly "Sí" caches
                    // false.
                    string dbConfig = CBDFarmatic.GET_TVarios_PARAMETER(CadenaConexionBd, "CONF_RE_VAS", "PermitPegarBanda", "No");
                    if (string.IsNullOrEmpty(dbConfig))
                    {
                        this.permitirPegarBanda = PermitirPegarBandaDefault;
                    }
                    else
                    {
                        this.permitirPegarBanda = "Sí".Equals(dbConfig);
                    }
                }
                return this.permitirPegarBanda;
            }
            set { this.permitirPegarBanda = value; }
        }
        public string VersionBotPlus
        {
            get 
            {
                // The result is cached only when it is non-empty. An empty result makes every
                // later read query the database again, using the configuration's connection string
                // rather than CadenaConexionBd.
                if (string.IsNullOrEmpty(_versionBotPlus))
                {
                    _versionBotPlus = CBDFarmatic.GetBotPlusVersion(this.Configuracion.Parametros.CadenaConexionBD);                                                                 
                }
                return _versionBotPlus; 
            }
            set { _versionBotPlus = value; }
        }
        /// <summary>
        /// Obtiene el valor configurado en base de datos para mostrar el aviso de renovacion X días antes de caducar una 
        /// prescripción.
        /// </summary>
        public int MargenAvisoRenovacion
        {
            get
            {
                // The default is 28 days for a missing or empty value and for anything int.Parse
                // rejects or any database error. For example, "abc" gives 28, "14" gives 14, and
                // "-3" is accepted as -3 because no range check is made. The value is cached for
                // good, since the property has no setter.
                if (!this._margenAvisoRenovacion.HasValue)
                {
                    try
                    {
                        string margenDb = DBGateway.GetConfig(this, MARGEN_AVISO_RENOVACION);
                        if (string.IsNullOrEmpty(margenDb))
                        {
                            this._margenAvisoRenovacion = 28;
                        }
                        else
                        {
                            this._margenAvisoRenovacion = int.Parse(margenDb);
                        }
                    }
                    catch 
                    { 
                        this._margenAvisoRenovacion = 28; 
                    }
                }
                return this._margenAvisoRenovacion.Value;
            }
        }

        /// <summary>
        /// Obtiene el valor configurado en base de datos para mostrar el aviso del margen de días de aviso de 
        /// cierre mensual de facturación SNS
        /// </summary>
        public int MargenAvisoCierreFacturacion
        {
            get
            {
                // Same flow as MargenAvisoRenovacion, but the fallback is 0. An empty value, an
                // unparsable value such as "5 días", or a failed lookup all cache 0. There is no
                // setter, so the first result stays for the life of the session.
                if (!this._margenAvisoCierreFacturacion.HasValue)
                {
                    try
                    {
                        string margenDb = DBGateway.GetConfig(this, MARGEN_AVISO_CIERRE_FACTURACION);
                        if (string.IsNullOrEmpty(margenDb))
                        {
                            this._margenAvisoCierreFacturacion = 0;
                        }
                        else
                        {
                            this._margenAvisoCierreFacturacion = int.Parse(margenDb);
                        }
                    }
                    catch
                    {
                        this._margenAvisoCierreFacturacion = 0;
                    }
                }
                return this._margenAvisoCierreFacturacion.Value;
            }
        }

        public CConfig Configuracion
        {
            get { return _configuracion; }
            set { _configuracion = value; }
        }
        public PrintUtilsNet.Printing CompImpresion
        {
            get
            {
                return this._compImpresion;
            }
            set
            {
                this._compImpresion = value;
            }
        }
        public static string CadenaConexionBd
        {
            get
            {

                // The lookup is lazy and shared: the first reader in any session fetches the
                // last-login connection string. Assigning null or empty makes the next read fetch
                // it again.
                if (string.IsNullOrEmpty(cadenaConexionBd))
                {
                    cadenaConexionBd = CBDFarmaticBase.GetLastLoginConnectionString();
                }
                return SessionContext.cadenaConexionBd;
            }
            set { SessionContext.cadenaConexionBd = value; }
        }
        public SqlConnection MasterConn
        {
            get
            {
                // Built once, from the configuration's connection string, falling back to the
                // last-login string when that is empty. The connection is never opened here, so
                // callers must open and close it themselves. Setting the property to null rebuilds
                // it from the current configuration.
                if (this._masterConn == null)
                {
                    this._masterConn = new SqlConnection();
                    this._masterConn.ConnectionString = _configuracion.Parametros.CadenaConexionBD;
                    if (string.IsNullOrEmpty(_masterConn.ConnectionString))
                    {
                        this._masterConn.ConnectionString = CBDFarmaticBase.GetLastLoginConnectionString();
                    }
                }
                return this._masterConn;
            }
            set
            {
                this._masterConn = value;
            }
        }
        public TipoCertificado EnumTipoCertificado
        {
            get { return _enumTipoCertificado; }
            set { _enumTipoCertificado = value; }
        }

        public string ImpresoraDCP
        {
            get
            {
                // The file is read only while the cached name is empty. A missing file, a missing
                // node or any XML error is swallowed and leaves the name empty, so each later read
                // retries the file. The name comes from the "valor" attribute of
                // configuracion/ImpresoraDCP/Nombre.
                if (string.IsNullOrEmpty(_ImpresoraDCP))
                {
                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.Load(XMLCONF);

                        XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraDCP/Nombre");
                        if (nombreDCP != null)
                        {
                            _ImpresoraDCP = nombreDCP.GetAttribute("valor");
                        }
                    }
                    catch
                    { }
                }
                return _ImpresoraDCP;
            }
            set
            {
                // The in-memory value changes first and stays changed even if the save fails,
                // because all errors are swallowed. If the node is missing, the file is saved back
                // without the new name, and the name then lives only in this session. Assigning
                // empty makes the next get reload it from the file.
                _ImpresoraDCP = value;
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(XMLCONF);

                    XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraDCP/Nombre");
                    if (nombreDCP != null)
                    {
                        nombreDCP.SetAttribute("valor", _ImpresoraDCP);
                    }
                    xDoc.Save(XMLCONF);
                }
                catch
                { }
            }
        }
        public string ImpresoraGenerica
        {
            get
            {
                // Same read rule as ImpresoraDCP, using the node
                // configuracion/ImpresoraGenerica/Nombre.
                if (string.IsNullOrEmpty(_ImpresoraGenerica))
                {
                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.Load(XMLCONF);

                        XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraGenerica/Nombre");
                        if (nombreDCP != null)
                        {
                            _ImpresoraGenerica = nombreDCP.GetAttribute("valor");
                        }
                    }
                    catch
                    { }
                }
                return _ImpresoraGenerica;
            }
            set
            {
                // Same write rule as ImpresoraDCP: the cache is updated before the save, and file
                // errors are swallowed.
                _ImpresoraGenerica = value;
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(XMLCONF);

                    XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraGenerica/Nombre");
                    if (nombreDCP != null)
                    {
                        nombreDCP.SetAttribute("valor", _ImpresoraGenerica);
                    }
                    xDoc.Save(XMLCONF);
                }
                catch
                { }
            }
        }

        public string ImpresoraTickets
        {
            get
            {
                // Same read rule as ImpresoraDCP, using the node
                // configuracion/ImpresoraTickets/Nombre.
                if (string.IsNullOrEmpty(_ImpresoraTickets))
                {
                    try
                    {
                        XmlDocument xDoc = new XmlDocument();
                        xDoc.Load(XMLCONF);

                        XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraTickets/Nombre");
                        if (nombreDCP != null)
                        {
                            _ImpresoraTickets = nombreDCP.GetAttribute("valor");
                        }
                    }
                    catch
                    { }
                }
                return _ImpresoraTickets;
            }
            set
            {
                // Same write rule as ImpresoraDCP: the cache is updated before the save, and file
                // errors are swallowed.
                _ImpresoraTickets = value;
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    xDoc.Load(XMLCONF);

                    XmlElement nombreDCP = (XmlElement)xDoc.SelectSingleNode("configuracion/ImpresoraTickets/Nombre");
                    if (nombreDCP != null)
                    {
                        nombreDCP.SetAttribute("valor", _ImpresoraTickets);
                    }
                    xDoc.Save(XMLCONF);
                }
                catch
                { }
            }
        }
        public List<IEInfo> ErrorList
        {
            get
            {
                return _errorList;
            }

            set
            {
                _errorList = value;
            }
        }
        public Logger oGenLogger
        {
            get
            {
                return _oGenLogger;
            }

            set
            {
                _oGenLogger = value;
            }
        }
        public Registro Registro
        {
            get
            {
                // Built once and wired to LogRtf, the header version and oGenLogger as they are at
                // that moment. LogRtf and oGenLogger must be assigned before the first read.
                // Changing them later does not reach the existing Registro, which has no setter
                // for replacement.
                if (this.registro == null)
                {
                    this.registro = new Registro();
                    this.registro.RichTextBox = this.LogRtf;
                    this.registro.HeaderInfo = CUtilReceta.AppVersion;
                    this.registro.Logger = this.oGenLogger;
                }
                return this.registro;
            }
        }
        public List<FarmaticSale> Ventas
        {
            get
            {
                // Created empty on first read, with no setter, so callers share one list object
                // for the whole session and add or clear items in place.
                if (this.ventas == null)
                {
                    ventas = new List<FarmaticSale>();
                }
                return ventas;
            }
        }
        public string Encargos
        {
            get { return encargos; }
            set { encargos = value; }
        }
        public Animacion FEspera
        {
            get
            {
                if (this._fEspera == null)
                {
                    this._fEspera = new Animacion();
                }
                return _fEspera;
            }
            set { _fEspera = value; }
        }

        public void FEsperaShow(string header, string message)
        {
            // The FEspera getter creates the animation form on demand, so calling this after
            // FEsperaClose shows a new instance.
            this.FEspera.ShowThreaded(Animacion.TipoAnimacion.LECTURA_LECTOR_SNS,
                            header,
                            message,
                            0.85, FormStartPosition.CenterScreen, new System.Drawing.Point(0, 0));
        }
        public void FEsperaClose()
        {
            // Closing and then dropping the reference makes the next FEsperaShow build a new
            // Animacion. Calling this when nothing is shown does nothing.
            if (this._fEspera != null)
            {
                this._fEspera.Close();
                this._fEspera = null;
            }
        }
        public RespuestaPacienteInfoDatos DatosCopago
        {
            get { return _datosCopago; }
            set { _datosCopago = value; }
        }
        public bool AGFAutentificado
        {
            get { return _autentificado; }
            set { _autentificado = value; }
        }
        public ComponenteRobot ComponenteRobot
        {
            get
            {
                return _componenteRobot;
            }

            set
            {
                _componenteRobot = value;
            }
        }
        public CRichTextBoxPrint LogRtf
        {
            get
            {
                return _LogRtf;
            }

            set
            {
                _LogRtf = value;
            }
        }
        public List<string> ListaCGDDispensadas
        {
            get
            {
                return _listaDispensadas;
            }

            set
            {
                _listaDispensadas = value;
            }
        }
        public string ApiVersion
        {
            get
            {
                return _apiVersion;
            }

            set
            {
                switch (value)
                {
                    case "1.4":
                        _apiVersion = "1.4";
                        break;
                    default:
                        _apiVersion = value;
                        break;
                }
            }
        }
        public BaseService Service
        {
            get
            {
                return _services;
            }

            set
            {
                _services = value;
            }
        }
        public bool ShowAskingHta
        {
            get
            {
                return _showAskingHta;
            }

            set
            {
                _showAskingHta = value;
            }
        }
        private Bindables binding;
        public Bindables Binding
        {
            get
            {
                // Created on first read and kept, since there is no setter. Every caller binds to
                // the same Bindables instance.
                if (this.binding == null)
                {
                    this.binding = new Bindables();
                }
                return this.binding;
            }
        }
        
        public static int? TimeOut
        {
            get
            {
                // Static and shared, so after one session loads the value, the others reuse it
                // without a query. Assigning null forces the next read to query again.
                if (SessionContext.timeOut.HasValue)
                {
                    return SessionContext.timeOut;
                }

                int valor;
                string tm = CBDFarmatic.GET_TVarios_PARAMETER(SessionContext.CadenaConexionBd, "CONFIG_RE_VAS", TimeOutSocket, SessionContext.TimeOutDefault.ToString());
                // The value is kept only if it parses as an integer. For example, "30" gives 30,
                // while "" or "30s" gives TimeOutDefault (0). After this step the getter never
                // returns null.
                if (string.IsNullOrEmpty(tm) || !Int32.TryParse(tm, out valor))
                {
                    SessionContext.timeOut = TimeOutDefault;
                }
                else
                {
                    SessionContext.timeOut = valor;
                }

                return SessionContext.timeOut.Value;
            }
            set
            {
                SessionContext.timeOut = value;
            }
        }

        #region Disposable Methods

        /// <summary>
        /// Dispose all internal objects
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// Dispose all internal objects
        /// </summary>
        protected virtual void Dispose(bool b)
        {
            // The flag makes repeated calls harmless.
            if (!disposing)
            {
                disposing = true;
                // Runs Dispose on every field that has a public parameterless Dispose, found by
                // reflection. Static fields are included, so disposing one session can also affect
                // static members shared by all sessions. Only an explicit Dispose does it.
                if (b)
                    DisposeObject(this);

                // Called on every first Dispose, whether explicit or from the finalizer, so once
                // an explicit Dispose has run, the finalizer is not run again for this object.
                GC.SuppressFinalize(this);
            }
        }

        private void DisposeObject(object instance)
        {
            // Collects public and non-public, instance and static fields of the runtime type. Each
            // value is then handed to DisposeField, which ignores nulls and types without a public
            // Dispose.
            FieldInfo[] fieldInfos = instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            foreach (FieldInfo fieldInfo in fieldInfos)
            {
                DisposeField(fieldInfo.GetValue(instance));
            }
        }

        private void DisposeField(object o)
        {
            // Every failure is swallowed, so one failing field does not stop the others. These
            // failures include a Dispose that throws, a Dispose that needs arguments (Invoke then
            // throws on the empty argument array), and a type with several public Dispose
            // overloads (GetMethod then throws).
            try
            {
                if (o == null) return;

                // Do we have a Dispose method?
                MethodBase method = o.GetType().GetMethod("Dispose");
                if (method == null) return;

                // If we are here, then just execute the Dispose method.
                method.Invoke(o, new object[] { });
            }
            catch
            {
            }
        }

        ~SessionContext()
        {
            // The finalizer disposes no fields: they are managed objects, some shared by all
            // sessions, and must not be disposed from the finalizer thread.
            this.Dispose(false);
        }

        #endregion

    }
}
