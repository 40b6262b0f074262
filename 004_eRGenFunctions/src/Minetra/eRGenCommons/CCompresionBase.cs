using System;
using System.IO;
using System.IO.Compression;

namespace Minetra.eRGenCommons
{
    public class CCompresionBase
    {
        #region constantes
        /// <summary>
        /// Chunk size used when copying decompressed data.
        /// </summary>
        private const int buffer_size = 4096;
        #endregion

        #region Métodos públicos
        public static long Comprimir(string OrigenFileName, Stream DestinoStream)
        {
            // abrir el fichero en modo de sólo lectura
            FileStream fis = new FileStream(OrigenFileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // crear el buffer de bytes que contendrá el fichero
            byte[] buffer = new byte[fis.Length];
            // Leer todos los bytes
            int bytesLeidos = fis.Read(buffer, 0, buffer.Length);
            // comprobar que se han leído tantos bytes como el tamaño del fichero
            if (bytesLeidos != buffer.Length)
            {
                throw new Exception("Unable to read data from file");
            }
            // cerrar el fichero
            fis.Close();
            // Comprimir resultado en el buffer de salida
            return Comprimir(buffer, DestinoStream);
        }

        /// <summary>
        /// Comprime un fichero en otro.
        /// Se supone que los ficheros existen... si no error.
        /// </summary>
        /// <param name="FileName"></param>
        /// <param name="OutFileName"></param>
        /// <returns></returns>
        public static long Comprimir(string FileName, string OutFileName)
        {
            // Abrir el fichero de entrada en modo lectura
            FileStream fInputStream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            // Crear el fichero de salida en modo escritura, vaciándolo si ya existe
            FileStream fOutputStream = new FileStream(OutFileName, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
            return Comprimir(fInputStream, fOutputStream, true);        
        }
        public static long Comprimir(Stream OrigenStream, Stream DestinoStream)
        {
            return Comprimir(OrigenStream, DestinoStream, false);
        }

        public static long Comprimir(Stream OrigenStream, Stream DestinoStream, bool CloseAfterCompression)
        {
            // leer todos los datos del stream origen en el buffer
            byte[] buffer = new byte[OrigenStream.Length];
            // Leer todos los bytes
            int bytesLeidos = OrigenStream.Read(buffer, 0, buffer.Length);
            // comprobar que se han leído tantos bytes como el tamaño del fichero
            if (bytesLeidos != buffer.Length)
            {
                throw new Exception("Unable to read stream");
            }
            if (CloseAfterCompression)
            {
                OrigenStream.Close();
            }
            long res = Comprimir(buffer, DestinoStream);
            if (CloseAfterCompression)
            {
                DestinoStream.Close();
            }
            return res;
        }
        /// <summary>
        /// Returns the total length of ms, which includes anything the stream held before this
        /// call, not only the bytes written now.
        /// </summary>
        public static long Comprimir(byte[] buffer, Stream ms)
        {
            // Instancia Stream que apunta al buffer donde se almacenará el resultado de la compresión. En el constructor Sí se indica que no se Cierra el Baser de salida
            GZipStream zipStream = new GZipStream(ms, CompressionMode.Compress, true);
            // Comprimir el buffer
            zipStream.Write(buffer, 0, buffer.Length);
            // Cerrar el stream de compresión
            zipStream.Close();
            return ms.Length;
        }

        public static long Descomprimir(Stream CompressedStream, Stream UncompressedStream)
        {
            // Colocarse al principio del buffer de entrada
            CompressedStream.Position = 0;
            GZipStream inStream = new GZipStream(CompressedStream, CompressionMode.Decompress);
            // Leer todos los datos del buffer de entrada
            return ReadAllBytesFromStream(inStream, UncompressedStream, true);
        }

        public static long ReadAllBytesFromStream(Stream InStream, Stream OutStream)
        {
            return ReadAllBytesFromStream(InStream, OutStream, false);
        }
        /// <summary>
        /// Copies until Read returns 0 and returns the number of bytes copied. OutStream is never
        /// closed here.
        /// </summary>
        public static long ReadAllBytesFromStream(Stream InStream, Stream OutStream, bool CloseAfterRead)
        {
            long bytesleidos = 0;
            // buffer de lectura del Extracted stream
            byte[] buffer = new byte[buffer_size];
            // Variable que indica el tamaño de datos leidos en cada iteracion
            int size;
            // Leer todos los datos del stream
            while ((size = InStream.Read(buffer, 0, buffer.Length)) != 0)
            {
                bytesleidos += size;
                // Se escribe
                OutStream.Write(buffer, 0, size);
            }
            if (CloseAfterRead)
            {
                InStream.Close();
            }
            return bytesleidos;
        }
        #endregion
    }
}
