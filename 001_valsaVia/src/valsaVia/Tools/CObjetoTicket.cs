/*
 * Lays out header lines, column-formatted data rows and footer lines as text, writes them to a
 * print file and queues that file on a printer. Cabeceras, CabeceraDetalle and Pies only hold
 * layout settings. In its constructor GenerarTicket reads graphic mode and fonts from per-machine
 * configuration. Its Imprimir method then computes column widths, builds all the text in a
 * StringBuilder, rewrites FicheroImpresion and hands it to the print pool. In graphic mode each
 * piece of text follows a bracketed font marker; otherwise it is plain text padded to fixed
 * widths.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using PrintUtilsNet;
using eRGenFunctions;
using Minetra.eRGenCommons;
using PrintUtilsNet.Utils;
using System.Drawing.Printing;

namespace valsaVia.Tools
{
    /// <summary>
    /// Groups the layout data classes, the generator and the enums they share; it has no members of
    /// its own.
    /// </summary>
    public class CObjetoTicket
    {
        #region Clases internas

        /// <summary>
        /// One header line, printed above the detail across the full PaperWidth and followed by
        /// NumberLF blank lines; Justificar decides whether the text is padded and cut to that
        /// width.
        /// </summary>
        public class Cabeceras
        {
            private string _texto = null;
            private AlignText _align = AlignText.L;
            private FontSize _fontSize = FontSize.Default;
            private FontStyle _fontStyle = FontStyle.Default;
            private int _numberLF = 0;
            /// <summary>
            /// _justificar is false only when the parameterless constructor is used; the one-, two-
            /// and five-argument constructors all end in the six-argument one with true.
            /// </summary>
            private bool _justificar = false;

            public Cabeceras()
            {
            }

            public Cabeceras(string texto)
                : this(texto, AlignText.L, FontSize.Default, FontStyle.Default, 0)
            {}

            public Cabeceras(string texto, AlignText align)
                : this(texto, align, FontSize.Default, FontStyle.Default, 0)
            {}

            /// <summary>
            /// Passes justificar as true, so headers built through this and the shorter overloads
            /// are padded and truncated to the paper width.
            /// </summary>
            public Cabeceras(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int numberLF)
                : this(texto, align, fontSize, fontStyle, numberLF, true)
            {
            }

            /// <summary>
            /// constructor con más propiedades
            /// </summary>
            /// <param name="texto">texto</param>
            public Cabeceras(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int numberLF, bool justificar)
            {
                Texto = texto;
                Align = align;
                Fontsize = fontSize;
                Fontstyle = fontStyle;
                NumberLF = numberLF;
                Justificar = justificar;
            }

            public bool Justificar
            {
                get { return _justificar; }
                set { _justificar = value; }
            }

            public string Texto
            {
                get { return _texto; }
                set { _texto = value; }
            }

            public AlignText Align
            {
                get { return _align; }
                set { _align = value; }
            }

            public FontSize Fontsize
            {
                get { return _fontSize; }
                set { _fontSize = value; }
            }

            public FontStyle Fontstyle
            {
                get { return _fontStyle; }
                set { _fontStyle = value; }
            }

            public int NumberLF
            {
                get { return _numberLF; }
                set { _numberLF = value; }
            }
        }

        /// <summary>
        /// Describes one detail column, matched to a DataRow field by position: its title, width in
        /// characters, alignments, and the flags that choose wrapping, printing on its own line,
        /// grouping and computed widths.
        /// </summary>
        public class CabeceraDetalle
        {
            private string _texto = null;
            private AlignText _align = AlignText.L;
            private FontSize _fontSize = FontSize.Default;
            private FontStyle _fontStyle = FontStyle.Default;
            /// <summary>
            /// AutoSize and AjustarAlResto in GenerarTicket overwrite this width on the very object
            /// passed in, so a column list reused for a second ticket keeps the widths computed for
            /// the first.
            /// </summary>
            private int _columnWidth = 0;
            private bool _multiline = false;
            private bool _innewline = false;
            /// <summary>
            /// Only the first column with _agrupacion set acts as the grouping key; with
            /// _agrupacionencolumna also set its value is printed inside the row instead of on a
            /// separate group line.
            /// </summary>
            private bool _agrupacion = false;
            private bool _agrupacionencolumna = false;
            private bool _autosize = false;
            private bool _ajustaralresto = false;
            /// <summary>
            /// Aligns the column title in the title row; every constructor except the full one and
            /// the one just before it copies the value alignment into it.
            /// </summary>
            private AlignText _alineaciontitulo = AlignText.L;
            private bool _reajustar = false;

            public CabeceraDetalle()
            {
            }

            /// <summary>
            /// The chained constructors set the unlisted flags to false, reuse the value alignment
            /// for the title and set ReajustarFuente to true; only the parameterless constructor
            /// leaves ReajustarFuente false.
            /// </summary>
            public CabeceraDetalle(string texto, int columnWidth)
                : this(texto, AlignText.L, FontSize.Default, FontStyle.Default, columnWidth, false, false, false, false, false, false, AlignText.L, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, int columnWidth)
                : this(texto, align, FontSize.Default, FontStyle.Default, columnWidth, false, false, false, false, false, false, align, true)
            {
            }

            /// <summary>
            /// Width starts at 0 here and is computed in Imprimir when autosize or ajustaralresto
            /// is set; if both are false the column keeps width 0 and AddFormat cuts its text to
            /// nothing.
            /// </summary>
            public CabeceraDetalle(string texto, AlignText align, bool autosize, bool ajustaralresto)
                : this(texto, align, FontSize.Default, FontStyle.Default, 0, false, false, false, false, autosize, ajustaralresto, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, int columnWidth, bool agrupacion, bool agrupacionencolumna)
                : this(texto, align, FontSize.Default, FontStyle.Default, columnWidth, false, false, agrupacion, agrupacionencolumna, false, false, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth)
                : this(texto, align, fontSize, fontStyle, columnWidth, false, false, false, false, false, false, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth, bool multiline)
                : this(texto, align, fontSize, fontStyle, columnWidth, multiline, false, false, false, false, false, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth, bool multiline, bool innewline, bool agrupacion)
                : this(texto, align, fontSize, fontStyle, columnWidth, multiline, innewline, agrupacion, false, false, false, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth, bool multiline, bool innewline, bool agrupacion, bool agrupacionencolumna, bool autosize, bool ajustaralresto)
                : this(texto, align, fontSize, fontStyle, columnWidth, multiline, innewline, agrupacion, agrupacionencolumna, autosize, ajustaralresto, align, true)
            {
            }

            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth, bool multiline, bool innewline, bool agrupacion, bool agrupacionencolumna, bool autosize, bool ajustaralresto, AlignText alineaciontitulo)
                : this(texto, align, fontSize, fontStyle, columnWidth, multiline, innewline, agrupacion, agrupacionencolumna, autosize, ajustaralresto, alineaciontitulo, true)
            {
            }

            /// <summary>
            /// The full constructor; reajustarFuente ends up as the last field of the graphic
            /// marker, written as 1 or 0 by CreaMeta.
            /// </summary>
            public CabeceraDetalle(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int columnWidth, bool multiline, bool innewline, bool agrupacion, bool agrupacionencolumna, bool autosize, bool ajustaralresto, AlignText alineaciontitulo, bool reajustarFuente)
            {
                Texto = texto;
                Align = align;
                Fontsize = fontSize;
                Fontstyle = fontStyle;
                ColumnWidth = columnWidth;
                Multiline = multiline;
                Innewline = innewline;
                Agrupacion = agrupacion;
                AgrupacionEnColumna = agrupacionencolumna;
                AutoSize = autosize;
                AjustarAlResto = ajustaralresto;
                AlineacionTitulo = alineaciontitulo;
                ReajustarFuente = reajustarFuente;
            }

            public string Texto
            {
                get { return _texto; }
                set { _texto = value; }
            }

            public AlignText Align
            {
                get { return _align; }
                set { _align = value; }
            }

            public FontSize Fontsize
            {
                get { return _fontSize; }
                set { _fontSize = value; }
            }

            public FontStyle Fontstyle
            {
                get { return _fontStyle; }
                set { _fontStyle = value; }
            }

            public int ColumnWidth
            {
                get { return _columnWidth; }
                set { _columnWidth = value; }
            }

            public bool Multiline
            {
                get { return _multiline; }
                set { _multiline = value; }
            }

            public bool Innewline
            {
                get { return _innewline; }
                set { _innewline = value; }
            }

            public bool Agrupacion
            {
                get { return _agrupacion; }
                set { _agrupacion = value; }
            }

            public bool AgrupacionEnColumna
            {
                get { return _agrupacionencolumna; }
                set { _agrupacionencolumna = value; }
            }

            public bool AutoSize
            {
                get { return _autosize; }
                set { _autosize = value; }
            }

            public bool AjustarAlResto
            {
                get { return _ajustaralresto; }
                set { _ajustaralresto = value; }
            }

            public AlignText AlineacionTitulo
            {
                get { return _alineaciontitulo; }
                set { _alineaciontitulo = value; }
            }

            public bool ReajustarFuente
            {
                get { return _reajustar; }
                set { _reajustar = value; }
            }
        }

        /// <summary>
        /// One footer line, written after the detail across PaperWidth; it has the same fields and
        /// constructor defaults as Cabeceras.
        /// </summary>
        public class Pies
        {
            private string _texto = null;
            private AlignText _align = AlignText.L;
            private FontSize _fontSize = FontSize.Default;
            private FontStyle _fontStyle = FontStyle.Default;
            private int _numberLF = 0;
            private bool _justificar = false;

            public Pies()
            {
            }

            public Pies(string texto)
                : this(texto, AlignText.L, FontSize.Default, FontStyle.Default, 0)
            {
            }

            public Pies(string texto, AlignText align)
                : this(texto, align, FontSize.Default, FontStyle.Default, 0)
            {
            }

            /// <summary>
            /// Like Cabeceras, the shorter constructors pass justificar as true.
            /// </summary>
            public Pies(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int numberLF)
                : this(texto, align, fontSize, fontStyle, numberLF, true)
            {
            }

            public Pies(string texto, AlignText align, FontSize fontSize, FontStyle fontStyle, int numberLF, bool justificar)
            {
                Texto = texto;
                Align = align;
                Fontsize = fontSize;
                Fontstyle = fontStyle;
                NumberLF = numberLF;
                Justificar = justificar;
            }

            public bool Justificar
            {
                get { return _justificar; }
                set { _justificar = value; }
            }

            public string Texto
            {
                get { return _texto; }
                set { _texto = value; }
            }

            public AlignText Align
            {
                get { return _align; }
                set { _align = value; }
            }

            public FontSize Fontsize
            {
                get { return _fontSize; }
                set { _fontSize = value; }
            }

            public FontStyle Fontstyle
            {
                get { return _fontStyle; }
                set { _fontStyle = value; }
            }

            public int NumberLF
            {
                get { return _numberLF; }
                set { _numberLF = value; }
            }
        }

        /// <summary>
        /// Holds the layout input and the output settings and turns them into a print file;
        /// Imprimir is its only public method and should be called after any optional properties
        /// are set.
        /// </summary>
        public class GenerarTicket
        {
            /// <summary>
            /// The print pool that receives the finished job in ImprimirFicheroImpresion; a new one
            /// is created for each generator unless replaced through CompImpresion.
            /// </summary>
            private PrintUtilsNet.Printing _CompImpresion = new PrintUtilsNet.Printing();

            private string _cadenaConexionBD = null;
            /// <summary>
            /// Graphic mode, read from configuration in the constructor. When true, every text
            /// piece carries a font marker and the file is queued as RawPlus instead of padded
            /// plain text.
            /// </summary>
            private bool _gestionGrafica = false;
            private string _ImpresoraSistema;
            /// <summary>
            /// True by default, so Imprimir replaces ImpresoraSistema with this machine's
            /// configured ticket printer just before printing.
            /// </summary>
            private bool _UsarImpresoraFarmatic = true;
            /// <summary>
            /// If still false after the caller's value is applied, the constructor derives it from
            /// the printer's paper width; it enables the closing lines, the cut command, accent
            /// folding and the Texto print type.
            /// </summary>
            private bool _esDeTicket = false;
            private string _ficheroImpresion;
            /// <summary>
            /// A width in characters used for text layout, not the printer's paper size; every
            /// constructor without a paperwidth argument sets it to 39.
            /// </summary>
            private int _paperwidth = 0;
            /// <summary>
            /// Section and parameter keys passed, together with the machine name and the connection
            /// string, to the configuration lookup.
            /// </summary>
            private const string IDENTORNO_CONFIG_TICKETS = "Configuración Tickets";
            private const string IDENTORNO_TICKETS = "Tickets";
            private const string IDPARAM_HOSTPBG_ACENTOS = "HostPBGAcentos";
            private const string IDPARAM_LOGO_GESTION = "Logo_Gestion";
            private const string IDPARAM_LOGO_FORMATCABECERA = "Logo_FormatCabecera";
            private const string IDPARAM_LOGO_FORMATDETALLE = "Logo_FormatDetalle";
            private const string IDPARAM_LOGO_FORMATAGRUPACION = "Logo_FormatInfoAux";
            private const string IDPARAM_LOGO_FORMATPIE = "Logo_FormatPie";
            /// <summary>
            /// Point offsets applied by CreaMeta: Expand adds 4, Small subtracts 2 and Medium adds
            /// 2.
            /// </summary>
            private const int INCREMENTO_EXPAND = 4;
            private const int DECREMENTO_SMALL = -2;
            /// <summary>
            /// In graphic mode SEPARADOR precedes the marker of each column after the first in a
            /// side-by-side row. FINMETA closes every marker. INIMETA opens the final marker line
            /// written at the end of a graphic file, while CreaMeta writes the same opener as a
            /// literal.
            /// </summary>
            private const string SEPARADOR = @"|";
            private const string FINMETA = @"fs]";
            private const string INIMETA = @"[FS";
            /// <summary>
            /// Character repeated to the column width in the underline row under the column titles,
            /// which is printed in plain mode only.
            /// </summary>
            private const char CARACTERSUBRAYADO = '-';
            /// <summary>
            /// When set, accents are folded regardless of the ticket check and the configuration
            /// value.
            /// </summary>
            private bool _reemplazarAcentos = false;
            /// <summary>
            /// When set, every field of a row is printed on its own line, prefixed by the column
            /// title; the title row and the marker separators are then left out.
            /// </summary>
            private bool _columnasDetalleEnFilas = false;
            /// <summary>
            /// Null means unset. Plain ticket files then still get the cut command and graphic
            /// ticket files do not; true adds it in both modes.
            /// </summary>
            private Nullable<bool> _incluirComandoCorte = null;

            private List<Cabeceras> _objetoCabeceras;
            public List<Cabeceras> ObjetoCabeceras
            {
                get { return _objetoCabeceras; }
                set { _objetoCabeceras = value; }
            }

            private List<CabeceraDetalle> _objetoCabecerasDetalle;
            public List<CabeceraDetalle> ObjetoCabeceraDetalle
            {
                get { return _objetoCabecerasDetalle; }
                set { _objetoCabecerasDetalle = value; }
            }

            /// <summary>
            /// Each row is walked field by field and each field indexes the column list by
            /// position, so a row must not have more fields than there are column definitions.
            /// </summary>
            private DataRow[] _detalle;
            public DataRow[] ObjetoDetalle
            {
                get { return _detalle; }
                set { _detalle = value; }
            }

            private List<Pies> _pies;
            public List<Pies> ObjetoPies
            {
                get { return _pies; }
                set { _pies = value; }
            }

            public string CadenaConexionBD
            {
                get { return _cadenaConexionBD; }
                set { _cadenaConexionBD = value; }
            }

            public PrintUtilsNet.Printing CompImpresion
            {
                get { return _CompImpresion; }
                set { _CompImpresion = value; }
            }

            public bool GestionGrafica
            {
                get { return _gestionGrafica; }
                set { _gestionGrafica = value; }
            }

            public string ImpresoraSistema
            {
                get { return _ImpresoraSistema; }
                set { _ImpresoraSistema = value; }
            }

            public bool UsarImpresoraFarmatic
            {
                get { return _UsarImpresoraFarmatic; }
                set { _UsarImpresoraFarmatic = value; }
            }

            public bool EsDeTicket
            {
                get { return _esDeTicket; }
                set { _esDeTicket = value; }
            }

            public string FicheroImpresion
            {
                get { return _ficheroImpresion; }
                set { _ficheroImpresion = value; }
            }

            public int PaperWidth
            {
                get { return _paperwidth; }
                set { _paperwidth = value; }
            }

            public bool ReemplazarAcentos
            {
                get { return _reemplazarAcentos; }
                set { _reemplazarAcentos = value; }
            }

            public bool ColumnasDetalleEnFilas
            {
                get { return _columnasDetalleEnFilas; }
                set { _columnasDetalleEnFilas = value; }
            }

            public Nullable<bool> IncluirComandoCorte
            {
                get { return _incluirComandoCorte; }
                set { _incluirComandoCorte = value; }
            }

            /// <summary>
            /// Font settings written into markers by CreaMeta; CargarFuentesFarmatic fills all of
            /// them except FontCabeceraDetalle.
            /// </summary>
            public PrintFont FontCabecera = new PrintFont();
            public PrintFont FontCabeceraDetalle = new PrintFont();
            public PrintFont FontDetalle = new PrintFont();
            public PrintFont FontPie = new PrintFont();
            public PrintFont FontAgrupacion = new PrintFont();
            
            #region Constructores

            /// <summary>
            /// Every overload without a paperwidth argument ends here and uses 39 characters; the
            /// overloads without headers or footers pass null, and Imprimir then skips those parts.
            /// </summary>
            public GenerarTicket(List <Cabeceras> cabeceras, List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, List<Pies> pies, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket)
                : this(cabeceras, cabeceras_detalle, filas, pies, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket, 39)
            {}

            public GenerarTicket(List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, List<Pies> pies, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket, int paperwidth)
                : this(null, cabeceras_detalle, filas, pies, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket, paperwidth)
            {}

            public GenerarTicket(List<Cabeceras> cabeceras, List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket, int paperwidth)
                : this(cabeceras, cabeceras_detalle, filas, null, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket, paperwidth)
            {}

            public GenerarTicket(List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket, int paperwidth)
                : this(null, cabeceras_detalle, filas, null, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket, paperwidth)
            {}

            public GenerarTicket(List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, List<Pies> pies, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket)
                : this(null, cabeceras_detalle, filas, pies, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket)
            { }

            public GenerarTicket(List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket)
                : this(null, cabeceras_detalle, filas, null, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket)
            { }

            public GenerarTicket(List<Cabeceras> cabeceras, List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket)
                : this(cabeceras, cabeceras_detalle, filas, null, cadenaConexionBD, FicheroImpresion, impresoraSistema, esDeTicket)
            { }

            /// <summary>
            /// Stores the inputs, then reads graphic mode, may derive EsDeTicket from the printer
            /// and loads fonts; these reads use cadenaConexionBD and Environment.MachineName.
            /// </summary>
            public GenerarTicket(List<Cabeceras> cabeceras, List<CabeceraDetalle> cabeceras_detalle, DataRow[] filas, List<Pies> pies, string cadenaConexionBD, string FicheroImpresion, string impresoraSistema, bool esDeTicket, int paperwidth)
            {
                ObjetoCabeceras = cabeceras;
                ObjetoCabeceraDetalle = cabeceras_detalle;
                ObjetoDetalle = filas;
                ObjetoPies = pies;
                CadenaConexionBD = cadenaConexionBD;
                this.FicheroImpresion = FicheroImpresion;
                this.EsDeTicket = esDeTicket;
                ImpresoraSistema = impresoraSistema;
                PaperWidth = paperwidth;
                // Graphic mode is on only when the stored value reads TRUE in any letter case; any
                // other value leaves plain-text mode.
                GestionGrafica = CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_GESTION, Environment.MachineName, CadenaConexionBD).ToString().ToUpper().Equals("TRUE");
                // A true from the caller is kept; otherwise, if the default paper of
                // ImpresoraSistema is narrower than 500 hundredths of an inch (5 inches), the job
                // is treated as a ticket.
                if (!this.EsDeTicket)
                    this.EsDeTicket = GetPaperWidth(ImpresoraSistema) < 500;
                CargarFuentesFarmatic();
            }

            #endregion

            /// <summary>
            /// Each format parameter is a comma list holding name, size, format, effect and three
            /// colour parts; ExtraeArray removes quotes before splitting it.
            /// </summary>
            private void CargarFuentesFarmatic()
            {
                try
                {
                    string[] propiedades = new string[7];
                    propiedades = ExtraeArray(CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_FORMATCABECERA, Environment.MachineName, CadenaConexionBD).ToString(), ',');
                    FontCabecera.FontName = propiedades[0];
                    // int.Parse throws on a missing or non-numeric size, and a list with fewer
                    // than seven parts throws on indexing; either failure sends control to the
                    // catch below.
                    FontCabecera.FontSize = int.Parse(propiedades[1]);
                    FontCabecera.FontFormat = propiedades[2];
                    FontCabecera.FontEfect = propiedades[3];

                    // Parts 4 to 6 become an opaque colour whose Name is its eight-digit ARGB hex
                    // text, the same form as the fallback ff000000.
                    FontCabecera.FontColor = ColorFromRGB(propiedades[4], propiedades[5], propiedades[6]).Name;

                    propiedades = ExtraeArray(CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_FORMATDETALLE, Environment.MachineName, CadenaConexionBD).ToString(), ',');
                    FontDetalle.FontName = propiedades[0];
                    FontDetalle.FontSize = int.Parse(propiedades[1]);
                    FontDetalle.FontFormat = propiedades[2];
                    FontDetalle.FontEfect = propiedades[3];
                    FontDetalle.FontColor = ColorFromRGB(propiedades[4], propiedades[5], propiedades[6]).Name;

                    propiedades = ExtraeArray(CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_FORMATAGRUPACION, Environment.MachineName, CadenaConexionBD).ToString(), ',');
                    FontAgrupacion.FontName = propiedades[0];
                    FontAgrupacion.FontSize = int.Parse(propiedades[1]);
                    FontAgrupacion.FontFormat = propiedades[2];
                    FontAgrupacion.FontEfect = propiedades[3];
                    FontAgrupacion.FontColor = ColorFromRGB(propiedades[4], propiedades[5], propiedades[6]).Name;

                    propiedades = ExtraeArray(CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_LOGO_FORMATPIE, Environment.MachineName, CadenaConexionBD).ToString(), ',');
                    FontPie.FontName = propiedades[0];
                    FontPie.FontSize = int.Parse(propiedades[1]);
                    FontPie.FontFormat = propiedades[2];
                    FontPie.FontEfect = propiedades[3];
                    FontPie.FontColor = ColorFromRGB(propiedades[4], propiedades[5], propiedades[6]).Name;

                }
                catch
                {
                    // Any failure resets all four fonts to fixed Arial defaults, including any
                    // already parsed: 10 bold header, 9 normal detail and grouping, 8 normal
                    // footer.
                    FontCabecera.FontName = "Arial";
                    FontCabecera.FontSize = 10;
                    FontCabecera.FontFormat = "Negrita";
                    FontCabecera.FontEfect = "Sin efectos";
                    FontCabecera.FontColor = "ff000000";
                    FontCabecera.Alineacion = "C";

                    FontDetalle.FontName = "Arial";
                    FontDetalle.FontSize = 9;
                    FontDetalle.FontFormat = "Normal";
                    FontDetalle.FontEfect = "Sin efectos";
                    FontDetalle.FontColor = "ff000000";
                    FontDetalle.Alineacion = "L";

                    FontAgrupacion.FontName = "Arial";
                    FontAgrupacion.FontSize = 9;
                    FontAgrupacion.FontFormat = "Normal";
                    FontAgrupacion.FontEfect = "Sin efectos";
                    FontAgrupacion.FontColor = "ff000000";
                    FontAgrupacion.Alineacion = "L";

                    FontPie.FontName = "Arial";
                    FontPie.FontSize = 8;
                    FontPie.FontFormat = "Normal";
                    FontPie.FontEfect = "Sin efectos";
                    FontPie.FontColor = "ff000000";
                    FontPie.Alineacion = "C";
                }
            }

            /// <summary>
            /// procedimiento para imprimir
            /// </summary>
            public void Imprimir()
            {
                // AutoSize must run before AjustarAlResto so that the stretched column subtracts
                // the widths just computed from the data.
                if (ObjetoCabeceraDetalle != null)
                {
                    AutoSize();
                    AjustarAlResto();
                }

                // The whole file is built in memory and written with a single append after the old
                // file is deleted.
                StringBuilder _sbFicheroImpresion = new StringBuilder();
                if (ObjetoCabeceras != null)
                {
                    foreach (Cabeceras item in ObjetoCabeceras)
                    {
                        // Header lines use PaperWidth and index 0, so no column separator precedes
                        // their marker.
                        _sbFicheroImpresion.AppendLine(AddFormat(TipoMeta.Cabecera, item.Fontsize, item.Fontstyle, item.Align, PaperWidth, item.Texto, 0, true, item.Justificar));
                        for (int i = 0; i < item.NumberLF; i++)
                        {
                            _sbFicheroImpresion.AppendLine("");
                        }
                    }
                }

                if (ObjetoCabeceraDetalle != null)
                {
                    bool agrupacion_incluida = false;
                    // index_agrupacion is -1 when there is no grouping column; agrupacion_incluida
                    // tells whether the grouping value is printed as a column.
                    int index_agrupacion = BuscaAgrupacion(ref agrupacion_incluida);
                    // With column definitions present, the rows must be set; with zero rows
                    // nothing from the detail is written, not even the title row.
                    DataRow[] filas = ObjetoDetalle;
                    // Starts empty, so a first row with a non-empty grouping value opens a group.
                    // If that value is empty, no group line appears for it, and with a separate
                    // group line no title row appears either.
                    string agrupacion_value = string.Empty;

                    for (int i = 0; i < filas.Length; i++)
                    {
                        string fila = string.Empty;
                        int col = 0;
                        StringBuilder _sbFila = new StringBuilder();
                        // With no grouping, or with grouping shown as a column, the title row is
                        // printed once before the first row; a separate group line instead
                        // reprints the title row after each group line.
                        if (i == 0)
                        {
                            //cabecera_detalle
                            if (index_agrupacion == -1 || agrupacion_incluida)
                            {
                                if (!ColumnasDetalleEnFilas)
                                    _sbFicheroImpresion.Append(AddCabeceraDetalle());
                            }
                        }

                        // Reset for every row; once multiline has printed the rest of the row
                        // beside the first wrapped chunk, it is true and the later fields are
                        // skipped.
                        bool _break = false;
                        foreach (object o in filas[i].ItemArray)
                        {
                            if (ColumnasDetalleEnFilas)
                            {
                                if (col == index_agrupacion)
                                {
                                    if (agrupacion_value != o.ToString())
                                    {
                                        // A width of 0 hides the group line itself, but the blank
                                        // line and the tracking of the current value still happen.
                                        if (ObjetoCabeceraDetalle[index_agrupacion].ColumnWidth > 0)
                                        {
                                            // A blank line separates groups except before the
                                            // first row.
                                            if (i > 0) _sbFicheroImpresion.AppendLine("");
                                            _sbFicheroImpresion.AppendLine(AddFormat(TipoMeta.Agrupacion, ObjetoCabeceraDetalle[index_agrupacion].Fontsize, ObjetoCabeceraDetalle[index_agrupacion].Fontstyle, ObjetoCabeceraDetalle[index_agrupacion].Align, ObjetoCabeceraDetalle[index_agrupacion].ColumnWidth, ObjetoCabeceraDetalle[index_agrupacion].Texto + o.ToString(), 0, ObjetoCabeceraDetalle[index_agrupacion].ReajustarFuente));
                                        }
                                        _sbFicheroImpresion.AppendLine("");
                                        agrupacion_value = o.ToString();
                                    }
                                }
                                else
                                {
                                    // Each field becomes its own line, labelled with the column
                                    // title followed by a space when the title is not empty.
                                    if (!string.IsNullOrEmpty(ObjetoCabeceraDetalle[col].Texto))
                                        _sbFila.AppendLine(AddDetalle(ObjetoCabeceraDetalle[col].Texto + " " + o.ToString(), col, i, ref _break));
                                    else
                                        _sbFila.AppendLine(AddDetalle(o.ToString(), col, i, ref _break));
                                }
                            }
                            else
                            {
                                if (col == index_agrupacion)
                                {
                                    //agrupacion
                                    if (agrupacion_value != o.ToString())
                                    {
                                        // With grouping on a separate line, each change of value
                                        // writes the group line, a blank line and then the title
                                        // row again.
                                        if (!ObjetoCabeceraDetalle[index_agrupacion].AgrupacionEnColumna)
                                        {
                                            //salto de agrupacion
                                            if (ObjetoCabeceraDetalle[index_agrupacion].ColumnWidth > 0)
                                            {
                                                if (i > 0) _sbFicheroImpresion.AppendLine("");
                                                _sbFicheroImpresion.AppendLine(AddFormat(TipoMeta.Agrupacion, ObjetoCabeceraDetalle[index_agrupacion].Fontsize, ObjetoCabeceraDetalle[index_agrupacion].Fontstyle, ObjetoCabeceraDetalle[index_agrupacion].Align, ObjetoCabeceraDetalle[index_agrupacion].ColumnWidth, ObjetoCabeceraDetalle[index_agrupacion].Texto + o.ToString(), 0, ObjetoCabeceraDetalle[index_agrupacion].ReajustarFuente));
                                            }
                                            _sbFicheroImpresion.AppendLine("");
                                            _sbFicheroImpresion.Append(AddCabeceraDetalle());
                                        }
                                        else
                                            fila += AddDetalle(o.ToString(), col, i, ref _break);

                                        // In grouping-as-column mode the value is added only on
                                        // the row where it changes; later rows of the same group
                                        // append nothing for this field.
                                        agrupacion_value = o.ToString();
                                    }
                                }
                                else
                                {
                                    // Skipped once a wrapped column has already written the
                                    // remaining fields of this row.
                                    if (!_break)
                                        fila += AddDetalle(o.ToString(), col, i, ref _break);
                                }
                            }

                            //col
                            col++;

                        }

                        // In side-by-side mode the trailing padding is trimmed before the line is
                        // ended; in row-per-field mode each field line already ends with a line
                        // break.
                        if (ColumnasDetalleEnFilas)
                            _sbFicheroImpresion.Append(_sbFila.ToString());
                        else
                            _sbFicheroImpresion.AppendLine(fila.TrimEnd());
                    }
                }

                // A blank line always separates the detail from the footers, even when no detail
                // was given.
                _sbFicheroImpresion.AppendLine("");

                if (ObjetoPies != null)
                {
                    foreach (Pies item in ObjetoPies)
                    {
                        // Footers use the eight-argument AddFormat, which always justifies, at the
                        // full PaperWidth.
                        _sbFicheroImpresion.AppendLine(AddFormat(TipoMeta.Pie, item.Fontsize, item.Fontstyle, item.Align, PaperWidth, item.Texto, 0,true));
                    }
                }

                //Eliminar fichero impresion
                EliminarFicheroImpresion(FicheroImpresion);

                // Folding runs when ReemplazarAcentos is set, or for tickets when this machine's
                // HostPBGAcentos parameter is not TRUE; otherwise accented text is written
                // unchanged.
                bool reemplazarAcentos = CBDFarmaticBase.GetFarmaticParam(IDENTORNO_CONFIG_TICKETS, IDPARAM_HOSTPBG_ACENTOS, Environment.MachineName, CadenaConexionBD).ToString().ToUpper().Equals("TRUE");
                if (this.ReemplazarAcentos || (this.EsDeTicket && !reemplazarAcentos))
                {
                    //ñ  > n   Ñ > N
                    Dictionary<char, char> dicConversion = new Dictionary<char, char>();
                    // Only in plain mode are ñ and Ñ folded and ç turned into Ç; graphic mode
                    // keeps them and folds only the accented vowels.
                    if (!GestionGrafica)
                    {
                        dicConversion.Add('ñ', 'n');
                        dicConversion.Add('Ñ', 'N');
                        dicConversion.Add('ç', 'Ç');
                    }
                    _sbFicheroImpresion = EliminarAcentos(_sbFicheroImpresion, dicConversion);
                }
                // The file was deleted above, so this append writes it from scratch; a space and a
                // line break follow the text, and Encoding.Default is used.
                System.IO.File.AppendAllText(FicheroImpresion, _sbFicheroImpresion + " " + Environment.NewLine, Encoding.Default);

                // Plain tickets get the configured closing lines and, unless IncluirComandoCorte
                // is false, the paper-cut command.
                if (this.EsDeTicket && !GestionGrafica)
                {
                    eRGenFunctions.CVarias.TicketAddLineasFinales(FicheroImpresion, true, Environment.MachineName, CadenaConexionBD);
                    // Null or true pass; only an explicit false suppresses the cut in plain mode.
                    if (IncluirComandoCorte == null || (IncluirComandoCorte != null && IncluirComandoCorte == true))
                    {
                        System.IO.File.AppendAllText(FicheroImpresion, eRGenFunctions.CBDPrinting.GetCommandCortePapel(CadenaConexionBD), Encoding.Default);
                    }
                }
                // Graphic files end with one more line: a marker in Arial size 3 across
                // PaperWidth, followed by a dot.
                if (GestionGrafica)
                {
                    System.IO.File.AppendAllText(FicheroImpresion, " " + Environment.NewLine + INIMETA + ",Arial,3,Normal,Sin efectos,ff000000,L," + PaperWidth.ToString() + ",1" + FINMETA + ".", Encoding.Default);
                    if (this.EsDeTicket && GestionGrafica)
                    {
                        // In graphic mode the cut is added only when explicitly requested and the
                        // configured command is not empty.
                        if (IncluirComandoCorte != null && IncluirComandoCorte == true)
                        {
                            string cadcortepapel = eRGenFunctions.CBDPrinting.GetCommandCortePapel(CadenaConexionBD);
                            if (!string.IsNullOrEmpty(cadcortepapel))
                                System.IO.File.AppendAllText(FicheroImpresion, cadcortepapel, Encoding.Default);
                        }
                    }
                }

                // Replaces the printer given to the constructor with this machine's configured
                // ticket printer; the EsDeTicket decision made in the constructor used the earlier
                // printer.
                if (UsarImpresoraFarmatic)
                    SetAppropiatePrinter(CImpresion.PrinterFormat.Ticket, true);

                // Queues the finished file; ImprimirFicheroImpresion chooses the print type from
                // EsDeTicket and GestionGrafica.
                ImprimirFicheroImpresion();
            }

            /// <summary>
            /// Formats one field according to its column flags: on its own line and wrapped, on its
            /// own line, wrapped inside the column, or padded to the column width with a trailing
            /// gap. The own-line variants use the full PaperWidth.
            /// </summary>
            private string AddDetalle(string texto, int index,int fila, ref bool _break)
            {
                string ret = "";
                if (ObjetoCabeceraDetalle[index].Innewline && ObjetoCabeceraDetalle[index].Multiline)
                {
                    // inNewLine true makes multiline use PaperWidth-wide chunks and skip the
                    // indent for earlier columns; a leading line break moves the field below the
                    // row.
                    ret = Environment.NewLine + multiline(texto, PaperWidth, index, true,fila,ref _break);
                }
                else if (ObjetoCabeceraDetalle[index].Innewline)
                {
                    // Detail fields always pass FontStyle.Default, so a column's Fontstyle does
                    // not affect them.
                    ret = Environment.NewLine + AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, PaperWidth, texto, 0, true) + Environment.NewLine;
                }
                else if (ObjetoCabeceraDetalle[index].Multiline)
                {
                    ret = multiline(texto, ObjetoCabeceraDetalle[index].ColumnWidth, index, false,fila,ref _break);
                }
                else
                {
                    // The trailing space is the one-character gap between columns that
                    // AjustarAlResto reserves per column.
                    ret = AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, ObjetoCabeceraDetalle[index].ColumnWidth, texto, index, true) + " ";
                }
                return ret;
            }

            /// <summary>
            /// Sets each AutoSize column to the longest text length found at its position across
            /// all rows; the titles are not measured. Example: values 7, 123 and 45 give width 3;
            /// with no rows the width becomes 0.
            /// </summary>
            private void AutoSize()
            {
                int inicio = 0;
                int columna = 0;
                DataRow[] filas = ObjetoDetalle;
                foreach (Tools.CObjetoTicket.CabeceraDetalle item in ObjetoCabeceraDetalle)
                {
                    if (item.AutoSize)
                    {
                        inicio = 0;
                        for (int i = 0; i < filas.Length; i++)
                        {
                            // DBNull.ToString returns an empty string, so null fields count as
                            // length 0.
                            string valor = filas[i][columna].ToString();
                            inicio = inicio < valor.Length ? valor.Length : inicio;
                        }
                        ObjetoCabeceraDetalle[columna].ColumnWidth = inicio;
                    }
                    columna++;
                }
            }

            /// <summary>
            /// Gives each AjustarAlResto column whatever PaperWidth leaves after the other counted
            /// columns and one gap per column. Example: PaperWidth 39 with three columns, the
            /// others 10 and 8 wide: 39 - (18 + 3 - 1) = 19, and 10+1+8+1+19 = 39.
            /// </summary>
            private void AjustarAlResto()
            {
                int anchoOcupado = 0;
                int columnasTotales = ObjetoCabeceraDetalle.Count;
                int columna = 0;
                int columnaDefinida;
                foreach (Tools.CObjetoTicket.CabeceraDetalle item in ObjetoCabeceraDetalle)
                {
                    if (item.AjustarAlResto)
                    {
                        anchoOcupado = 0;
                        for (columnaDefinida = 0; columnaDefinida < columnasTotales; columnaDefinida++)
                        {
                            if (columnaDefinida != columna)
                            {
                                // A grouping column printed on its own line takes no room in the
                                // row, so its width is not counted, though the gap count below
                                // still uses the total number of columns.
                                if (!ObjetoCabeceraDetalle[columnaDefinida].Agrupacion || (ObjetoCabeceraDetalle[columnaDefinida].Agrupacion && ObjetoCabeceraDetalle[columnaDefinida].AgrupacionEnColumna))
                                    anchoOcupado += ObjetoCabeceraDetalle[columnaDefinida].ColumnWidth;
                            }
                        }
                        // With more than one such column, each later one already counts the width
                        // given to the earlier ones.
                        ObjetoCabeceraDetalle[columna].ColumnWidth = PaperWidth - (anchoOcupado + columnasTotales - 1);
                    }
                    columna++;
                }
            }

            /// <summary>
            /// Builds the column title row and, in plain mode, a dash underline matching each
            /// column width. Hidden grouping columns are skipped but still advance i, so the
            /// separator logic sees the real position. Example: widths 10 and 5 give "----------
            /// -----".
            /// </summary>
            private string AddCabeceraDetalle()
            {
                string texto = "";
                string subrayado = "";
                int i = 0;

                foreach (Tools.CObjetoTicket.CabeceraDetalle item in ObjetoCabeceraDetalle)
                {
                    if (!item.Agrupacion || (item.Agrupacion && item.AgrupacionEnColumna))
                    {
                        // Titles use AlineacionTitulo, not the value alignment.
                        texto += AddFormat(TipoMeta.Cabecera_Detalle, item.Fontsize, item.Fontstyle, item.AlineacionTitulo, item.ColumnWidth, item.Texto, i, true) + " ";
                        subrayado += new string(CARACTERSUBRAYADO, item.ColumnWidth) + " ";
                    }
                    i++;
                }

                // The trailing gap is trimmed, and each line ends with its own line break, so
                // callers use Append rather than AppendLine.
                texto = texto.TrimEnd() + Environment.NewLine;
                if (!GestionGrafica)
                    texto += subrayado.TrimEnd() + Environment.NewLine;

                return texto;
            }

            /// <summary>
            /// Overload that always justifies; all the detail, title, group and footer formatting
            /// goes through it.
            /// </summary>
            private string AddFormat(TipoMeta tipo, FontSize _fontsize, FontStyle _fontstyle, AlignText _align, int width, string text, int index,bool reajustar)
            {
                return AddFormat(tipo, _fontsize, _fontstyle, _align, width, text, index, reajustar, true);
            }

            /// <summary>
            /// Pads or cuts the text to the width according to the alignment, then passes it to
            /// CreaMeta. Plain mode always cuts the text to the width. Graphic mode pads or cuts
            /// only when justificar is true; otherwise the raw text goes out with the width written
            /// in the marker.
            /// </summary>
            private string AddFormat(TipoMeta tipo, FontSize _fontsize, FontStyle _fontstyle, AlignText _align, int width, string text, int index, bool reajustar, bool justificar)
            {
                string caracter = "";

                if (justificar || !GestionGrafica)
                {
                    // Cutting first keeps Center's padding from going negative and keeps the
                    // result within the width; a width of 0 cuts any text to an empty string.
                    if (text.Length > width)
                    {
                        text = text.Substring(0, width);
                    }

                    switch (_align)
                    {
                        case AlignText.L:
                            // A negative alignment in a composite format pads on the right: width
                            // 5 and "abc" give "abc  ", while the R case gives "  abc".
                            caracter = string.Format("{0, " + ((width) * -1).ToString() + "}", text);
                            break;
                        case AlignText.R:
                            caracter = string.Format("{0, " + (width).ToString() + "}", text);
                            break;
                        case AlignText.C:
                            caracter = Center(text, width);
                            break;
                    }
                }
                // Without justification the padded form is discarded; in plain mode the text has
                // still been cut to the width.
                if (!justificar)
                    caracter = text;
                return CreaMeta(tipo, _fontsize, _fontstyle, _align, width, caracter, index, reajustar);
            }

            /// <summary>
            /// Replaces ImpresoraSistema with the general or the ticket printer configured for this
            /// machine; Imprimir always asks for the ticket one. Lookup failures are rethrown with
            /// a Spanish message and the original exception as inner exception.
            /// </summary>
            private void SetAppropiatePrinter(valsaVia.CImpresion.PrinterFormat p_PrinterFormat, bool p_ForceChange)
            {
                try
                {
                    if (p_PrinterFormat == CImpresion.PrinterFormat.General)
                        ImpresoraSistema = CBDFarmatic.GetPrinterParameter(CadenaConexionBD, Environment.MachineName, CBDFarmatic.PrinterType.General);
                    else if (p_PrinterFormat == CImpresion.PrinterFormat.Ticket)
                        ImpresoraSistema = CBDFarmatic.GetPrinterParameter(CadenaConexionBD, Environment.MachineName, CBDFarmatic.PrinterType.Ticket);
                }
                catch (Exception ex)
                {
                    throw new Exception("No ha sido posible establecer la impresora apropiada para la impresión." + "\n" + ex.Message, ex);
                }
            }

            /// <summary>
            /// Puts half the free space on the left, rounded down, and adds nothing on the right:
            /// width 10 and "abcd" give three spaces plus "abcd", 7 characters in all. Its only
            /// caller passes text no longer than the width.
            /// </summary>
            private string Center(string value, int width)
            {
                int totalPad = (width - value.Length);
                int leftPad = totalPad / 2;
                string left = new string(' ', leftPad);

                return left + value;

            }

            /// <summary>
            /// Removes every double quote before splitting; an empty input yields one empty
            /// element.
            /// </summary>
            private string[] ExtraeArray(string _string, char separador)
            {
                return _string.Replace("\"", "").Split(separador);
            }

            /// <summary>
            /// Wraps a field into chunks of the given width. The first line holds the first chunk
            /// and, unless columns print as rows, every later non-grouping field of the row. The
            /// following lines are indented by blanks for the earlier columns, so the chunks stay
            /// under their column.
            /// </summary>
            private string multiline(string value, int width, int index, bool inNewLine, int fila, ref bool _break)
            {
                string ret = "";
                string saltoFila = "";

                // The indent is needed only when the field sits inside a side-by-side row; on its
                // own line or in row-per-field mode it starts at the left margin.
                if (!inNewLine && !ColumnasDetalleEnFilas)
                {
                    for (int i = 0; i < index; i++)
                    {
                        // Every column flagged Agrupacion is left out of the indent, whether or
                        // not its value is shown as a column; each counted column adds its padded
                        // blank plus one gap.
                        if (!ObjetoCabeceraDetalle[i].Agrupacion)
                            saltoFila += AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[i].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[i].Align, ObjetoCabeceraDetalle[i].ColumnWidth, "", i, true) + " ";
                    }
                }
                
                // A value exactly as long as the width fits and is not wrapped.
                if (value.Length > width)
                {
                    // fin is the index of the last chunk. Example: width 10 and 25 characters give
                    // fin 2, so the chunks are 0-9, 10-19 and the last 5 characters; 20 characters
                    // give fin 1 and no middle chunk.
                    int fin = ((value.Length - 1) / width);
                    // Chunks are formatted at PaperWidth when on their own line, else at the
                    // column width; index 0 keeps the separator off own-line chunks.
                    ret = AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, ((inNewLine) ? PaperWidth : ObjetoCabeceraDetalle[index].ColumnWidth), value.Substring(0, width), ((inNewLine) ? 0 : index),true);
                    int inow = -1;
                    // On the first wrapped line, every later non-grouping column of the same row
                    // is printed right after the first chunk, unless each column is printed as its
                    // own row. _break is set to true so that the caller's column loop skips those
                    // columns and does not print them a second time.
                    foreach (Tools.CObjetoTicket.CabeceraDetalle item in ObjetoCabeceraDetalle)
                    {
                        inow++;
                        if (inow > index && !ObjetoCabeceraDetalle[inow].Agrupacion && !ColumnasDetalleEnFilas)
                        {
                            _break = true;
                            ret += " " + AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[inow].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[inow].Align, ObjetoCabeceraDetalle[inow].ColumnWidth, ObjetoDetalle[fila][inow].ToString(), inow,true);
                        }
                    }
                    ret += Environment.NewLine;

                    for (int i = 1; i < fin; i++)
                    {
                        ret += saltoFila + AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, ((inNewLine) ? PaperWidth : ObjetoCabeceraDetalle[index].ColumnWidth), value.Substring((i * width), width), ((inNewLine) ? 0 : index),true) + Environment.NewLine;
                    }

                    // The remainder from fin*width is at most width characters long, so it needs
                    // no further cutting.
                    ret += saltoFila + AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, ((inNewLine) ? PaperWidth : ObjetoCabeceraDetalle[index].ColumnWidth), value.Substring((fin * width)), ((inNewLine) ? 0 : index),true) + Environment.NewLine;
                }
                else
                {
                    // A value that fits yields one formatted piece with no line break of its own.
                    ret = AddFormat(TipoMeta.Detalle, ObjetoCabeceraDetalle[index].Fontsize, FontStyle.Default, ObjetoCabeceraDetalle[index].Align, ((inNewLine) ? PaperWidth : ObjetoCabeceraDetalle[index].ColumnWidth), value, ((inNewLine) ? 0 : index),true);
                }
                return ret;
            }

            /// <summary>
            /// Removes the previous print file so that Imprimir's appends start from an empty file;
            /// a failed delete is rethrown with a Spanish message and the original as inner
            /// exception.
            /// </summary>
            private void EliminarFicheroImpresion(string FicheroImpresion)
            {
                try
                {
                    if (System.IO.File.Exists(FicheroImpresion))
                    {
                        System.IO.File.Delete(FicheroImpresion);
                    }
                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("No ha sido posible eliminar el fichero utilizado para las impresiones." + "\n" + ex.Message, ex);
                }
            }

            /// <summary>
            /// Returns the position of the first column flagged Agrupacion, or -1; later flagged
            /// columns are not considered. agrupacion_incluida is only ever set to true, so the
            /// caller must start it as false.
            /// </summary>
            private int BuscaAgrupacion(ref bool agrupacion_incluida)
            {
                int index_agrupacion = -1;
                int i = 0;
                foreach (Tools.CObjetoTicket.CabeceraDetalle item in ObjetoCabeceraDetalle)
                {
                    if (item.Agrupacion)
                    {
                        if (item.AgrupacionEnColumna)
                            agrupacion_incluida = true;
                        index_agrupacion = i;
                        break;
                    }
                    i++;
                }

                return index_agrupacion;
            }

            /// <summary>
            /// In graphic mode returns a marker followed by the text, for example
            /// [FS,Arial,9,Normal,Sin efectos,ff000000,L,10,1fs] and then the text; in plain mode
            /// returns the text unchanged.
            /// </summary>
            private string CreaMeta(TipoMeta t, FontSize _fontsize, FontStyle _fontstyle, AlignText _align, int width, string text, int index, bool reajustar)
            {
                string meta = "[FS,";
                int incremento = 0;
                // The offset is added to the base point size: with a 9-point detail font, Expand
                // gives 13, Medium 11, Small 7 and Default 9.
                switch (_fontsize)
                {
                    case FontSize.Expand:
                        incremento = INCREMENTO_EXPAND;
                        break;
                    case FontSize.Small:
                        incremento = DECREMENTO_SMALL;
                        break;
                    case FontSize.Medium:
                        incremento = INCREMENTO_EXPAND / 2;
                        break;
                }

                switch (t)
                {
                    case TipoMeta.Cabecera:
                        // Any style other than Default is written as Negrita, replacing the
                        // configured format.
                        meta += FontCabecera.FontName + "," + (FontCabecera.FontSize + incremento).ToString() + "," + ((_fontstyle == FontStyle.Default) ? FontCabecera.FontFormat : "Negrita") + "," + FontCabecera.FontEfect + "," + FontCabecera.FontColor + ",";
                        break;
                    case TipoMeta.Cabecera_Detalle:
                        // Column titles take their font from FontCabeceraDetalle and always use
                        // the Subrayado effect.
                        meta += FontCabeceraDetalle.FontName + "," + (FontCabeceraDetalle.FontSize + incremento).ToString() + "," + ((_fontstyle == FontStyle.Default) ? FontCabeceraDetalle.FontFormat : "Negrita") + "," + "Subrayado" + "," + FontCabeceraDetalle.FontColor + ",";
                        break;
                    case TipoMeta.Detalle:
                        meta += FontDetalle.FontName + "," + (FontDetalle.FontSize + incremento).ToString() + "," + ((_fontstyle == FontStyle.Default) ? FontDetalle.FontFormat : "Negrita") + "," + FontDetalle.FontEfect + "," + FontDetalle.FontColor + ",";
                        break;
                    case TipoMeta.Pie:
                        meta += FontPie.FontName + "," + (FontPie.FontSize + incremento).ToString() + "," + ((_fontstyle == FontStyle.Default) ? FontPie.FontFormat : "Negrita") + "," + FontPie.FontEfect + "," + FontPie.FontColor + ",";
                        break;
                    // Group lines reuse the detail font settings.
                    case TipoMeta.Agrupacion:
                        meta += FontDetalle.FontName + "," + (FontDetalle.FontSize + incremento).ToString() + "," + ((_fontstyle == FontStyle.Default) ? FontDetalle.FontFormat : "Negrita") + "," + FontDetalle.FontEfect + "," + FontDetalle.FontColor + ",";
                        break;
                }

                // The separator goes before every marker after the first column of a side-by-side
                // row; reajustar is written as 1 or 0 just before the closing FINMETA.
                if (GestionGrafica)
                    return (index > 0 && !ColumnasDetalleEnFilas ? SEPARADOR : "") + meta + _align.ToString() + "," + width.ToString() + "," + (reajustar ? "1" : "0") + FINMETA + text;
                else
                    return text;
            }

            /// <summary>
            /// Takes the red part after its first nine characters and the blue part without its
            /// last character, then builds an opaque colour. A failed conversion leaves that
            /// component and the later ones at 0; values outside 0 to 255 make FromArgb throw,
            /// which sends CargarFuentesFarmatic to its default fonts.
            /// </summary>
            private System.Drawing.Color ColorFromRGB(string red, string green, string blue)
            {
                int R = 0;
                int G = 0;
                int B = 0;
                try
                {
                    R = Convert.ToInt32(red.Substring(9));
                    G = Convert.ToInt32(green);
                    B = Convert.ToInt32(blue.Substring(0, blue.Length - 1));
                }
                catch 
                { }
                return System.Drawing.Color.FromArgb(R, G, B);
            }

            /// <summary>
            /// Returns the default paper width of the named printer in hundredths of an inch; the
            /// PrintDocument is disposed before returning.
            /// </summary>
            private int GetPaperWidth(string _printerName)
            {
                int ret = 0;
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
                pd.PrinterSettings.PrinterName = _printerName;
                ret = pd.DefaultPageSettings.PaperSize.Width;
                pd.Dispose();
                return ret;
            }

            /// <summary>
            /// convertir acentos a normal
            /// </summary>
            private System.Text.StringBuilder EliminarAcentos(StringBuilder cadena, Dictionary<char, char> caracteresConReemplazo)
            {
                // StringBuilder.Replace changes the builder in place and returns it, so cadena
                // itself is altered and cadResult is the same instance. Grave, acute and
                // circumflex vowels in both cases become plain vowels; if an exception occurs, the
                // input builder is returned.
                StringBuilder cadResult = new StringBuilder();
                try
                {
                    cadResult = cadena.Replace('á', 'a').Replace('à', 'a').Replace('â', 'a');
                    cadResult = cadResult.Replace('é', 'e').Replace('è', 'e').Replace('ê', 'e');
                    cadResult = cadResult.Replace('í', 'i').Replace('ì', 'i').Replace('î', 'i');
                    cadResult = cadResult.Replace('ó', 'o').Replace('ò', 'o').Replace('ô', 'o');
                    cadResult = cadResult.Replace('ú', 'u').Replace('ù', 'u').Replace('û', 'u');
                    cadResult = cadResult.Replace('Á', 'A').Replace('À', 'A').Replace('Â', 'A');
                    cadResult = cadResult.Replace('É', 'E').Replace('È', 'E').Replace('Ê', 'E');
                    cadResult = cadResult.Replace('Í', 'I').Replace('Ì', 'I').Replace('Î', 'I');
                    cadResult = cadResult.Replace('Ó', 'O').Replace('Ò', 'O').Replace('Ô', 'O');
                    cadResult = cadResult.Replace('Ú', 'U').Replace('Ù', 'U').Replace('Û', 'U');
                    // A null or empty dictionary leaves ñ, Ñ and ç as they are; otherwise the
                    // pairs are applied in the dictionary's order.
                    if (caracteresConReemplazo != null && caracteresConReemplazo.Count > 0)
                    {
                        foreach (KeyValuePair<char,char> par in caracteresConReemplazo)
			            {
                            cadResult = cadResult.Replace(par.Key, par.Value); 
			            }
                    }

                }
                catch
                {
                    cadResult = cadena;
                }
                return cadResult;
            }

            /// <summary>
            /// Wraps the file and the printer in an OpImpresion with no page header, page footer or
            /// margins and adds it to CompImpresion's pool.
            /// </summary>
            private void ImprimirFicheroImpresion()
            {
                OpImpresion opImprimir = null;

                try
                {
                    opImprimir = new OpImpresion(this.FicheroImpresion, this.ImpresoraSistema);
                    opImprimir.ManageDefaultPrinter = false;

                    // Plain tickets are queued as Texto and graphic files as RawPlus; a plain file
                    // that is not a ticket keeps the type the OpImpresion starts with.
                    if (this.EsDeTicket && !GestionGrafica)
                    {
                        opImprimir.TipoImpresion = ETipoImpresion.Texto;
                    }
                    else if (GestionGrafica)
                    {
                        opImprimir.TipoImpresion = ETipoImpresion.RawPlus;
                    }

                    opImprimir.PropiedadesDiseño.MostrarEncabezado = false;
                    opImprimir.PropiedadesDiseño.MostrarPieDePagina = false;
                    opImprimir.PropiedadesDiseño.Fuente.Cursiva = false;

                    opImprimir.PropiedadesDiseño.Fuente.Default = false;

                    opImprimir.PropiedadesDiseño.Fuente.Negrita = false;
                    opImprimir.PropiedadesDiseño.Fuente.Nombre = FontDetalle.FontName;
                    // The base font size is 9 in plain mode and the configured detail size in
                    // graphic mode.
                    opImprimir.PropiedadesDiseño.Fuente.Tamaño = GestionGrafica ? FontDetalle.FontSize : 9;
                    opImprimir.PropiedadesDiseño.Margenes.Derecha = 0;
                    opImprimir.PropiedadesDiseño.Margenes.Izquierda = 0;
                    opImprimir.PropiedadesDiseño.Margenes.Superior = 0;
                    opImprimir.PropiedadesDiseño.Margenes.Inferior = 0;

                    // Adding to the pool hands over the job; any failure in building or queuing it
                    // is rethrown with a Spanish message wrapping the original.
                    CompImpresion.AddToPool(opImprimir);

                }
                catch (System.Exception ex)
                {
                    throw new System.Exception("No ha sido posible enviar a imprimir." + "\n" + ex.Message, ex);
                }
                finally
                {
                    opImprimir = null;
                }
            }

            
        }

        /// <summary>
        /// Chooses which font settings CreaMeta writes into a marker.
        /// </summary>
        public enum TipoMeta
        {
            Cabecera,
            Cabecera_Detalle,
            Detalle,
            Pie,
            Agrupacion
        }

        /// <summary>
        /// Alignment used for padding in AddFormat; its name, L, R or C, is also written into the
        /// graphic marker.
        /// </summary>
        public enum AlignText
        {
            L,
            R,
            C
        }

        /// <summary>
        /// CreaMeta turns each value into a point offset over the base size of the chosen font.
        /// </summary>
        public enum FontSize
        {
            Default,
            Expand,
            Small,
            /// <summary>
            /// Entre Default y Expand: suma a la fuente la mitad que Expand.
            /// </summary>
            Medium
        }

        /// <summary>
        /// Detail fields always pass Default; headers, titles, group lines and footers pass the
        /// style set on their item.
        /// </summary>
        public enum FontStyle
        {
            Default,
            Negrita,
            /// <summary>
            /// Resalte intermedio; en la marca de fuente se escribe como negrita, el único formato resaltado que admite.
            /// </summary>
            InBetween
        }

        #endregion

    }
}
