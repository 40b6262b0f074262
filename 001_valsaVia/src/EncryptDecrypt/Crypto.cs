using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace EncryptDecrypt
{
    /// <summary>
    /// Cifrado de los registros que guarda el programa.
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Sal fija de la derivación de la clave.
        /// </summary>
        private static readonly byte[] SAL = Encoding.ASCII.GetBytes("eRecetaLogs");

        /// <summary>
        /// Cifra el texto (UTF-8) con AES-256 en modo CBC. La clave se deriva (PBKDF2) de la
        /// ClaveCifradoLogs de la configuración del programa; cada llamada usa un vector de
        /// inicio aleatorio, que va delante del texto cifrado. Devuelve el conjunto en base64.
        /// </summary>
        public static string EncryptStringAES(string plainText)
        {
            using (Rfc2898DeriveBytes derivacion = new Rfc2898DeriveBytes(valsaVia.Properties.Settings.Default.ClaveCifradoLogs, SAL, 1000))
            using (RijndaelManaged aes = new RijndaelManaged())
            {
                aes.KeySize = 256;
                aes.Key = derivacion.GetBytes(32);
                aes.GenerateIV();
                using (MemoryStream salida = new MemoryStream())
                {
                    salida.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream cifrado = new CryptoStream(salida, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] datos = Encoding.UTF8.GetBytes(plainText);
                        cifrado.Write(datos, 0, datos.Length);
                    }
                    return Convert.ToBase64String(salida.ToArray());
                }
            }
        }
    }
}
