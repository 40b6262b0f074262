using System;
using Microsoft.Win32;

namespace valsaVia.Configuracion
{
    /// <summary>
    /// Preferencias de la ventana principal ("1" oculta el panel de propiedades de la receta o de la
    /// dispensación), guardadas en el registro del usuario bajo Software\Minetra\Farmatic\eReceta\FrmPrincipal.
    /// </summary>
    public class CFrmPrincipal
    {
        private const string CLAVE_FRMPRINCIPAL = @"Software\Minetra\Farmatic\eReceta\FrmPrincipal";

        #region Propiedades
        public string HideProperties { get; set; } = string.Empty;
        public string HidePropertiesDisp { get; set; } = string.Empty;
        #endregion

        #region Métodos
        /// <summary>
        /// Lee las preferencias guardadas. Devuelve false si no hay ninguna o no se pueden leer.
        /// </summary>
        public bool LoadFromRegistry()
        {
            try
            {
                using (RegistryKey clave = Registry.CurrentUser.OpenSubKey(CLAVE_FRMPRINCIPAL))
                {
                    if (clave == null) return false;
                    HideProperties = Convert.ToString(clave.GetValue("HideProperties", string.Empty));
                    HidePropertiesDisp = Convert.ToString(clave.GetValue("HidePropertiesDisp", string.Empty));
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Guarda las preferencias actuales.
        /// </summary>
        public void SaveToRegistry()
        {
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(CLAVE_FRMPRINCIPAL))
            {
                clave.SetValue("HideProperties", HideProperties ?? string.Empty);
                clave.SetValue("HidePropertiesDisp", HidePropertiesDisp ?? string.Empty);
            }
        }
        #endregion
    }
}
