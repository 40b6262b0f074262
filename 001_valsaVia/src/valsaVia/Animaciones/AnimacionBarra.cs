using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia
{
    /// <summary>
    /// Ventana de espera con barra de progreso, para tareas de totalidad conocida.
    /// </summary>
    internal class AnimacionBarra : AnimacionEspera
    {
        public AnimacionBarra(string Titulo, string Texto, double Opacidad, bool BCancelar, FormStartPosition PosicionInicial, Point Localizacion)
            : this(Titulo, Texto, Opacidad, BCancelar, false, PosicionInicial, Localizacion)
        {
        }

        public AnimacionBarra(string Titulo, string Texto, double Opacidad, bool BCancelar, bool DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion)
            : base(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion, ProgressBarStyle.Continuous)
        {
        }

        /// <summary>
        /// Cambia el mensaje y avanza la barra el incremento indicado.
        /// </summary>
        public void ActualizarMensaje(string Mensaje, int Incremento)
        {
            EnHiloVentana(() =>
            {
                lblMensaje.Text = Mensaje;
                pbProgreso.Increment(Incremento);
            });
        }

        /// <summary>
        /// Cambia el mensaje y pone la barra en el porcentaje indicado (de 0 a 100).
        /// </summary>
        public void ActualizarMensaje(string Mensaje, short Porcentaje)
        {
            EnHiloVentana(() =>
            {
                lblMensaje.Text = Mensaje;
                pbProgreso.Value = Math.Max(pbProgreso.Minimum, Math.Min(pbProgreso.Maximum, (int)Porcentaje));
            });
        }
    }
}
