/*
 * Holds IDVendedor and Nombre and loads them from the first "vendedor" element of an XML file,
 * reading each child's "valor" attribute. LoadFromXML empties both through ClearData before
 * checking the file and again on any read error, so a missing file, a missing element or a tag
 * without "valor" leaves both empty instead of keeping earlier or partial values.
 */
using System.IO;
using System.Xml;

namespace Minetra.eRGenCommons
{
	public class CConfigVendedorBase
	{
		/* VARIABLES PRIVADAS DEL MODULO                                        */
		/* ============================================================         */
		private const string CONST_PARAMETERS_LIST = "identificador | nombre";
		

		/* PARAMETROS                                                           */
		/* ============================================================         */
		private string vIDVendedor = "";
		private string vNombre = "";
		

		/* GETS Y SETS                                                          */
		/* ============================================================         */
		public CConfigVendedorBase() {
        }

		public virtual string IDVendedor
		{
			get { return vIDVendedor; }
            set
            {
                vIDVendedor = value;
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
			vIDVendedor = "";
			vNombre = "";
		}

		public virtual void LoadFromXML(string RutaXML)
		{
            // Clearing first means values from a previous load never survive a reload, even when
            // the file is missing.
            ClearData();

            if (!File.Exists(RutaXML)) return;
			
			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, external DTDs and entities referenced by the file are not fetched
			// during Load.
			xmlDocument.XmlResolver = null;
		    XmlNodeList nodeList;
		    XmlNode node;

            try
            {
                xmlDocument.Load(RutaXML);
                nodeList = xmlDocument.GetElementsByTagName("vendedor");
                // With no "vendedor" element this is null; the loop then throws and the catch
                // clears both fields.
                node = nodeList[0];

                // Only "identificador" and "nombre" are read; other tags are skipped, and a
                // repeated tag keeps the last value.
                foreach (XmlNode child in node.ChildNodes)
                {
                    switch (child.Name)
                    {
                        case "identificador":
                            IDVendedor = child.Attributes["valor"].Value;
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
