/*
 * Shows a wait window whose progress bar scrolls in marquee style, signalling activity without a
 * percentage; all other settings pass unchanged to AnimacionEspera.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia
{
    /// <summary>
    /// Ventana de espera sin porcentaje (barra continua en movimiento) para tareas de duración desconocida.
    /// </summary>
    internal class AnimacionBarraWeb : AnimacionEspera
    {
        /// <summary>
        /// Shorter form that passes DeseleccionarBoton as false, so the Cancel button may keep
        /// focus when the window appears.
        /// </summary>
        public AnimacionBarraWeb(string Titulo, string Texto, double Opacidad, bool BCancelar, FormStartPosition PosicionInicial, Point Localizacion)
            : this(Titulo, Texto, Opacidad, BCancelar, false, PosicionInicial, Localizacion)
        {
        }

        public AnimacionBarraWeb(string Titulo, string Texto, double Opacidad, bool BCancelar, bool DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion)
            : base(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion, ProgressBarStyle.Marquee)
        {
        }
    }
}
