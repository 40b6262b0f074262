// Sustituto del API local de receta electrónica: transporte. El complemento (APIGateway.PerformCall) abre una conexión
// TCP por petición, escribe el XML de la petición (más un salto de línea) y lee hasta que el servidor cierra. Aquí se
// lee un documento XML completo, se reconoce la operación por el nombre y el espacio de nombres de su raíz, se
// responde con un documento XML en UTF-8 y se cierra la conexión.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace API
{
    /// <summary>
    /// Servidor TCP de peticiones XML: una petición y una respuesta por conexión.
    /// </summary>
    public class ServidorApi : IDisposable
    {
        #region Tipos
        private class Operacion
        {
            public Type TipoPeticion;
            public Func<object, object> Atender;
        }
        #endregion

        #region Atributos
        private readonly TcpListener _escucha;
        private readonly Dictionary<string, Operacion> _operaciones = new Dictionary<string, Operacion>();
        private volatile bool _parado;
        private readonly object _bloqueo = new object();
        private static readonly Dictionary<string, XmlSerializer> _serializadores = new Dictionary<string, XmlSerializer>();
        #endregion

        #region Constructor
        /// <summary>
        /// Escucha en 127.0.0.1 y el puerto indicado (0: uno libre).
        /// </summary>
        public ServidorApi(int puerto)
        {
            _escucha = new TcpListener(IPAddress.Loopback, puerto);
        }
        #endregion

        #region Propiedades
        public int Puerto
        {
            get { return ((IPEndPoint)_escucha.LocalEndpoint).Port; }
        }

        /// <summary>
        /// Si se indica, recibe una línea por cada petición atendida.
        /// </summary>
        public Action<string> Registro { get; set; }
        #endregion

        #region Métodos públicos
        /// <summary>
        /// Asocia una operación a la raíz XML (nombre y espacio de nombres) de la clase de petición T.
        /// </summary>
        public void Registrar<T>(Func<T, object> atender)
        {
            XmlTypeMapping raiz = new XmlReflectionImporter().ImportTypeMapping(typeof(T));
            _operaciones[Clave(raiz.ElementName, raiz.Namespace)] = new Operacion { TipoPeticion = typeof(T), Atender = p => atender((T)p) };
        }

        public void Iniciar()
        {
            _escucha.Start();
            new Thread(Aceptar) { IsBackground = true, Name = "API" }.Start();
        }

        public void Dispose()
        {
            _parado = true;
            _escucha.Stop();
        }

        /// <summary>
        /// Atiende un documento de petición y devuelve el objeto de respuesta.
        /// </summary>
        public object Responder(XmlDocument peticion)
        {
            Operacion operacion;
            XmlElement raiz = peticion.DocumentElement;
            if (!_operaciones.TryGetValue(Clave(raiz.LocalName, raiz.NamespaceURI), out operacion))
            {
                return Operaciones.Accion(Operaciones.ERROR_OPERACION, "Operación desconocida",
                    "El API no reconoce la petición '" + raiz.LocalName + "' (" + raiz.NamespaceURI + ").");
            }
            object objeto;
            using (XmlNodeReader lector = new XmlNodeReader(raiz))
            {
                objeto = new XmlSerializer(operacion.TipoPeticion).Deserialize(lector);
            }
            return operacion.Atender(objeto);
        }

        /// <summary>
        /// XML de un objeto en UTF-8 sin marca de orden de bytes, en una sola línea y con declaración.
        /// </summary>
        public static byte[] Serializar(object objeto)
        {
            using (MemoryStream memoria = new MemoryStream())
            {
                XmlWriterSettings ajustes = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = false };
                using (XmlWriter escritor = XmlWriter.Create(memoria, ajustes))
                {
                    new XmlSerializer(objeto.GetType()).Serialize(escritor, objeto);
                }
                return memoria.ToArray();
            }
        }

        /// <summary>
        /// Copia un objeto en otra clase de la misma forma (mismos elementos hijos), a través de su XML.
        /// </summary>
        public static T Convertir<T>(object origen)
        {
            XmlDocument documento = new XmlDocument();
            using (XmlWriter escritor = documento.CreateNavigator().AppendChild())
            {
                Serializador(origen.GetType(), "x").Serialize(escritor, origen);
            }
            using (XmlNodeReader lector = new XmlNodeReader(documento.DocumentElement))
            {
                return (T)Serializador(typeof(T), "x").Deserialize(lector);
            }
        }
        #endregion

        #region Métodos privados
        private static string Clave(string nombre, string espacio)
        {
            return "{" + espacio + "}" + nombre;
        }

        /// <summary>
        /// Serializador de la clase con la raíz de nombre dado y sin espacio de nombres (se guardan para reutilizarlos).
        /// </summary>
        private static XmlSerializer Serializador(Type tipo, string raiz)
        {
            lock (_serializadores)
            {
                XmlSerializer serializador;
                if (!_serializadores.TryGetValue(tipo.FullName, out serializador))
                {
                    serializador = new XmlSerializer(tipo, new XmlRootAttribute(raiz) { Namespace = string.Empty });
                    _serializadores[tipo.FullName] = serializador;
                }
                return serializador;
            }
        }

        private void Aceptar()
        {
            while (!_parado)
            {
                TcpClient cliente;
                try
                {
                    cliente = _escucha.AcceptTcpClient();
                }
                catch
                {
                    if (_parado)
                    {
                        return;
                    }
                    continue;
                }
                new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
            }
        }

        private void Atender(TcpClient cliente)
        {
            using (cliente)
            {
                try
                {
                    NetworkStream canal = cliente.GetStream();
                    canal.ReadTimeout = 30000;
                    XmlDocument peticion = LeerDocumento(canal);
                    if (peticion == null)
                    {
                        return;
                    }
                    object respuesta;
                    byte[] datos;
                    // Las peticiones se atienden de una en una: leen y cambian el mismo estado.
                    lock (_bloqueo)
                    {
                        try
                        {
                            respuesta = Responder(peticion);
                        }
                        catch (Exception ex)
                        {
                            respuesta = Operaciones.Accion(Operaciones.ERROR_INTERNO, "Error en el API", (ex.InnerException ?? ex).Message);
                        }
                        datos = Serializar(respuesta);
                    }
                    canal.Write(datos, 0, datos.Length);
                    Registro?.Invoke(DateTime.Now.ToString("HH:mm:ss") + " " + peticion.DocumentElement.LocalName + " -> " + respuesta.GetType().FullName);
                }
                catch (Exception ex)
                {
                    Registro?.Invoke(DateTime.Now.ToString("HH:mm:ss") + " error: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Lee hasta tener un documento XML completo (el cliente no cierra su lado ni separa con saltos de línea
        /// fiables). Devuelve null si el cliente cierra sin haber enviado un documento.
        /// </summary>
        private static XmlDocument LeerDocumento(NetworkStream canal)
        {
            MemoryStream recibido = new MemoryStream();
            byte[] bloque = new byte[4096];
            int leidos;
            Exception ultimoError = null;
            while ((leidos = canal.Read(bloque, 0, bloque.Length)) > 0)
            {
                recibido.Write(bloque, 0, leidos);
                string texto = new UTF8Encoding(false).GetString(recibido.ToArray()).TrimStart('\uFEFF');
                if (texto.TrimEnd().EndsWith(">"))
                {
                    try
                    {
                        XmlDocument documento = new XmlDocument();
                        documento.LoadXml(texto);
                        return documento;
                    }
                    catch (XmlException ex)
                    {
                        ultimoError = ex;
                    }
                }
            }
            if (recibido.Length > 0)
            {
                throw new InvalidDataException("Petición XML incompleta o mal formada: " + (ultimoError != null ? ultimoError.Message : string.Empty));
            }
            return null;
        }
        #endregion
    }
}
