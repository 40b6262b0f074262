// Sustituto del servidor SMTP exterior que nombran LoggerBase.Send e InformeError.Send: un
// servidor SMTP mínimo en 127.0.0.1 que acepta cualquier remitente, destinatario y credencial
// (AUTH LOGIN/PLAIN) y guarda cada mensaje recibido tal cual, como fichero .eml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SmtpSink
{
    /// <summary>
    /// Mensaje recibido: sobre y datos en bruto.
    /// </summary>
    public class MensajeRecibido
    {
        public string Remitente;
        public List<string> Destinatarios = new List<string>();
        public string Datos;
    }

    /// <summary>
    /// Servidor SMTP de recogida.
    /// </summary>
    public class ServidorSmtp : IDisposable
    {
        private readonly TcpListener _escucha;
        private readonly string _carpeta;
        private readonly List<MensajeRecibido> _mensajes = new List<MensajeRecibido>();
        private volatile bool _parado;

        /// <summary>
        /// Escucha en 127.0.0.1 y el puerto indicado (0: uno libre). Con carpeta, guarda cada mensaje en ella.
        /// </summary>
        public ServidorSmtp(int puerto, string carpeta)
        {
            _carpeta = carpeta;
            _escucha = new TcpListener(IPAddress.Loopback, puerto);
            _escucha.Start();
            new Thread(Aceptar) { IsBackground = true }.Start();
        }

        public int Puerto { get { return ((IPEndPoint)_escucha.LocalEndpoint).Port; } }

        /// <summary>
        /// Copia de los mensajes recibidos hasta ahora.
        /// </summary>
        public List<MensajeRecibido> Mensajes
        {
            get { lock (_mensajes) return new List<MensajeRecibido>(_mensajes); }
        }

        public void Dispose()
        {
            _parado = true;
            _escucha.Stop();
        }

        private void Aceptar()
        {
            while (!_parado)
            {
                TcpClient cliente;
                try { cliente = _escucha.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// Diálogo SMTP de una conexión.
        /// </summary>
        private void Atender(TcpClient cliente)
        {
            using (cliente)
            using (NetworkStream red = cliente.GetStream())
            {
                StreamReader lector = new StreamReader(red, Encoding.ASCII);
                StreamWriter escritor = new StreamWriter(red, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                MensajeRecibido mensaje = new MensajeRecibido();
                escritor.WriteLine("220 localhost SmtpSink");
                string linea;
                try
                {
                    while ((linea = lector.ReadLine()) != null)
                    {
                        string orden = linea.Length >= 4 ? linea.Substring(0, 4).ToUpperInvariant() : linea.ToUpperInvariant();
                        if (orden == "EHLO")
                        {
                            escritor.WriteLine("250-localhost");
                            escritor.WriteLine("250-AUTH LOGIN PLAIN");
                            escritor.WriteLine("250 8BITMIME");
                        }
                        else if (orden == "HELO") escritor.WriteLine("250 localhost");
                        else if (orden == "AUTH")
                        {
                            // Se acepta cualquier credencial; con LOGIN se piden usuario y clave.
                            if (linea.ToUpperInvariant().StartsWith("AUTH LOGIN"))
                            {
                                if (linea.Trim().Length <= "AUTH LOGIN".Length) { escritor.WriteLine("334 VXNlcm5hbWU6"); lector.ReadLine(); }
                                escritor.WriteLine("334 UGFzc3dvcmQ6");
                                lector.ReadLine();
                            }
                            // An AUTH PLAIN sent without its credentials on the same line gets 235
                            // at once. RFC 4954 has the server first send an empty 334 challenge
                            // and read the credentials on the next line.
                            escritor.WriteLine("235 2.7.0 Authentication successful");
                        }
                        else if (orden == "MAIL") { mensaje = new MensajeRecibido { Remitente = Direccion(linea) }; escritor.WriteLine("250 OK"); }
                        else if (orden == "RCPT") { mensaje.Destinatarios.Add(Direccion(linea)); escritor.WriteLine("250 OK"); }
                        else if (orden == "DATA")
                        {
                            escritor.WriteLine("354 End data with <CR><LF>.<CR><LF>");
                            StringBuilder datos = new StringBuilder();
                            while ((linea = lector.ReadLine()) != null && linea != ".")
                                datos.Append(linea.StartsWith("..") ? linea.Substring(1) : linea).Append("\r\n");
                            mensaje.Datos = datos.ToString();
                            Guardar(mensaje);
                            escritor.WriteLine("250 OK");
                        }
                        else if (orden == "QUIT") { escritor.WriteLine("221 Bye"); return; }
                        else if (orden == "RSET" || orden == "NOOP") escritor.WriteLine("250 OK");
                        else escritor.WriteLine("502 Command not implemented");
                    }
                }
                catch (IOException) { }
            }
        }

        private static string Direccion(string linea)
        {
            int i = linea.IndexOf('<'), f = linea.IndexOf('>');
            return i >= 0 && f > i ? linea.Substring(i + 1, f - i - 1) : linea.Substring(linea.IndexOf(':') + 1).Trim();
        }

        private void Guardar(MensajeRecibido mensaje)
        {
            lock (_mensajes) _mensajes.Add(mensaje);
            if (!string.IsNullOrEmpty(_carpeta))
            {
                Directory.CreateDirectory(_carpeta);
                File.WriteAllText(Path.Combine(_carpeta, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".eml"), mensaje.Datos);
            }
        }
    }

    public static class Programa
    {
        /// <summary>
        /// SmtpSink.exe [puerto] [carpeta]: escucha hasta que se mata el proceso.
        /// </summary>
        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 2525;
            string carpeta = args.Length > 1 ? args[1] : "correo";
            using (ServidorSmtp servidor = new ServidorSmtp(puerto, carpeta))
            {
                Console.WriteLine("SmtpSink escuchando en 127.0.0.1:" + servidor.Puerto + ", mensajes en " + Path.GetFullPath(carpeta));
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
