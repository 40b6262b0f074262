namespace valsaVia.Properties {
    
    
    /// <summary>
    ///   Configuración del programa (Settings.settings). Se puede cambiar en la sección
    ///   applicationSettings/valsaVia.Properties.Settings del fichero .config del programa anfitrión.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.0.0.0")]
    public sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        ///   Servidor SMTP por el que se envían a soporte los registros y los informes de error.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("smtp.gmail.com")]
        public string ServidorSmtp {
            get {
                return ((string)(this["ServidorSmtp"]));
            }
        }
        
        /// <summary>
        ///   Puerto del servidor SMTP.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("587")]
        public int PuertoSmtp {
            get {
                return ((int)(this["PuertoSmtp"]));
            }
        }
        
        /// <summary>
        ///   Si es True, la conexión SMTP se cifra (STARTTLS).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool SmtpSsl {
            get {
                return ((bool)(this["SmtpSsl"]));
            }
        }
        
        /// <summary>
        ///   Clave de la cuenta SMTP con que se envían los registros (LoggerBase). Vacía por defecto: se pone en
        ///   el fichero .config del programa anfitrión.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ClaveSmtpRegistros {
            get {
                return ((string)(this["ClaveSmtpRegistros"]));
            }
        }
        
        /// <summary>
        ///   Clave de la cuenta SMTP con que se envían los informes de error (InformeError). Vacía por defecto: se
        ///   pone en el fichero .config del programa anfitrión.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ClaveSmtpInformes {
            get {
                return ((string)(this["ClaveSmtpInformes"]));
            }
        }
        
        /// <summary>
        ///   Secreto del que se deriva la clave AES con que se cifran los registros guardados.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("RW4LQuN/huf5htHZ5vR2NkTZjzFbwmJ3Fm7w9GURucA=")]
        public string ClaveCifradoLogs {
            get {
                return ((string)(this["ClaveCifradoLogs"]));
            }
        }
    }
}
