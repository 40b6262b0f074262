/*
 * Holds Farmacia, Usuario, Clave, CodigoGrupo, ListaCodigoGrupo, CIP, Farmaceutico, Provincia and
 * TokenSesion as virtual string properties over private fields, and loads them from the first
 * "identificacion" element of an XML file. LoadFromXML calls ClearData first, then walks that
 * element's children and assigns each known tag's "valor" attribute. Any failure inside the walk
 * calls ClearData again, so callers see either a complete read or all empty strings. LoadFromXML
 * reaches ClearData through virtual dispatch, so a subclass that adds fields and overrides
 * ClearData gets them reset on every load too.
 */
using System.Xml;
using System.IO;

/* ============================================================================
 * UTILIZAR COMO BASE PARA LA QUE CREE CADA APLICACION (AUMENTAR PARAMETROS...)
 * ============================================================================
 */

namespace Minetra.eRGenCommons
{
	public class CConfigIdentificacionBase
	{
		/* VARIABLES PRIVADAS DEL MODULO                                        */
		/* ============================================================         */
		private const string CONST_PARAMETERS_LIST = "farmacia | usuario | clave | codigogrupo | cippaciente | farmaceutico | provincia";
		

		/* PARAMETROS                                                           */
		/* ============================================================         */
		private string vFarmacia = "";
		private string vUsuario = "";
		private string vClave = "";
		private string vCodigoGrupo = "";
		private string vFarmaceutico = "";
		private string vProvincia = "";
		private string vCIP = "";
		private string vListaCodigoGrupo = "";
        /// <summary>
        /// Set during a load only from the "token" tag, which writes this field directly, so an
        /// overriding TokenSesion setter is not run while loading.
        /// </summary>
        private string vTokenSesion = "";
		

		/* GETS Y SETS                                                          */
		/* ============================================================         */
		public CConfigIdentificacionBase()
		{
		}

		public virtual string Farmacia
		{
			get { return vFarmacia; }
            set
            {
                vFarmacia = value;
            }
		}

		public virtual string Usuario
		{
			get { return vUsuario; }
            set
            {
                vUsuario = value;
            }
		}

		public virtual string Clave
		{
			get { return vClave; }
            set
            {
                vClave = value;
            }
		}

		public virtual string CodigoGrupo
		{
			get { return vCodigoGrupo; }
            set
            {
                vCodigoGrupo = value;
            }
		}

        public virtual string CIP
        {
            get { return vCIP; }
            set
            {
                vCIP = value;
            }
        }

		public virtual string Farmaceutico
		{
			get { return vFarmaceutico; }
            set
            {
                vFarmaceutico = value;
            }
		}

		public virtual string Provincia
		{
			get { return vProvincia; }
            set
            {
                vProvincia = value;
            }
		}

        public virtual string ListaCodigoGrupo
        {
            get { return vListaCodigoGrupo; }
            set
            {
                vListaCodigoGrupo = value;
            }
        }

        public virtual string TokenSesion
        {
            get { return vTokenSesion; }
            set
            {
                vTokenSesion = value;
            }
        }
		

		/* METODOS PUBLICOS                                                     */
		/* ============================================================         */
		public virtual void ClearData()
		{
			// Every field goes back to an empty string, including ListaCodigoGrupo and the token;
			// LoadFromXML depends on this both before reading and after a failure.
			vFarmacia = "";
			vUsuario = "";
			vClave = "";
			vCodigoGrupo = "";
            vListaCodigoGrupo = "";
			vFarmaceutico = "";
			vProvincia = "";
			vCIP = "";
            vTokenSesion = "";
		}

		public virtual void LoadFromXML(string RutaXML)
		{
            // Limpiamos !!
            ClearData();

            // A missing file returns right after the clear, leaving every value empty without
            // raising any error.
            if (!File.Exists(RutaXML)) return;
	
			XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            XmlNodeList nodeList;
            XmlNode node;
            try
            {
                xmlDocument.Load(RutaXML);

                nodeList = xmlDocument.GetElementsByTagName("identificacion");
                // If the file has no "identificacion" element, the indexer yields null and reading
                // ChildNodes below throws, which lands in the catch and clears everything.
                node = nodeList[0];

                // An error on any child discards the values already read from earlier children,
                // because the catch clears all fields, not just the failing one; unknown tags are
                // skipped.
                foreach (XmlNode child in node.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "farmacia": Farmacia = child.Attributes["valor"].Value; break;
                        case "usuario": Usuario = child.Attributes["valor"].Value; break;
                        case "clave": Clave = child.Attributes["valor"].Value; break;
                        // The single "codigogrupo" value feeds both properties, so after a load
                        // ListaCodigoGrupo equals CodigoGrupo; for example, valor="12" gives "12"
                        // in each.
                        case "codigogrupo": CodigoGrupo = child.Attributes["valor"].Value; ListaCodigoGrupo = child.Attributes["valor"].Value; break;
                        case "cippaciente": CIP = child.Attributes["valor"].Value; break;
                        case "provincia": Provincia = child.Attributes["valor"].Value; break;
                        case "farmaceutico": Farmaceutico = child.Attributes["valor"].Value; break;
                        case "token": vTokenSesion = child.Attributes["valor"].Value; break;
                    }
                }
            }
            catch
            {
                /* NO LEEMOS Y LIMPIAMOS VARIABLES */
                ClearData();
            }
            finally
            {
                xmlDocument = null;
                nodeList = null;
                node = null;
            }
		}
	}
}
