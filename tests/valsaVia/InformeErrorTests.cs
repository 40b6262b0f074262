/*
 * Covers InformeError, which builds an error report from an IECabecera and IEInfo entries. The
 * report writes InformeError.html into the current directory and can send it by mail to the local
 * SMTP server started by RegistroTests.ArrancarCorreo. Both tests switch the working directory to
 * a fresh temp folder and restore it in finally, because the file path is relative.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SmtpSink;
using valsaVia.Tools;
using Xunit;

namespace Tests.valsaVia
{
    public class InformeErrorTests
    {
        [Fact]
        public void InformeError_GeneraElHtmlYLoEnviaASoporte()
        {
            IEInfo info = new IEInfo("CUtilReceta", "Dispensar", new Exception("Tiempo agotado"));
            IEParam parametro = new IEParam("Receta");
            // The typed value is what the report prints; the prescription number is checked in the
            // generated HTML.
            parametro.SetValor<string>("AA0123456789");
            info.ListaParams.Add(parametro);
            InformeError informe = new InformeError { Cabecera = new IECabecera { Receta = "AA0123456789", Version = "1.0", Farmacia = "9011" }, Info = new List<IEInfo> { info } };

            // El informe se escribe en la carpeta de trabajo, que aquí es una temporal.
            string anterior = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(InformesDCPTests.CarpetaNueva());
            try
            {
                Assert.True(informe.GenerateHtml());
                string html = File.ReadAllText("InformeError.html");
                Assert.Contains("Tiempo agotado", html);
                Assert.Contains("AA0123456789", html);

                // The local SMTP server is disposed at the end of the using block. Single asserts
                // that Send delivered exactly one message.
                using (ServidorSmtp servidor = RegistroTests.ArrancarCorreo())
                {
                    Assert.True(informe.Send());
                    MensajeRecibido mensaje = servidor.Mensajes.Single();
                    // Checks that the support mailbox is among the recipients and that the
                    // exception text is in the body.
                    Assert.Contains("hotline@soporte.example", mensaje.Destinatarios);
                    Assert.Contains("Tiempo agotado", mensaje.Datos);
                }
            }
            finally
            {
                Directory.SetCurrentDirectory(anterior);
            }
        }

        [Fact]
        public void InformeError_GenerateHtml_CierraLaTablaDeCadaEntrada()
        {
            InformeError informe = new InformeError { Cabecera = new IECabecera { Receta = "AA0123456789", Version = "1.0", Farmacia = "9011" }, Info = new List<IEInfo>() };
            string anterior = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(InformesDCPTests.CarpetaNueva());
            try
            {
                // The report is generated first with no entries, then again on the same object
                // with two entries. The second file must overwrite the first and still end with
                // the closing html tag, which requires each entry's table to be closed.
                Assert.True(informe.GenerateHtml());
                informe.Info = new List<IEInfo> { new IEInfo("CUtilReceta", "Dispensar", new Exception("Tiempo agotado")), new IEInfo("CUtilReceta", "Anular", new Exception("Sin conexión")) };
                Assert.True(informe.GenerateHtml());
                Assert.EndsWith("</html>", File.ReadAllText("InformeError.html").TrimEnd());
            }
            finally
            {
                Directory.SetCurrentDirectory(anterior);
            }
        }
    }
}
