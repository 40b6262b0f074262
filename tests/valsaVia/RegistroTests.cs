/*
 * Exercises the logging. Registro writes formatted entries into a RichTextBox, and LoggerBase
 * saves each entry as an encoded file in its type's folder. RegisterLog saves its text through a
 * LoggerBase on Dispose, LogStatic appends to a daily text file, and LoggerBase.Send mails the
 * day's logs. ArrancarCorreo must run before Send, which reads the server, port and SSL flag from
 * the program's settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Minetra.eRGenCommons.Log;
using SmtpSink;
using valsaVia.Log;
using Xunit;

namespace Tests.valsaVia
{
    public class RegistroTests
    {
        /// <summary>
        /// Apunta la configuración de correo del programa al servidor de recogida local.
        /// </summary>
        internal static ServidorSmtp ArrancarCorreo()
        {
            // The sink's port is read back through Puerto and copied into the settings, with SSL
            // off. The caller owns the returned server and disposes it.
            ServidorSmtp servidor = new ServidorSmtp(0, null);
            global::valsaVia.Properties.Settings.Default["ServidorSmtp"] = "127.0.0.1";
            global::valsaVia.Properties.Settings.Default["PuertoSmtp"] = servidor.Puerto;
            global::valsaVia.Properties.Settings.Default["SmtpSsl"] = false;
            return servidor;
        }

        [Fact]
        public void Registro_EventRegister_EscribeLaEntradaEnElRichTextBox()
        {
            RichTextBox rtb = new RichTextBox();
            Registro registro = new Registro(rtb, null);

            registro.EventRegister(Registro.REGISTRYTYPE.ErrorGeneral, "CClase", "Funcion", "No hay conexión", new[] { "Receta:AA0123456789" }, new Exception("fallo de red"));

            Assert.Contains("Descripción: No hay conexión", rtb.Text);
            Assert.Contains("Clase: CClase", rtb.Text);
            // The extra info "Receta:AA0123456789" is expected with a space on each side of the
            // colon.
            Assert.Contains("Receta : AA0123456789", rtb.Text);
            Assert.Contains("fallo de red", rtb.Text);
        }

        [Fact]
        public void LoggerBase_Save_GuardaCadaEntradaCifradaEnLaCarpetaDeSuTipo()
        {
            LoggerBase logger = new LoggerBase();

            logger.Save("<peticion>AA0123456789</peticion>", Minetra.eRGenCommons.Log.RegisterType.Request);
            logger.Save(@"{\rtf1 registro}", Minetra.eRGenCommons.Log.RegisterType.Manual);

            // Single() fails unless the Request entry is the only file in Enviados, and that file
            // must end in .xml.
            FileInfo enviado = logger.Enviados.GetFiles().Single();
            Assert.Equal(".xml", enviado.Extension);
            string cifrado = File.ReadAllText(enviado.FullName);
            Assert.DoesNotContain("AA0123456789", cifrado);
            // The content must be base64, must not show the receta in plain form, and must decode
            // to at least 32 bytes.
            Assert.True(Convert.FromBase64String(cifrado).Length >= 32);
            // The Manual entry goes instead to the AppLogs subfolder of the session folder, as
            // .rtf.
            Assert.Equal(".rtf", logger.CurrentSessionFolder.GetDirectories("AppLogs").Single().GetFiles().Single().Extension);
        }

        [Fact]
        public void RegisterLog_Dispose_GuardaElTextoConElLoggerBase()
        {
            LoggerBase logger = new LoggerBase();
            RegisterLog registro = new RegisterLog(logger);
            registro.RTextBox.AppendText("Robot sin respuesta");

            // Dispose triggers the save, and Single() below also asserts that exactly one file
            // matches Robot*.
            registro.Dispose();

            // La carpeta de la sesión es la de los demás registros: se quita lo guardado.
            logger.CurrentSessionFolder.GetDirectories("AppLogs").Single().GetFiles("Robot*").Single().Delete();
        }

        [Fact]
        public void LogStatic_AddToLog_AñadeAlFicheroDelDia()
        {
            // The GUID makes the entry unique, since the daily file keeps entries from earlier
            // calls and runs.
            string texto = "Entrada " + Guid.NewGuid();
            LogStatic.AddToLog(texto);

            string hoy = DateTime.Now.ToString("yyyyMMdd");
            // The file sits in a folder for the day in yyyyMMdd under CommonApplicationData and is
            // named Log plus that day plus .txt.
            string fichero = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaLogs", hoy, "Log", "Log" + hoy + ".txt");
            Assert.Contains(texto, File.ReadAllText(fichero));
        }

        [Fact]
        public void LoggerBase_Send_EnviaPorCorreoLosRegistrosDelDiaComprimidos()
        {
            using (ServidorSmtp servidor = ArrancarCorreo())
            {
                new LoggerBase().Save("<venta/>", Minetra.eRGenCommons.Log.RegisterType.Farmatic);
                string error = null;

                // Send returns 0 on success and otherwise fills error, which the assertion prints
                // as its message.
                int resultado = LoggerBase.Send("AA0123456789", "1.0", DateTime.Today, DateTime.Today, "Observación", ref error);

                Assert.True(resultado == 0, error);
                MensajeRecibido mensaje = servidor.Mensajes.Single();
                Assert.Contains("Informe de Error en la receta: AA0123456789", mensaje.Datos);
                // The mail must carry an attachment named informeLog plus the day in yyyyMMdd,
                // sent as application/octet-stream.
                Assert.Contains("informeLog" + DateTime.Now.ToString("yyyyMMdd"), mensaje.Datos);
                Assert.Contains("application/octet-stream", mensaje.Datos);
            }
        }
    }
}
