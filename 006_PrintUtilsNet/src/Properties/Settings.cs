namespace PrintUtilsNet.Properties
{
    /// <summary>
    /// Configuración del componente de impresión. Los valores por defecto pueden cambiarse en la
    /// sección applicationSettings del archivo de configuración del programa.
    /// </summary>
    [global::System.Configuration.SettingsProvider(typeof(global::System.Configuration.LocalFileSettingsProvider))]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Milisegundos que se espera al programa asociado cuando la operación pide CustomClose.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10000")]
        public int PrintingWaitTime
        {
            get { return ((int)(this["PrintingWaitTime"])); }
        }

        /// <summary>
        /// Verbo cuya orden nombra el programa asociado a una extensión.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("open")]
        public string OpenProcessVerb
        {
            get { return ((string)(this["OpenProcessVerb"])); }
        }

        /// <summary>
        /// Extensión con la que termina el programa en la orden del verbo.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSetting()]
        [global::System.Configuration.DefaultSettingValue(".exe")]
        public string BaseProgramExtension
        {
            get { return ((string)(this["BaseProgramExtension"])); }
        }
    }
}
