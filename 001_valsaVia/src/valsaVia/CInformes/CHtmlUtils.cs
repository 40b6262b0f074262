using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Web;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Utilidades para escribir HTML de los informes.
    /// </summary>
    public static class CHtmlUtils
    {
        /// <summary>
        /// Devuelve una etiqueta img con la imagen incrustada (data URI en base64) en el formato
        /// indicado, de modo que la hoja no depende de ningún fichero de imagen.
        /// </summary>
        public static string GetInsertedIMGTag(Image Imagen, ImageFormat Formato, string TextoAlternativo)
        {
            using (MemoryStream flujo = new MemoryStream())
            {
                Imagen.Save(flujo, Formato);
                string tipo = "image/" + (Formato.Equals(ImageFormat.Jpeg) ? "jpeg" : Formato.ToString().ToLowerInvariant());
                return "<img src=\"data:" + tipo + ";base64," + Convert.ToBase64String(flujo.ToArray()) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(TextoAlternativo ?? string.Empty) + "\" />";
            }
        }
    }
}
