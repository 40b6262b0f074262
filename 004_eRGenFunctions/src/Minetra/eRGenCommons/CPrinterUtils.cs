using System;
using System.Data;
using System.Security;
using System.Security.Policy;          
using System.Windows.Forms;

namespace Minetra.eRGenCommons
{
    /// <summary>
    /// Clase de Utilidades de la Impresora del Sistema
    /// </summary>
    public class CPrinterUtils
    {
        #region Métodos Públicos

        /// <summary>
        /// Método que determina si hay impresoras instaladas en el Sistema
        /// </summary>
        public static bool SystemHaveInstalledPrinters()
        {
            // True when at least one printer is installed. The other printer methods use this as a
            // guard before enumerating printers.
            return System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0;
        }

        /// <summary>
        /// Método que devuelve la Impresora Predeterminada del Sistema
        /// </summary>
        public static string DefaultPrinter()
        {
            // Returns an empty string when no printers are installed or when reading fails. A
            // failure is shown to the user and is not thrown.
            string sDefPrinter = "";

            if (SystemHaveInstalledPrinters())
            {
                try
                {
                    // A new PrinterSettings instance starts out pointing at the current default
                    // printer, so PrinterName gives that printer's name.
                    System.Drawing.Printing.PrinterSettings oPrinterSettings = new System.Drawing.Printing.PrinterSettings();
                    sDefPrinter = oPrinterSettings.PrinterName;
                    oPrinterSettings = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error al Tratar de Obtener la Impresora Predeterminada del Sistema.\n\nError Obtenido: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            return sDefPrinter;
        }

        /// <summary>
        /// Método que determina si una impresora existe en el sistema
        /// </summary>
        public static bool PrinterExists(string Printer)
        {
            bool exist = false;
            try
            {
                // A null or empty name is always reported as not installed.
                if (!string.IsNullOrEmpty(Printer) && SystemHaveInstalledPrinters())
                {
                    for (int i = 0; i < System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count; i++)
                    {
                        // The comparison ignores case, so "hp laser" matches "HP Laser".
                        if (string.Equals(Printer, System.Drawing.Printing.PrinterSettings.InstalledPrinters[i], StringComparison.InvariantCultureIgnoreCase))
                        {
                            exist = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and the method returns false, so callers cannot
                // tell a failure from a missing printer.
                MessageBox.Show("Error al Tratar de Determinar si la Impresora \n'" + Printer + "' se encuentra Instalada en el Sistema.\n\nError Obtenido: \n" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            return exist;
        }

        /// <summary>
        /// Método que determina si de las impresoras identificadas en el Sistema, existe por la menos Una
        /// y también determina si la Impresora especificada en los parámetros existe
        /// </summary>
        public static bool SystemCanPrint(string Printer, bool ShowErrors)
        {
            // Returns false only for the two shown cases. Any exception thrown while checking is
            // swallowed and the method returns true.
            try
            {
                // Si el Sistema NO tiene Instalado Ninguna Impresora
                if (!SystemHaveInstalledPrinters())
                {
                    if (ShowErrors)
                        MessageBox.Show("No hay Impresoras Instaladas en el Sistema" + "\n\n" + "No podrá utilizar Acciones relacionadas con la Impresión si no Instala alguna Impresora Primero.", "No hay Impresoras Instaladas", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

                    return false;
                }
                else // Si el Sistema Tiene Instalado Alguna Impresora
                {
                    // Ahora, Determino si la Impresora Especificada Existe
                    if (!PrinterExists(Printer))
                    {
                        if (ShowErrors)
                            MessageBox.Show("La Impresora Establecida NO existe en el Sistema." + "\n\n" + "La Impresora \'" + Printer + "\' NO está Instalada en el Sistema.\nNo podrá utilizar Acciones relacionadas con la Impresión con esta Impresora.", "Impresora No Existe", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }
            catch
            {
                ;//ignora errores al comprobar las impresoras
            }

            return true;
        }

        /// <summary>
        /// Método para devolver las Impresoras Instaladas en el Equipo
        /// </summary>
        /// <returns>devuelve True en caso de exito en la busqueda, False en caso de algún error</returns>
        public static bool GetPrintersOnSystem(ref string[] Impresoras)
        {

            bool resultado = false;

            Microsoft.Win32.RegistryKey regPrinters = null;

            try
            {
                // The Devices key holds one value per printer, named after the printer, with data
                // in the form "driver,port".
                regPrinters = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Devices", false);

                string[] temp = regPrinters.GetValueNames();
                string[] nomImpresoras = new string[temp.Length];

                for (int i = 0; i < temp.Length; i++)
                {
                    // Each entry is built as "name,driver,port". For example, the name "P1" with
                    // data "winspool,Ne00:" gives "P1,winspool,Ne00:".
                    nomImpresoras[i] = temp[i] + "," + (string)regPrinters.GetValue(temp[i]);
                }
                Impresoras = nomImpresoras;
                resultado = true;
            }
            catch
            {
                resultado = false;
            }
            finally
            {
                regPrinters = null;
            }
            return resultado;
        }

        /// <summary>
        /// Método para devolver el driver de la impresora
        /// </summary>
        /// <returns>devuelve True en caso de exito en la busqueda, False en caso de algún error</returns>
        public static bool GetPrinterDriver(string Nombre, ref string driver)
        {
            bool resultado = false;

            //Primero obtenemos la info del driver y puerto si la impresora existe
            if (!PrinterExists(Nombre)) return false;

            Microsoft.Win32.RegistryKey regPrinters = null;
            try
            {
                regPrinters = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Devices", false);
                // The driver is the text before the first comma of the Devices value. For
                // "winspool,Ne00:" this gives "winspool".
                driver = ((string)regPrinters.GetValue(Nombre)).Split(',')[0];
                resultado = true;
            }
            catch
            {
                resultado = false;
            }
            finally
            {
                regPrinters = null;
            }
            return resultado;
        }

        /// <summary>
        /// Método para devolver el puerto de la impresora
        /// </summary>
        /// <returns>devuelve True en caso de exito en la busqueda, False en caso de algún error</returns>
        public static bool GetPrinterPort(string Nombre, ref string puerto)
        {
            bool resultado = false;

            //Primero obtenemos la info del driver y puerto si la impresora existe
            if (!PrinterExists(Nombre)) return false;

            Microsoft.Win32.RegistryKey regPrinters = null;
            try
            {
                regPrinters = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Devices", false);
                // The port is the text between the first and second commas. For "winspool,Ne00:"
                // this gives "Ne00:". A value without a comma throws, and the method returns
                // false.
                puerto = ((string)regPrinters.GetValue(Nombre)).Split(',')[1];
                resultado = true;
            }
            catch
            {
                resultado = false;
            }
            finally
            {
                regPrinters = null;
            }
            return resultado;
        }

        /// <summary>
        /// Método que Establece la Impresora del Sistema a la especificada en el Parámetro
        /// </summary>
        public static bool CambiarPredeterminada(string Nombre)
        {
            Microsoft.Win32.RegistryKey registro = null;

            try
            {
                if (!PrinterExists(Nombre)) return false;

                string driver = "";
                string puerto = "";
                string value = "";

                //obtenemos el driver y el puerto que le corresponden a la impresora
                if (!GetPrinterDriver(Nombre, ref driver)) return false;

                //obtenemos el driver y el puerto que le corresponden a la impresora
                if (!GetPrinterPort(Nombre, ref puerto)) return false;

                // verifica que driver y puerto no tengan un valor nulo
                if (string.IsNullOrEmpty(driver) || string.IsNullOrEmpty(puerto)) return false;

                // The Device value uses the form "name,driver,port", the same layout the Devices
                // entries are combined into.
                value = Nombre + "," + driver + "," + puerto;
                // CreateSubKey opens the key, or creates it if it does not exist, with write
                // access. This change affects only the current user.
                registro = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Windows");

                registro.SetValue("Device", value, Microsoft.Win32.RegistryValueKind.String);

                return true;
            }
            catch
            {
                // Any failure, including a registry write that is denied, is reported only as
                // false.
                return false;
            }
        }

        /// <summary>
        /// Carga las impresoras del Sistema en un Menú Item
        /// </summary>
        /// <param name="ptIn_menuItem">Menú Item en el cual se cargarán las impresoras</param>
        public static void LoadPrintersInMenuItem(ref ToolStripMenuItem ptIn_menuItem)
        {
            try
            {
                // Si no hay impresoras en el Sistema
                if (!SystemHaveInstalledPrinters())
                {
                    // With no printers installed, the menu is disabled and nothing is added to it.
                    ptIn_menuItem.Enabled = false;
                    return;
                }

                int PrinterCount = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count;

                // Recorro todas las impresoras del Sistema
                for (int i = 0; i < PrinterCount; i++)
                {
                    string printerItemName = System.Drawing.Printing.PrinterSettings.InstalledPrinters[i];

                    ToolStripMenuItem mi_PrinterItem = new ToolStripMenuItem();

                    try
                    {
                        // Items are named MIPrinter00, MIPrinter01 and so on in enumeration order.
                        // From 100 printers on, the names get three digits.
                        mi_PrinterItem.Name = "MIPrinter" + i.ToString("00");
                        mi_PrinterItem.Text = printerItemName;

                        // Items are appended to the existing entries. Calling this again adds
                        // duplicates unless the caller clears the drop-down first.
                        ptIn_menuItem.DropDownItems.Add(mi_PrinterItem);
                    }
                    finally
                    {
                        mi_PrinterItem = null;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this point.
                throw ex;
            }
        }

        #endregion
    }    
}
