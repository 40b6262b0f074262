/*
 * Holds the application's general settings (web service URL, database connection string, printer,
 * several on/off behaviours, a receipt-printing choice, an ordering for generic sets and five
 * auxiliary strings), starting from defaults that the first "PARAMETROS" element of an XML file
 * can override. The defaults are per-instance fields set when the object is built, and two are
 * computed then: the last login connection string and the system default printer. The constructor
 * copies every default into the backing fields through LoadDefaultConfig. LoadFromXML then feeds
 * each recognised tag through the matching property setter, whose fallback rules decide what is
 * stored. Boolean and enum tags each catch their own errors and revert only that setting, while a
 * structural failure reloads every default.
 */
using System;
using System.Xml;
using System.IO;

/* ============================================================================
 * UTILIZAR COMO BASE PARA LA QUE CREE CADA APLICACION (AUMENTAR PARAMETROS...)
 * ============================================================================
 */

namespace Minetra.eRGenCommons
{
	public class CConfigParametrosBase
	{

		/* VALORES POR DEFECTO                                                  */
		/* ============================================================         */
        internal string CONST_DEFAULT_URLWEBSERVICE = "";
		/// <summary>
		/// Computed for each new instance, before the constructor body runs, by asking for the last
		/// login connection string.
		/// </summary>
		internal string CONST_DEFAULT_CADCONNBASEDATOS = CBDFarmaticBase.GetLastLoginConnectionString();
		/// <summary>
		/// Empty when the system has no printers; otherwise the default printer as read at
		/// construction, so this instance does not see later changes to the default printer.
		/// </summary>
		internal string CONST_DEFAULT_IMPRESORA = CPrinterUtils.SystemHaveInstalledPrinters() ? CPrinterUtils.DefaultPrinter() : "";
		/// <summary>
		/// Every boolean flag defaults to off.
		/// </summary>
		internal bool CONST_DEFAULT_REGISTRODETALLADO = false;
		internal bool CONST_DEFAULT_EVITARCIERRE = false;
		internal bool CONST_DEFAULT_PRECARGADISPENSACION = false;
		internal bool CONST_DEFAULT_IMPRIMIRPENDIENTES = false;
		internal bool CONST_DEFAULT_PRECIOSMAXIMOS = false;
        internal bool CONST_DEFAULT_CARGARALERTAS = false;
		internal bool CONST_DEFAULT_ENCARGOS = false;
        internal string CONST_DEFAULT_PARAMAUX1 = "";
        internal string CONST_DEFAULT_PARAMAUX2 = "";
        internal string CONST_DEFAULT_PARAMAUX3 = "";
        internal string CONST_DEFAULT_PARAMAUX4 = "";
        internal string CONST_DEFAULT_PARAMAUX5 = "";
		/// <summary>
		/// The default is to ask, and the "resguardo" catch in LoadFromXML also falls back to
		/// PREGUNTAR.
		/// </summary>
		internal PrintTicketOptions CONST_DEFAULT_IMPRIMIRRESGUARDO = PrintTicketOptions.PREGUNTAR;
		internal SelectOrderConjuntos CONST_DEFAULT_ORDENCONJUNTOS = SelectOrderConjuntos.STOCK;


		/* VARIABLES PRIVADAS DEL MODULO                                        */
		/* ============================================================         */
		private const string CONST_PARAMETERS_LIST = "webservice | basededatos | registrodetallado | evitarcierre | precarga | resguardo | listacompleta | impresora | ordenconjuntos | preciosmaximos | cargaralertas | gestionarencargos | paramaux1 | paramaux2 | paramaux3 | paramaux4 | paramaux5";		
		

		/* PARAMETROS                                                           */
		/* ============================================================         */
		private string vURLWebService;
		private string vCadenaConexion;
		private string vImpresora;
        private bool vRegistroDetallado;
        private bool vEvitarCierre;
        private bool vPrecargaDispensacion;
        private bool vImprimirPendientes;
		private bool vPreciosMaximos;
        private bool vCargarAlertas;
		private bool vGestionarEncargos;
        private string vParamAux1;
        private string vParamAux2;
        private string vParamAux3;
        private string vParamAux4;
        private string vParamAux5;
        private PrintTicketOptions vImprimirResguardo;
        private SelectOrderConjuntos vOrdenConjuntos;


		/* GETS Y SETS                                                          */
		/* ============================================================         */
		public CConfigParametrosBase()
		{
            // Without this call, strings would start null and both enums at their zero members,
            // SIEMPRE and PVP, instead of the defaults above.
            LoadDefaultConfig();
		}

        public virtual string URLWebService
        {
            get { return vURLWebService; }
            set
            {
                // An empty or rejected URL replaces any previous value with
                // CONST_DEFAULT_URLWEBSERVICE, which starts empty; for example, setting "" after a
                // valid URL leaves URLWebService empty.
                if ( (!string.IsNullOrEmpty(value)) && CValidacionesBase.IsValidURL(value) )
                    vURLWebService = value;
                else
                    vURLWebService = CONST_DEFAULT_URLWEBSERVICE;
            }
        }

		public virtual string CadenaConexionBD
        {
            get { return vCadenaConexion; }
            set
            {
                // An empty or null value falls back to the last login connection string captured
                // at construction.
                if (string.IsNullOrEmpty(value))
                    vCadenaConexion = CONST_DEFAULT_CADCONNBASEDATOS;
                else
                    vCadenaConexion = value;
            }
		}

		public virtual string Impresora
		{
            get { return vImpresora; }
            set
            {
                // With no printers installed, the setter always stores an empty name; with
                // printers, an empty or unknown name becomes the default printer, so only an
                // installed printer's name is kept as given.
                if (CPrinterUtils.SystemHaveInstalledPrinters())
                {
                    if (string.IsNullOrEmpty(value))
                        vImpresora = CONST_DEFAULT_IMPRESORA;
                    else if (CPrinterUtils.PrinterExists(value))
                        vImpresora = value;
                    else
                        vImpresora = CONST_DEFAULT_IMPRESORA;
                }
                else
                {
                    vImpresora = "";
                }
            }
		}

        public virtual bool RegistroDetallado
        {
            get { return vRegistroDetallado; }
            set
            {
                vRegistroDetallado = value;
            }
        }

        public virtual bool EvitarCierre
        {
            get { return vEvitarCierre; }
            set
            {
                vEvitarCierre = value;
            }
        }

        public virtual bool PrecargarParteDispensacion
        {
            get { return vPrecargaDispensacion; }
            set
            {
                vPrecargaDispensacion = value;
            }
        }

        public virtual PrintTicketOptions ImprimirResguardo
        {
            get { return vImprimirResguardo; }
            set
            {
                vImprimirResguardo = value;
            }
        }

        public virtual bool ImprimirPendientes
        {
            get { return vImprimirPendientes; }
            set
            {
                vImprimirPendientes = value;
            }
        }

        public virtual SelectOrderConjuntos OrdenConjuntosGenericos
        {
            get { return vOrdenConjuntos; }
            set
            {
                vOrdenConjuntos = value;
            }
        }

        public virtual bool PreciosMaximos
        {
            get { return vPreciosMaximos; }
            set
            {
                vPreciosMaximos = value;
            }
        }

		public virtual bool GestionarEncargos
        {
            get { return vGestionarEncargos; }
            set
            {
                vGestionarEncargos = value;
            }
		}

        public virtual bool CargarAlertas
        {
            get { return vCargarAlertas; }
            set
            {
                vCargarAlertas = value;
            }
        }

        public virtual string ParamAux1
        {
            get { return vParamAux1; }
            set
            {
                // An empty or null value stores CONST_DEFAULT_PARAMAUX1; any other text is kept as
                // it is.
                if (string.IsNullOrEmpty(value))
                    vParamAux1 = CONST_DEFAULT_PARAMAUX1;
                else
                    vParamAux1 = value;
            }
        }

        public virtual string ParamAux2
        {
            get { return vParamAux2; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    vParamAux2 = CONST_DEFAULT_URLWEBSERVICE;
                else
                    vParamAux2 = value;
            }
        }

        public virtual string ParamAux3
        {
            get { return vParamAux3; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    vParamAux3 = CONST_DEFAULT_PARAMAUX1;
                else
                    vParamAux3 = value;
            }
        }

        public virtual string ParamAux4
        {
            get { return vParamAux4; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    vParamAux4 = CONST_DEFAULT_URLWEBSERVICE;
                else
                    vParamAux4 = value;
            }
        }

        public virtual string ParamAux5
        {
            get { return vParamAux5; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    vParamAux5 = CONST_DEFAULT_PARAMAUX1;
                else
                    vParamAux5 = value;
            }
        }

		public bool AvisoNoSustituible
		{
			// Each read queries the database through the current connection string and caches
			// nothing, so CadenaConexionBD must be set first.
			get { return CBDFarmaticBase.GetAvisoNoSustituiblesParam(vCadenaConexion); }
		}

		public bool AvisoSustitucionObligatoria
		{
			// Same per-read database query as AvisoNoSustituible, using the current connection
			// string.
			get { return CBDFarmaticBase.GetAvisoExcluidos2007Param(vCadenaConexion); }
		}
		

		/* METODOS PUBLICOS                                                     */
		/* ============================================================         */
		public virtual void LoadFromXML(string RutaXML)
		{
			// A missing file resets every setting to its default, whereas the other configuration
			// classes here clear their values to empty.
			if (!File.Exists(RutaXML))
			{
				LoadDefaultConfig();
				return;
			}
	
			XmlDocument xmlDocument = new XmlDocument();
			// No resolver, so external DTDs and entities referenced by the file are not fetched.
			xmlDocument.XmlResolver = null;
			XmlNodeList nodeList;
			XmlNode node;

            try
            {
                // Defaults are not reloaded before reading, so a setting whose tag is absent keeps
                // its current value; for example, a file with only "impresora" changes the printer
                // and leaves everything else as it was.
                xmlDocument.Load(RutaXML);
                nodeList = xmlDocument.GetElementsByTagName("PARAMETROS");
                // A file without a "PARAMETROS" element gives null here, the loop below throws,
                // and the outer catch reloads all defaults.
                node = nodeList[0];

                foreach (XmlNode child in node.ChildNodes)
                {
                    // Tag names are matched exactly and with case, so "WebService" is ignored; a
                    // tag that appears twice leaves the later value.
                    switch (child.Name)
                    {
                        case "webservice":
                            // String tags read "valor" outside any inner try, so a missing
                            // attribute here aborts the loop and resets every setting, including
                            // those already read.
                            URLWebService = child.Attributes["valor"].Value;
                            break;
                        case "basededatos":
                            CadenaConexionBD = child.Attributes["valor"].Value;
                            break;
                        case "impresora":
                            Impresora = child.Attributes["valor"].Value;
                            break;
                        case "registrodetallado":
                            string strValueRegistroDetallado;
                            try
                            {
                                strValueRegistroDetallado = child.Attributes["valor"].Value;
                                // Convert.ToBoolean accepts only "true" or "false", ignoring case
                                // and surrounding spaces; for example, valor="TRUE" gives true,
                                // while "1" or "si" throws and only this setting takes its default
                                // of false.
                                RegistroDetallado = Convert.ToBoolean(strValueRegistroDetallado.ToLower());
                            }
                            catch
                            {
                                RegistroDetallado = CONST_DEFAULT_REGISTRODETALLADO;
                            }
                            break;

                        case "evitarcierre":
                            string strValueEvitarCierre;
                            try
                            {
                                strValueEvitarCierre = child.Attributes["valor"].Value;
                                EvitarCierre = Convert.ToBoolean(strValueEvitarCierre.ToLower());
                            }
                            catch
                            {
                                EvitarCierre = CONST_DEFAULT_EVITARCIERRE;
                            }
                            break;

                        case "precarga":
                            string strValuePrecargaDispensacion;
                            try
                            {
                                strValuePrecargaDispensacion = child.Attributes["valor"].Value;
                                PrecargarParteDispensacion = Convert.ToBoolean(strValuePrecargaDispensacion.ToLower());
                            }
                            catch
                            {
                                PrecargarParteDispensacion = CONST_DEFAULT_PRECARGADISPENSACION;
                            }
                            break;

                        case "resguardo":
                            try
                            {
                                string strValueImprimirResguardo = child.Attributes["valor"].Value.ToUpper();
                                // After upper-casing, the single letters S, N and P map to the
                                // full names; full names in any case pass through, and Enum.Parse
                                // also accepts numeric text such as "1" for NUNCA.
                                if (strValueImprimirResguardo == "S") strValueImprimirResguardo = "SIEMPRE";
                                else if (strValueImprimirResguardo == "N") strValueImprimirResguardo = "NUNCA";
                                else if (strValueImprimirResguardo == "P") strValueImprimirResguardo = "PREGUNTAR";

                                ImprimirResguardo = (PrintTicketOptions)Enum.Parse(typeof(PrintTicketOptions), strValueImprimirResguardo.ToUpper());
                            }
                            catch
                            {
                                // An unparsable value or a missing attribute falls back to asking
                                // the user, without touching other settings.
                                ImprimirResguardo = PrintTicketOptions.PREGUNTAR;
                            }
                            break;

                        case "listacompleta":
                            string strValueImprimirPendientes;
                            try
                            {
                                strValueImprimirPendientes = child.Attributes["valor"].Value;
                                ImprimirPendientes = Convert.ToBoolean(strValueImprimirPendientes.ToLower());
                            }
                            catch
                            {
                                // A missing or non-boolean "listacompleta" turns
                                // ImprimirPendientes off and leaves the remaining tags to be read.
                                ImprimirPendientes = CONST_DEFAULT_IMPRIMIRPENDIENTES;
                            }
                            break;

                        case "ordenconjuntos":
                            try
                            {
                                string strValueOrderConjuntos = child.Attributes["valor"].Value;
                                // Upper-casing and turning hyphens into underscores lets
                                // "efg-pvp-stock" parse as EFG_PVP_STOCK; any name the enum lacks
                                // falls back to CONST_DEFAULT_ORDENCONJUNTOS, which is STOCK.
                                OrdenConjuntosGenericos = (SelectOrderConjuntos)Enum.Parse(typeof(SelectOrderConjuntos), strValueOrderConjuntos.ToUpper().Replace('-', '_'));
                            }
                            catch
                            {
                                OrdenConjuntosGenericos = CONST_DEFAULT_ORDENCONJUNTOS;
                            }
                            break;

                        case "preciosmaximos":
                            string strValuePreciosMaximos;
                            try
                            {
                                strValuePreciosMaximos = child.Attributes["valor"].Value;
                                PreciosMaximos = Convert.ToBoolean(strValuePreciosMaximos.ToLower());
                            }
                            catch
                            {
                                PreciosMaximos = CONST_DEFAULT_PRECIOSMAXIMOS;
                            }
                            break;

                        case "cargaralertas":
                            string strValueCargarAlertas;
                            try
                            {
                                strValueCargarAlertas = child.Attributes["valor"].Value;
                                CargarAlertas = Convert.ToBoolean(strValueCargarAlertas.ToLower());
                            }
                            catch
                            {
                                CargarAlertas = CONST_DEFAULT_CARGARALERTAS;
                            }
                            break;

                        case "gestionarencargos":
                            try
                            {
                                string strValueGestionarEncargos = child.Attributes["valor"].Value;
                                // Same boolean rule as the other flags; a bad value sets
                                // GestionarEncargos to its default, false.
                                GestionarEncargos = Convert.ToBoolean(strValueGestionarEncargos.ToLower());
                            }
                            catch
                            {
                                GestionarEncargos = CONST_DEFAULT_ENCARGOS;
                            }
                            break;

                        case "paramaux1":
                            // Goes through the setter, so an empty "valor" stores that property's
                            // fallback instead of keeping an earlier value.
                            ParamAux1 = child.Attributes["valor"].Value;
                            break;

                        case "paramaux2":
                            ParamAux2 = child.Attributes["valor"].Value;
                            break;

                        case "paramaux3":
                            ParamAux3 = child.Attributes["valor"].Value;
                            break;

                        case "paramaux4":
                            ParamAux4 = child.Attributes["valor"].Value;
                            break;

                        case "paramaux5":
                            ParamAux5 = child.Attributes["valor"].Value;
                            break;

                    }
                }
            }
            catch
            {
                /* NO LEEMOS Y CARGAMOS VALORES POR DEFECTO */
                LoadDefaultConfig();
            }
            finally
            {
                xmlDocument = null;
                nodeList = null;
                node = null;
            }
		}

		/// <summary>
		/// Copies every default into its setting, and LoadFromXML uses it both for a missing file
		/// and after a structural read error.
		/// </summary>
		public virtual void LoadDefaultConfig()
		{
			try
			{
				vURLWebService = CONST_DEFAULT_URLWEBSERVICE;
				vCadenaConexion = CONST_DEFAULT_CADCONNBASEDATOS;
				// The printer default is copied straight into the field, without the
				// installed-printer checks that the Impresora setter makes.
				vImpresora = CONST_DEFAULT_IMPRESORA;
				vRegistroDetallado = CONST_DEFAULT_REGISTRODETALLADO;
				// These two go through the virtual setters, so a subclass override runs here,
				// including from the base constructor before the subclass constructor body has
				// run.
				EvitarCierre = CONST_DEFAULT_EVITARCIERRE;
				PrecargarParteDispensacion = CONST_DEFAULT_PRECARGADISPENSACION;
				vImprimirResguardo = CONST_DEFAULT_IMPRIMIRRESGUARDO;
				vImprimirPendientes = CONST_DEFAULT_IMPRIMIRPENDIENTES;
				vOrdenConjuntos = CONST_DEFAULT_ORDENCONJUNTOS;
				vPreciosMaximos = CONST_DEFAULT_PRECIOSMAXIMOS;
                vCargarAlertas = CONST_DEFAULT_CARGARALERTAS;
				vGestionarEncargos = CONST_DEFAULT_ENCARGOS;
                vParamAux1 = CONST_DEFAULT_PARAMAUX1;
                vParamAux2 = CONST_DEFAULT_PARAMAUX2;
                vParamAux3 = CONST_DEFAULT_PARAMAUX3;
                vParamAux4 = CONST_DEFAULT_PARAMAUX4;
                vParamAux5 = CONST_DEFAULT_PARAMAUX5;
			}
			catch
			{
			}
		}


		/* OPCIONES DE IMPRESION DE RESGUARDO                                   */
		/* ============================================================         */
		public enum PrintTicketOptions
		{
			/* IMPRIME SIEMPRE */
			SIEMPRE = 0,

			/* NO IMPRIME NUNCA */
			NUNCA = 1,

			/* PREGUNTA AL USUARIO */
			PREGUNTAR = 2
		}


		/* OPCIONES DE ORDENACION DE CONJUNTOS GENERICOS                        */
		/* ============================================================         */
		public enum SelectOrderConjuntos
		{
			/* ORDENACION SOLO POR PVP */
			PVP = 0,

			/* ORDENACION SOLO POR STOCK */
			STOCK = 1,

			/* ORDENACION POR: MEDICAMENTOS EFG LAS PRIMERAS POSICIONES - PVP - STOCK */
			EFG_PVP_STOCK = 2,

			/* ORDENACION POR: MEDICAMENTOS EFG LAS PRIMERAS POSICIONES - STOCK - PVP */
			EFG_STOCK_PVP = 3,

			/* ORDENACION POR: FECHA_ULTIMA_COMPRA - PVP - STOCK */
			FECHA_PVP_STOCK = 4,

			/* ORDENACION POR: FECHA_ULTIMA_COMPRA - STOCK - PVP */
			FECHA_STOCK_PVP = 5
		}

	}
}
