// Sustituto de la biblioteca BarcodeLib (clase Barcode), que ningún registro sirve.
// Solo lleva lo que usa valsaVia: Code 39 extendido, alto, sin etiqueta, imagen y guardado a fichero.
// La codificación la hace ZXing.Net (Code39Writer, que pasa solo a modo extendido cuando hace falta).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace BarcodeLib
{
    /// <summary>
    /// Simbologías que admite el sustituto.
    /// </summary>
    public enum TYPE
    {
        /// <summary>
        /// Code 39 con el juego ASCII completo.
        /// </summary>
        CODE39Extended
    }

    /// <summary>
    /// Formatos de fichero de <see cref="Barcode.SaveImage"/>.
    /// </summary>
    public enum SaveTypes
    {
        JPG
    }

    /// <summary>
    /// Genera la imagen de un código de barras.
    /// </summary>
    public class Barcode
    {
        #region Propiedades
        /// <summary>
        /// Alto de la imagen en píxeles.
        /// </summary>
        public int Height { get; set; } = 150;

        /// <summary>
        /// Si es true, el texto codificado se escribe bajo las barras.
        /// </summary>
        public bool IncludeLabel { get; set; }

        /// <summary>
        /// Imagen del último <see cref="Encode"/>.
        /// </summary>
        public Image EncodedImage { get; private set; }
        #endregion

        #region Métodos
        /// <summary>
        /// Codifica el texto y devuelve la imagen, que queda también en <see cref="EncodedImage"/>.
        /// Un carácter fuera del ASCII lanza una excepción.
        /// </summary>
        public Image Encode(TYPE iType, string StringToEncode)
        {
            BarcodeWriter escritor = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_39,
                Options = new EncodingOptions { Height = Height, Width = 0, Margin = 10, PureBarcode = !IncludeLabel }
            };
            EncodedImage = escritor.Write(StringToEncode);
            return EncodedImage;
        }

        /// <summary>
        /// Guarda la imagen codificada en el fichero indicado.
        /// </summary>
        public void SaveImage(string Filename, SaveTypes FileType)
        {
            if (EncodedImage == null)
                throw new Exception("No hay ningún código codificado que guardar.");
            EncodedImage.Save(Filename, ImageFormat.Jpeg);
        }
        #endregion
    }
}
