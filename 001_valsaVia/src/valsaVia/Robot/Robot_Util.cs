/*
 * Reads the dispenser configuration from the registry into an instance and writes trace lines for
 * dispenser work to a daily file. Under Terminal Server the user name is appended to the key path,
 * so each user has a separate key. Lookups try HKEY_LOCAL_MACHINE and then HKEY_CURRENT_USER, each
 * only when the application's own key exists in that hive. Boolean settings are true only for the
 * stored value "S".
 */
using System;
using System.Text;
using Microsoft.Win32;

namespace valsaVia.Robot
{
    public class Robot_Util
    {
        #region Registro Robot

        /// <summary>
        /// Base path of the dispenser key. GetRobotKeyPath appends the optional sub-key and, under
        /// Terminal Server, the user name.
        /// </summary>
        internal const string CLAVE_REGISTRO_ROBOT = @"SOFTWARE\Minetra\Dispensadores";
        internal const string CLAVE_REGISTRO_ROBOT_64 = @"SOFTWARE\Wow6432Node\Minetra\Dispensadores";

        /// <summary>
        /// Value names read from the dispenser key by GetRegistryRobot; GetInstalado also reads
        /// Enabled.
        /// </summary>
        private const string SUBCLAVE_FABRICANTE = "Fabricante";
        private const string SUBCLAVE_MODELO = "Modelo";
        private const string SUBCLAVE_ENABLED = "Enabled";
        private const string SUBCLAVE_SPOOL = "Spool";
        private const string SUBCLAVE_CONTROL_STOCK = "ControlStock";
        private const string SUBCLAVE_CONTROL_DLL = "ControlDll";
        private const string SUBCLAVE_CONTROL_LOTES = "Lotes";
        private const string SUBCLAVE_MASTER_RECEPCION = "MasterRecepcion";

        internal const string PREGUNTA_DISPENSACION = "Pulse <Sí> desea dispensación a través del robot dispensador.\n\nPulse <No> para dispensación manual.";
        internal const string PREGUNTA_DISPENSACION_TITULO = "Confirmación";

        //Clase para el uso de dispensador
        private string vFabricante;
        public string Fabricante
        {
            get { return vFabricante; }
            set { vFabricante = value; }
        }

        private string vModelo;
        public string Modelo
        {
            get { return vModelo; }
            set { vModelo = value; }
        }

        private bool vEnabled;
        public bool Enabled
        {
            get { return vEnabled; }
            set { vEnabled = value; }
        }

        private bool vSpool;
        public bool Spool
        {
            get { return vSpool; }
            set { vSpool = value; }
        }

        private bool vControlStock;
        public bool ControlStock
        {
            get { return vControlStock; }
            set { vControlStock = value; }
        }

        private string vControlDll;
        public string ControlDll
        {
            get { return vControlDll; }
            set { vControlDll = value; }
        }

        private bool vControlLotes;
        public bool ControlLotes
        {
            get { return vControlLotes; }
            set { vControlLotes = value; }
        }

        private bool vMasterRecepcion;
        public bool MasterRecepcion
        {
            get { return vMasterRecepcion; }
            set { vMasterRecepcion = value; }
        }

        /// <summary>
        /// GetRegistryRobot fills this from the current session, not from the registry.
        /// </summary>
        private bool vTS;
        public bool TS
        {
            get { return vTS; }
            set { vTS = value; }
        }

        [Obsolete("Usar GetInstalado(bool? isConfiguratedTerminalServer) en su lugar")]
        public static bool GetInstalado()
        {
            return GetInstalado(null);
        }

        /// <summary>
        /// A null argument means the running session is asked. Returns true only when the Enabled
        /// value reads exactly "S". A missing key, a missing value, any other text or any exception
        /// gives false.
        /// </summary>
        public static bool GetInstalado(bool? isConfiguratedTerminalServer)
        {
            bool vInstalacionRobot = false;
            try
            {
                if (isConfiguratedTerminalServer == null)
                    isConfiguratedTerminalServer = System.Windows.Forms.SystemInformation.TerminalServerSession;
                // The key is opened read-only and disposed when the check ends.
                using (RegistryKey rkDispensadoresNode = GetDispensadoresRegistryKeyNode(isConfiguratedTerminalServer.Value, null))
                {
                    if (rkDispensadoresNode != null)
                        vInstalacionRobot = rkDispensadoresNode.GetValue(SUBCLAVE_ENABLED, string.Empty).ToString() == "S";
                }
            }
            catch (System.Exception)
            {
            }

            return vInstalacionRobot;
        }

        /// <summary>
        /// The caller owns the returned key and must dispose it. Returns null when neither hive
        /// holds the key; LocalMachine wins when both do.
        /// </summary>
        public static RegistryKey GetDispensadoresRegistryKeyNode(bool isConfiguratedTerminalServer, string subKey)
        {
            try
            {
                string keyPath = GetRobotKeyPath(isConfiguratedTerminalServer, subKey);
                // A hive is tried only if the application's own key exists there, so a dispenser
                // key in a hive without it is ignored.
                if (IsConfigurationInHKeyLocalMachine())
                {
                    RegistryKey rkBaseNode = Registry.LocalMachine.OpenSubKey(keyPath, false);
                    if (rkBaseNode != null)
                        return rkBaseNode;
                }
                if (IsConfigurationInHKeyCurrentUser())
                {
                    RegistryKey rkBaseNode = Registry.CurrentUser.OpenSubKey(keyPath, false);
                    if (rkBaseNode != null)
                        return rkBaseNode;
                }
            }
            catch (System.Exception) { }
            return null;
        }

        /// <summary>
        /// subKey is concatenated without a separator, so a child key needs its own leading
        /// backslash. Example under Terminal Server for user "user1": null or "" gives the base
        /// path plus "_user1", and "\X" gives the base path plus "\X_user1". Outside Terminal
        /// Server, null and "" both give the base path.
        /// </summary>
        public static string GetRobotKeyPath(bool isConfiguratedTerminalServer, string subKey)
        {
            string innerKey = CLAVE_REGISTRO_ROBOT;
            if (isConfiguratedTerminalServer)
            {
                if (subKey == null)
                    return string.Format("{0}_{1}", innerKey, System.Environment.UserName);
                else
                    return string.Format("{0}{1}_{2}", innerKey, subKey, System.Environment.UserName);
            }
            else return string.Format("{0}{1}", innerKey, (subKey == null ? string.Empty : subKey));
        }

        internal const string CLAVE_REGISTRO_FARMATIC = @"SOFTWARE\Minetra\Farmatic\1.0";

        /// <summary>
        /// Checks only that the application key exists in the user hive. The key is opened
        /// read-only and released at once, and any error counts as absent.
        /// </summary>
        public static bool IsConfigurationInHKeyCurrentUser()
        {
            try
            {
                using (RegistryKey rkeFarmatic = Registry.CurrentUser.OpenSubKey(CLAVE_REGISTRO_FARMATIC, false))
                    return (rkeFarmatic != null);
            }
            catch (System.Exception) { }
            return false;
        }
        public static bool IsConfigurationInHKeyLocalMachine()
        {
            try
            {
                using (RegistryKey rkeFarmatic = Registry.LocalMachine.OpenSubKey(CLAVE_REGISTRO_FARMATIC, false))
                    return (rkeFarmatic != null);
            }
            catch (System.Exception) { }
            return false;
        }
        /// <summary>
        /// Fills the given instance in place. If no key is found, or a read fails partway, the
        /// remaining properties keep their earlier values. Passing "" gives the same path as null
        /// in both modes.
        /// </summary>
        internal static void GetRegistryRobot(bool isConfiguratedTerminalServer, ref Robot_Util rVaribles)
        {
            try
            {
                using (RegistryKey rkDispensadoresNode = GetDispensadoresRegistryKeyNode(isConfiguratedTerminalServer, ""))
                {
                    if (rkDispensadoresNode != null)
                    {
                        // Cargamos los datos del registro.
                        rVaribles.Fabricante = rkDispensadoresNode.GetValue(SUBCLAVE_FABRICANTE, string.Empty).ToString();
                        rVaribles.Modelo = rkDispensadoresNode.GetValue(SUBCLAVE_MODELO, string.Empty).ToString();
                        // GetValue defaults to an empty string, so a missing value reads as "" and
                        // the flag becomes false.
                        rVaribles.Enabled = rkDispensadoresNode.GetValue(SUBCLAVE_ENABLED, string.Empty).ToString() == "S";
                        rVaribles.Spool = rkDispensadoresNode.GetValue(SUBCLAVE_SPOOL, string.Empty).ToString() == "S";
                        rVaribles.ControlStock = rkDispensadoresNode.GetValue(SUBCLAVE_CONTROL_STOCK, string.Empty).ToString() == "S";
                        rVaribles.ControlDll = rkDispensadoresNode.GetValue(SUBCLAVE_CONTROL_DLL, string.Empty).ToString();
                        rVaribles.ControlLotes = rkDispensadoresNode.GetValue(SUBCLAVE_CONTROL_LOTES, string.Empty).ToString() == "S";
                        rVaribles.MasterRecepcion = rkDispensadoresNode.GetValue(SUBCLAVE_MASTER_RECEPCION, string.Empty).ToString() == "S";
                        rVaribles.TS = System.Windows.Forms.SystemInformation.TerminalServerSession;
                    }
                }
            }
            catch (System.Exception) { }
        }
        #endregion

        #region Log
        /// <summary>
        /// Reads a boolean option from the database through the last login's connection string.
        /// Trace lines are written only when that option is missing or false. Each call makes up to
        /// three appends: the message line, an optional detail line for the sale line, and a blank
        /// line.
        /// </summary>
        internal static void SetLogRobot(string Aid, string AMsg, Robot_Estado LineaVenta, string baseDir)
        {
            string xLog;
            int LenLog;
            bool logFarmaticRobotActivado = false;
            string sqlConnectionString = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            object result = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam(@"Opciones Avanzadas", @"LogFarmaticRobot", sqlConnectionString);
            if (result != null)
                logFarmaticRobotActivado = System.Convert.ToBoolean(result);
            if (!logFarmaticRobotActivado)
            {
                try
                {
                    // Si es vacía, es muy probablemente de eRecetaElectrónica
                    if (string.IsNullOrEmpty(Aid))
                        Aid = "eReceta";

                    // The prefix holds the time to milliseconds, the id and separators, and LenLog
                    // keeps its length. Example: an id of three characters gives 12 + 2 + 3 + 2 =
                    // 19.
                    xLog = System.DateTime.Now.ToString(@"HH:mm:ss.fff") + @", " + Aid + @", ";
                    LenLog = xLog.Length;
                    xLog = xLog + AMsg + "\r\n";
                    WriteLogFarmatic(@"FarmaticRobot_", xLog, baseDir);
                    xLog = "";
                    if (LineaVenta != null)
                    {
                        // xLog is emptied beforehand, so the bracketed details follow whatever
                        // WhiteSpacesAtRight builds from an empty string and the prefix length
                        // LenLog.
                        xLog = eRGenFunctions.CVarias.WhiteSpacesAtRight(xLog, LenLog);
                        xLog = xLog + @"[Indice: " + LineaVenta.Index + "]";
                        xLog = xLog + @"[Código: " + LineaVenta.CodigoDispensado + "]";
                        xLog = xLog + @"[Cantidad: " + LineaVenta.UnidadesDispensado.ToString() + "]";
                        xLog = xLog + @"[Solicitadas: " + LineaVenta.Solicitadas.ToString() + "]";
                        xLog = xLog + @"[Servidas: " + LineaVenta.Servidas.ToString() + "]\r\n";
                        WriteLogFarmatic(@"FarmaticRobot_", xLog, baseDir);
                    }
                    WriteLogFarmatic(@"FarmaticRobot_", "\r\n", baseDir);
                }
                catch { }
            }
        }

        /// <summary>
        /// Writes to the default folder under the machine-wide application data folder.
        /// </summary>
        private static void WriteLogFarmatic(string aPrefijoFichero, string AMsg)
        {
            WriteLogFarmatic(aPrefijoFichero, AMsg, null);
        }

        /// <summary>
        /// Exceptions here go to the caller, and SetLogRobot's catch drops them.
        /// </summary>
        private static void WriteLogFarmatic(string aPrefijoFichero, string AMsg, string baseDir)
        {
            string fileDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + @"\Farmatic";
            // A null or empty baseDir selects the default folder; whichever folder is chosen is
            // created if missing.
            string directorioLog = (string.IsNullOrEmpty(baseDir) ? fileDirectory : baseDir);
            if (!System.IO.Directory.Exists(directorioLog))
                System.IO.Directory.CreateDirectory(directorioLog);
            // The file name is the prefix plus ddMMyyyy plus .log, a different date order from
            // LogStatic's yyyyMMdd names. Text is appended as UTF-16 (Encoding.Unicode).
            string xFileSource = directorioLog + @"\" + aPrefijoFichero + System.DateTime.Now.ToString(@"ddMMyyyy") + @".log";
            System.IO.File.AppendAllText(xFileSource, AMsg, System.Text.Encoding.Unicode);
        }
        #endregion
    }
}
