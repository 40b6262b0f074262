// Ejemplo del programa anfitrión (la aplicación de gestión de la farmacia que carga el complemento de receta
// electrónica): hace la parte del anfitrión y nada más. Guarda en el registro su último inicio de sesión, su versión y
// el robot de dispensación activo (el del sustituto de SQL Server), donde los lee el complemento; llama a eReceta_Gallania.FormDispensacion con una copia de config.xml; mantiene el
// bucle de mensajes hasta que se cierra la ventana y salen sus impresiones pendientes, y escribe en la salida el XML
// que el complemento deja en la copia.
// Uso: Host.exe [config.xml] [--version X.Y.Z] [--basededatos "cadena de conexión"]
//   --version     versión del anfitrión; hasta 8.2.5051 la ventana se abre en el hilo del anfitrión, después en uno propio.
//   --basededatos sustituye la cadena de conexión de la configuración (p. ej. otro puerto del sustituto de SQL Server).
using System;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using qualeRex;

namespace Host
{
    /// <summary>
    /// Programa anfitrión de ejemplo.
    /// </summary>
    public static class Programa
    {
        #region Constantes
        private const string CLAVE_PROGRAMA = @"Software\Minetra\Farmatic";
        private const string CLAVE_ULTIMO_INICIO = @"Software\Minetra\Farmatic\Settings\LastLogin";
        private const string CLAVE_ROBOT = @"SOFTWARE\Minetra\Dispensadores";
        private const string CLAVE_CONFIGURACION = @"SOFTWARE\Minetra\Farmatic\1.0";
        private const string VERSION_POR_DEFECTO = "8.3.1020";
        private static readonly Version ULTIMA_VERSION_MISMO_HILO = new Version(8, 2, 5051);
        private const int SEGUNDOS_APERTURA = 120;
        private const int SEGUNDOS_IMPRESION = 60;
        #endregion

        #region Métodos
        [STAThread]
        public static int Main(string[] args)
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            string rutaConfig = Path.Combine(carpeta, "config.xml");
            Version version = new Version(VERSION_POR_DEFECTO);
            string baseDatos = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--version" && i + 1 < args.Length)
                {
                    version = new Version(args[++i]);
                }
                else if (args[i] == "--basededatos" && i + 1 < args.Length)
                {
                    baseDatos = args[++i];
                }
                else
                {
                    rutaConfig = Path.GetFullPath(args[i]);
                }
            }

            // El complemento lee la versión de qualeRex.dll y busca eRGallania.off en la carpeta de trabajo.
            Directory.SetCurrentDirectory(carpeta);

            // El complemento sobrescribe el XML con las ventas: recibe una copia de trabajo de la configuración.
            XmlDocument config = new XmlDocument();
            config.Load(rutaConfig);
            XmlElement nodoBaseDatos = (XmlElement)config.GetElementsByTagName("basededatos")[0];
            if (baseDatos != null)
            {
                nodoBaseDatos.SetAttribute("valor", baseDatos);
            }
            string rutaTrabajo = Path.Combine(Path.GetTempPath(), "eReceta_" + Process.GetCurrentProcess().Id + ".xml");
            config.Save(rutaTrabajo);

            GuardarUltimoInicio(nodoBaseDatos.GetAttribute("valor"));
            GuardarVersion(version);
            GuardarRobot();

            DateTime escrito = File.GetLastWriteTimeUtc(rutaTrabajo);
            eReceta_Gallania receta = new eReceta_Gallania();
            receta.FormDispensacion(rutaTrabajo);
            bool abierta = version <= ULTIMA_VERSION_MISMO_HILO ? EsperarEnEsteHilo(rutaTrabajo, escrito) : EsperarOtroHilo(receta, rutaTrabajo, escrito);
            DejarSalirImpresiones();

            // Si la ventana no llega a abrirse, el complemento borra el XML que recibió.
            if (!File.Exists(rutaTrabajo))
            {
                Console.Error.WriteLine("El complemento no ha devuelto el XML de ventas.");
                Environment.Exit(1);
            }
            XmlDocument devuelto = new XmlDocument();
            devuelto.Load(rutaTrabajo);
            using (XmlWriter escritor = XmlWriter.Create(Console.Out, new XmlWriterSettings { Indent = true }))
            {
                devuelto.Save(escritor);
            }
            Console.WriteLine();
            File.Delete(rutaTrabajo);
            // Los hilos que deja el complemento (impresión, robot) no deben retener al anfitrión.
            Environment.Exit(abierta ? 0 : 1);
            return 0;
        }

        /// <summary>
        /// Guarda el último inicio de sesión del anfitrión (servidor, base de datos, usuario y clave), tomado de la
        /// cadena de conexión de la configuración.
        /// </summary>
        private static void GuardarUltimoInicio(string cadenaConexion)
        {
            DbConnectionStringBuilder cadena = new DbConnectionStringBuilder { ConnectionString = cadenaConexion };
            string servidor = Valor(cadena, "Data Source", "Server", "Address");
            if (servidor.StartsWith("tcp:", StringComparison.OrdinalIgnoreCase))
            {
                servidor = servidor.Substring(4);
            }
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(CLAVE_ULTIMO_INICIO))
            {
                clave.SetValue("ServerName", servidor);
                clave.SetValue("DataBaseName", Valor(cadena, "Initial Catalog", "Database"));
                clave.SetValue("UserName", Valor(cadena, "User ID", "UID", "User"));
                clave.SetValue("PassWord", Valor(cadena, "Password", "Pwd"));
            }
        }

        /// <summary>
        /// Guarda la versión del anfitrión como la lee el complemento: "Mayor.Menor" y el número de compilación aparte.
        /// </summary>
        private static void GuardarVersion(Version version)
        {
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(CLAVE_PROGRAMA))
            {
                clave.SetValue("Version", version.Major + "." + version.Minor);
                clave.SetValue("Build", Math.Max(0, version.Build).ToString());
            }
        }

        /// <summary>
        /// Deja activo el robot de dispensación, con su cola de pedidos en la base de datos; su configuración se lee del
        /// registro del usuario cuando existe la clave de configuración del anfitrión.
        /// </summary>
        private static void GuardarRobot()
        {
            Registry.CurrentUser.CreateSubKey(CLAVE_CONFIGURACION).Dispose();
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(CLAVE_ROBOT))
            {
                clave.SetValue("Enabled", "S");
                clave.SetValue("Spool", "S");
                clave.SetValue("ControlDll", "RowaCtrl.dll");
            }
        }

        private static string Valor(DbConnectionStringBuilder cadena, params string[] claves)
        {
            object valor;
            foreach (string clave in claves)
            {
                if (cadena.TryGetValue(clave, out valor))
                {
                    return Convert.ToString(valor);
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Versiones antiguas: la ventana se ha mostrado (Show) en este hilo, que le da el bucle de mensajes hasta que
        /// se cierra. Si ya se ha cerrado dentro de Show (un diálogo modal de la carga bombea los mensajes, y en él se
        /// puede cancelar la identificación), basta con que haya escrito el XML.
        /// </summary>
        private static bool EsperarEnEsteHilo(string rutaTrabajo, DateTime escrito)
        {
            Form ventana = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().FullName == "qualeRex.Frm_Principal");
            if (ventana == null)
            {
                if (File.Exists(rutaTrabajo) && File.GetLastWriteTimeUtc(rutaTrabajo) != escrito)
                {
                    return true;
                }
                Console.Error.WriteLine("La ventana de receta electrónica no se ha abierto.");
                return false;
            }
            Application.Run(ventana);
            return true;
        }

        /// <summary>
        /// Versiones nuevas: la ventana corre en su propio hilo; se espera a que se abra y después a que se cierre,
        /// atendiendo los mensajes de este hilo. Si se cierra antes de verla abierta (p. ej. al cancelar la
        /// identificación), basta con que haya escrito el XML.
        /// </summary>
        private static bool EsperarOtroHilo(eReceta_Gallania receta, string rutaTrabajo, DateTime escrito)
        {
            bool vista = false;
            Stopwatch reloj = Stopwatch.StartNew();
            while (true)
            {
                if (receta.VentanaDispensacionAbierta())
                {
                    vista = true;
                }
                else if (vista || File.GetLastWriteTimeUtc(rutaTrabajo) != escrito)
                {
                    return true;
                }
                else if (reloj.Elapsed.TotalSeconds > SEGUNDOS_APERTURA)
                {
                    Console.Error.WriteLine("La ventana de receta electrónica no se ha abierto.");
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Cerrada la ventana, el anfitrión sigue atendiendo los mensajes de este hilo hasta que salen las impresiones
        /// pendientes del complemento: su cola la vacía un temporizador creado aquí con el contexto de la sesión y cada
        /// trabajo se imprime en el grupo de subprocesos. Termina tras un segundo seguido sin trabajo en el grupo, o a los
        /// SEGUNDOS_IMPRESION.
        /// </summary>
        private static void DejarSalirImpresiones()
        {
            Stopwatch reloj = Stopwatch.StartNew();
            Stopwatch libre = Stopwatch.StartNew();
            while (libre.ElapsedMilliseconds < 1000 && reloj.Elapsed.TotalSeconds < SEGUNDOS_IMPRESION)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                int libres, maximo, puertos;
                ThreadPool.GetAvailableThreads(out libres, out puertos);
                ThreadPool.GetMaxThreads(out maximo, out puertos);
                if (libres < maximo)
                {
                    libre.Restart();
                }
            }
        }
        #endregion
    }
}
