/*
 * Loads one dispensing robot's settings from the Windows registry into properties that other code
 * can read or overwrite. The constructor picks the registry subkey from the robot name, with
 * "\ROWA" as the fallback, and then calls ROBOT_CargarGlobal. ROBOT_CargarGlobal reads each value
 * through ROBOT_GetRegistryRobot and applies a default when a value is missing or unreadable.
 * ROBOT_GetRegistryRobot turns every read failure into an empty string, so a broken registry gives
 * the defaults instead of an exception. ROBOT_CargarGlobal is public and can be called again to
 * reload.
 */
using eRGenFunctions;
using Microsoft.Win32;

namespace valsaVia.Robot {
    class Robot_Global {
        /* Este código identifica el artículo de Top Speed,
         * lo que nos permite añadir automáticamente el artículo que da a todos los pedidos,
         * si tal funcionalidad está activada en la variable de entorno CONFIGURACIÓN ROBOT para TOP SPEED. */
        const string TOPSPEED_CODIGO = "9999999"; 

        #region CONSTANTES IDENTIFICACION DE CONFIGURACIÓN
        internal const string IDENTORNO_PARAM = "CONF_RE_ROBOT";

        internal const int IR_OMISION = 0;
        internal const int IR_MANUAL = 1;
        internal const int IR_ROWA = 2;
        internal const int IR_PREGUNTAR = 3;
        internal const int IR_PREGUNTARSS = 4;

        internal const int CD_OK = 0;
        internal const int CD_ERROR = -2;

        internal enum Enum_Nombre_Robot_Diferencias {
            Apostore,
            Apoteka,
            GollMann,
            MediTech,
            Movetec,
            ROWA,
            PharmaTrack,
            WESTFALIA
        };
        #endregion


        #region PARAMETROS GLOBALES DEL ROBOT
        /// <summary>
        /// Set in ROBOT_CargarGlobal to true unless the stored text is exactly "N", so a missing
        /// value counts as enabled.
        /// </summary>
        bool _globalRobotEntCli;
        public bool GlobalRobotEntCli {
            get {
                return _globalRobotEntCli;
            }

            set {
                _globalRobotEntCli = value;
            }
        }
        /// <summary>
        /// Loaded from "IdClient"; falls back to 1 when the value is empty or not an integer.
        /// </summary>
        int _globalRobotIdCliente;
        public int GlobalRobotIdCliente {
            get {
                return _globalRobotIdCliente;
            }

            set {
                _globalRobotIdCliente = value;
            }
        }
        /// <summary>
        /// Falls back to 1 when the "DVL" value is empty or does not parse as an integer.
        /// </summary>
        int _globalRobotDVL;
        public int GlobalRobotDVL
        {
            get {
                return _globalRobotDVL;
            }

            set {
                _globalRobotDVL = value;
            }
        }
        /// <summary>
        /// Falls back to 3 when "Prioridad" is empty or does not parse.
        /// </summary>
        int _globalRobotPrioridad;
        public int GlobalRobotPrioridad
        {
            get {
                return _globalRobotPrioridad;
            }

            set {
                _globalRobotPrioridad = value;
            }
        }
        string _globalHost;
        public string GlobalHost
        {
            get {
                return _globalHost;
            }

            set {
                _globalHost = value;
            }
        }
        /// <summary>
        /// Falls back to "COM1" when the registry has no value.
        /// </summary>
        string _globalPuertoCom;
        public string GlobalPuertoCom
        {
            get {
                return _globalPuertoCom;
            }

            set {
                _globalPuertoCom = value;
            }
        }
        /// <summary>
        /// Read from the base dispenser node, not from the robot's subkey.
        /// </summary>
        bool _globalLogDialog;
        public bool GlobalLogDialog {
            get {
                return _globalLogDialog;
            }

            set {
                _globalLogDialog = value;
            }
        }
        /// <summary>
        /// True only for the exact text "S"; any other value, including "s", gives false.
        /// </summary>
        bool _globalFranjaHoraria;
        public bool GlobalFranjaHoraria
        {
            get {
                return _globalFranjaHoraria;
            }

            set {
                _globalFranjaHoraria = value;
            }
        }
        /// <summary>
        /// Null until a "HoraDesde" value parses as a DateTime; only the parsed value is stored,
        /// not the raw text.
        /// </summary>
        System.DateTime? _globalHoraDesde;
        public System.DateTime? GlobalHoraDesde
        {
            get {
                return _globalHoraDesde;
            }

            set {
                _globalHoraDesde = value;
            }
        }
        System.DateTime? _globalHoraHasta;
        public System.DateTime? GlobalHoraHasta
        {
            get {
                return _globalHoraHasta;
            }

            set {
                _globalHoraHasta = value;
            }
        }
        bool _globalTopSpeed;
        public bool GlobalTopSpeed
        {
            get {
                return _globalTopSpeed;
            }

            set {
                _globalTopSpeed = value;
            }
        }
        /// <summary>
        /// After loading, never longer than 7 characters; empty values are replaced by
        /// TOPSPEED_CODIGO.
        /// </summary>
        string _globalTopSpeedCodigo;
        public string GlobalTopSpeedCodigo
        {
            get {
                return _globalTopSpeedCodigo;
            }

            set
            {
                _globalTopSpeedCodigo = value;
            }
        }
        /// <summary>
        /// Ends up 0 after loading when the value is missing, unparseable or negative.
        /// </summary>
        int _globalTopSpeedTimeOut;
        public int GlobalTopSpeedTimeOut
        {
            get {
                return _globalTopSpeedTimeOut;
            }

            set
            {
                _globalTopSpeedTimeOut = value;
            }
        }
        string _globalNameRobot;
        public string GlobalNameRobot
        {
            get {
                return _globalNameRobot;
            }

            set {
                _globalNameRobot = value;
            }
        }
        bool _globalNewMensajeA;
        public bool GlobalNewMensajeA
        {
            get {
                return _globalNewMensajeA;
            }

            set {
                _globalNewMensajeA = value;
            }
        }

        #endregion

        #region LECTURA DE GLOBALES

        /// <summary>
        /// Registry subkey under the dispenser node; it stays "\ROWA" unless the constructor
        /// receives a non-empty name.
        /// </summary>
        private string KEY_ROBOT = @"\ROWA";
        /// <param name="pKeyRobot">Nombre del Robot que se usará para acceder al registro. Si es null ó vacío accede a los datos como ROWA
        /// Por ejem. Cuando sea PharmaTrack lo pasaremos al crear esta clase.
        /// </param>
        internal Robot_Global(bool isRobotConfiguredForTerminalServer, string pKeyRobot) {
            // For example, "PharmaTrack" gives "\PharmaTrack". A null or empty name keeps "\ROWA",
            // but _globalNameRobot still stores that null or empty name.
            if (!string.IsNullOrEmpty(pKeyRobot))
                KEY_ROBOT = @"\" + pKeyRobot;

            _globalNameRobot = pKeyRobot;
            // Loading runs inside the constructor, so every property is filled before the instance
            // is returned.
            ROBOT_CargarGlobal(isRobotConfiguredForTerminalServer);
        }

        internal const string CONST_ID_VENDE = "[IdVende=";

        public void ROBOT_CargarGlobal(bool isRobotConfiguredForTerminalServer) {
            string sCadena;

            string sFranjaHorariaDesde = null;
            string sFranjaHorariaHasta = null;

            _globalRobotEntCli = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "EntCli") != "N";
            _globalHost = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "Host");
            // The empty key makes ROBOT_GetRegistryRobot look in the base node, so LogDialog is
            // shared by all robots.
            _globalLogDialog = (ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, "", "LogDialog") != "N");
            _globalPuertoCom = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "PuertoCom");
            if (string.IsNullOrEmpty(_globalPuertoCom))
                _globalPuertoCom = "COM1";

            // int.Parse throws on text such as "abc" or on a number too large for an int; the
            // catch then applies the same default as an empty value.
            try {
                sCadena = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "Prioridad");
                if (string.IsNullOrEmpty(sCadena)) _globalRobotPrioridad = 3;
                else _globalRobotPrioridad = int.Parse(sCadena);
            } catch { _globalRobotPrioridad = 3; }

            try {
                sCadena = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "IdClient");
                if (string.IsNullOrEmpty(sCadena)) _globalRobotIdCliente = 1;
                else _globalRobotIdCliente = int.Parse(sCadena);
            } catch { _globalRobotIdCliente = 1; }

            // DVL
            try {
                sCadena = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "DVL");
                if (string.IsNullOrEmpty(sCadena)) _globalRobotDVL = 1;
                else _globalRobotDVL = int.Parse(sCadena);
            } catch { _globalRobotDVL = 1; }

            _globalFranjaHoraria = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "FranjaHoraria") == "S";
            sFranjaHorariaDesde = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "HoraDesde");
            System.DateTime dtFranjaHorariaDesde;
            // When parsing fails, the field is not assigned. On the first load it stays null; on a
            // reload it keeps the earlier value.
            if (System.DateTime.TryParse(sFranjaHorariaDesde, out dtFranjaHorariaDesde))
                _globalHoraDesde = dtFranjaHorariaDesde;

            sFranjaHorariaHasta = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "HoraHasta");
            System.DateTime dtFranjaHorariaHasta;
            if (System.DateTime.TryParse(sFranjaHorariaHasta, out dtFranjaHorariaHasta))
                _globalHoraHasta = dtFranjaHorariaHasta;

            // TopSpeed only switches on with the exact text "S".
            _globalTopSpeed = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "TopSpeed") == "S";
            _globalTopSpeedCodigo = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "TopSpeedCodigo");

            if (string.IsNullOrEmpty(_globalTopSpeedCodigo))
                _globalTopSpeedCodigo = TOPSPEED_CODIGO;

            // Codes shorter than 7 characters are passed to CVarias.AñadirCharAIzquierda with '0'
            // and 7. Longer codes are cut to their first 7 characters, so "123456789" becomes
            // "1234567".
            if (_globalTopSpeedCodigo.Length < 7)
                _globalTopSpeedCodigo = CVarias.AñadirCharAIzquierda(_globalTopSpeedCodigo, '0', 7);
            if (_globalTopSpeedCodigo.Length > 7)
                _globalTopSpeedCodigo = _globalTopSpeedCodigo.Substring(0, 7);

            // int.TryParse writes 0 when parsing fails, so a missing value gives 0; the next check
            // also raises negative values to 0.
            int.TryParse(ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "TopSpeedTimeOut"), out _globalTopSpeedTimeOut);
            if (_globalTopSpeedTimeOut < 0)
                _globalTopSpeedTimeOut = 0;

            _globalNewMensajeA = ROBOT_GetRegistryRobot(isRobotConfiguredForTerminalServer, KEY_ROBOT, "NewMensajeA") == "S";
        }

        #region REGISTRO
        /// <summary>
        /// Opens the node from Robot_Util.GetDispensadoresRegistryKeyNode and returns the named
        /// value as text, or string.Empty when the name is absent. If the node comes back null,
        /// lk.GetValue throws; that exception and any other are swallowed, so callers always get a
        /// non-null string. The using block disposes the key after each read, so every setting
        /// reopens the node.
        /// </summary>
        private string ROBOT_GetRegistryRobot(bool isRobotConfiguredForTerminalServer, string pKeyRobot, string pSubClave) {
            string sResultado = "";
            try {
                using (RegistryKey lk = Robot_Util.GetDispensadoresRegistryKeyNode(isRobotConfiguredForTerminalServer, pKeyRobot)) {
                    sResultado = lk.GetValue(pSubClave, string.Empty).ToString();
                }
            } catch { }
            return sResultado;
        }
        #endregion

        #endregion
    }
}
