using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace qualeRex.Model
{
    /// <summary>
    /// Serializa y deserializa los objetos de petición y respuesta del API, por su tipo real.
    /// El XML sale en UTF-8 sin marca de orden de bytes, para que XmlDocument.LoadXml lo acepte.
    /// </summary>
    public static class Serializer
    {
        #region Atributos
        [ThreadStatic]
        private static Exception _lastException;
        #endregion

        #region Métodos
        /// <summary>
        /// Devuelve el XML del objeto, o una cadena vacía si no se puede serializar.
        /// </summary>
        public static string Serializar(object obj)
        {
            _lastException = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(obj.GetType());
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    using (StreamWriter writer = new StreamWriter(memoryStream, new UTF8Encoding(false)))
                    {
                        xs.Serialize(writer, obj);
                    }
                    return new UTF8Encoding(false).GetString(memoryStream.ToArray());
                }
            }
            catch (Exception ex)
            {
                _lastException = ex;
                return string.Empty;
            }
        }

        /// <summary>
        /// Devuelve el objeto del tipo indicado leído del XML, o null si no se puede leer.
        /// </summary>
        public static object Deserializar(string xml, Type tipo)
        {
            _lastException = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(tipo);
                using (StringReader reader = new StringReader(xml.TrimStart('\uFEFF')))
                {
                    return xs.Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                _lastException = ex;
                return null;
            }
        }

        /// <summary>
        /// Última excepción ocurrida al serializar o deserializar en este hilo.
        /// </summary>
        public static Exception GetLastException()
        {
            return _lastException;
        }
        #endregion
    }
}
