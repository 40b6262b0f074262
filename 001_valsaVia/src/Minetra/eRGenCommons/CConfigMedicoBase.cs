/*
 * Holds NumColegiado and Nombre and loads them from the first "medico" element of an XML file,
 * taking each child's "valor" attribute. LoadFromXML clears both values first and clears them
 * again on any read error, so a missing file, a missing element or a missing attribute leaves both
 * empty rather than half-loaded.
 */
using System.IO;
using System.Xml;

namespace Minetra.eRGenCommons
{
	public class CConfigMedicoBase
	{
		/* VARIABLES PRIVADAS DEL MODULO                                        */
		/* ============================================================        */
		private const string CONST_PARAMETERS_LIST = "numcolegiado | nombre";
		
		/* PARAMETROS                                                           */
		/* ============================================================        */
		private string vNumColegiado = "";
		private string vNombre = "";
		
		/* GETS Y SETS                                                          */
		/* ============================================================        */
		public CConfigMedicoBase()
		{
		}

		public virtual string NumColegiado
		{
			get { return vNumColegiado; }
            set
            {
                vNumColegiado = value;
            }
		}

		public virtual string Nombre
		{
			get { return vNombre; }
            set
            {
                vNombre = value;
            }
		}

		
		/* METODOS PUBLICOS                                                     */
		/* ============================================================         */
		public virtual void ClearData()
		{
			vNumColegiado = "";
			vNombre = "";
		}

		public virtual void LoadFromXML(string RutaXML)
		{
			ClearData();
			
            if (!File.Exists(RutaXML)) return;
			
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, the document's external DTDs and entities are not fetched during
			// Load.
			xmlDocument.XmlResolver = null;
		    XmlNodeList nodeList;
		    XmlNode node;

            try
            {
                xmlDocument.Load(RutaXML);
                nodeList = xmlDocument.GetElementsByTagName("medico");
                // With no "medico" element this is null, so the loop below throws and the catch
                // clears both values.
                node = nodeList[0];

                // Tags other than "numcolegiado" and "nombre" are ignored, and a repeated tag
                // leaves the last value read.
                foreach (XmlNode child in node.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "numcolegiado":
                            // A missing "valor" attribute throws here and ends in ClearData,
                            // discarding a name already read.
                            NumColegiado = child.Attributes["valor"].Value;
                            break;
                        case "nombre":
                            Nombre = child.Attributes["valor"].Value;
                            break;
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
