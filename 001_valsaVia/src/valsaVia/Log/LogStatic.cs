/*
 * Appends text to one log file per day, inside a dated folder tree under the machine-wide
 * application data folder, creating each level on demand. It also deletes dated folders older than
 * three days together with their contents. Both methods are static and share only this folder
 * layout.
 */
using System;
using System.IO;

namespace valsaVia.Log
{
    public static class LogStatic
    {
        /// <summary>
        /// Null input is ignored; an empty string still writes a line break. I/O errors are not
        /// caught here and reach the caller.
        /// </summary>
        public static void AddToLog(string pt_Data)
        {
            if (pt_Data == null)
                return;

            if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic")))
                Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic"));

            if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs")))
                Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs"));

            // Names the day folder. A second clock read names the file: the day folder holds a Log
            // subfolder with a file named Log plus yyyyMMdd plus .txt.
            System.DateTime valor = System.DateTime.Now;

            DirectoryInfo dir = null;
            if (!Directory.Exists(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + valor.ToString("yyyyMMdd"))))
            {
                dir = Directory.CreateDirectory(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + valor.ToString("yyyyMMdd")));
            }
            else
            {
                dir = new DirectoryInfo(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + valor.ToString("yyyyMMdd")));
            }

            if (!Directory.Exists(Path.Combine(dir.FullName, "Log")))
            {
                dir = dir.CreateSubdirectory("Log");
            }
            else
            {
                dir = new DirectoryInfo(Path.Combine(dir.FullName, "Log"));
            }

            // AppendAllText creates the file on the first write of the day.
            string fileDest = dir.FullName + "\\Log" + DateTime.Now.ToString("yyyyMMdd") + ".txt"; //Se crea un Log por cada día

            System.IO.File.AppendAllText(fileDest, pt_Data + "\r\n");
        }

        public static void PurgeObsoleteLogs()
        {
            try
            {
                // Elimina las carpetas de los días anteriores a tres días antes de hoy.
                DateTime today = System.DateTime.Now;
                // Example: with the limit three days back, the folder named for that day compares
                // equal and is kept, while a folder four days old compares lower and is deleted.
                DateTime limitDate = today.AddDays(-3);

                string limitDateFolder = limitDate.ToString("yyyyMMdd");

                DirectoryInfo dirLogsFolder = new DirectoryInfo(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs"));
                DirectoryInfo[] subDirs = dirLogsFolder.GetDirectories();
                foreach (DirectoryInfo dir in subDirs)
                {
                    // Names in yyyyMMdd form sort as text in date order, so this string comparison
                    // serves as a date comparison.
                    if (String.Compare(dir.Name, limitDateFolder) < 0)
                    {
                        ClearFolder(dir);
                        try
                        {
                            // This delete is non-recursive, so ClearFolder must have emptied the
                            // folder first. A failure leaves that folder in place and the loop
                            // moves on.
                            dir.Delete();
                        }
                        catch (System.Exception) { }
                    }
                }
            }
            catch (System.Exception) { }
        }

        /// <summary>
        /// Clears the read-only flag so deletion is not refused, then empties and removes each
        /// subfolder depth-first. Errors go to the caller.
        /// </summary>
        private static void ClearFolder(DirectoryInfo dir)
        {
            FileInfo[] ficheros = dir.GetFiles();

            foreach (FileInfo rr in ficheros)
            {
                rr.IsReadOnly = false;
                rr.Delete();
            }

            DirectoryInfo[] dirs = dir.GetDirectories();

            foreach (DirectoryInfo r in dirs)
            {
                ClearFolder(r);
                r.Delete();
            }
        }
    }
}
