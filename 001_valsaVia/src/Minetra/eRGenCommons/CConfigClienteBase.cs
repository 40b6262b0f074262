/*
 * Keeps a client's IDCliente, Nombre and Dni as strings and fills them from the first "cliente"
 * element of an XML file, reading each known child's "valor" attribute. LoadFromXML always starts
 * from ClearData, so a missing file, a file without that element or any read error leaves all
 * three empty rather than holding values from an earlier load or a half-read file.
 */
using System;
using System.Xml;
using System.IO;

namespace Minetra.eRGenCommons
{
    public class CConfigClienteBase
    {
        /* VARIABLES PRIVADAS DEL MODULO                                        */
        /* ============================================================         */
        private const string CONST_PARAMETERS_LIST = "identificador | nombre | dni";

        private string _IDCliente = String.Empty;
        private string _Nombre = String.Empty;
        private string _Dni = String.Empty;

        /* Propiedades de la clase                                         */
        /* ============================================================         */
        public string IDCliente
        {
            get { return _IDCliente; }
            set { _IDCliente = value; }
        }

        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }

        public string Dni
        {
            get { return _Dni; }
            set { _Dni = value; }
        }

        public void LoadFromXML(string ptRutaXML)
        {
            ClearData();

            if(!File.Exists(ptRutaXML)) return;

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities that the file
                // references.
                doc.XmlResolver = null;
                doc.Load(ptRutaXML);

                XmlNodeList nodeList = doc.GetElementsByTagName("cliente");
                if(nodeList.Count == 0) return;

                // Only the first "cliente" element is read; unknown child names are skipped, and a
                // repeated child overwrites the earlier value.
                foreach(XmlNode child in nodeList[0].ChildNodes)
                {
                    switch(child.Name)
                    {
                        // A child without a "valor" attribute throws a NullReferenceException
                        // here, and the catch below turns that into a full ClearData.
                        case "identificador": IDCliente = child.Attributes["valor"].Value; break;
                        case "nombre": Nombre = child.Attributes["valor"].Value; break;
                        case "dni": Dni = child.Attributes["valor"].Value; break;
                    }
                }

            }
            catch
            {
                ClearData();
            }
        }

        public void ClearData()
        {
            _IDCliente = String.Empty;
            _Nombre = String.Empty;
            _Dni = String.Empty;
        }
    }
}
