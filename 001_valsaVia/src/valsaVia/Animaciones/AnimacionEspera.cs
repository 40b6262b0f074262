using System;
using System.Drawing;
using System.Windows.Forms;

namespace valsaVia
{
    /// <summary>
    /// Ventana de espera que muestra Animacion: título, mensaje, barra de progreso y, si se pide,
    /// un botón Cancelar que lanza el evento Cancelado. El mensaje se puede cambiar desde cualquier hilo.
    /// </summary>
    internal class AnimacionEspera : Form
    {
        #region Declaraciones
        protected readonly Label lblMensaje;
        protected readonly ProgressBar pbProgreso;
        private readonly Button btnCancelar;
        private readonly bool _deseleccionarBoton;

        public event EventHandler Cancelado;
        #endregion

        #region Constructores
        protected AnimacionEspera(string Titulo, string Texto, double Opacidad, bool BCancelar, bool DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion, ProgressBarStyle Estilo)
        {
            _deseleccionarBoton = DeseleccionarBoton;

            lblMensaje = new Label { Text = Texto, Location = new Point(12, 12), Size = new Size(356, 48), TextAlign = ContentAlignment.MiddleCenter };
            pbProgreso = new ProgressBar { Style = Estilo, Location = new Point(12, 66), Size = new Size(356, 18), Minimum = 0, Maximum = 100, MarqueeAnimationSpeed = 50 };
            btnCancelar = new Button { Text = "Cancelar", Location = new Point(150, 94), Size = new Size(80, 24), Visible = BCancelar };
            btnCancelar.Click += new EventHandler(btnCancelar_Click);

            this.Text = Titulo;
            this.ClientSize = new Size(380, BCancelar ? 128 : 96);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Opacity = Opacidad;
            this.StartPosition = PosicionInicial;
            if (PosicionInicial == FormStartPosition.Manual)
            {
                this.Location = Localizacion;
            }
            this.Controls.Add(lblMensaje);
            this.Controls.Add(pbProgreso);
            this.Controls.Add(btnCancelar);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Cambia el mensaje; desde otro hilo lo hace en el hilo de la ventana.
        /// </summary>
        public void ActualizarMensaje(string Mensaje)
        {
            EnHiloVentana(() => lblMensaje.Text = Mensaje);
        }

        /// <summary>
        /// Ejecuta la acción en el hilo de la ventana, o aquí mismo si aún no tiene identificador.
        /// </summary>
        protected void EnHiloVentana(MethodInvoker Accion)
        {
            if (this.IsHandleCreated && this.InvokeRequired)
                this.BeginInvoke(Accion);
            else
                Accion();
        }

        /// <summary>
        /// Con DeseleccionarBoton el botón no queda con el foco, para que un Intro (por ejemplo, de
        /// un lector) no cancele la espera.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (_deseleccionarBoton)
            {
                this.ActiveControl = null;
            }
        }

        /// <summary>
        /// La espera se abre con ShowDialog en su propio hilo y se cierra desde el hilo que la abrió. En Mono un
        /// diálogo modal deshabilita las ventanas de todos los hilos, y una ventana deshabilitada no atiende
        /// WM_CLOSE: aquí el cierre de la espera modal se hace siempre, como en Windows.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            const int WM_CLOSE = 0x0010;
            if (m.Msg == WM_CLOSE && this.Modal)
            {
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// En Mono, al terminar un diálogo modal de otro hilo su contexto puede quedar enganchado a esta espera y
        /// fallar (NullReferenceException) cuando se destruye, lo que tumbaría el programa: la espera ya está cerrada.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                base.OnHandleDestroyed(e);
            }
            catch (NullReferenceException)
            {
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            if (Cancelado != null)
            {
                Cancelado(this, e);
            }
        }
        #endregion
    }
}
