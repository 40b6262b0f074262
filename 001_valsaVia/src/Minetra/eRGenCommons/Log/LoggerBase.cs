/*
 * Writes diagnostic logs into a per-session folder tree under the common application data
 * directory, and can later zip a date range of those folders and mail it. Constructing LoggerBase
 * creates a yyyyMMdd day folder, an HHmmss session subfolder with its category subfolders, and
 * starts a thread that deletes old day folders. Save flattens a string or any object into text,
 * picks a folder and extension from RegisterType, and writes the EncryptStringAES result into a
 * file named after the current time. The static Send path needs no instance: it rebuilds a temp
 * folder, copies matching day folders into it, zips them and mails the zip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Net;
using System.Net.Mail;
using System.Threading;

namespace Minetra.eRGenCommons.Log
{
    public class LoggerBase
    {
        #region *** Directorios de Logueo ***
        /// <summary>
        /// Set only by the constructor and left null if it fails, because its exceptions are
        /// discarded.
        /// </summary>
        private DirectoryInfo _Enviados;
        private DirectoryInfo _Recibidos;
        private DirectoryInfo _Ventas;
        private DirectoryInfo _CurrentDateFolder;
        private DirectoryInfo _CurrentSessionFolder;

        public DirectoryInfo Enviados { get { return _Enviados; } set { _Enviados = value; } }       
        public DirectoryInfo Recibidos { get { return _Recibidos; } set { _Recibidos = value; } }        
        public DirectoryInfo Ventas { get { return _Ventas; } set { _Ventas = value; } }
        public DirectoryInfo CurrentDateFolder { get { return _CurrentDateFolder; } set { _CurrentDateFolder = value; } }
        public DirectoryInfo CurrentSessionFolder { get { return _CurrentSessionFolder; } set { _CurrentSessionFolder = value; } }
        #endregion

        /// <summary>
        /// Each instance makes a new session folder named by the current second, so two instances
        /// built in the same second share one folder; CreateSubdirectory on an existing folder does
        /// not fail.
        /// </summary>
        public LoggerBase()
        {
            DateTime dNow;

            try
            {
                //*** Comprobamos si existe el directorio temporal
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic")))
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic"));

                if (!System.IO.Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs")))
                    System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs"));

                // Read once so the day folder and the session folder come from the same instant;
                // two reads could straddle midnight and file a session under the wrong day.
                dNow = System.DateTime.Now;
                //*** Comprobamos si existe el directorio de sesion que se usa para guardar los informes
                if (!System.IO.Directory.Exists(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + dNow.ToString("yyyyMMdd"))))
                    _CurrentDateFolder = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + dNow.ToString("yyyyMMdd")));
                else
                    _CurrentDateFolder = new System.IO.DirectoryInfo(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\" + dNow.ToString("yyyyMMdd")));
                
                //*** Creamos la carpeta actual de logueo
                _CurrentSessionFolder = _CurrentDateFolder.CreateSubdirectory(dNow.ToString("HHmmss"));
                _Enviados = _CurrentSessionFolder.CreateSubdirectory("Enviados");
                _Recibidos = _CurrentSessionFolder.CreateSubdirectory("Recibidos");
                _Ventas = _CurrentSessionFolder.CreateSubdirectory("Ventas");
                _Ventas = _CurrentSessionFolder.CreateSubdirectory("AppLogs");

                //*** Lanzamos hilo para purgar las carpetas de hace mas de 7 dias
                Thread WaitPurgeThread = new Thread(new ThreadStart(PurgeObsoleteLogs));
                // A new Thread is foreground by default, so the constructor returns at once, but
                // the purge can keep the process alive until it finishes.
                WaitPurgeThread.Start();
            }
            catch
            {
            }
        }

        #region *** Elimina la carpeta de logueo caducada ***
        /// <summary>
        /// Deletes whole day folders from the log root that are older than DaysToStorage; it shares
        /// no state with the instance.
        /// </summary>
        private void PurgeObsoleteLogs()
        {
            const int DaysToStorage = 7;
            DateTime dStart;
            string sObsoleteDateFolder;
            DirectoryInfo LogDirectories;
            DirectoryInfo[] LogFolders;

            try {
                dStart = System.DateTime.Now.AddDays(-DaysToStorage);
                sObsoleteDateFolder = dStart.ToString("yyyyMMdd");

                LogDirectories = new System.IO.DirectoryInfo(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs"));
                //*** Obtenemos carpetas de logueo por fecha
                LogFolders = LogDirectories.GetDirectories();

                foreach (DirectoryInfo fol in LogFolders)
                {
                    // Names are compared as yyyyMMdd strings, whose lexical order is date order:
                    // with DaysToStorage 7 the folder from exactly seven days ago equals the
                    // cutoff and is kept, and only older ones go. Non-digit names such as temp
                    // sort after digits and are kept.
                    if (string.Compare(fol.Name, sObsoleteDateFolder) < 0)
                    {
                        // Contents are cleared first because DirectoryInfo.Delete() without
                        // recursion fails on a non-empty folder. A failure in Delete only skips
                        // this folder, but one inside ClearFolder escapes to the outer catch and
                        // ends the whole purge.
                        ClearFolder(fol);
                        try
                        {
                            fol.Delete();
                        }
                        catch { }
                    }
                }
            } catch {}
        }

        /// <summary>
        /// Depth-first: each subfolder is emptied before it is deleted, and files lose the
        /// read-only flag because FileInfo.Delete refuses read-only files. dir itself is left for
        /// the caller to delete.
        /// </summary>
        private void ClearFolder(DirectoryInfo dir)
        {
            foreach (FileInfo file in dir.GetFiles())
            {
                file.IsReadOnly = false;
                file.Delete();
            }

            foreach (DirectoryInfo subDir in dir.GetDirectories())
            {
                ClearFolder(subDir);
                subDir.Delete();
            }
        }        
        #endregion

        #region *** Save ***
        public void Save(object oLog, RegisterType eLogType)
        {
            string sNameFile = string.Empty;
            string sText = string.Empty;
            string sExtension = string.Empty;
            string sDirFile = string.Empty;
            string sFolderType = string.Empty;
            DateTime dNow;
            StreamWriter oFs;

            // Any failure, from reflection, path building, file creation or encryption, is
            // discarded by the empty catch below, so Save never throws.
            try {
                // Only a real string is written as is; null goes to RegisterObject, which returns
                // its null-object marker line, and any other object is flattened starting at one
                // tab.
                if (oLog != null && oLog.GetType().Name == "String")
                {
                    sText = oLog.ToString();
                }
                else
                {
                    sText = RegisterObject("\t", oLog);
                }

                // Request, Response and Automatica get .xml only if the text parses as an XML
                // document, otherwise .txt; the Ventas case is always .xml without a check, and
                // the three log kinds go to AppLogs as .rtf. A value with no case leaves folder
                // and extension empty.
                switch (eLogType)
                {
                    case RegisterType.Farmatic:
                        sFolderType = "Ventas";
                        sExtension = "xml";
                        break;
                    case RegisterType.Request:
                        sFolderType = "Enviados";
                        sExtension = this.IsValidXML(sText) ? "xml" : "txt";
                        break;
                    case RegisterType.Response:
                        sFolderType = "Recibidos";
                        sExtension = this.IsValidXML(sText) ? "xml" : "txt";
                        break;
                    case RegisterType.AppLogs:
                        sFolderType = "AppLogs";
                        sExtension = "rtf";
                        break;
                    case RegisterType.Robot:
                        sFolderType = "AppLogs";
                        sExtension = "rtf";
                        break;                    
                    case RegisterType.Manual:
                        sFolderType = "AppLogs";
                        sExtension = "rtf";
                        break;
                    case RegisterType.Automatica:
                        sFolderType = "Ventas";
                        sExtension = this.IsValidXML(sText) ? "xml" : "txt";
                        break;
                }

                //*** Obtenemos hora y fecha
                dNow = System.DateTime.Now;

                //*** Creamos archivo con la hora y componemos su ruta
                sDirFile = _CurrentSessionFolder + "\\" + sFolderType + "\\";
                // A Robot entry saved at 14:05:09.123 becomes Robot140509.123.rtf in AppLogs.
                // File.CreateText overwrites, so two saves to one folder within the same
                // millisecond keep only the later one.
                sDirFile += (eLogType == RegisterType.Robot ? "Robot" : string.Empty) + dNow.ToString("HHmmss.fff") + "." + sExtension;

                oFs = System.IO.File.CreateText(sDirFile);

                // The file receives the EncryptStringAES result, not sText, so the chosen
                // extension describes the plain text rather than the bytes on disk.
                sNameFile = EncryptDecrypt.Crypto.EncryptStringAES(sText);
                oFs.Write(sNameFile);
                oFs.Close();
            } catch { }
            finally { sNameFile = string.Empty; }
        }

        /// <summary>
        /// True only for non-empty, well-formed XML with a single root; a fragment of two sibling
        /// elements makes LoadXml throw, giving false.
        /// </summary>
        private bool IsValidXML(string value)
        {
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    XmlDocument doc = new XmlDocument();
                    // Without a resolver LoadXml does not fetch external DTDs or entities while
                    // the text is only being checked.
                    doc.XmlResolver = null;
                    doc.LoadXml(value);
                    return true;
                }
                else return false;
            }
            catch (XmlException)
            {
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recursive text dump in which LastUsedTabulator is the indent and grows by one tab per
        /// level. Save starts at one tab, so a class header sits at one tab, its simple properties
        /// at two, and a nested object's header at two with its properties at three.
        /// </summary>
        private string RegisterObject(string LastUsedTabulator, object ObjectToRegister)
        {
            StringBuilder sReturn = new StringBuilder();
            int nElements;
            PropertyInfo oProperty;
            string sPropertyValue;
            string sPropertyName;
            string sObjectValue;

            try {
                if (ObjectToRegister == null)
                {
                    sReturn.Append("*** Recibido un objeto nulo" + Environment.NewLine);
                    return sReturn.ToString();
                }
                
                if (ObjectToRegister.GetType().IsArray)
                {
                    nElements = ((Array)ObjectToRegister).Length;
                    sReturn.Append(LastUsedTabulator + "Array de objetos " + ObjectToRegister.GetType().Name + " (" + nElements.ToString() + " Elementos): " + Environment.NewLine);

                    for (int i = 0; i < nElements; i++)
                    {
                        sReturn.Append(LastUsedTabulator + "Elemento " + ObjectToRegister.GetType().GetElementType().Name + " Nº" + (i + 1).ToString() + ":" + Environment.NewLine);
                        // A string is a class, so without this branch each element would be dumped
                        // as a class showing only its Length.
                        if (ObjectToRegister.GetType().Equals(typeof(string[])))
                        {
                            sReturn.Append(LastUsedTabulator + "\t" + ((string[])ObjectToRegister)[i] + Environment.NewLine);
                        }
                        else
                        {
                            // A null element prints the null marker line without indentation.
                            sReturn.Append(RegisterObject(LastUsedTabulator + "\t", ((Array)ObjectToRegister).GetValue(i)));
                        }
                    }
                }
                else if (ObjectToRegister.GetType().IsClass)
                {
                    sReturn.Append(LastUsedTabulator + "Clase " + ObjectToRegister.GetType().Name + ":" + Environment.NewLine);
                    // GetMembers() returns public members only, static ones included, so public
                    // static properties are dumped too and non-public state never appears.
                    foreach (System.Reflection.MemberInfo Member in ObjectToRegister.GetType().GetMembers())
                    {
                        if (Member.MemberType == System.Reflection.MemberTypes.Property)
                        {
                            oProperty = Member as PropertyInfo;
                            // Indexers such as a string's Chars need arguments, so GetValue(obj,
                            // null) would throw; they are skipped.
                            if (oProperty != null && oProperty.GetIndexParameters().Length == 0)
                            {
                                // Only types declared directly in System (int, string, DateTime,
                                // Nullable, object) print with ToString; anything else recurses,
                                // even System.Collections.Generic, so a List<T> property is dumped
                                // as a class showing Capacity and Count.
                                if (oProperty.PropertyType.Namespace != "System")
                                {
                                    sReturn.Append(RegisterObject(LastUsedTabulator + "\t", oProperty.GetValue(ObjectToRegister, null)));
                                }
                                else
                                {
                                    // The getter is called up to twice here, so a getter with side
                                    // effects runs twice.
                                    sPropertyValue = (oProperty.GetValue(ObjectToRegister, null) == null ? "null" : oProperty.GetValue(ObjectToRegister, null).ToString());
                                    sReturn.Append(LastUsedTabulator + "\t" + oProperty.Name + " : " + sPropertyValue + Environment.NewLine);
                                }
                            }
                        }
                    }
                }
                else if (ObjectToRegister.GetType().IsEnum)
                {
                    // Reached for enums met through recursion, such as a property typed with an
                    // enum outside System; the line shows the enum type name, not the property
                    // name.
                    sPropertyName = ObjectToRegister.GetType().Name;
                    sObjectValue = ObjectToRegister.ToString();
                    sReturn.Append(LastUsedTabulator + sPropertyName + " : " + sObjectValue + Environment.NewLine);
                }
                else
                {
                    // Used for other values, such as a struct outside System; this marker has no
                    // indent and no trailing newline, so the next output runs on after it.
                    sReturn.Append("*** Recibido un objeto desconocido '" + ObjectToRegister.GetType().Name + "'");
                }
            } catch (Exception ex) {
                // A throwing getter arrives here wrapped by reflection; the message is appended,
                // the remaining members of this object are skipped, and what was built so far is
                // still returned.
                sReturn.Append("*** Error en registro de Objeto: " + ex.Message);
            }

            return sReturn.ToString();
        }
        #endregion

        #region *** Send ***
        /// <summary>
        /// Returns 0 once the mail is sent, 1 when no day folder falls in the range, -2 for an
        /// IOException and -1 for any other exception; sError is set only in the two error cases,
        /// with message and stack trace.
        /// </summary>
        public static int Send(string sReceta, string sVersion, DateTime dFrom, DateTime dTo, string sBody, ref string sError)
        {
            int iReturn = 0;
            
            try
            {
                DateTime dNow = System.DateTime.Now;

                //*** CREAMOS DIRECTORIO TEMPORAL
                string sTemp = System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\temp");
                // Wiped and recreated on every call so a zip never includes folders from an
                // earlier report.
                if (System.IO.Directory.Exists(sTemp))
                    System.IO.Directory.Delete(sTemp, true);
                System.IO.DirectoryInfo LTemp = System.IO.Directory.CreateDirectory(sTemp);

                //*** RECORRE DIRECTORIOS Y COPIA LAS CARPETAS DE LA CARPETA DE FECHA PERTINENTE
                CopyToTemp(dFrom, dTo);

                System.IO.DirectoryInfo[] dirs = LTemp.GetDirectories();
                // An empty range ends here, before any zip or mail; the empty temp folder stays
                // until the next call deletes it.
                if (dirs.Length == 0)
                    return 1;

                //*** HACEMOS EL ZIP
                string sZipFile = "informeLog" + dNow.ToString("yyyyMMddHHmmss") + ".zip";
                // The zip is written in the log root, outside temp, so it survives the deletion of
                // temp on the next line; its name has one-second resolution.
                CCompresionExtendedBase.ZipDirectory(sTemp, System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\") + sZipFile);
                System.IO.Directory.Delete(sTemp, true);
                // Mail errors propagate to the catches below; SmtpException is not an IOException,
                // so a delivery failure returns -1.
                SendEmailGmail(sTemp, sZipFile, sReceta, sVersion, sBody);                
            }
            catch (System.IO.IOException ex) { sError = ex.Message + "\n\t\tSource: " + ex.StackTrace; iReturn = -2; }
            catch (Exception ex) { sError = ex.Message + "\n\t\tSource: " + ex.StackTrace; iReturn = -1; }

            return iReturn;
        }

        /// <summary>
        /// Copies each day folder whose name lies between the two dates, both ends included; a
        /// reversed range matches nothing, which Send reports as 1. Errors stop the copy silently,
        /// so Send may zip a partial set.
        /// </summary>
        private static void CopyToTemp(DateTime dFrom, DateTime dTo)
        {
            try
            {
                string sStart, sEnd;

                //*** OBTENER FECHAS Y CARPETAS DE GUARDADO
                sStart = dFrom.ToString("yyyyMMdd");
                sEnd = dTo.ToString("yyyyMMdd");

                System.IO.DirectoryInfo ZipTemp = new System.IO.DirectoryInfo(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\temp"));
                System.IO.DirectoryInfo Logs = new System.IO.DirectoryInfo(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs"));
                System.IO.DirectoryInfo[] dias = Logs.GetDirectories();
                System.IO.DirectoryInfo LFecha;

                //*** RECORRIDO DE CARPETAS Y COPIADO
                foreach (System.IO.DirectoryInfo dia in dias)
                {
                    // Only the yyyyMMdd form of each bound is compared, so the time of day in
                    // dFrom and dTo does not matter.
                    if (dia.Name != "temp" && string.Compare(sStart, dia.Name) <= 0 && string.Compare(sEnd, dia.Name) >= 0)
                    {
                        LFecha = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(ZipTemp.FullName, dia.Name));
                        CopyAll(dia, LFecha);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Recursive copy that overwrites existing files. Each level has its own try, so a failure
        /// loses only the rest of the folder being copied at that level and the caller goes on with
        /// its next subfolder.
        /// </summary>
        private static void CopyAll(System.IO.DirectoryInfo source, System.IO.DirectoryInfo target)
        {
            try
            {
                if (!System.IO.Directory.Exists(target.FullName))                
                    System.IO.Directory.CreateDirectory(target.FullName);                
                
                foreach (System.IO.FileInfo fi in source.GetFiles())
                    fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), true);

                foreach (System.IO.DirectoryInfo diSourceSubDir in source.GetDirectories())
                {
                    System.IO.DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
                    CopyAll(diSourceSubDir, nextTargetSubDir);
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the Serial value from the same subkey in the current-user and local-machine hives
        /// and compares them.
        /// </summary>
        public static string GetLicenciaFarmatic()
        {
            string sLicenciaHKCU = string.Empty;
            string sLicenciaHKLM = string.Empty;
            Microsoft.Win32.RegistryKey rk;

            //*** Obtenemos el número serial de la aplicación en HKEY_CURRENT_USER
            try
            {
                rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Minetra\\Farmatic\\1.0", false);
                // A missing subkey in either hive returns null at once; a missing Serial value
                // throws inside the try instead and leaves that side empty.
                if (rk == null) return null;

                sLicenciaHKCU = rk.GetValue("Serial").ToString().Trim();
            }
            catch { }

            //*** Obtenemos el número serial de la aplicación en HKEY_LOCAL_MACHINE
            try
            {
                rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Minetra\\Farmatic\\1.0", false);
                if (rk == null) return null;

                sLicenciaHKLM = rk.GetValue("Serial").ToString().Trim();
            }
            catch { }

            // A case-insensitive match returns the current-user value; otherwise both are joined,
            // so ABC and abc give ABC, while ABC with an empty machine value gives ABC/.
            if (sLicenciaHKCU.Equals(sLicenciaHKLM, StringComparison.InvariantCultureIgnoreCase))
                return sLicenciaHKCU;
            else
                return string.Format("{0}/{1}", sLicenciaHKCU, sLicenciaHKLM);
        }

        /// <summary>
        /// Sends the zip by SMTP, to the server in the program settings (by default with STARTTLS on
        /// port 587), with a two-minute timeout. Any failure is rethrown to Send, which reports it
        /// as -1 or -2.
        /// </summary>
        private static bool SendEmailGmail(string sFolder, string sFileName, string sReceta, string sVersion, string sBody)
        {
            SmtpClient sc;
            bool bSend = false;
                        
            try
            {
                string sLicencia = string.Empty;
                string sTo = "soporte@helpdesk.example";
                string sFrom = "avisos@notifier.example";

                //*** Obtener licencia de Farmatic
                sLicencia = GetLicenciaFarmatic();

                // A null licence from the registry lookup joins as an empty string.
                string sSubject = "Informe de Error en la receta: " + sReceta + " v:" + sVersion + " ; Licencia: " + sLicencia;
                string sBodyHtml = "<html><head></head>" + 
                                   "<body>" +
                                        "<p>" + 
                                            "<strong>Observaciones:</strong>" + 
                                        "</p>" + 
                                        "<p>" + 
                                            sBody + 
                                        "</p>" +
                                   "</body>" +
                                   "</html>";


                // El servidor sale de la configuración del programa (por defecto smtp.gmail.com:587 con STARTTLS).
                sc = new SmtpClient(valsaVia.Properties.Settings.Default.ServidorSmtp);
                sc.EnableSsl = valsaVia.Properties.Settings.Default.SmtpSsl;
                sc.Port = valsaVia.Properties.Settings.Default.PuertoSmtp;
                sc.Timeout = 120000;

                sc.DeliveryMethod = SmtpDeliveryMethod.Network;
                sc.UseDefaultCredentials = false;
                // The password comes from the program settings; the account name is fixed in code
                // and matches sFrom.
                sc.Credentials = new NetworkCredential("avisos@notifier.example", valsaVia.Properties.Settings.Default.ClaveSmtpRegistros);

                MailMessage mm = new MailMessage();
                mm.From = new MailAddress(sFrom);
                mm.To.Add(sTo);
                mm.Subject = sSubject;
                mm.Body = sBodyHtml;
                mm.IsBodyHtml = true;
                mm.BodyEncoding = System.Text.Encoding.UTF8;
                // Asks the server for a delivery status notice only when delivery fails.
                mm.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;
                mm.Priority = MailPriority.High;

                // The zip is read from the log root, where Send wrote it under sFileName.
                FileStream LZipFile = new System.IO.FileStream(System.IO.Path.Combine(Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaLogs\\") + sFileName, FileMode.Open, FileAccess.Read);                         
                Attachment LZipAttach = new System.Net.Mail.Attachment(LZipFile, sFileName, "application/octet-stream");                
                mm.Attachments.Add(LZipAttach);                
                
                sc.Send(mm);
                bSend = true;             
            }
            catch
            {
                // Every exception is rethrown, so the method never returns false; bSend is true
                // only after sc.Send completes.
                throw;
            }

            return bSend;
        }
        #endregion
    }
}
