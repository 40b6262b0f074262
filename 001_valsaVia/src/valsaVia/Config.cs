/*
 * Keeps an older configuration API usable by wrapping the shared base configuration classes: each
 * wrapper holds one base object in a private field and forwards every property get/set and load
 * call to it. CConfig groups the section wrappers and, when built with a path, loads them from
 * that XML file in a fixed order. Implicit conversions in both directions pass the same base
 * instance, so changes made through either side are seen by the other. The Obsolete attributes are
 * marked non-fatal, so callers get compiler warnings, not errors.
 */
using System;
using System.Windows.Forms;
using System.Xml.XPath;

namespace valsaVia
{
    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigBase", false)]
    public class CConfig
    {
        #region "Variables globales"
        // Consolidado de parámetros de configuración de eReceta
        private const string CONST_DEFAULT_RUTAXML = @".\eRConfig.xml";
        
        // Campos
        private string vRutaXML = CONST_DEFAULT_RUTAXML;

        // Contenedores públicos
        public CConfigParametros Parametros = new CConfigParametros();
        public CConfigIdentificacion Identificacion = new CConfigIdentificacion();
        public CConfigVendedor Vendedor = new CConfigVendedor();
        /// <summary>
        /// Paciente and Medico are never loaded from XML here; Paciente only receives the CIP
        /// copied in LoadConfiguration.
        /// </summary>
        public CConfigPaciente Paciente = new CConfigPaciente();
        public CConfigMedico Medico = new CConfigMedico();
        public CConfigCliente Cliente = new CConfigCliente();
        #endregion

        #region "Constructor"
        /// <summary>
        /// Nothing is read from disk until LoadConfiguration is called.
        /// </summary>
        public CConfig()
        {
        }

        /// <summary>
        /// A null or empty path falls back to the default, which is relative and so resolves
        /// against the process's current directory, not the executable's folder.
        /// </summary>
        public CConfig(string RutaXML)
        {
            if (!string.IsNullOrEmpty(RutaXML))
            {
                this.vRutaXML = RutaXML;
            }
            else
            {
                this.vRutaXML = CONST_DEFAULT_RUTAXML;
            }
            this.LoadConfiguration();
        }
        #endregion

        #region "Propiedades"
        /// <summary>
        /// Setting the path does not reload; LoadConfiguration must be called afterwards.
        /// </summary>
        public virtual String RutaXML
        {
            get
            {
                return this.vRutaXML;
            }
            set
            {
                this.vRutaXML = value;
            }
        }

        #endregion

        #region "Métodos públicos"

        public void LoadConfiguration()
        {
            this.Parametros.LoadFromXML(this.vRutaXML);
            this.Identificacion.LoadFromXML(this.vRutaXML);
            // Must follow the Identificacion load. The CIP is copied only when non-empty, so a
            // Paciente.CIP set earlier survives a reload that supplies none.
            if (!string.IsNullOrEmpty(this.Identificacion.CIP))
                this.Paciente.CIP = this.Identificacion.CIP;
            this.Vendedor.LoadFromXML(this.vRutaXML);
            this.Cliente.LoadFromXML(this.vRutaXML);
        }
        #endregion
    }

    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigParametrosBase", false)]
    public class CConfigParametros
    {
        /// <summary>
        /// The properties below convert by cast, which maps by underlying number, not by name, so
        /// these values must match their counterparts in the base enum.
        /// </summary>
        [Obsolete("Este enumerado está obsoleto, usar en su lugar Minetra.eRGenCommons.CConfigParametrosBase.PrintTicketOptions", false)]
        public enum PrintTicketOptions
        {            
            SIEMPRE = 0,
            NUNCA = 1,
            PREGUNTAR = 2
        }

        [Obsolete("Este enumerado está obsoleto, usar en su lugar Minetra.eRGenCommons.CConfigParametrosBase.SelectOrderConjuntos", false)]
        public enum SelectOrderConjuntos
        {
            PVP = 0,
            STOCK = 1,
            EFG_PVP_STOCK = 2,
            EFG_STOCK_PVP = 3,
            FECHA_PVP_STOCK = 4,
            FECHA_STOCK_PVP = 5
        }

        /// <summary>
        /// Every property reads and writes this object, so wrappers sharing one base object see
        /// each other's changes.
        /// </summary>
        private Minetra.eRGenCommons.CConfigParametrosBase _configParametros;

        public CConfigParametros()
        {
            this._configParametros = new Minetra.eRGenCommons.CConfigParametrosBase();
        }

        #region "Propiedades"

        // Configuración de Bbdd
        public virtual string URLWebService
        {
            get { return this._configParametros.URLWebService; }
            set { this._configParametros.URLWebService = value; }
        }
        public virtual string CadenaConexionBD
        {
            get { return this._configParametros.CadenaConexionBD; }
            set { this._configParametros.CadenaConexionBD = value; }
        }        
        public virtual string Impresora
        {
            get { return this._configParametros.Impresora; }
            set { this._configParametros.Impresora = value; }
        }

        // Configuración de Firma
        public virtual bool RegistroDetallado
        {
            get { return this._configParametros.RegistroDetallado; }
            set { this._configParametros.RegistroDetallado = value; }
        }
        public virtual bool EvitarCierre
        {
            get { return this._configParametros.EvitarCierre; }
            set { this._configParametros.EvitarCierre = value; }
        }
        public virtual bool PrecargarParteDispensacion
        {
            get { return this._configParametros.PrecargarParteDispensacion; }
            set { this._configParametros.PrecargarParteDispensacion = value; }
        }
        public virtual PrintTicketOptions ImprimirResguardo
        {
            // Cast by number: base value 2 becomes PREGUNTAR here, and PREGUNTAR is stored as 2.
            get { return (PrintTicketOptions)this._configParametros.ImprimirResguardo; }
            set { this._configParametros.ImprimirResguardo = (Minetra.eRGenCommons.CConfigParametrosBase.PrintTicketOptions)value; }
        }
        public virtual bool ImprimirPendientes
        {
            get { return this._configParametros.ImprimirPendientes; }
            set { this._configParametros.ImprimirPendientes = value; }
        }
        public virtual SelectOrderConjuntos OrdenConjuntosGenericos
        {
            // Same numeric cast, over values 0 to 5.
            get { return (SelectOrderConjuntos)this._configParametros.OrdenConjuntosGenericos; }
            set { this._configParametros.OrdenConjuntosGenericos = (Minetra.eRGenCommons.CConfigParametrosBase.SelectOrderConjuntos)value; }
        }
        public virtual bool PreciosMaximos
        {
            get { return this._configParametros.PreciosMaximos; }
            set { this._configParametros.PreciosMaximos = value; }
        }

        public virtual bool GestionarEncargos
        {
            get { return this._configParametros.GestionarEncargos; }
            set { this._configParametros.GestionarEncargos = value; }
        }

        public virtual bool CargarAlertas
        {
            get { return this._configParametros.CargarAlertas; }
            set { this._configParametros.CargarAlertas = value; }
        }

        // Parametros Auxiliares (en crudo del xml)
        public virtual string ParamAux1
        {
            get { return this._configParametros.ParamAux1; }
            set { this._configParametros.ParamAux1 = value; }
        }
        public virtual string ParamAux2
        {
            get { return this._configParametros.ParamAux2; }
            set { this._configParametros.ParamAux2 = value; }
        }
        public virtual string ParamAux3
        {
            get { return this._configParametros.ParamAux3; }
            set { this._configParametros.ParamAux3 = value; }
        }
        public virtual string ParamAux4
        {
            get { return this._configParametros.ParamAux4; }
            set { this._configParametros.ParamAux4 = value; }
        }
        public virtual string ParamAux5
        {
            get { return this._configParametros.ParamAux5; }
            set { this._configParametros.ParamAux5 = value; }
        }

        // Parámetros de eFarmatic
        public bool AvisoNoSustituible
        {
            // Asked of the database through the connection string on every read; nothing is
            // cached, and the result follows any change to CadenaConexionBD.
            get { return Minetra.eRGenCommons.CBDFarmaticBase.GetAvisoNoSustituiblesParam(this.CadenaConexionBD); }
        }

        public bool AvisoSustitucionObligatoria
        {
            get { return Minetra.eRGenCommons.CBDFarmaticBase.GetAvisoExcluidos2007Param(this.CadenaConexionBD); }
        }

        #endregion

        public virtual void LoadFromXML(string RutaXML)
        {
            this._configParametros.LoadFromXML(RutaXML);
        }

        public virtual void LoadDefaultConfig()
        {
            this._configParametros.LoadDefaultConfig();
        }

        #region Métodos para conversión implicita de eRGenCommons.CConfigParametrosBase a Clases.CConfigParametros
        /// <summary>
        /// Returns the wrapped instance itself, not a copy; a null wrapper throws
        /// NullReferenceException here.
        /// </summary>
        public static implicit operator Minetra.eRGenCommons.CConfigParametrosBase(CConfigParametros Value)
        {
            return Value._configParametros;
        }

        public static implicit operator CConfigParametros(Minetra.eRGenCommons.CConfigParametrosBase Value)
        {
            // The wrapper's constructor first builds its own base object, which the initializer
            // then replaces with Value; a null Value yields a wrapper whose members throw on use.
            return new CConfigParametros() { _configParametros = Value };
        }
        #endregion

    }

    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigIdentificacionBase", false)]
    public class CConfigIdentificacion
    {
        /// <summary>
        /// Same forwarding pattern as CConfigParametros: properties, ClearData and LoadFromXML all
        /// act on this object.
        /// </summary>
        private Minetra.eRGenCommons.CConfigIdentificacionBase _configIdentificacion;

        public CConfigIdentificacion()
        {
            this._configIdentificacion = new Minetra.eRGenCommons.CConfigIdentificacionBase();
        }

        #region Propiedades
        public virtual string Farmacia
        {
            get { return this._configIdentificacion.Farmacia; }
            set { this._configIdentificacion.Farmacia = value; }
        }
        public virtual string Usuario
        {
            get { return this._configIdentificacion.Usuario; }
            set { this._configIdentificacion.Usuario = value; }
        }
        public virtual string Clave
        {
            get { return this._configIdentificacion.Clave; }
            set { this._configIdentificacion.Clave = value; }
        }
        public virtual string CodigoGrupo
        {
            get { return this._configIdentificacion.CodigoGrupo; }
            set { this._configIdentificacion.CodigoGrupo = value; }
        }
        public virtual string CIP
        {
            get { return this._configIdentificacion.CIP; }
            set { this._configIdentificacion.CIP = value; }
        }
        public virtual string Farmaceutico
        {
            get { return this._configIdentificacion.Farmaceutico; }
            set { this._configIdentificacion.Farmaceutico = value; }
        }
        public virtual string Provincia
        {
            get { return this._configIdentificacion.Provincia; }
            set { this._configIdentificacion.Provincia = value; }
        }
        public virtual string ListaCodigoGrupo
        {
            get { return this._configIdentificacion.ListaCodigoGrupo; }
            set { this._configIdentificacion.ListaCodigoGrupo = value; }
        }
        public virtual string TokenSesion
        {
            get { return this._configIdentificacion.TokenSesion; }
            set { this._configIdentificacion.TokenSesion = value; }
        }
        #endregion

        public virtual void ClearData()
        {
            this._configIdentificacion.ClearData();
        }

        public virtual void LoadFromXML(string RutaXML)
        {
            this._configIdentificacion.LoadFromXML(RutaXML);
        }

        #region Métodos para conversión implicita de eRGenCommons.CConfigIdentificacionBase a Clases.CConfigIdentificacion
        public static implicit operator Minetra.eRGenCommons.CConfigIdentificacionBase(CConfigIdentificacion Value)
        {
            // Returns the wrapped instance, so a null wrapper throws.
            return Value._configIdentificacion;
        }

        public static implicit operator CConfigIdentificacion(Minetra.eRGenCommons.CConfigIdentificacionBase Value)
        {
            return new CConfigIdentificacion() { _configIdentificacion = Value };
        }
        #endregion
    }

    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigVendedorBase", false)]
    public class CConfigVendedor
    {
        /// <summary>
        /// Same forwarding pattern; the conversions below share this instance.
        /// </summary>
        private Minetra.eRGenCommons.CConfigVendedorBase _configVendedor;

        public CConfigVendedor()
        {
            this._configVendedor = new Minetra.eRGenCommons.CConfigVendedorBase();
        }

        #region Propiedades
        public virtual string IDVendedor
        {
            get { return this._configVendedor.IDVendedor; }
            set { this._configVendedor.IDVendedor = value; }
        }
        public virtual string Nombre
        {
            get { return this._configVendedor.Nombre; }
            set { this._configVendedor.Nombre = value; }
        }
        #endregion

        public virtual void ClearData()
        {
            this._configVendedor.ClearData();
        }

        public virtual void LoadFromXML(string RutaXML)
        {
            this._configVendedor.LoadFromXML(RutaXML);
        }

        #region Métodos para conversión implicita de eRGenCommons.CConfigVendedorBase a Clases.CConfigVendedor
        public static implicit operator Minetra.eRGenCommons.CConfigVendedorBase(CConfigVendedor Value)
        {
            return Value._configVendedor;
        }

        public static implicit operator CConfigVendedor(Minetra.eRGenCommons.CConfigVendedorBase Value)
        {
            return new CConfigVendedor() { _configVendedor = Value };
        }
        #endregion
    }

}
