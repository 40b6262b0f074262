/*
 * Checks that a certificate remembered for a user in a configuration file is returned when the
 * requested key usage matches, and is dropped from the file when it doesn't.
 * CrearCertificadoEnAlmacen builds a real self-signed certificate with openssl and adds it to the
 * current user's personal store. The test saves its thumbprint for user "7" and reads it back
 * through two CCertificateUtils instances. QuitarDelAlmacen removes it in the finally block, so
 * the store ends as it began.
 */
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using eRGenFunctions;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class CertificadosTests
    {
        /// <summary>Crea con openssl un certificado de firma (uso: firma digital) y lo deja en el almacén personal.</summary>
        private static X509Certificate2 CrearCertificadoEnAlmacen(string dir)
        {
            string pem = Path.Combine(dir, "c.pem");
            // The certificate lasts two days and its only key usage is digitalSignature, so it can
            // match the DigitalSignature request and fail the KeyCertSign one.
            Process p = Process.Start(new ProcessStartInfo("openssl",
                "req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=Farmaceutico -addext keyUsage=critical,digitalSignature" +
                " -keyout \"" + Path.Combine(dir, "k.pem") + "\" -out \"" + pem + "\"") { UseShellExecute = false, RedirectStandardError = true });
            // Reading the redirected error stream to the end before waiting keeps openssl from
            // blocking on a full pipe.
            p.StandardError.ReadToEnd();
            p.WaitForExit();
            X509Certificate2 cert = new X509Certificate2(pem);
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
            return cert;
        }

        private static void QuitarDelAlmacen(X509Certificate2 cert)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(cert);
            store.Close();
        }

        [Fact]
        public void Almacen_DaElCertificadoRecordadoDelUsuarioYOlvidaElDeOtroUso()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            X509Certificate2 cert = CrearCertificadoEnAlmacen(dir);
            try
            {
                string conf = Path.Combine(dir, "conf.xml");
                File.WriteAllText(conf, "<Configuracion><appSettings><UsarUltimoCertificado valor=\"1\"/></appSettings><Usuarios/></Configuracion>");
                CCertificateUtils.ChangeSellerCertificate(conf, "7", cert.Thumbprint);

                X509Certificate2 hallado = null;
                // 0 is the result expected when the remembered certificate is found for the
                // requested usage.
                Assert.Equal(0, new CCertificateUtils(conf, "7", X509KeyUsageFlags.DigitalSignature).GetUserCertificado(ref hallado));
                Assert.Equal(cert.Thumbprint, hallado.Thumbprint);

                // Pedido para otro uso, el recordado deja de valer y se borra de la configuración.
                new CCertificateUtils(conf, "7", X509KeyUsageFlags.KeyCertSign).GetUserCertificado(ref hallado);
                Assert.Equal("", CCertificateUtils.GetSellerThumbprint(conf, "7"));
            }
            finally
            {
                QuitarDelAlmacen(cert);
                Directory.Delete(dir, true);
            }
        }
    }
}
