/*
 * Acts as the COM entry point through which the host opens the electronic prescription dispensing
 * window. FormDispensacion must be called first: it builds the SessionContext from the XML
 * configuration path and records the module version. LoadReceta then shows Frm_Principal either on
 * the caller's thread or on a new STA thread with its own message loop, depending on the host
 * version. All instances share the static FrmDispensacion reference, which
 * VentanaDispensacionAbierta reads, and the static count of running form threads. The two
 * exception handlers are attached only while a form is being shown or run, and they log through
 * the session context before showing a message.
 */
using valsaVia;
using eRGenFunctions;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Beans.Ncd.API_NCD_Comun_2;
using qualeRex.Classes;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.EnterpriseServices;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Data;

namespace qualeRex
{
    /// <summary>
    /// COM-visible entry point for the host application; it exposes only the members declared on
    /// eRGenForms.IeReceta, and the fixed GUID keeps the COM class identity stable across rebuilds.
    /// </summary>
    [Guid("FC199270-CA37-3ADA-B5E9-90321FD53CE3")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class eReceta_Gallania : eRGenForms.IeReceta
    {
        #region Attributos

        /// <summary>
        /// Holds the form most recently shown by any instance; because it is static,
        /// VentanaDispensacionAbierta reflects that window whichever COM object opened it.
        /// </summary>
        internal static Frm_Principal FrmDispensacion;
        /// <summary>
        /// Set by FormDispensacion; while it is null, both exception handlers log and show nothing.
        /// </summary>
        private SessionContext Context;
        /// <summary>
        /// Counts the threads currently inside ThreadFrmPrincipal; leftover animation forms are
        /// closed only when this drops back to zero.
        /// </summary>
        private static int _NumFrmPrincipal = 0;

        /// <summary>
        /// Win32 call used after a form thread ends to trim the process working set.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr proc, int min, int max);

        /// <summary>
        /// Host versions up to and including 8.2.5051 get the form on the calling thread; later
        /// versions get it on a background thread.
        /// </summary>
        private Version _LastShowDialogVersion = new Version(8, 2, 5051);

        private string _rutaXML = string.Empty;
        #endregion

        /// <summary>
        /// Any failure in this setup is ignored, so creating the COM object does not fail because
        /// of culture or skin settings.
        /// </summary>
        public eReceta_Gallania()
        {
            try
            {
                // Only the current thread is changed; a thread started later does not inherit
                // these cultures.
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("es-ES");

                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetWindowsXPStyle();
                DevExpress.LookAndFeel.UserLookAndFeel.Default.UseDefaultLookAndFeel = false;


                // Turns off DevExpress's detection of data controllers being used across threads;
                // the form may run on a thread of its own (see LoadReceta).
                DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// If ExceptionObject is not an Exception, the cast throws, e stays null and the outer
        /// catch shows nothing.
        /// </summary>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = null;

            try
            {
                e = (Exception)args.ExceptionObject;

                if (this.Context != null)
                {
                    try
                    {
                        string app = string.Empty;
                        // The sender's ToString text names the source in the message; it stays
                        // empty when sender is null.
                        if (sender != null && !string.IsNullOrEmpty(sender.ToString()))
                        {
                            app = sender.ToString();
                        }

                        CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, "qualeRex",
                                                  "CurrentDomain_UnhandledException", "Se ha producido un error no controlado en " + string.Format("{0}:\n", app) + e.StackTrace, e);

                        // The detailed message appears only after logging succeeds; if logging or
                        // this message throws, the catch shows a shorter one without the source
                        // name.
                        CMessageFunctions.ShowExtErrorMessage(string.Format("Se ha producido un error no controlado en {0}:", app), e.Message, "Error no controlado");
                    }
                    catch
                    {
                        CMessageFunctions.ShowExtErrorMessage("Se ha producido un error no controlado:", e.Message, "Error no controlado");
                    }
                }
            }
            catch
            {
                // Last fallback is a plain MessageBox, itself guarded, so the handler never lets
                // an exception escape.
                try
                {
                    if (e != null)
                    {
                        MessageBox.Show(e.Message, "Error Inesperado");
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Uses the same logging and fallback chain as CurrentDomain_UnhandledException, for
        /// exceptions raised on a Windows Forms message loop.
        /// </summary>
        void Application_ThreadException(object sender, ThreadExceptionEventArgs args)
        {
            Exception e = null;

            try
            {
                e = args.Exception;

                if (this.Context != null)
                {
                    try
                    {
                        string app = string.Empty;
                        if (sender != null && !string.IsNullOrEmpty(sender.ToString()))
                        {
                            app = sender.ToString();
                        }

                        CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, "qualeRex",
                                                  "Application_ThreadException", "Se ha producido un error no controlado en " + string.Format("{0}:\n", app) + e.StackTrace, e);

                        CMessageFunctions.ShowExtErrorMessage(string.Format("Se ha producido un error no controlado en {0}:", app), e.Message, "Error no controlado");
                    }
                    catch
                    {
                        CMessageFunctions.ShowExtErrorMessage("Se ha producido un error no controlado:", e.Message, "Error no controlado");
                    }
                }
            }
            catch
            {
                try
                {
                    if (e != null)
                    {
                        MessageBox.Show(e.Message, "Error Inesperado");
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Called by the host with the path of the XML configuration; each call builds a new
        /// SessionContext and replaces the one this instance held.
        /// </summary>
        public void FormDispensacion(string RutaXML)
        {
            _rutaXML = RutaXML;

            this.Context = new SessionContext(new CConfig(_rutaXML));
            // The connection string is stored statically, so every SessionContext in the process
            // shares it.
            SessionContext.CadenaConexionBd = Context.Configuracion.Parametros.CadenaConexionBD;

            // Reads the DLL's file version from the assembly's own location. The revision part is dropped from
            // the displayed text, e.g. 8.3.1020.4 shows as "v.8.3.1020".
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            Version fviVersion = new Version(fvi.FileVersion);

            string strVersion = "Versión del módulo: v." + fviVersion.Major.ToString() + "." + fviVersion.Minor.ToString() + "." + fviVersion.Build.ToString();
            // Stores the hash code of the Process object returned by this call.
            Context.HashCode = Process.GetCurrentProcess().GetHashCode();
            Context.AppVersion = strVersion;

            LoadReceta();
        }

        /// <summary>
        /// Returns true only while a form reference exists and that form is visible; after a form
        /// thread ends, the reference is cleared and this returns false.
        /// </summary>
        public bool VentanaDispensacionAbierta()
        {
            if (FrmDispensacion != null && FrmDispensacion.Visible)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void LoadReceta()
        {
            try
            {
                // Ensures CommonApplicationData\Farmatic\eRecetaGallania\log.txt exists; the
                // stream from File.Create is closed at once so the new empty file is not left
                // open.
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic")))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic"));
                }
                if (!Directory.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaGallania")))
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaGallania"));
                }

                if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaGallania\\log.txt")))
                {
                    File.Create(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic\\eRecetaGallania\\log.txt")).Close();
                }

                // Example: a host at 8.2.4000 or exactly 8.2.5051 takes the first branch, while
                // 8.3.0 takes the background thread.
                Version gallenoVersion = CFarmaticUtils.GetFarmaticVersion();
                if (gallenoVersion <= _LastShowDialogVersion)
                {
                    //Pantalla receta en primer plano
                    try
                    {
                        // The handlers are removed in finally once Show returns, so they cover
                        // building and showing the form but not its later events.
                        AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                        FrmDispensacion = new Frm_Principal(Context);

                        // Show is non-modal and returns at once; the form then runs on the
                        // caller's message loop.
                        FrmDispensacion.Show();
                    }
                    catch (Exception ex)
                    {
                        // A disposed form is treated as closed, and the method ends quietly
                        // without a message.
                        if (ex is ObjectDisposedException)
                        {
                            return;
                        }

                        CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de mostrar la ventana de receta electrónica.",
                                                              "Al tratar de mostrar la ventana del módulo de receta electrónica, " +
                                                              "ocurrió el siguiente <font color=\"red\"><b>error</b></font>:\n" +
                                                              "<font color=\"darkgray\">" + ex.Message + "</font>", "Error inesperado");

                        try
                        {
                            // Deletes the file at the configured RutaXML; any error while deleting
                            // is ignored.
                            File.Delete(Convert.ToString(this.Context.Configuracion.RutaXML));
                        }
                        catch
                        {
                        }

                        // This rethrow is caught by the outer catch of LoadReceta, which then
                        // shows a second, shorter message.
                        throw new Exception("Error inesperado en el módulo de Receta Electrónica.", ex);
                    }
                    finally
                    {
                        AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                        Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                    }
                }
                else
                {
                    //Pantalla receta en segundo plano
                    Thread threadFrmPrincipal = new Thread(ThreadFrmPrincipal);
                    // Must be set before Start; Windows Forms needs a single-threaded apartment
                    // for COM-based features such as the clipboard and drag and drop.
                    threadFrmPrincipal.TrySetApartmentState(ApartmentState.STA);
                    // The context is passed as the thread argument; LoadReceta returns at once
                    // while the form runs on the new thread.
                    threadFrmPrincipal.Start(this.Context);
                }
            }
            catch (Exception exc)
            {
                // Catches failures from the folder setup, the version lookup and the rethrow
                // above, so none of them reaches the COM caller.
                CMessageFunctions.ShowExtErrorMessage("Error inesperado al tratar de mostrar la ventana de Receta Electrónica.",
                                                      "Al tratar de mostrar la ventana de receta electrónica ocurrió el siguiente error:\n" + exc.Message,
                                                      "eReceta - Error");
            }
        }

        /// <summary>
        /// Runs its own message loop until the form closes. Errors are shown and logged in the
        /// catch rather than rethrown, because an exception escaping this background thread
        /// would end the host process.
        /// </summary>
        private void ThreadFrmPrincipal(object context)
        {
            Frm_Principal frmPrpl = null;
            try
            {
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

                // Incremented before the form is built so the count includes this thread even if
                // construction fails; the finally always decrements it.
                _NumFrmPrincipal++;

                frmPrpl = new Frm_Principal((SessionContext)context);

                // Published for VentanaDispensacionAbierta; the local copy lets the finally tell
                // whether another thread has since replaced it.
                FrmDispensacion = frmPrpl;

                // Blocks until the form closes. With the handler attached, exceptions in the
                // form's event handlers go to Application_ThreadException instead of this catch.
                Application.Run(frmPrpl);
            }
            catch (Exception ex)
            {
                if (ex is ObjectDisposedException)
                {
                    return;
                }

                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error inesperado al tratar de mostrar la ventana de receta electrónica.",
                                                      "Al tratar de mostrar la ventana del módulo de receta electrónica, " +
                                                      "ocurrió el siguiente <font color=\"red\"><b>error</b></font>:\n" +
                                                      "<font color=\"darkgray\">" + ex.Message + "</font>", "Error inesperado");

                try
                {
                    File.Delete(Convert.ToString(this.Context.Configuracion.RutaXML));
                }
                catch
                {
                }

                try
                {
                    // Unlike the path on the caller's thread, the error is logged here and not
                    // rethrown.
                    CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, "qualeRex",
                                              "ThreadFrmPrincipal", "Error inesperado en el módulo de Receta Electrónica.", ex);
                }
                catch
                {
                }
            }
            finally
            {
                _NumFrmPrincipal--;

                try
                {
                    // The reference is cleared only if no later thread has replaced it, so a newer
                    // window that is still open is not reported as closed.
                    if (FrmDispensacion == frmPrpl)
                    {
                        FrmDispensacion = null;
                    }

                    if (frmPrpl != null)
                    {
                        // A form closed normally is usually disposed already; this covers exits
                        // through the catch.
                        if (!frmPrpl.IsDisposed && !frmPrpl.Disposing)
                        {
                            frmPrpl.Dispose();
                        }
                    }
                    frmPrpl = null;

                    // Leftover animation forms are closed only when no other form thread is still
                    // running.
                    if (_NumFrmPrincipal == 0)
                    {
                        // Matches are collected first and closed afterwards, because closing a
                        // form while enumerating OpenForms changes that collection.
                        List<Form> formList = new List<Form>();

                        foreach (Form f in System.Windows.Forms.Application.OpenForms)
                        {
                            if (f.GetType().ToString().Contains("AnimacionWeb") ||
                                f.GetType().ToString().Contains("AnimacionBarra") ||
                                f.GetType().ToString().Contains("AnimacionFichero") ||
                                f.GetType().ToString().Contains("AnimacionBarraWeb"))
                            {
                                formList.Add(f);
                            }
                        }

                        if (formList.Count > 0)
                        {
                            foreach (Form f in formList)
                            {
                                f.Close();
                            }
                        }
                    }

                    // Forces a collection and then, on NT-family systems, asks Windows to trim the
                    // working set; passing -1 for both sizes removes as many pages as possible.
                    GC.Collect();
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
                    }

                    // The handlers are removed last, and the surrounding catch keeps any failure
                    // in this cleanup from escaping the thread.
                    AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                }
                catch
                {
                }
            }
        }
    }
}
