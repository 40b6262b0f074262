using Microsoft.Win32;

namespace qualeRex.Classes
{
    // Clase que permite almacenar en el registro de Windows las opciones de la Forma.
    public class WinRegistry
    {
        #region "Métodos y Funciones Públicas"
        /// <summary>
        /// Guarda en el registro de Windows del usuario local la máscara definida.
        /// </summary>
        public static void SaveSkinWinRegistry(string sValor)
        {
            try
            {
                // Creates the key if needed; any registry failure is ignored and the skin is
                // simply not saved.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("Software\\Minetra\\Farmatic\\eReceta\\Gallania\\");
                key.SetValue("Skin", sValor);
                key.Close();
            }
            catch { }
        }

        /// <summary>
        /// Recupera la máscara guardada en el registro de Windows.
        /// </summary>
        public static string LoadSkinWinRegistry()
        {
            string sValor = string.Empty;

            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey("Software\\Minetra\\Farmatic\\eReceta\\Gallania\\");
                // A missing key or value throws inside the try, so the empty string is returned.
                sValor = key.GetValue("Skin").ToString();
                key.Close();
            }
            catch { }

            return sValor;
        }
        #endregion
    }
}
