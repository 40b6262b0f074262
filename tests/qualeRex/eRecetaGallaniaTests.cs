/*
 * Tests the plugin class eReceta_Gallania against the SQL Server fixture. Two tests write a
 * configuration XML, set the host version in the current user's registry, open the dispensing
 * window through FormDispensacion and answer its dialogs by polling Application.OpenForms until
 * the window closes. They then check the XML that the closed window leaves at the same path. A
 * third test checks that the session's agent header falls back to Spanish when the database has no
 * language row. Each test that changes the working directory and registry restores them in
 * finally.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using Tests.Support;
using Xunit;

namespace Tests.qualeRex
{
    public class eRecetaGallaniaTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _Sql;

        public eRecetaGallaniaTests(SqlServerFixture sql)
        {
            _Sql = sql;
        }

        [Fact]
        public void FormDispensacion_AbreLaVentanaPrincipalConLaSesionYAlCerrarDevuelveElXml()
        {
            string rutaXml = VentanaFixture.EscribirConfiguracion(_Sql.ConnectionString);
            // Saved so that finally can put it back, since the process-wide working directory
            // would otherwise carry over to later tests.
            string carpetaTrabajo = Directory.GetCurrentDirectory();
            // Versión del anfitrión hasta 8.2.5051: la ventana se abre en el hilo que llama.
            RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic");
            clave.SetValue("Version", "8.2");
            clave.SetValue("Build", "5000");
            try
            {
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                global::qualeRex.eReceta_Gallania receta = new global::qualeRex.eReceta_Gallania();
                Form principal = null;
                bool abierta = false;

                // Al cargar, la ventana avisa de las aportaciones nuevas de la base de datos (se contesta que no); al
                // mostrarse pide la identificación, que se cancela, y la ventana se cierra sola.
                System.Windows.Forms.Timer temporizador = new System.Windows.Forms.Timer { Interval = 200 };
                // A Windows Forms timer ticks only while this thread pumps messages. Each tick
                // handles at most one dialog: any MessageBoxForm is closed and the tick returns,
                // so identification is looked for only once no message box is open.
                temporizador.Tick += (s, e) =>
                {
                    Form aviso = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                    if (aviso != null)
                    {
                        aviso.Close();
                        return;
                    }
                    Form identificacion = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Frm_Identificacion");
                    if (identificacion == null)
                        return;
                    temporizador.Stop();
                    principal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Frm_Principal");
                    // Read before the identification dialog is closed, while the window is still
                    // up; after closing, the test expects the opposite result.
                    abierta = receta.VentanaDispensacionAbierta();
                    identificacion.Close();
                };
                temporizador.Start();

                receta.FormDispensacion(rutaXml);
                Stopwatch reloj = Stopwatch.StartNew();
                // Pumps messages for up to 60 s, until the main window has been captured and then
                // disposed. On timeout principal may still be null, which the NotNull assertion
                // reports.
                while (reloj.ElapsedMilliseconds < 60000 && (principal == null || !principal.IsDisposed))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // Disposed outside finally, so the timer is left running only if the loop itself
                // throws.
                temporizador.Dispose();

                Assert.NotNull(principal);
                Assert.True(abierta);
                Assert.True(principal.IsDisposed);
                Assert.False(receta.VentanaDispensacionAbierta());

                // Al cerrar, el complemento sustituye la configuración por el XML de vuelta al anfitrión.
                XmlDocument devuelto = new XmlDocument();
                devuelto.Load(rutaXml);
                // The XPath starting with // searches the whole returned document, so no
                // PARAMETROS node may remain at any depth.
                Assert.Equal("480123", ((XmlElement)devuelto.SelectSingleNode("/CONFIGURACION/eRECETA/identificacion/farmacia")).GetAttribute("valor"));
                Assert.NotNull(devuelto.SelectSingleNode("/CONFIGURACION/eRECETA/ventas"));
                Assert.Null(devuelto.SelectSingleNode("//PARAMETROS"));
            }
            finally
            {
                Directory.SetCurrentDirectory(carpetaTrabajo);
                // Passing false makes a missing value not throw, so this cleanup cannot hide an
                // assertion failure from the try block.
                clave.DeleteValue("Version", false);
                clave.DeleteValue("Build", false);
                clave.Dispose();
                File.Delete(rutaXml);
            }
        }

        [Fact]
        public void FormDispensacion_VersionNueva_AbreLaVentanaEnSuHiloYAlCerrarDevuelveElXml()
        {
            string rutaXml = VentanaFixture.EscribirConfiguracion(_Sql.ConnectionString);
            string carpetaTrabajo = Directory.GetCurrentDirectory();
            // Versión del anfitrión posterior a 8.2.5051: la ventana corre en su propio hilo y la llamada vuelve enseguida.
            RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic");
            clave.SetValue("Version", "8.3");
            clave.SetValue("Build", "1020");
            try
            {
                // El anfitrión corre desde su propia carpeta, no desde la del complemento.
                Directory.SetCurrentDirectory(Path.GetTempPath());
                global::qualeRex.eReceta_Gallania receta = new global::qualeRex.eReceta_Gallania();
                receta.FormDispensacion(rutaXml);
                // A Frm_Principal that reports InvokeRequired false here was created on the test
                // thread (or has no handle yet). Finding one fails the test.
                Assert.Null(Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Frm_Principal" && !f.InvokeRequired));

                // Como el anfitrión: mira si la ventana está abierta hasta que se cierra. Los diálogos se contestan en el hilo
                // de la ventana: el aviso de aportaciones se cierra y la identificación se cancela.
                bool vista = false;
                Stopwatch reloj = Stopwatch.StartNew();
                // vista is only ever set, never cleared, so the loop runs until the window has
                // been seen open and is then reported closed, or until 60 s pass.
                while (reloj.ElapsedMilliseconds < 60000 && (!vista || receta.VentanaDispensacionAbierta()))
                {
                    vista |= receta.VentanaDispensacionAbierta();
                    Form dialogo = null;
                    try
                    {
                        // The window's thread can change OpenForms while it is being enumerated,
                        // which throws InvalidOperationException. The catch just skips that poll.
                        dialogo = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" || f.GetType().Name == "Frm_Identificacion");
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    // BeginInvoke needs a created handle and runs Close on the dialog's own
                    // thread. Dialogs are left alone until the window has been seen open.
                    if (vista && dialogo != null && dialogo.IsHandleCreated)
                        dialogo.BeginInvoke((Action)dialogo.Close);
                    Thread.Sleep(200);
                }
                Assert.True(vista);
                Assert.False(receta.VentanaDispensacionAbierta());
                XmlDocument devuelto = new XmlDocument();
                devuelto.Load(rutaXml);
                Assert.Equal("480123", ((XmlElement)devuelto.SelectSingleNode("/CONFIGURACION/eRECETA/identificacion/farmacia")).GetAttribute("valor"));
                Assert.NotNull(devuelto.SelectSingleNode("/CONFIGURACION/eRECETA/ventas"));
            }
            finally
            {
                Directory.SetCurrentDirectory(carpetaTrabajo);
                clave.DeleteValue("Version", false);
                clave.DeleteValue("Build", false);
                clave.Dispose();
                File.Delete(rutaXml);
            }
        }

        [Fact]
        public void Sesion_SinIdiomaEnLaBaseDeDatos_CabeceraDelAgenteEnCastellano()
        {
            using (SqlConnection c = new SqlConnection(_Sql.ConnectionString))
            {
                c.Open();
                // Removing the language row leaves the session without a language in the database.
                // The assertion below expects the ES default.
                new SqlCommand("DELETE FROM Varios WHERE IdEntorno = 'CONFIG_RE_VAS' AND IdIdentificador = 'Idioma'", c).ExecuteNonQuery();
            }
            global::qualeRex.Classes.SessionContext sesion = new global::qualeRex.Classes.SessionContext(new global::valsaVia.CConfig());
            sesion.MasterConn = new SqlConnection(_Sql.ConnectionString);
            Assert.Equal(global::qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoIdioma.ES, sesion.AGF.idioma);
        }
    }
}
