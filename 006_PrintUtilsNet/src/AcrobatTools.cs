/*
 * Finds the print command registered for PDF files. The default value of the .pdf class key names
 * a ProgID; that ProgID's Shell\print\command value is read, stripped of quotes and cut at the
 * first %, which leaves the program and its switches. Any failure along the way falls back to a
 * fixed command line.
 */
using System;
using Microsoft.Win32;

namespace PrintUtilsNet
{
    class AcrobatTools
    {
        /// <summary>
        /// Devuelve el comando de impresión asociado al acrobat
        /// </summary>
        /// <returns></returns>
        static internal string GetPrintCommand()
        {
            string Retorno = string.Empty;
            RegistryKey Key = null;
            try
            {
                Key = Registry.ClassesRoot.OpenSubKey(".pdf");
                if (Key != null)
                {
                    string KeyOnClassesRoot = Key.GetValue("").ToString();
                    if (!string.IsNullOrEmpty(KeyOnClassesRoot))
                    {
                        Key = Registry.ClassesRoot.OpenSubKey(KeyOnClassesRoot + @"\Shell\print\command");
                        if (Key != null)
                        {
                            // Example: a command of "prog.exe" /p "%1" becomes prog.exe /p
                            // followed by a space once the quotes are removed and the rest is cut
                            // at %.
                            Retorno = Key.GetValue("").ToString();
                        }

                        // Eliminamos algunos caracteres que nos sobran
                        Retorno = Retorno.Replace("\"", "");
                        // Cortamos todo lo que nos queda desde el %
                        Retorno = Retorno.Substring(0, Retorno.IndexOf('%'));
                    }
                }
            }
            catch
            {
                // Also reached when the .pdf class has no default value, because ToString is
                // called on null. It is reached too when the print key is missing or the command
                // has no %, since Substring(0, -1) then throws.
                Retorno = "AcroRd32.exe /p /h ";
            }
            finally
            {
                Key = null;
            }
            return Retorno;
        }
    }
}
