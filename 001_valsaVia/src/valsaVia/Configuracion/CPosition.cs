/*
 * Saves and restores one window's top, left, height, width and state in the current user's
 * registry, under one subkey per form name. SaveToRegistry writes the five values.
 * LoadFromRegistry reads them back into the properties and reports whether a saved entry could be
 * read.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace valsaVia.Configuracion
{
    /// <summary>
    /// Posición, tamaño y estado de una ventana, guardados en el registro del usuario bajo
    /// Software\Minetra\Farmatic\eReceta\Posiciones\(nombre del formulario).
    /// </summary>
    public class CPosition
    {
        /// <summary>
        /// The trailing backslash lets the form name be appended directly, giving one subkey per
        /// form.
        /// </summary>
        private const string CLAVE_POSICIONES = @"Software\Minetra\Farmatic\eReceta\Posiciones\";

        private readonly string _formName;

        public CPosition(string FormName)
        {
            _formName = FormName;
        }

        #region Propiedades
        public int Top { get; set; }
        public int Left { get; set; }
        public int Height { get; set; }
        public int Width { get; set; }
        public FormWindowState State { get; set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Lee la posición guardada. Devuelve false si no hay ninguna o no se puede leer.
        /// </summary>
        public bool LoadFromRegistry()
        {
            try
            {
                using (RegistryKey clave = Registry.CurrentUser.OpenSubKey(CLAVE_POSICIONES + _formName))
                {
                    if (clave == null) return false;
                    // A missing value comes back as null, and Convert.ToInt32(null) gives 0, so a
                    // missing number loads as 0 rather than failing.
                    Top = Convert.ToInt32(clave.GetValue("Top"));
                    Left = Convert.ToInt32(clave.GetValue("Left"));
                    Height = Convert.ToInt32(clave.GetValue("Height"));
                    Width = Convert.ToInt32(clave.GetValue("Width"));
                    // A missing State becomes an empty string. Enum.Parse then throws, and the
                    // catch returns false even though Top to Width were already assigned.
                    State = (FormWindowState)Enum.Parse(typeof(FormWindowState), Convert.ToString(clave.GetValue("State")));
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Guarda la posición actual.
        /// </summary>
        public void SaveToRegistry()
        {
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(CLAVE_POSICIONES + _formName))
            {
                clave.SetValue("Top", Top);
                clave.SetValue("Left", Left);
                clave.SetValue("Height", Height);
                clave.SetValue("Width", Width);
                // State is stored as its enum name (for example "Maximized") because
                // LoadFromRegistry parses it by name; the four numbers are stored as integers.
                clave.SetValue("State", State.ToString());
            }
        }
        #endregion
    }
}
