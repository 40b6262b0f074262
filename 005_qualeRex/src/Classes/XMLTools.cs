using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using eRGenFunctions;

namespace qualeRex.Classes
{
    public static class XMLTools
    {
        #region Serialize | Deserialize to XML - Codificar | Decodificar Base64
        /// <summary>
        /// Obtiene el xml a partir de un objeto que se le mande serializado
        /// </summary>
        /// <param name="obj">objeto serializado</param>
        public static string SerializeObject<T>(T obj)
        {
            try
            {
                String strXml = null;
                MemoryStream memoryStream = new MemoryStream();
                XmlSerializer xs = new XmlSerializer(typeof(T));
                // The writer emits UTF-8 with a byte order mark, so the returned string can begin
                // with U+FEFF before the XML declaration. Any exception, such as an unserializable
                // type, returns an empty string instead.
                XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xs.Serialize(xmlTextWriter, obj);
                memoryStream = (MemoryStream)xmlTextWriter.BaseStream;

                strXml = UTF8ByteArrayToString(memoryStream.ToArray());

                return strXml;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Devuelve el objeto serializado a partir de un string con xml
        /// </summary>
        /// <param name="xml">string con Xml</param>
        public static T DeserializeToObject<T>(string xml)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(xml));
            // This writer is created and never used. The deserializer reads the stream directly
            // from position 0.
            new XmlTextWriter(memoryStream, Encoding.UTF8);

            return (T)xs.Deserialize(memoryStream);
        }

        /// <summary>
        /// Codifica un string con un ByteArray
        /// </summary>
        /// <param name="pXmlString"></param>
        /// <returns></returns>
        private static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        /// <summary>
        /// Codifica el ByteArray en un string
        /// </summary>
        /// <param name="characters"></param>
        /// <returns></returns>
        private static String UTF8ByteArrayToString(Byte[] characters)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            String constructedString = encoding.GetString(characters);
            return (constructedString);
        }

        /// <summary>
        /// Decodificar trozo de Cadena de XML codificada en Base64.
        /// </summary>
        /// <param name="patronInicio"></param>
        /// <param name="patronFin"></param>
        /// <param name="xmlObject"></param>
        /// <returns></returns>
        public static String DescodificarBase64XML(String patronInicio, String patronFin, String xmlObject)
        {
            // Splits the input on both markers. Plain XML pieces start with "<" and get
            // patronInicio appended back. Every other piece is treated as Base64, is decoded and
            // gets patronFin appended. For example, with markers "<dato>" and "</dato>",
            // "<a><dato>QQ==</dato></a>" splits into "<a>", "QQ==" and "</a>".
            string[] textSplit = xmlObject.Split(new String[] { patronInicio, patronFin }, StringSplitOptions.None);
            String textConvert = string.Empty;
            foreach (string text in textSplit)
            {
                if (text.StartsWith("<"))
                {
                    textConvert += text + patronInicio;
                }
                else
                {
                    textConvert += CVarias.DesCodificarBase64(text) + patronFin;
                }
            }
            // Drops the patronInicio that was appended after the last piece, which assumes that
            // piece started with "<". The next line then removes every literal <dato> tag,
            // whatever markers were passed in.
            textConvert = textConvert.Substring(0, textConvert.Length - patronInicio.Length);
            textConvert = textConvert.Replace("<dato>", string.Empty).Replace("</dato>", string.Empty);
            return textConvert;
        }
        #endregion
    }
}
