/*
 * Round-trips bytes through the gzip helpers of CCompresionBase and a folder tree through the zip
 * helpers of CCompresionExtendedBase, and checks that the output matches the input byte for byte
 * and file for file.
 */
using System.IO;
using System.Text;
using Minetra.eRGenCommons;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class CompresionTests
    {
        [Fact]
        public void Gzip_ComprimirYDescomprimirDevuelveLosMismosDatos()
        {
            // 5000 repeated characters compress well, so a shorter stream shows real compression;
            // the trailing text checks that the tail survives.
            byte[] datos = Encoding.UTF8.GetBytes(new string('x', 5000) + "fin de la receta");
            MemoryStream comprimido = new MemoryStream();
            CCompresionBase.Comprimir(datos, comprimido);
            Assert.True(comprimido.Length < datos.Length);

            MemoryStream salida = new MemoryStream();
            // Descomprimir returns the number of bytes written: 5000 plus 16, so 5016.
            Assert.Equal(datos.Length, CCompresionBase.Descomprimir(comprimido, salida));
            Assert.Equal(datos, salida.ToArray());
        }

        [Fact]
        public void Zip_ComprimirDirectorioYDescomprimirloConSubcarpetas()
        {
            string raiz = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string origen = Path.Combine(raiz, "origen");
            Directory.CreateDirectory(Path.Combine(origen, "sub"));
            File.WriteAllText(Path.Combine(origen, "a.txt"), "uno");
            File.WriteAllText(Path.Combine(origen, "sub", "b.txt"), "dos");
            try
            {
                string zip = Path.Combine(raiz, "log.zip");
                // The file inside sub checks that relative folder paths are kept in the archive
                // and recreated on extraction.
                CCompresionExtendedBase.ZipDirectory(origen, zip);
                CCompresionExtendedBase.UnzipFile(zip, Path.Combine(raiz, "destino"));
                Assert.Equal("uno", File.ReadAllText(Path.Combine(raiz, "destino", "a.txt")));
                Assert.Equal("dos", File.ReadAllText(Path.Combine(raiz, "destino", "sub", "b.txt")));
            }
            finally
            {
                Directory.Delete(raiz, true);
            }
        }
    }
}
