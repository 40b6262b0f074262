using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia
{
    /// <summary>
    /// Ventana de espera sin porcentaje (barra continua en movimiento) mientras se trata un fichero.
    /// </summary>
    internal class AnimacionFichero : AnimacionEspera
    {
        public AnimacionFichero(string Titulo, string Texto, double Opacidad, bool BCancelar, FormStartPosition PosicionInicial, Point Localizacion)
            : this(Titulo, Texto, Opacidad, BCancelar, false, PosicionInicial, Localizacion)
        {
        }

        public AnimacionFichero(string Titulo, string Texto, double Opacidad, bool BCancelar, bool DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion)
            : base(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion, ProgressBarStyle.Marquee)
        {
        }
    }
}
