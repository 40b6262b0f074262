using System;
using System.Diagnostics;

namespace PrintUtilsNet.winspool
{
    /// <summary>
    /// Consulta y cambia la impresora predeterminada. Las impresoras son las colas de CUPS: la
    /// predeterminada se lee con lpstat y se cambia con lpoptions.
    /// </summary>
    public class PrinterTools
    {
        /// <summary>
        /// Devuelve el nombre de la impresora predeterminada, o cadena vacía si no hay ninguna.
        /// </summary>
        public static string GetDefaultPrinter()
        {
            string Salida;
            if (EjecutarOrden("lpstat", "-d", out Salida) != 0 || Salida.IndexOf(':') == -1)
                return "";
            // "system default destination: COLA"
            return Salida.Substring(Salida.LastIndexOf(':') + 1).Trim();
        }

        /// <summary>
        /// Hace predeterminada la impresora indicada. Devuelve false si no se pudo.
        /// </summary>
        public static bool SetDefaultPrinter(string PrinterName)
        {
            string Salida;
            if (string.IsNullOrEmpty(PrinterName))
                return false;
            return EjecutarOrden("lpoptions", "-d \"" + PrinterName + "\"", out Salida) == 0;
        }

        /// <summary>
        /// Ejecuta una orden (de CUPS u otra), espera a que termine y devuelve su código de salida, o -1 si
        /// no se pudo lanzar.
        /// </summary>
        internal static int EjecutarOrden(string Programa, string Argumentos, out string Salida)
        {
            Salida = "";
            try
            {
                ProcessStartInfo Info = new ProcessStartInfo(Programa, Argumentos);
                Info.UseShellExecute = false;
                Info.RedirectStandardOutput = true;
                Info.RedirectStandardError = true;
                Info.CreateNoWindow = true;
                using (Process Proceso = Process.Start(Info))
                {
                    Salida = Proceso.StandardOutput.ReadToEnd();
                    Proceso.StandardError.ReadToEnd();
                    Proceso.WaitForExit();
                    return Proceso.ExitCode;
                }
            }
            catch
            {
                return -1;
            }
        }
    }
}
