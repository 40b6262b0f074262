/*
 * Builds and prints a fixed-width ticket of 39 characters per line that lists prescribed or
 * dispensed medicine lines for one patient. The main constructor stores the patient data, the
 * DataRow array and the names of the code, units and description columns. It checks that the rows'
 * table has those columns, sets a default header order and reads a graphic-handling flag from the
 * database. ImprimirTicket then checks the printers and fills the shared header, column-header and
 * footer lists through CrearCabeceraTicket, CrearCabeceraLineaTicket and ObtenerParametroTicket.
 * It converts each source row into a padded row of a projected table, one group at a time when
 * grouping is on, and hands everything to CObjetoTicket.GenerarTicket. The static helpers compute
 * the units and description widths that the column headers and the lines share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using valsaVia.Tools;
using EAlignText = valsaVia.Tools.CObjetoTicket.AlignText;
using EFontSize = valsaVia.Tools.CObjetoTicket.FontSize;
using EFontStyle = valsaVia.Tools.CObjetoTicket.FontStyle;
using PrintUtilsNet;


namespace valsaVia {
    /// <summary>
    /// Holds every setting for one ticket, plus the lists that the header, column-header and footer
    /// builders append to; an instance is configured through a constructor and the properties, then
    /// printed with ImprimirTicket.
    /// </summary>
    public class CImpresion {
        #region Campos

        /// <summary>
        /// Width in characters of one ticket line; every column width in this class is carved out
        /// of these 39 characters, and the same value is passed to GenerarTicket.
        /// </summary>
        private const int LENGTH_TICKET_LINEA = 39;
        /// <summary>
        /// Width of the single code column on Prescripciones tickets; a 6-character code with the
        /// '*' prefix added for a substituted medicine fills it exactly.
        /// </summary>
        private const int LENGTH_TICKET_CODIGO = 7;
        /// <summary>
        /// Width of each of the two code columns, prescribed and dispensed, on every ticket type
        /// other than Prescripciones.
        /// </summary>
        private const int LENGTH_TICKET_CODIGO_CORTO = 6;
        /// <summary>
        /// Used for every parameter lookup in this class and forwarded to GenerarTicket.
        /// </summary>
        private string _CadenaConexionBD;
        /// <summary>
        /// Print component created per instance; ImprimirTicket forwards it to GenerarTicket, so a
        /// caller can swap it through CompImpresion before printing.
        /// </summary>
        private PrintUtilsNet.Printing _CompImpresion = new PrintUtilsNet.Printing();
        private bool _EsDeTicket;
        private string _ImpresoraSistema;
        private string _FicheroImpresion;
        /// <summary>
        /// Defaults to true and is forwarded unchanged to GenerarTicket.
        /// </summary>
        private bool _UsarImpresoraFarmatic = true;
        private bool _ReemplazarAcentos;
        private bool _GestionGrafica;
        /// <summary>
        /// Chooses both the column layout and the formula that sizes the description; Anulaciones
        /// and AnulacionCautelar have no case of their own and fall into the default two-code
        /// layout.
        /// </summary>
        private CImpresion.TipoTicket _TipoDeTicket;
        private string _TipoListado;
        /// <summary>
        /// Titles prefixed to the header values; each can be set empty so that the value prints
        /// alone.
        /// </summary>
        private string _TituloFechaCabecera = "Fecha: ";
        private string _TituloPacienteCabecera = "Paciente Atendido: ";
        private string _TituloRegimenCabecera = "Régimen: ";
        private bool _CabeceraRegimenEnUnaLinea;
        private string _CipPaciente;
        private string _NombrePaciente;
        private string _RegimenPaciente;
        private string _InfoPaciente;
        private string _TituloCabecera;
        /// <summary>
        /// Rows to print; null when the constructor receives none, and replaced by each group's
        /// selection while ImprimirTicket runs with grouping on.
        /// </summary>
        private DataRow[] _Filas;
        /// <summary>
        /// Column names set by the constructor, used to read every value from Filas and to name the
        /// columns of the projected print table.
        /// </summary>
        private string _NColCodPrescrito;
        private string _NColCodDispensado;
        private string _NColUnidadesPrescrito;
        private string _NColUnidadesDispensado;
        private string _NColDescPrescrito;
        private string _NColDescDispensado;
        private string _NColAgrupador;
        /// <summary>
        /// Sequence of header items consumed by CrearCabeceraTicket; the main constructor replaces
        /// this empty default with its own order.
        /// </summary>
        private List<CImpresion.ParametrosCabecera> _OrdenCabecera = new List<CImpresion.ParametrosCabecera>();
        private bool _usarCabeceraParametrizada;
        private bool _usarPieParametrizado;
        private bool _DescripcionEnNuevaLinea;
        private bool _DescripcionEnUnaLinea;
        /// <summary>
        /// Repeated LENGTH_TICKET_LINEA times to build the separator lines around the parameterised
        /// header.
        /// </summary>
        private char _CaracterLineaSeparadora = '=';
        /// <summary>
        /// Default column names used by the shorter constructors and by crearTablaLineas, so a
        /// table built there passes the constructor's column check; they are mutable statics, so
        /// changing one affects every later instance.
        /// </summary>
        public static string COLNAME_CODPRESCRITO = "CodPrescrito";
        public static string COLNAME_UNIPRESCRITO = "UniPrescrito";
        public static string COLNAME_DESPRESCRITO = "DesPrescrito";
        public static string COLNAME_CODDISPENSADO = "CodDispensado";
        public static string COLNAME_UNIDISPENSADO = "UniDispensado";
        public static string COLNAME_DESDISPENSADO = "DesDispensado";
        // Para agrupar líneas por algo, por ejemplo por el nombre genérico del medicamento
        private int _MaxCaracteresUnidades = 3;
        /// <summary>
        /// Set to true only by the main constructor, when a group column name is given; it adds the
        /// group column to the projection and makes ImprimirTicket print the rows group by group.
        /// </summary>
        private bool _AgruparLineas;
        /// <summary>
        /// Title of the full-width group column that CrearCabeceraLineaTicket appends.
        /// </summary>
        private string _AgrupadorDescripcion = string.Empty;
        public static string COLNAME_AGRUPADOR = "Agrupador";
        /// <summary>
        /// Sort direction appended after the group column name in DataTable.Select, e.g. "ASC"
        /// gives "Agrupador ASC"; an empty value means no sort expression.
        /// </summary>
        private string _OrdenAgrupacion = string.Empty;
        /// <summary>
        /// Accumulated ticket sections passed to GenerarTicket; nothing in this class clears them,
        /// so a second ImprimirTicket call on the same instance appends to what the first one left.
        /// </summary>
        private List<CObjetoTicket.Cabeceras> _CabeceraComun = new List<CObjetoTicket.Cabeceras>();
        private List<CObjetoTicket.CabeceraDetalle> _CabeceraDetalleComun = new List<CObjetoTicket.CabeceraDetalle>();
        private List<CObjetoTicket.Pies> _PieComun = new List<CObjetoTicket.Pies>();
        /// <summary>
        /// Keys passed to GetFarmaticParam: the first two give the graphic-handling flag, and the
        /// last names the environment that holds the numbered header and footer lines.
        /// </summary>
        private const string IDENTORNO_CONFIG_TICKETS = "Configuración Tickets";
        private const string IDPARAM_LOGO_GESTION = "Logo_Gestion";
        private const string IDENTORNO_TICKETS = "Tickets";
        // Sirve para controlar si el comando CUT debe incluirse en el documento o no. Por defecto, será nulo.
        private bool? _IncluirComandoCorte = null;
        #endregion


        #region Constructores
        /// <summary>
        /// Leaves every field at its initializer, with an empty OrdenCabecera, so Filas and the
        /// column-name properties must be set before ImprimirTicket, which throws when Filas is
        /// null.
        /// </summary>
        public CImpresion() { }

        // Para dispensaciones
        public CImpresion(bool esDeTicket, string impresoraSistema, string cadenaConexionBD, string cipPaciente, string nombrePaciente, string regimenPaciente, string infoPaciente, CImpresion.TipoTicket tipoTicket, string tituloCabecera, string tipoListado, string ficheroImpresion, DataRow[] filas, bool agruparLineas, string descAgrupacion, string ordenAgrupacion) : this(esDeTicket, impresoraSistema, cadenaConexionBD, cipPaciente, nombrePaciente, regimenPaciente, infoPaciente, tipoTicket, tituloCabecera, tipoListado, ficheroImpresion, filas, COLNAME_CODPRESCRITO, COLNAME_CODDISPENSADO, COLNAME_UNIPRESCRITO, COLNAME_UNIDISPENSADO, COLNAME_DESPRESCRITO, COLNAME_DESDISPENSADO, agruparLineas ? COLNAME_AGRUPADOR : string.Empty, descAgrupacion, ordenAgrupacion) { }

        // Para prescripciones posteriores a receta directa
        public CImpresion(bool esDeTicket, string impresoraSistema, string cadenaConexionBD, string cipPaciente, string nombrePaciente, string regimenPaciente, string infoPaciente, CImpresion.TipoTicket tipoTicket, string tituloCabecera, string tipoListado, string ficheroImpresion, DataRow[] filas) : this(esDeTicket, impresoraSistema, cadenaConexionBD, cipPaciente, nombrePaciente, regimenPaciente, infoPaciente, tipoTicket, tituloCabecera, tipoListado, ficheroImpresion, filas, COLNAME_CODPRESCRITO, COLNAME_CODDISPENSADO, COLNAME_UNIPRESCRITO, COLNAME_UNIDISPENSADO, COLNAME_DESPRESCRITO, COLNAME_DESDISPENSADO) { }
        /// <summary>
        /// Takes caller-supplied column names without grouping by passing empty strings for the
        /// group column, its description and its order, so AgruparLineas stays false.
        /// </summary>
        public CImpresion(bool esDeTicket, string impresoraSistema, string cadenaConexionBD, string cipPaciente, string nombrePaciente, string regimenPaciente, string infoPaciente, CImpresion.TipoTicket tipoTicket, string tituloCabecera, string tipoListado, string ficheroImpresion, DataRow[] filas, string nColCodPrescrito, string nColCodDispensado, string nColUniPrescrito, string nColUniDispensado, string nColDescPrescrito, string nColDescDispensado) : this(esDeTicket, impresoraSistema, cadenaConexionBD, cipPaciente, nombrePaciente, regimenPaciente, infoPaciente, tipoTicket, tituloCabecera, tipoListado, ficheroImpresion, filas, nColCodPrescrito, nColCodDispensado, nColUniPrescrito, nColUniDispensado, nColDescPrescrito, nColDescDispensado, string.Empty, string.Empty, string.Empty) { }

        /// <summary>
        /// Every other parameterised constructor ends here; null or empty strings become
        /// string.Empty, so later IsNullOrEmpty checks and string.Format calls always receive a
        /// value.
        /// </summary>
        public CImpresion(bool esDeTicket, string impresoraSistema, string cadenaConexionBD, string cipPaciente, string nombrePaciente, string regimenPaciente, string infoPaciente, CImpresion.TipoTicket tipoTicket, string tituloCabecera, string tipoListado, string ficheroImpresion, DataRow[] filas, string nColCodPrescrito, string nColCodDispensado, string nColUniPrescrito, string nColUniDispensado, string nColDescPrescrito, string nColDescDispensado, string nColAgrupador, string descAgrupacion, string ordenAgrupacion) {

            // Datos de entrada:
            this.EsDeTicket = esDeTicket;
            this.ImpresoraSistema = string.IsNullOrEmpty(impresoraSistema) ? string.Empty : impresoraSistema;
            this.CadenaConexionBD = string.IsNullOrEmpty(cadenaConexionBD) ? string.Empty : cadenaConexionBD;
            this.CipPaciente = string.IsNullOrEmpty(cipPaciente) ? string.Empty : cipPaciente;
            this.NombrePaciente = string.IsNullOrEmpty(nombrePaciente) ? string.Empty : nombrePaciente;
            this.RegimenPaciente = string.IsNullOrEmpty(regimenPaciente) ? string.Empty : regimenPaciente;
            this.InfoPaciente = string.IsNullOrEmpty(infoPaciente) ? string.Empty : infoPaciente;
            this.TipoDeTicket = tipoTicket;
            this.TituloCabecera = string.IsNullOrEmpty(tituloCabecera) ? string.Empty : tituloCabecera;
            this.TipoListado = string.IsNullOrEmpty(tipoListado) ? string.Empty : tipoListado;
            this.FicheroImpresion = string.IsNullOrEmpty(ficheroImpresion) ? string.Empty : ficheroImpresion;
            // An empty array is stored as null, so ImprimirTicket reports "no records" in both
            // cases and the column checks below are skipped.
            this.Filas = filas != null && filas.Length > 0 ? filas : null;

            // Asignación del nombre de las columnas:
            this.NColCodDispensado = nColCodDispensado; // Ahora todas las llamadas usan el orden de columnas tradicional
            this.NColCodPrescrito = nColCodPrescrito;
            this.NColUnidadesDispensado = nColUniDispensado;
            this.NColUnidadesPrescrito = nColUniPrescrito;
            this.NColDescDispensado = nColDescDispensado;
            this.NColDescPrescrito = nColDescPrescrito;
            this.NColAgrupador = nColAgrupador;

            // The six required names are checked only on the table of the first row; if any one is
            // missing, construction fails with an exception.
            if (this.Filas != null && (
                !this.Filas[0].Table.Columns.Contains(this.NColCodDispensado) ||
                !this.Filas[0].Table.Columns.Contains(this.NColCodPrescrito) ||
                !this.Filas[0].Table.Columns.Contains(this.NColUnidadesDispensado) ||
                !this.Filas[0].Table.Columns.Contains(this.NColUnidadesPrescrito) ||
                !this.Filas[0].Table.Columns.Contains(this.NColDescDispensado) ||
                !this.Filas[0].Table.Columns.Contains(this.NColDescPrescrito))) {
                throw new Exception("Las filas deben contener todas las columnas.");
            }

            // Grouping is enabled only by a non-empty group column name; otherwise descAgrupacion
            // and ordenAgrupacion are ignored and AgruparLineas keeps its false default.
            if (!string.IsNullOrEmpty(nColAgrupador)) {
                if (this.Filas != null && !this.Filas[0].Table.Columns.Contains(this.NColAgrupador))
                    throw new Exception("No aparece la columna agrupadora en las filas.");

                this.AgruparLineas = true;
                this.OrdenAgrupacion = string.IsNullOrEmpty(ordenAgrupacion) ? string.Empty : ordenAgrupacion;
                this.AgrupadorDescripcion = string.IsNullOrEmpty(descAgrupacion) ? string.Empty : descAgrupacion;
            }

            // Se inicializan con los valores por defecto
            this.OrdenCabecera = new List<CImpresion.ParametrosCabecera>();
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.CabeceraParam);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.Fecha);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.LineaVacia);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.Paciente);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.Regimen);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.InfoAdicional);
            // Concatenating the four patient values tests whether any of them is non-empty; when
            // all four are empty the result is "", so no second blank line follows the date's
            // blank line.
            if (!string.IsNullOrEmpty(string.Format("{0}{1}{2}{3}", this.CipPaciente, this.NombrePaciente, this.RegimenPaciente, this.InfoPaciente)))
                this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.LineaVacia);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.Titulo);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.TipoListado);
            this.OrdenCabecera.Add(CImpresion.ParametrosCabecera.LineaVacia);
            // Reads this machine's graphic-handling flag; only the text "TRUE" in any letter case
            // turns it on. It controls the '|' replacement in descriptions and the separator lines
            // of the parameterised header.
            this.GestionGrafica = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_GESTION, Environment.MachineName, this.CadenaConexionBD).ToString().ToUpper().Equals("TRUE");
        }
        #endregion

        #region Propiedades
        public string CadenaConexionBD {
            get {
                return this._CadenaConexionBD;
            }
            set {
                this._CadenaConexionBD = value;
            }
        }

        /// <summary>
        /// Replacing the component here changes what ImprimirTicket forwards to GenerarTicket.
        /// </summary>
        public PrintUtilsNet.Printing CompImpresion {
            get {
                return this._CompImpresion;
            }
            set {
                this._CompImpresion = value;
            }
        }

        public bool EsDeTicket {
            get {
                return this._EsDeTicket;
            }
            set {
                this._EsDeTicket = value;
            }
        }

        public string ImpresoraSistema {
            get {
                return this._ImpresoraSistema;
            }
            set {
                this._ImpresoraSistema = value;
            }
        }

        public string FicheroImpresion {
            get {
                return this._FicheroImpresion;
            }
            set {
                this._FicheroImpresion = value;
            }
        }

        public bool UsarImpresoraFarmatic {
            get {
                return this._UsarImpresoraFarmatic;
            }
            set {
                this._UsarImpresoraFarmatic = value;
            }
        }

        public bool ReemplazarAcentos {
            get {
                return this._ReemplazarAcentos;
            }
            set {
                this._ReemplazarAcentos = value;
            }
        }

        /// <summary>
        /// Set by the constructor from the database; a caller may override it afterwards, as long
        /// as that happens before ImprimirTicket.
        /// </summary>
        public bool GestionGrafica {
            get {
                return this._GestionGrafica;
            }
            set {
                this._GestionGrafica = value;
            }
        }

        public CImpresion.TipoTicket TipoDeTicket {
            get {
                return this._TipoDeTicket;
            }
            set {
                this._TipoDeTicket = value;
            }
        }

        public string TipoListado {
            get {
                return this._TipoListado;
            }
            set {
                this._TipoListado = value;
            }
        }

        /// <summary>
        /// CrearCabeceraTicket truncates this title so that the title and the date fit on one
        /// 39-character line.
        /// </summary>
        public string TituloFechaCabecera {
            get {
                return this._TituloFechaCabecera;
            }
            set {
                this._TituloFechaCabecera = value;
            }
        }

        public string TituloPacienteCabecera {
            get {
                return this._TituloPacienteCabecera;
            }
            set {
                this._TituloPacienteCabecera = value;
            }
        }

        public string TituloRegimenCabecera {
            get {
                return this._TituloRegimenCabecera;
            }
            set {
                this._TituloRegimenCabecera = value;
            }
        }

        /// <summary>
        /// When true, the regime title and value share one header line; otherwise the title, if
        /// set, gets a line of its own above the value.
        /// </summary>
        public bool CabeceraRegimenEnUnaLinea {
            get {
                return this._CabeceraRegimenEnUnaLinea;
            }
            set {
                this._CabeceraRegimenEnUnaLinea = value;
            }
        }

        public string CipPaciente {
            get {
                return this._CipPaciente;
            }
            set {
                this._CipPaciente = value;
            }
        }

        public string NombrePaciente {
            get {
                return this._NombrePaciente;
            }
            set {
                this._NombrePaciente = value;
            }
        }

        public string RegimenPaciente {
            get {
                return this._RegimenPaciente;
            }
            set {
                this._RegimenPaciente = value;
            }
        }

        public string InfoPaciente {
            get {
                return this._InfoPaciente;
            }
            set {
                this._InfoPaciente = value;
            }
        }

        public string TituloCabecera {
            get {
                return this._TituloCabecera;
            }
            set {
                this._TituloCabecera = value;
            }
        }

        /// <summary>
        /// With grouping, ImprimirTicket overwrites this with the last group's rows, so after a
        /// grouped print it no longer holds the original array.
        /// </summary>
        public DataRow[] Filas {
            get {
                return this._Filas;
            }
            set {
                this._Filas = value;
            }
        }
        public string NColCodPrescrito {
            get {
                return this._NColCodPrescrito;
            }
            set {
                this._NColCodPrescrito = value;
            }
        }

        public string NColCodDispensado {
            get {
                return this._NColCodDispensado;
            }
            set {
                this._NColCodDispensado = value;
            }
        }

        public string NColUnidadesPrescrito {
            get {
                return this._NColUnidadesPrescrito;
            }
            set {
                this._NColUnidadesPrescrito = value;
            }
        }

        public string NColUnidadesDispensado {
            get {
                return this._NColUnidadesDispensado;
            }
            set {
                this._NColUnidadesDispensado = value;
            }
        }

        public string NColDescPrescrito {
            get {
                return this._NColDescPrescrito;
            }
            set {
                this._NColDescPrescrito = value;
            }
        }

        public string NColDescDispensado {
            get {
                return this._NColDescDispensado;
            }
            set {
                this._NColDescDispensado = value;
            }
        }

        public string NColAgrupador {
            get {
                return this._NColAgrupador;
            }
            set {
                this._NColAgrupador = value;
            }
        }

        /// <summary>
        /// Items may repeat or be left out; CrearCabeceraTicket emits them in list order and does
        /// nothing for a null or empty list.
        /// </summary>
        public List<CImpresion.ParametrosCabecera> OrdenCabecera {
            get {
                return this._OrdenCabecera;
            }
            set {
                this._OrdenCabecera = value;
            }
        }

        /// <summary>
        /// Only when this is true does a CabeceraParam item in OrdenCabecera read the Cabecera0 to
        /// Cabecera3 parameters.
        /// </summary>
        public bool UsarCabeceraParametrizada {
            get {
                return this._usarCabeceraParametrizada;
            }
            set {
                this._usarCabeceraParametrizada = value;
            }
        }

        /// <summary>
        /// Only when this is true does ImprimirTicket read the Pie0 to Pie3 parameters for the
        /// footer.
        /// </summary>
        public bool UsarPieParametrizado {
            get {
                return this._usarPieParametrizado;
            }
            set {
                this._usarPieParametrizado = value;
            }
        }

        public bool DescripcionEnNuevaLinea {
            get {
                return this._DescripcionEnNuevaLinea;
            }
            set {
                this._DescripcionEnNuevaLinea = value;
                // Setting DescripcionEnNuevaLinea also sets DescripcionEnUnaLinea to the same
                // value, so to give them different values, set this one first and
                // DescripcionEnUnaLinea afterwards.
                this._DescripcionEnUnaLinea = value;
            }
        }

        public bool DescripcionEnUnaLinea {
            get {
                return this._DescripcionEnUnaLinea;
            }
            set {
                this._DescripcionEnUnaLinea = value;
            }
        }

        // Permite establecer el caracter que se usará para la línea separadora que se mostrará en la cabecera del documento
        public char CaracterLineaSeparadora {
            get {
                return this._CaracterLineaSeparadora;
            }
            set {
                this._CaracterLineaSeparadora = value;
            }
        }

        // Aquí como máximo, se mostrarán 3 caracteres para las unidades
        public int MaxCaracteresUnidades {
            // Read-only; it keeps the initializer value 3 and serves as the cap passed to
            // longitudUnidades.
            get {
                return this._MaxCaracteresUnidades;
            }
        }

        public bool AgruparLineas {
            get {
                return this._AgruparLineas;
            }
            set {
                this._AgruparLineas = value;
            }
        }

        public string AgrupadorDescripcion {
            get {
                return this._AgrupadorDescripcion;
            }
            set {
                this._AgrupadorDescripcion = value;
            }
        }

        public string OrdenAgrupacion {
            get {
                return this._OrdenAgrupacion;
            }
            set {
                this._OrdenAgrupacion = value;
            }
        }

        /// <summary>
        /// Forwarded to GenerarTicket as it is; null is passed on rather than turned into true or
        /// false.
        /// </summary>
        public bool? IncluirComandoCorte {
            get {
                return this._IncluirComandoCorte;
            }
            set {
                this._IncluirComandoCorte = value;
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Crea una tabla con una estructura específica de acuerdo con la impresión a ticket que se usa en la aplicación.
        /// </summary>
        /// <returns>Tabla virtual</returns>
        public static DataTable crearTablaLineas() {
            // Builds an empty table whose seven string columns carry the COLNAME_* names, so rows
            // added to it satisfy the main constructor's column checks and can be grouped by the
            // Agrupador column.
            DataTable dtbl = new DataTable("LineasImprimir");

            DataColumn dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_CODPRESCRITO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_CODDISPENSADO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_UNIPRESCRITO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_UNIDISPENSADO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_DESPRESCRITO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_DESDISPENSADO;
            dtbl.Columns.Add(dcol);

            dcol = new DataColumn();
            dcol.DataType = System.Type.GetType("System.String");
            dcol.ColumnName = CImpresion.COLNAME_AGRUPADOR;
            dtbl.Columns.Add(dcol);

            return dtbl;
        }

        #region Public Static
        /// <summary>
        /// Copies a DataRowCollection into an array in collection order; it returns null for a null
        /// or empty collection, which the constructor also treats as no rows, and any copy failure
        /// is rethrown with a message and the cause kept as inner exception.
        /// </summary>
        public static DataRow[] ToDataRow(DataRowCollection p_DRCollection) {
            DataRow[] alrow = null;

            try {
                if ((p_DRCollection != null) && (p_DRCollection.Count > 0)) {
                    alrow = new DataRow[p_DRCollection.Count];
                    p_DRCollection.CopyTo(alrow, 0);
                }
            } catch (Exception e) {
                throw new Exception("No ha podido obtenerse la matriz de filas a imprimir.\n" + e.Message, e);
            }

            return alrow;
        }
        #endregion

        /// <summary>
        /// Imprime las líneas del documento a ticket
        /// </summary>
        public void ImprimirTicket() {
            // Steps: validate the rows and the printer, build the header, compute the units width,
            // build the column headers, convert the rows (group by group when grouping), fetch the
            // footer, then print.
            string[] nombresColumnas;
            string codigoPrescrito, codigoOriginal, codigoDispensado, uniDispensacion, sDescripcion;
            bool servido = false;
            DataTable dt_ImprimirTicket = null;

            // Filas is null after construction with no rows, so this single test covers both the
            // null and the empty case before any printer call.
            if (Filas == null || Filas.Length == 0)
                throw new Exception("No hay registros a imprimir.");

            // Both printer checks run before any section is built, so a missing printer leaves the
            // header and footer lists untouched.
            if (!Minetra.eRGenCommons.CPrinterUtils.SystemHaveInstalledPrinters())
                throw new Exception("No hay impresoras instaladas en el sistema.");

            if (!Minetra.eRGenCommons.CPrinterUtils.PrinterExists(this.ImpresoraSistema))
                throw new Exception("La impresora establecida no existe en el sistema.");

            // Prescripciones tickets show one code column, and every other type shows a prescribed
            // and a dispensed code. Units and description always use the prescribed column names,
            // and the chosen value is stored there whatever its source.
            switch (this.TipoDeTicket) {
                case CImpresion.TipoTicket.Prescripciones:
                    nombresColumnas = this.AgruparLineas ? new string[] { this.NColCodPrescrito, this.NColUnidadesPrescrito, this.NColDescPrescrito, this.NColAgrupador } : new string[] { this.NColCodPrescrito, this.NColUnidadesPrescrito, this.NColDescPrescrito };
                    break;
                case CImpresion.TipoTicket.PrescripcionesPosteriores:
                case CImpresion.TipoTicket.Dispensaciones:
                case CImpresion.TipoTicket.Resguardo:
                default:
                    nombresColumnas = this.AgruparLineas ? new string[] { this.NColCodPrescrito, this.NColCodDispensado, this.NColUnidadesPrescrito, this.NColDescPrescrito, this.NColAgrupador } : new string[] { this.NColCodPrescrito, this.NColCodDispensado, this.NColUnidadesPrescrito, this.NColDescPrescrito };
                    break;
            }

            // ToTable(false, names) copies the source rows with only these columns; Clear then
            // removes the rows and keeps just the schema for the rows built below.
            dt_ImprimirTicket = new DataView(this.Filas[0].Table).ToTable(false, nombresColumnas);
            dt_ImprimirTicket.Clear();

            // Header lines go to _CabeceraComun; when OrdenCabecera contains CabeceraParam, the
            // database lines are fetched at that point too.
            this.CrearCabeceraTicket();

            // The same width sizes the units column header and pads the units on each line, which
            // keeps the header and the rows aligned.
            int longUnidades = this.longitudUnidades();
            this.CrearCabeceraLineaTicket(longUnidades);

            DataTable dtLineas = new DataTable();
            string sAgrupadores = string.Empty;
            // Grouping collects the distinct non-empty group values into a ';'-joined string in
            // first-seen order; e.g. rows with groups "A", "B", "A" and "" give "A;B". Rows with
            // an empty group value are never selected later, so they are not printed.
            if (this.AgruparLineas) {
                string agrupador = string.Empty;

                // Group values are read from a copy of the source table that holds only the rows
                // in Filas, so rows outside the passed array are not printed when grouping is on.
                dtLineas = this.Filas[0].Table.Clone();
                foreach (DataRow filaOrigen in this.Filas)
                    dtLineas.ImportRow(filaOrigen);
                // Obtiene los agrupadores:
                for (int iFilaLinea = 0; iFilaLinea < dtLineas.Rows.Count; iFilaLinea++) {
                    agrupador = dtLineas.Rows[iFilaLinea][this.NColAgrupador].ToString();
                    if (!string.IsNullOrEmpty(agrupador)) {
                        // Membership is tested by splitting the string built so far; while it is
                        // still empty, Split returns one empty entry, which a non-empty value
                        // never matches.
                        if (Array.IndexOf(sAgrupadores.Split(';'), agrupador) < 0)
                            sAgrupadores += string.IsNullOrEmpty(sAgrupadores) ? agrupador : ";" + agrupador;
                    }
                }
            }

            try {
                // Without grouping the string is empty and Split returns one empty element, so the
                // loop runs exactly once, over the original Filas.
                string[] aRowsAgrupadas = sAgrupadores.Split(';');
                for (int i = 0; i < aRowsAgrupadas.Length; i++) {
                    if (this.AgruparLineas) {
                        // Each pass replaces Filas with the rows of one group; single quotes are
                        // doubled for the filter syntax, so O'Neil becomes 'O''Neil'. A group that
                        // selects no rows is skipped.
                        this.Filas = dtLineas.Select(string.Format("{0}='{1}'", this.NColAgrupador, aRowsAgrupadas[i].Replace("'", "''")), string.IsNullOrEmpty(this.OrdenAgrupacion) ? string.Empty : string.Format("{0} {1}", this.NColAgrupador, this.OrdenAgrupacion));
                        if (this.Filas == null || this.Filas.Length <= 0)
                            continue; // Seguimos
                    }

                    // Recomputed for each group from the shared units width.
                    int longDesc = this.asignarLongitudDescripcion(longUnidades);

                    // Se recorren las líneas
                    foreach (DataRow row in this.Filas) {
                        // A line counts as served when the dispensed units are non-empty and not
                        // exactly "0"; a value such as "00" therefore counts as served.
                        servido = !string.IsNullOrEmpty(row[this.NColUnidadesDispensado].ToString()) && string.Compare(row[this.NColUnidadesDispensado].ToString(), "0") != 0;
                        // codigoPrescrito may become "*" plus the dispensed code below and is
                        // printed only on Prescripciones tickets, while codigoOriginal keeps the
                        // prescribed code for the two-code layouts. Example: prescribed 123456 and
                        // dispensed 654321 with units 2 give "*654321", which fills
                        // LENGTH_TICKET_CODIGO.
                        codigoPrescrito = row[this.NColCodPrescrito].ToString().Trim();
                        codigoOriginal = row[this.NColCodPrescrito].ToString().Trim();
                        codigoDispensado = row[this.NColCodDispensado].ToString().Trim();

                        // Sólo si ha habido cambio de medicamento actualizamos el código prescrito
                        if (servido && !string.IsNullOrEmpty(codigoDispensado) && !codigoDispensado.Equals(codigoPrescrito))
                            codigoPrescrito = "*" + codigoDispensado;

                        // Se rellenan los códigos con espacios en blanco por la izquierda
                        codigoPrescrito = eRGenFunctions.CVarias.WhiteSpacesAtLeft(codigoPrescrito, LENGTH_TICKET_CODIGO);
                        // The two-code layouts pad both codes to 6 characters, so a substitution
                        // there shows as two different codes rather than as a '*'.
                        codigoOriginal = eRGenFunctions.CVarias.WhiteSpacesAtLeft(codigoOriginal, LENGTH_TICKET_CODIGO_CORTO);
                        codigoDispensado = eRGenFunctions.CVarias.WhiteSpacesAtLeft(codigoDispensado, LENGTH_TICKET_CODIGO_CORTO);

                        // Se rellenan las unidades con espacios en blanco por la izquierda
                        uniDispensacion = eRGenFunctions.CVarias.WhiteSpacesAtLeft(row[servido ? this.NColUnidadesDispensado : this.NColUnidadesPrescrito].ToString(), longUnidades);

                        // Si el resultado es mayor que lo asignado por defecto es que hay una unidad con más de MaxCaracteresUnidades (3).
                        // En tal caso, hay que restarle a la descripción lo que sobre:
                        int sumaUnidades = (uniDispensacion.Length - longUnidades) > 0 ? uniDispensacion.Length - longUnidades : 0;
                        // Example: with longUnidades 3 and units "1000", the padded value has 4
                        // characters, so sumaUnidades is 1 and longDesc drops by 1; the reductions
                        // add up across the rows of one group, because longDesc is reset only per
                        // group.
                        longDesc -= sumaUnidades;

                        // The dispensed description is used only when the line is served and that
                        // description is non-empty; otherwise the prescribed description is used.
                        sDescripcion = row[this.NColDescDispensado].ToString().Trim();

                        if (!servido || string.IsNullOrEmpty(sDescripcion))
                            sDescripcion = row[this.NColDescPrescrito].ToString().Trim();

                        // With graphic handling on, every '|' in the description is replaced by
                        // the broken bar '¦'.
                        if (this.GestionGrafica)
                            sDescripcion = sDescripcion.Replace('|', '¦');

                        DataRow nuevaFila = dt_ImprimirTicket.NewRow();

                        // Prescripciones rows fill the single code column with the possibly
                        // starred code, and other types fill both code columns; units and
                        // description always go into the prescribed-named columns, the only ones
                        // the projection kept.
                        switch (this.TipoDeTicket) {
                            case CImpresion.TipoTicket.Prescripciones:
                                nuevaFila[this.NColCodPrescrito] = codigoPrescrito;
                                nuevaFila[this.NColUnidadesPrescrito] = uniDispensacion;
                                nuevaFila[this.NColDescPrescrito] = sDescripcion;
                                break;
                            case CImpresion.TipoTicket.PrescripcionesPosteriores:
                            case CImpresion.TipoTicket.Dispensaciones:
                            case CImpresion.TipoTicket.Resguardo:
                            default:
                                nuevaFila[this.NColCodPrescrito] = codigoOriginal;
                                nuevaFila[this.NColCodDispensado] = codigoDispensado;
                                nuevaFila[this.NColUnidadesPrescrito] = uniDispensacion;
                                nuevaFila[this.NColDescPrescrito] = sDescripcion;
                                break;
                        }
                        // The group value is copied so that GenerarTicket receives it in the
                        // column that the group column header announces.
                        if (this.AgruparLineas)
                            nuevaFila[this.NColAgrupador] = row[this.NColAgrupador].ToString().Trim();

                        // Rows are appended group after group, so with grouping the print order
                        // follows the first-seen order of the groups collected above.
                        dt_ImprimirTicket.Rows.Add(nuevaFila);
                    }
                    
                }
            } catch (Exception e) {
                // Wraps any failure during conversion, such as a missing column value, with a
                // message; the original exception stays as the inner exception.
                throw new Exception("No han podido escribirse los registros a imprimir.\n" + e.Message, e);
            }

            // Footer lines are fetched only after the lines are converted, and only when
            // UsarPieParametrizado is true.
            this.ObtenerParametroTicket(false); //Para el Pie

            try {
                // Select() with no filter returns every row in insertion order; the width passed
                // last is the same 39 that every width in this class was computed from.
                CObjetoTicket.GenerarTicket gt = new CObjetoTicket.GenerarTicket(this._CabeceraComun, this._CabeceraDetalleComun, dt_ImprimirTicket.Select(), this._PieComun, CadenaConexionBD, FicheroImpresion, ImpresoraSistema, EsDeTicket, LENGTH_TICKET_LINEA) {
                    UsarImpresoraFarmatic = UsarImpresoraFarmatic,
                    ReemplazarAcentos = ReemplazarAcentos,
                    CompImpresion = CompImpresion,
                    IncluirComandoCorte = IncluirComandoCorte
                };
                // Any failure from the printing step is rethrown with a ticket-specific message,
                // and the cause is kept as the inner exception.
                gt.Imprimir();
            } catch (Exception e) {
                throw new Exception("Ha ocurrido un error al tratar de imprimir el ticket.\n" + e.Message, e);
            }
        }

        /// <summary>
        /// Crea la cabecera del ticket
        /// </summary>
        private void CrearCabeceraTicket() {
            // Walks OrdenCabecera in order and appends header lines to _CabeceraComun; items whose
            // values are empty add nothing, except LineaVacia, which always adds a single-space
            // line. CabeceraParam delegates to ObtenerParametroTicket, which may add several
            // lines.
            try {
                if (this.OrdenCabecera == null || this.OrdenCabecera.Count == 0)
                    return;

                string sFecha;
                foreach (CImpresion.ParametrosCabecera cabecera in this.OrdenCabecera) {
                    switch (cabecera) {
                        case CImpresion.ParametrosCabecera.LineaVacia:
                            this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(" "));
                            break;
                        case CImpresion.ParametrosCabecera.CabeceraParam:
                            this.ObtenerParametroTicket(true);
                            break;
                        case CImpresion.ParametrosCabecera.Fecha:
                            // The format always gives 18 characters (10 for the date, a space, 7
                            // for the bracketed time), so a title keeps at most 39 - 18 = 21
                            // characters; the default "Fecha: " (7) stays whole, giving a
                            // 25-character line.
                            sFecha = DateTime.Now.ToString("dd/MM/yyyy [HH:mm]");
                            if (string.IsNullOrEmpty(this.TituloFechaCabecera))
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(sFecha));
                            else
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(string.Format("{0}{1}", this.TituloFechaCabecera.Substring(0, Math.Min(this.TituloFechaCabecera.Length, LENGTH_TICKET_LINEA - sFecha.Length)), sFecha)));
                            break;
                        case CImpresion.ParametrosCabecera.Paciente:
                            // The patient title prints only when a CIP or a name exists; each of
                            // those values then takes its own line.
                            if (!string.IsNullOrEmpty(this.CipPaciente) || !string.IsNullOrEmpty(this.NombrePaciente)) {
                                if (!string.IsNullOrEmpty(this.TituloPacienteCabecera))
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.TituloPacienteCabecera));

                                if (!string.IsNullOrEmpty(this.CipPaciente))
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.CipPaciente));
                                if (!string.IsNullOrEmpty(this.NombrePaciente))
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.NombrePaciente));
                            }
                            break;
                        case CImpresion.ParametrosCabecera.Regimen:
                            if (!string.IsNullOrEmpty(this.RegimenPaciente)) {
                                // One-line mode joins the title and the value, e.g. "Régimen: "
                                // followed by the regime; otherwise they take separate lines, and
                                // the title line appears only if the title is set.
                                if (this.CabeceraRegimenEnUnaLinea)
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(string.Format("{0}{1}", string.IsNullOrEmpty(this.TituloRegimenCabecera) ? string.Empty : this.TituloRegimenCabecera, this.RegimenPaciente)));
                                else {
                                    if (!string.IsNullOrEmpty(this.TituloRegimenCabecera))
                                        this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.TituloRegimenCabecera));
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.RegimenPaciente));
                                }
                            }
                            break;
                        case CImpresion.ParametrosCabecera.InfoAdicional:
                            if (!string.IsNullOrEmpty(this.InfoPaciente))
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.InfoPaciente));
                            break;
                        case CImpresion.ParametrosCabecera.Titulo:
                            if (!string.IsNullOrEmpty(this.TituloCabecera))
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.TituloCabecera));
                            break;
                        case CImpresion.ParametrosCabecera.TipoListado:
                            if (!string.IsNullOrEmpty(this.TipoListado))
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.TipoListado));
                            break;
                    }
                }
            } catch (Exception e) {
                // Failures from any item, including the already wrapped ones from
                // ObtenerParametroTicket, are wrapped again, so the messages nest.
                throw new Exception("No ha sido posible crear la cabecera del ticket.\n" + e.Message, e);
            }
        }

        /// <summary>
        /// Obtiene el texto parametrizado para la cabecera o el pie del ticket
        /// </summary>
        private void ObtenerParametroTicket(bool cabecera) {
            // Reads up to four numbered parameters, Cabecera0 to Cabecera3 or Pie0 to Pie3, and
            // appends each non-empty one as a centred line to _CabeceraComun or _PieComun; it
            // returns at once when the matching Usar flag is false.
            StringBuilder parametroTicket = new StringBuilder();
            string sParamTicket = string.Empty;
            bool lineaSeparadora = false;

            try {
                if ((cabecera && !this.UsarCabeceraParametrizada) ||
                    (!cabecera && !this.UsarPieParametrizado))
                    return;

                for (int iLinea = 0; iLinea < 4; iLinea++) {
                    // This lookup passes no machine name, unlike the graphic-handling lookup in
                    // the constructor.
                    sParamTicket = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam(IDENTORNO_TICKETS, cabecera ? "Cabecera" + iLinea.ToString() : "Pie" + iLinea.ToString(), this.CadenaConexionBD).ToString();

                    // Solo se cogerán aquellos parámetros con contenido
                    if (!string.IsNullOrEmpty(sParamTicket)) {
                        if (cabecera) { // Obtenemos la cabecera:
                            // Only a non-empty Cabecera0 opens the framed block, with a separator
                            // line (left out under graphic handling) and then Cabecera0 in
                            // expanded size; when Cabecera0 is empty, Cabecera1 to Cabecera3 still
                            // print, but without any separator lines.
                            if (iLinea == 0) {
                                lineaSeparadora = true;
                                if (!this.GestionGrafica) // Con gestión gráfica no se quiere la línea de separación
                                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(new string(this.CaracterLineaSeparadora, LENGTH_TICKET_LINEA), EAlignText.L, EFontSize.Default, EFontStyle.Default, 0));
                                // Se considera que la línea parametrizada es de mayor tamaño:
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(sParamTicket, EAlignText.C, EFontSize.Expand, EFontStyle.Default, 0));
                            } else {
                                this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(sParamTicket, EAlignText.C, EFontSize.Default, EFontStyle.Default, 0));
                            }
                        } else { // Obtenemos el pie:
                            this._PieComun.Add(new CObjetoTicket.Pies(sParamTicket, EAlignText.C, EFontSize.Default, EFontStyle.Default, 0));
                        }
                    }
                }

                // Closes the block after all header lines, with a separator line or, under graphic
                // handling, a single-space line; lineaSeparadora is never set for the footer, so
                // footers get no separators.
                if (lineaSeparadora)
                    this._CabeceraComun.Add(new CObjetoTicket.Cabeceras(this.GestionGrafica ? " " : new string(this.CaracterLineaSeparadora, LENGTH_TICKET_LINEA), EAlignText.L, EFontSize.Default, EFontStyle.Default, 0));

            } catch (Exception e) {
                throw new Exception(string.Format("Se ha producido un error al obtener el texto parametrizado para {0}del ticket.\n{1}", cabecera ? "la cabecera " : "el pie ", e.Message), e);
            }
        }

        /// <summary>
        /// Crea la cabecera de las líneas del ticket
        /// </summary>
        /// <param name="pTamUnidades">Cuántos caracteres tiene la cadena de unidades a imprimir</param>
        private void CrearCabeceraLineaTicket(int pTamUnidades) {
            // Appends the column headers to _CabeceraDetalleComun with the same widths that
            // asignarLongitudDescripcion computes. Example for Prescripciones with units width 3:
            // code 7, units 3, description 39 - 3 - 7 - 2 = 27.
            string cabeceraUnidades = "Unidades";
            string cabeceraDescripcion = "Descripción";
            try {
                // The units title is cut to the units width, capped at the 8 letters of
                // "Unidades"; width 3 gives "Uni" and width 2 gives "Un".
                int tamCabeceraUnidades = pTamUnidades > cabeceraUnidades.Length ? cabeceraUnidades.Length : pTamUnidades;
                int tamCabeceraDescrip;
                switch (this.TipoDeTicket) {
                    case CImpresion.TipoTicket.Prescripciones:
                        // The subtracted 2 here and 3 below are the blank spaces between columns,
                        // one per gap: 2 gaps for three columns, 3 gaps for four.
                        tamCabeceraDescrip = LENGTH_TICKET_LINEA - pTamUnidades - LENGTH_TICKET_CODIGO - 2;
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle("Código ", EAlignText.R, EFontSize.Default, EFontStyle.Default, LENGTH_TICKET_CODIGO, false, false, false, false, false, false, EAlignText.L));
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle(cabeceraUnidades.Substring(0, tamCabeceraUnidades), EAlignText.R, EFontSize.Default, EFontStyle.Default, tamCabeceraUnidades, false, false, false, false, false, false, EAlignText.L));
                        // The first boolean is true unless DescripcionEnUnaLinea is set, and the
                        // second follows DescripcionEnNuevaLinea, whose setter also changes
                        // DescripcionEnUnaLinea.
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle(cabeceraDescripcion, EAlignText.L, EFontSize.Default, EFontStyle.Default, tamCabeceraDescrip, !this.DescripcionEnUnaLinea, this.DescripcionEnNuevaLinea, false, false, false, false));
                        break;
                    case CImpresion.TipoTicket.PrescripcionesPosteriores:
                    case CImpresion.TipoTicket.Dispensaciones:
                    case CImpresion.TipoTicket.Resguardo:
                    default:
                        // Example with units width 3: 39 - 3 - 6 - 6 - 3 = 21 characters remain
                        // for the description.
                        tamCabeceraDescrip = LENGTH_TICKET_LINEA - pTamUnidades - LENGTH_TICKET_CODIGO_CORTO - LENGTH_TICKET_CODIGO_CORTO - 3;
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle("Prescr", EAlignText.R, EFontSize.Default, EFontStyle.Default, LENGTH_TICKET_CODIGO_CORTO, false, false, false, false, false, false, EAlignText.L));
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle("Dispen", EAlignText.R, EFontSize.Default, EFontStyle.Default, LENGTH_TICKET_CODIGO_CORTO, false, false, false, false, false, false, EAlignText.L));
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle(cabeceraUnidades.Substring(0, tamCabeceraUnidades), EAlignText.R, EFontSize.Default, EFontStyle.Default, tamCabeceraUnidades, false, false, false, false, false, false, EAlignText.L));
                        this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle(cabeceraDescripcion, EAlignText.L, EFontSize.Default, EFontStyle.Default, tamCabeceraDescrip, !this.DescripcionEnUnaLinea, this.DescripcionEnNuevaLinea, false, false, false, false));
                        break;
                }

                // With grouping, a full-width column of 39 titled AgrupadorDescripcion is added
                // after the others; its third boolean argument is true, where the other columns
                // pass false.
                if (this.AgruparLineas)
                    this._CabeceraDetalleComun.Add(new CObjetoTicket.CabeceraDetalle(this.AgrupadorDescripcion, EAlignText.L, EFontSize.Default, EFontStyle.Default, LENGTH_TICKET_LINEA, false, false, true, false, false, false));

            } catch (Exception e) {
                throw new Exception("No ha sido posible crear la cabecera de las líneas del ticket.\n" + e.Message, e);
            }
        }

        /// <summary>
        /// Obtiene la longitud que excede a las unidades a partir de tres caracteres.
        /// </summary>
        /// <returns>Número de caracteres a partir de los que se aumenta la longitud de las unidades</returns>
        private int longitudUnidades() {
            // Applies the static version to this instance's rows and unit column names, with the
            // cap of 3 from MaxCaracteresUnidades.
            return CImpresion.longitudUnidades(this.Filas, this.NColUnidadesPrescrito, this.NColUnidadesDispensado, this.MaxCaracteresUnidades);
        }

        /// <summary>
        /// Obtiene la longitud que excede a las unidades a partir de tres caracteres.
        /// </summary>
        /// <param name="pFilas">Matriz de filas con los datos a imprimir</param>
        /// <param name="pColNombre_UdPresc">Nombre de la columna de las unidades prescritas</param>
        /// <param name="pColNombre_UdDisp">Nombre de la columna de las unidades suministradas</param>
        /// <param name="pMaxCaracteresUnidades">Número de caracteres a partir que se han de mostrar en el excedente. Normalmente son 3</param>
        /// <returns>Número de caracteres:<para /> * Los caracteres que contiene la unidad servida con más caracteres (mínimo 3)<para />* pMaxCaracteresUnidades, si se produce una excepción</returns>
        public static int longitudUnidades(DataRow[] pFilas, string pColNombre_UdPresc, string pColNombre_UdDisp, int pMaxCaracteresUnidades) {
            // Both lengths start at 1, so rows without units still give a width of 1. Each row
            // measures the dispensed units when served (non-empty and not "0") and the prescribed
            // units otherwise; the largest length is kept, and the loop stops as soon as one
            // reaches the cap.
            int lenUdPresc = 1, lenUdDisp = 1;
            int tamanioUnidades;
            try {
                foreach (DataRow fila in pFilas) {
                    // Null entries in the array are skipped without affecting the result.
                    if (fila == null) continue;

                    // Example with cap 3: rows (dispensed "2", prescribed "10") and (dispensed
                    // "0", prescribed "12") measure 1 and 2, so the result is 2; a row holding
                    // "100" returns 3 at once.
                    if (!string.IsNullOrEmpty(fila[pColNombre_UdDisp].ToString()) && string.Compare(fila[pColNombre_UdDisp].ToString(), "0") != 0)
                        lenUdPresc = fila[pColNombre_UdDisp].ToString().Length;
                    else if (!string.IsNullOrEmpty(fila[pColNombre_UdPresc].ToString()))
                        lenUdPresc = fila[pColNombre_UdPresc].ToString().Length;

                    // Si la longitud de la unidad es igual o mayor que el parámetro que indica cuántos caracteres de unidades sustenta el ticket, devolvemos ese parámetro
                    if (lenUdPresc >= pMaxCaracteresUnidades)
                        return pMaxCaracteresUnidades;

                    // Comparamos las longitudes medidas y nos quedamos con la mayor
                    if (lenUdPresc > lenUdDisp)
                        lenUdDisp = lenUdPresc;
                }
                tamanioUnidades = lenUdDisp;
            } catch {
                // Any exception, including one from a null array or a missing column, gives the
                // cap, which is the widest units layout.
                tamanioUnidades = pMaxCaracteresUnidades;
            }
            return tamanioUnidades;
        }

        /// <summary>
        /// Calcula la longitud reservada a la descripción del medicamento en el ticket.
        /// </summary>
        /// <param name="p_LongUnidades">Longitud calculada para las unidades</param>
        /// <returns>Longitud que se reserva para el campo descripción del medicamento</returns>
        private int asignarLongitudDescripcion(int p_LongUnidades) {
            // Passes the fields directly, so the result follows the same DescripcionEnNuevaLinea
            // value that sized the column header.
            return asignarLongitudDescripcion(p_LongUnidades, this._DescripcionEnNuevaLinea, this._TipoDeTicket);
        }

        /// <summary>
        /// Calcula la longitud reservada a la descripción del medicamento en el ticket.
        /// </summary>
        /// <param name="pLongUnidades">Longitud calculada para las unidades</param>
        /// <param name="pDescripcionEnNuevaLinea">Indica si la descripción va en una línea aparte</param>
        /// <param name="pTipoDeTicket">Indica el tipo de documento a imprimir en ticket: Dispensaciones, Posteriores, Anulaciones...</param>
        /// <returns>Longitud que se reserva para el campo descripción del medicamento</returns>
        public static int asignarLongitudDescripcion(int pLongUnidades, bool pDescripcionEnNuevaLinea, CImpresion.TipoTicket pTipoDeTicket) {
            // A description on its own line gets the full 39 characters; otherwise it gets what
            // remains after the codes, the units and the gaps, e.g. with units width 3 that is 27
            // for Prescripciones and 21 for every other type.
            int longitud = 0;
            try {
                if (pDescripcionEnNuevaLinea)
                    return LENGTH_TICKET_LINEA;

                switch (pTipoDeTicket) {
                    case CImpresion.TipoTicket.Prescripciones:
                        // Se le resta a la longitud total del ticket lo que ocupa el código prescrito, unidades y 2 espacios en blanco
                        longitud = LENGTH_TICKET_LINEA - pLongUnidades - LENGTH_TICKET_CODIGO - 2;
                        break;
                    case CImpresion.TipoTicket.PrescripcionesPosteriores:
                    case CImpresion.TipoTicket.Dispensaciones:
                    case CImpresion.TipoTicket.Resguardo:
                    default:
                        longitud = LENGTH_TICKET_LINEA - pLongUnidades - LENGTH_TICKET_CODIGO_CORTO - LENGTH_TICKET_CODIGO_CORTO - 3;
                        break;
                }

            } catch (Exception e) {
                throw new Exception("No ha podido calcularse los caracteres necesarios para el texto de la descripción.\n" + e.Message, e);
            }
            return longitud;
        }

        /// <summary>
        /// Evento que se ejecuta al culminar el componente de impresión de lanzar el documento a la impresora
        /// </summary>
        /// <param name="e">Argumentos del resultado de la impresión</param>
        public static void Impresion_JobCompleted(PrintUtilsNet.JobCompletedEventArgs e) {
            // Turns the job's result code into a message: 0 is success and shows nothing, 1 to 3
            // have specific texts, and any other code is reported with its number. The text is
            // shown through ShowErrorMessage, and every exception, including one raised while
            // showing it, is swallowed, so this handler never throws.
            string descripError = string.Empty;
            try {
                int codigoError = e.Result;
                switch (codigoError) {
                    case 1:
                        descripError = string.Format("No se pudo imprimir el documento especificado, no se encontró el archivo '{0}'.", e.Job.FileName);
                        break;
                    case 2:
                        descripError = string.Format("No se pudo imprimir el documento '{0}'.{1}No se encontró ningún programa asociado que pueda imprimir el archivo.", e.Job.FileName, Environment.NewLine);
                        break;
                    case 3:
                        descripError = string.Format("No se pudo imprimir el documento '{0}'.{1}Ocurrió un error interno en el componente de impresión.", e.Job.FileName, Environment.NewLine);
                        break;
                    case 0:
                        break;
                    default:
                        descripError = string.Format("No se pudo imprimir el documento '{0}'.{1}Se recibió un código de error desconocido del componente de impresión. Código: '{2}'.", e.Job.FileName, Environment.NewLine, e.Result.ToString());
                        break;
                }

                if (!string.IsNullOrEmpty(descripError))
                    eRGenFunctions.CMessageFunctions.ShowErrorMessage(string.Format("Error al tratar de lanzar la impresión del documento.{0}{0}{1}", Environment.NewLine, descripError), "eReceta - Error en impresión");
            } catch {
            }
        }
        #endregion

        #region Enumerados
        /// <summary>
        /// Only Prescripciones changes the layout and the widths; every other value, with or
        /// without a case of its own, takes the two-code default branches.
        /// </summary>
        public enum TipoTicket {
            Prescripciones = 0,
            PrescripcionesPosteriores = 1,
            Dispensaciones = 2,
            Anulaciones = 3,
            AnulacionCautelar = 4,
            Resguardo = 5
        }

        public enum PrinterFormat { Ticket = 0, General = 1 };

        /// <summary>
        /// Items for OrdenCabecera; LineaVacia may appear several times, and each occurrence adds
        /// one blank line.
        /// </summary>
        public enum ParametrosCabecera {
            CabeceraParam,
            Fecha,
            Paciente,
            Regimen,
            InfoAdicional,
            Titulo,
            TipoListado,
            LineaVacia
        }
        #endregion
    }
}
