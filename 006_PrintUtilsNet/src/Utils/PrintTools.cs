/*
 * Helpers that use the FileAssociation library to find how Windows handles a file type: the ProgID
 * for an extension, its verbs, the program behind the open verb, and whether that program is
 * running. Printing uses them to check that a file can be printed, to turn a print verb into a
 * direct command line and to kill the associated program after a job. CustomPreProgram and
 * DefaultPostProgram pick a CustomizeProgram method by name from the ProgID to change or restore
 * page settings. Each extension goes through NormalizeExtension first, and most lookups turn
 * errors into empty or false results.
 */
using System;
using FileAssociation;
using System.Management;
using System.Security.Cryptography;
using System.Diagnostics;
using PrintUtilsNet.winspool;
using Microsoft.Win32;


namespace PrintUtilsNet.Utils
{
    class PrintTools
    {
        /// <summary>
        /// Adds a leading dot unless the string already starts with one: "pdf" becomes ".pdf",
        /// ".pdf" stays, and "a.pdf" becomes ".a.pdf".
        /// </summary>
        static public void NormalizeExtension(ref string Extension)
        {
            if (Extension.IndexOf(".") == -1 || Extension.IndexOf(".") != 0)
                Extension = "." + Extension;
        }

        static public bool isValidExtension(string Extension)
        {
            NormalizeExtension(ref Extension);
            FileAssociationInfo ExtAsoc = new FileAssociationInfo(Extension);
            return ExtAsoc.Exists;
        }

        /// <summary>
        /// Returns an empty string when the type, its open verb (the OpenProcessVerb setting, in
        /// any case) or the command cannot be resolved, and also on any error.
        /// </summary>
        static public string GetAsociatedProcess(string Extension, bool FullName)
        {
            NormalizeExtension(ref Extension);
            string assProcess = "";
            try
            {
                FileAssociationInfo fai = new FileAssociationInfo(Extension);
                if (fai.Exists)
                {
                    string progId = fai.ProgID;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo(progId);
                    foreach (ProgramVerb pv in pai.Verbs)
                    {
                        if (pv.Name.ToUpper().Equals(Properties.Settings.Default.OpenProcessVerb.ToUpper()))
                        {
                            // Cuts the command just after the last occurrence of
                            // BaseProgramExtension and keeps what follows the last backslash. With
                            // .exe, a command starting "C:\Tools\viewer.exe" "%1" gives
                            // viewer.exe, or viewer when FullName is false.
                            int i = pv.Command.ToUpper().LastIndexOf(Properties.Settings.Default.BaseProgramExtension.ToUpper()) + Properties.Settings.Default.BaseProgramExtension.Length;
                            string progname = pv.Command.Substring(0, i);
                            assProcess = progname.Substring(progname.LastIndexOf(@"\") + 1);
                            if (FullName)
                                break;
                            assProcess = assProcess.Substring(0, assProcess.Length - Properties.Settings.Default.BaseProgramExtension.Length);
                            break;
                        }
                    }
                }
            }
            catch
            {
            }
            return assProcess;
        }

        /// <summary>
        /// Returns the ProgID alone, or an empty string when there is no association or the lookup
        /// throws.
        /// </summary>
        static public string GetAssociatedProgId(string Extension)
        {
            NormalizeExtension(ref Extension);
            string assProcess = "";
            try
            {
                FileAssociationInfo fai = new FileAssociationInfo(Extension);
                if (fai.Exists)
                {
                    assProcess = fai.ProgID;
                }
            }
            catch
            {
            }
            return assProcess;
        }

        /// <summary>
        /// Devuelve un valor booleano que indica si se esta ejecutando el proceso de impresión para el tipo de extensión deseado
        /// </summary>
        /// <param name="Extension"></param>
        /// <returns></returns>
        static public bool ExistPrintingProcess(string Extension)
        {
            NormalizeExtension(ref Extension);
            bool ret = false;
            string processName = GetAsociatedProcess(Extension, false);
            if (string.IsNullOrEmpty(processName))
                return ret;
            foreach (Process p in System.Diagnostics.Process.GetProcesses())
            {
                // Substring match, case-sensitive. An unresolved association gives no running
                // process. A process that has exited
                // is not the one looked for.
                string Nombre = NombreProceso(p);
                if (Nombre != null && Nombre.Contains(processName))
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Nombre del proceso, o null si ya ha terminado: Mono lo lee al pedirlo y lanza
        /// InvalidOperationException con los procesos que han terminado desde GetProcesses.
        /// </summary>
        static public string NombreProceso(Process p)
        {
            try
            {
                return p.ProcessName;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns true as soon as a verb named print or printto, in any case, is found. No
        /// association, or any error, gives false.
        /// </summary>
        static public bool ExistPrintCommand(string Extension)
        {
            NormalizeExtension(ref Extension);
            try
            {
                FileAssociationInfo fai = new FileAssociationInfo(Extension);
                if (fai.Exists)
                {
                    string progId = fai.ProgID;
                    ProgramAssociationInfo pai = new ProgramAssociationInfo(progId);
                    foreach (ProgramVerb pv in pai.Verbs)
                    {
                        if (pv.Name.ToUpper().Equals("PRINT"))
                            return true;
                        if (pv.Name.ToUpper().Equals("PRINTTO"))
                            return true;
                    }
                }
            }
            catch
            {
            }
            return false;
        }


        /// <summary>
        /// Cambia el verbo del proceso por la orden que la asociación del tipo le da, con %1 el
        /// archivo y %2 la impresora de los argumentos, para lanzarlo sin pasar por el shell. Si el
        /// verbo no tiene orden, el proceso queda como estaba.
        /// </summary>
        static public void ResolverVerbo(ProcessStartInfo Info, string Extension)
        {
            NormalizeExtension(ref Extension);
            FileAssociationInfo fai = new FileAssociationInfo(Extension);
            if (!fai.Exists)
                return;
            foreach (ProgramVerb pv in new ProgramAssociationInfo(fai.ProgID).Verbs)
            {
                if (pv.Name.ToUpper().Equals(Info.Verb.ToUpper()))
                {
                    // Example: the command "C:\V\v.exe" /pt "%1" "%2", with file a.pdf and
                    // arguments P1 in quotes, gives FileName C:\V\v.exe and Arguments /pt "a.pdf"
                    // "P1". The quotes around P1 come from the command, because the printer name
                    // is stripped of its own.
                    string Orden = pv.Command.Replace("%1", Info.FileName).Replace("%2", Info.Arguments.Trim('"')).Trim();
                    // El programa va entre comillas o hasta el primer espacio.
                    int Corte = Orden.StartsWith("\"") ? Orden.IndexOf('"', 1) + 1 : Orden.IndexOf(' ');
                    // A quoted program with no closing quote gives 0, and an unquoted one with no
                    // space gives -1. Both take the whole string as the program, with no
                    // arguments.
                    if (Corte <= 0)
                        Corte = Orden.Length;
                    Info.FileName = Orden.Substring(0, Corte).Trim('"');
                    Info.Arguments = Orden.Substring(Corte).Trim();
                    // With the verb cleared and the shell turned off, Process.Start runs the
                    // program directly.
                    Info.Verb = "";
                    Info.UseShellExecute = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing for a process that has already exited; errors from Kill are swallowed.
        /// </summary>
        static public void KillProcess(Process ProcessToKill)
        {
            if (ProcessToKill.HasExited)
                return;
            try
            {
                ProcessToKill.Kill();
            }
            catch { }
        }

        /// <summary>
        /// Example: ProgID txtfile calls TXTFILE and AcroExch.Document calls ACROEXCHDOCUMENT, each
        /// with false. GetMethod needs an exact name, so a ProgID with no such method gives null
        /// and the invoke error is swallowed.
        /// </summary>
        static public void CustomPreProgram(string Extension, DesignProperties PropiedadesDiseño)
        {
            try
            {
                NormalizeExtension(ref Extension);
                string CustomizeFunctionName = GetAssociatedProgId(Extension).Replace(".", "");
                Type objetoFunciones = typeof(CustomizeProgram); //Se puede hacer con cualquier clase
                System.Reflection.MethodInfo metodo = objetoFunciones.GetMethod(CustomizeFunctionName.ToUpper());
                object[] parametros = new object[] { false, PropiedadesDiseño };
                metodo.Invoke(null, parametros);
            }
            catch { }
        }

        /// <summary>
        /// Same lookup as CustomPreProgram, but passes true, so the matching method restores its
        /// saved settings.
        /// </summary>
        static public void DefaultPostProgram(string Extension, DesignProperties PropiedadesDiseño)
        {
            try
            {
                NormalizeExtension(ref Extension);
                string CustomizeFunctionName = GetAssociatedProgId(Extension).Replace(".", "");
                Type objetoFunciones = typeof(CustomizeProgram); //Se puede hacer con cualquier clase
                System.Reflection.MethodInfo metodo = objetoFunciones.GetMethod(CustomizeFunctionName.ToUpper());
                object[] parametros = new object[] { true, PropiedadesDiseño };
                metodo.Invoke(null, parametros);
            }
            catch { }
        }

    }

}
