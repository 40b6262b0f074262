using System;

namespace Minetra.eRGenCommons
{
    public class CConfigBase
    {
        /// <summary>
        /// A relative path resolves against the current working directory, not against the
        /// executable's folder.
        /// </summary>
        const string CONST_DEFAULT_RUTAXML = @".\eRConfig.xml";

        #region ENUMERADOS
        /// <summary>
        /// Tipo de dato de un parámetro guardado en Varios (columna Entero), el que la pantalla de
        /// parámetros usa para elegir su editor.
        /// </summary>
        public enum enDataTypeParam
        {
            /* VALOR LOGICO: SI / NO */
            TParamTipoBooleano = 4
        }
        #endregion

        #region VARIABLES
        string vRutaXML = @".\eRConfig.xml";
        public CConfigParametrosBase Parametros = new CConfigParametrosBase();
        public CConfigIdentificacionBase Identificacion = new CConfigIdentificacionBase();
        public CConfigVendedorBase Vendedor = new CConfigVendedorBase();
        public CConfigPacienteBase Paciente = new CConfigPacienteBase();
        public CConfigMedicoBase Medico = new CConfigMedicoBase();
        public CConfigClienteBase Cliente = new CConfigClienteBase();
        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Constructor sin argumentos
        /// </summary>
        public CConfigBase() {}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="RutaXML">Pasar la ruta de ubicación del fichero XML. Si se le pasa vacio se le asigna el valor por defecto @".\eRConfig.xml"</param>
        public CConfigBase(string RutaXML)
        {
            if (!String.IsNullOrEmpty(RutaXML))
            {
                vRutaXML = RutaXML;
            }
            else
            {
                vRutaXML = CONST_DEFAULT_RUTAXML;
            }

            LoadConfiguration();
        }

        #endregion

        #region PROPIEDADES

        /// <summary>
        /// Accesor de la ruta de ubicación del fichero XML
        /// </summary>
        public virtual string RutaXML
        {
            get { return vRutaXML; }
            // Changing the path does not reload anything; call LoadConfiguration afterwards.
            set { vRutaXML = value; }
        }

        #endregion

        #region METODOS PUBLICOS

        /// <summary>
        /// cargar desde fichero XML todos los datos que hay el en interior
        /// </summary>
        public void LoadConfiguration()
        {
            // Identificacion must load before the CIP copy. Paciente and Medico are never read
            // from the XML here; Paciente gets only the CIP, and only when it is non-empty.
            Parametros.LoadFromXML(vRutaXML);
            Identificacion.LoadFromXML(vRutaXML);

            if (!string.IsNullOrEmpty(Identificacion.CIP))
                Paciente.CIP = Identificacion.CIP;

            Vendedor.LoadFromXML(vRutaXML);
            Cliente.LoadFromXML(vRutaXML);
        }
        
        #endregion
    }
}
