using System;
using System.Text;
using System.IO;

namespace eRGenFunctions
{
    /// <summary>
    /// Utilidades para la serialización y deserialización de objetos generados a partir de un XMLSchema
    /// </summary>
    public static class XMLUtils
    {
        /// <summary>
        /// Deserializa un Objeto
        /// </summary>
        /// <param name="pXmlizedString">Objeto serializado en forma de XML</param>
        /// <param name="tipo">Tipo del objeto</param>
        /// <returns>Objeto deserializado</returns>
        public static object DeserializeObject(string pXmlizedString, Type tipo)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(tipo);
                // The string is encoded as UTF-8 bytes and read back through a UTF-8 text reader,
                // so the encoding declared in the document is not applied to the bytes.
                MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));

                return xs.Deserialize(new StreamReader(memoryStream, Encoding.UTF8));
            }
            catch (Exception e)
            {
                // The original exception is not kept as an inner exception, so the cause has to be
                // found by debugging.
                throw new Exception("Error deserializando el objeto de tipo" + tipo.FullName);
            }
            
        }

        /// <summary>
        /// Serializa un objeto
        /// </summary>
        /// <param name="tipo">Tipo del objeto a serializar</param>
        /// <param name="obj">Objeto que se quiere serializar</param>
        /// <returns>XMLDocument con el Objeto serializado en XML</returns>
        public static System.Xml.XmlDocument SerializeObject(Type tipo, object obj)
        {
            try
            {
                // Serializing to a StringWriter gives a utf-16 declaration in the XML text, which
                // LoadXml accepts because it reads from a string.
                System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(tipo);
                StringBuilder sb = new StringBuilder();
                StringWriter wr = new StringWriter(sb);
                xs.Serialize(wr, obj);

                System.Xml.XmlDocument xml = new System.Xml.XmlDocument();
                xml.LoadXml(sb.ToString());
                return xml;
         
                
            }
            catch (Exception e)
            {
                throw new Exception("Error serializando el objeto de tipo " + tipo.FullName);
            }
        }

        /// <summary>
        /// Convierte un objeto serializado en un un objeto con formato Unicode
        /// </summary>
        /// <param name="characters">Datos con el objeto serializado</param>
        /// <returns>Objeto con formato Unicode</returns>
        private static string UTF8ByteArrayToString(Byte[] characters)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            String constructedString = encoding.GetString(characters);
            return (constructedString);
        }

        /// <summary>
        /// Convierte un string en UTF8 en un array de bytes
        /// </summary>
        /// <param name="pXmlString">String en UTF8</param>
        /// <returns>Array de bytes</returns>
        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            System.Text.UTF8Encoding encoding = new System.Text.UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        } 
    }
}
