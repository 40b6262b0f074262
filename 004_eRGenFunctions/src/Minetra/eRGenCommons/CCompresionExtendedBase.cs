using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.BZip2;

namespace Minetra.eRGenCommons
{
    public class CCompresionExtendedBase
    {
        #region Métodos públicos
        /// <summary>
        /// Recibe la ruta de un fichero y lo extrae en el directorio indicado
        /// </summary>
        /// <param name="zipFileName">Ruta del fichero comprimido</param>
        /// <param name="Directorio">directorio a extraer</param>
        public static void UnzipFile(string zipFileName, string Directorio)
        {
            // Instanciamos la clase extraer directorios de SharpZiplib
            FastZip oZip = new FastZip();
            // llamamos al metodo extractzip para que descomprima los archivos y directorios del archivo sobre el directorio indicado
            oZip.ExtractZip(zipFileName, Directorio, null);
        }

        public static void ZipDirectory(string Directorio, string zipFileName)
        {
            FastZip oZip = new FastZip();
            // parametros: archivo de salida, origen de carpeta, incluir compresiones recursivas, null)
            oZip.CreateZip(zipFileName, Directorio, true, null);
        }
        #endregion
    }
}
