/*
 * Shows a modal waiting dialog of one of four kinds, chosen by TipoAnimacion, whose many alias
 * names share the four underlying values. Show builds the matching form, keeps it in the field for
 * that kind and blocks in ShowDialog until the form closes. ShowThreaded instead stores its
 * arguments in fields and starts a thread whose ThreadedJob calls Show with them, so the caller
 * carries on while the dialog runs. Close later starts a 500 ms timer whose tick uses tipo to find
 * the current form and closes it on the dialog's own thread. ActualizarMensaje forwards text or
 * progress to the stored forms, and each form's cancel is re-raised through Cancelado.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace valsaVia
{
    public class Animacion
    {
        /// <summary>
        /// Holds the latest thread started by ShowThreaded; each call replaces it, and the close
        /// timer checks only this one.
        /// </summary>
        private Thread thread;
        private string  titulo;
        private string  texto;
        private double  opacidad;
        private FormStartPosition posicionInicial;
        private Point localizacion;
        /// <summary>
        /// There is one field per dialog kind. Close acts only on the one that tipo selects, while
        /// ActualizarMensaje looks at the fields whatever tipo is.
        /// </summary>
        private AnimacionWeb formulario;
        private AnimacionBarra formulario2;
        private AnimacionFichero formulario3;
        private AnimacionBarraWeb formulario4;
        /// <summary>
        /// Holds the kind last shown. Show sets it before building the form, so a later tick closes
        /// the matching field.
        /// </summary>
        private Animacion.TipoAnimacion tipo;
        /// <summary>
        /// Cancel-button flag handed to Show as BCancelar. Only two ShowThreaded overloads set it,
        /// and the close tick resets it to false.
        /// </summary>
        private Boolean boton;
        /// <summary>
        /// Null until the eight-argument ShowThreaded runs. Nothing shown resets it, so from then
        /// on every threaded show on this instance uses the Show overloads that take the deselect
        /// flag, with the stored value.
        /// </summary>
        private bool? deseleccionarBoton;
        /// <summary>
        /// Backing delegate for Cancelado, invoked by formulario_Cancelado.
        /// </summary>
        private EventHandler aa;
        private System.Drawing.Icon Icono; //Establece un icono simple.

        /// <summary>
        /// Each alias holds the same number as its kind, so Show's comparisons treat Rueda exactly
        /// as Web and DobleBarraInterminada as BarraWS; Fichero has no alias.
        /// </summary>
        public enum TipoAnimacion
        {
            BarraProgreso, // Para tareas de totalidad concreta.
            Web, // Toma el control hasta que el servidor lo devuelve
            Fichero,
            BarraWS, // Para tareas de totalidad desconocida.

            // Nombres de cada espera; cada uno muestra el formulario del tipo que le corresponde.
            ProcessingInfo = BarraProgreso, // Preparación de una lista, con porcentaje.
            Bloqueante = BarraProgreso, // Carga de una lista, con porcentaje.
            DobleBarraInterminada = BarraWS, // Carga de duración desconocida.
            GIF = Web,
            Rueda = Web,
            Rellotge = Web,
            Network = Web,
            Comunicacion = Web,
            alertIconAndText = Web,
            LumaDispensando_20000x300_1min = Web,
            LECTURA_LECTOR_SNS = Web
        }

        /// <summary>
        /// The explicit accessors keep subscribers in aa, so the forms' cancel events reach them
        /// through formulario_Cancelado.
        /// </summary>
        public event EventHandler Cancelado
        {
            add { aa += value; }
            remove { aa -= value; }
        }

        /// <summary>
        /// Without an icon, ThreadedJob uses the Show overloads that pass no icon, and the forms
        /// keep their own.
        /// </summary>
        public Animacion() { }

        /// <summary>
        /// This icon is applied only on threaded shows; a direct Show call takes its own icon
        /// argument.
        /// </summary>
        public Animacion(System.Drawing.Icon Icono)
        {
            this.Icono = Icono; //Establece un icono simple.
        }

        /// <summary>
        /// Stores the arguments in fields and then starts a new thread that calls Show. Boton keeps
        /// whatever value it had from an earlier call.
        /// </summary>
        /// <summary>
        /// Opacidad 0,85, centrado en pantalla.
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto)
        {
            ShowThreaded(Tipo, Titulo, Texto, 0.85);
        }

        /// <summary>
        /// Centrado en pantalla.
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad)
        {
            ShowThreaded(Tipo, Titulo, Texto, Opacidad, FormStartPosition.CenterScreen);
        }

        /// <summary>
        /// The location defaults to the point (0,0).
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, FormStartPosition PosicionInicial)
        {
            ShowThreaded(Tipo, Titulo, Texto, Opacidad, PosicionInicial, new Point(0, 0));
        }

        /// <summary>
        /// Leaves boton and deseleccionarBoton as earlier calls left them. A new Thread is a
        /// foreground thread by default, so the process stays alive while the dialog is open.
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, FormStartPosition PosicionInicial, Point Localizacion)
        {
            tipo = Tipo;
            titulo = Titulo;
            opacidad = Opacidad;
            texto = Texto;
            posicionInicial = PosicionInicial;
            localizacion = Localizacion;

            thread = new Thread(ThreadedJob);
            thread.Start();
        }

        /// <summary>
        /// Works like the six-argument overload but also records the cancel-button flag.
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean Boton, FormStartPosition PosicionInicial, Point Localizacion)
        {
            tipo = Tipo;
            titulo = Titulo;
            opacidad = Opacidad;
            texto = Texto;
            boton = Boton;
            posicionInicial = PosicionInicial;
            localizacion = Localizacion;

            thread = new Thread(ThreadedJob);
            thread.Start();
        }

        /// <summary>
        /// Setting deseleccionarBoton makes ThreadedJob choose the deselect-aware Show overloads,
        /// both now and on every later threaded show.
        /// </summary>
        public void ShowThreaded(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean Boton, Boolean DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion)
        {
            tipo = Tipo;
            titulo = Titulo;
            opacidad = Opacidad;
            texto = Texto;
            boton = Boton;
            deseleccionarBoton = DeseleccionarBoton;
            posicionInicial = PosicionInicial;
            localizacion = Localizacion;

            thread = new Thread(ThreadedJob);
            thread.Start();
        }

        /// <summary>
        /// Runs on the new thread and stays inside ShowDialog until the form closes, so the thread
        /// lives exactly as long as the dialog. Any exception ends the thread silently.
        /// </summary>
        private void ThreadedJob()
        {
            try
            {
                // Four combinations are possible: the deselect flag is set or not, and the icon is
                // present or not. Each branch forwards every stored field.
                if (deseleccionarBoton != null)
                {
                    if (Icono == null)
                        Show(tipo, titulo, texto, opacidad, boton, (bool)deseleccionarBoton, posicionInicial, localizacion);
                    else
                        Show(tipo, titulo, texto, opacidad, boton, (bool)deseleccionarBoton, posicionInicial, localizacion, Icono);
                }
                else
                {
                    if (Icono == null)
                        Show(tipo, titulo, texto, opacidad, boton, posicionInicial, localizacion);
                    else
                        Show(tipo, titulo, texto, opacidad, boton, posicionInicial, localizacion, Icono);
                }
            }
            catch { }
        }

        /// <summary>
        /// Position and location come from the fields, that is, from the last ShowThreaded call. On
        /// a fresh instance they hold their default values: FormStartPosition.Manual and the point
        /// (0,0).
        /// </summary>
        public void Show(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean BCancelar)
        {
            Show(Tipo, Titulo, Texto, Opacidad, BCancelar, posicionInicial, localizacion);
        }

        public void Show(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean BCancelar, FormStartPosition PosicionInicial, Point Localizacion)
        {
            Show(Tipo, Titulo, Texto, Opacidad, BCancelar, PosicionInicial, Localizacion, null);
        }

        /// <summary>
        /// Runs on whichever thread calls it and blocks there until the dialog closes. A Tipo
        /// outside the four values builds nothing and returns at once.
        /// </summary>
        public void Show(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean BCancelar, FormStartPosition PosicionInicial, Point Localizacion, System.Drawing.Icon Icono)
        {
            tipo = Tipo;
            if (Tipo == TipoAnimacion.Web)
            {
                formulario = new AnimacionWeb(Titulo, Texto, Opacidad, BCancelar, PosicionInicial, Localizacion);
                // The subscription is made before ShowDialog, so a cancel pressed in the dialog
                // reaches Cancelado.
                formulario.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario.Icon = Icono;
                }

                // Processes pending messages on this thread before the modal loop starts.
                Application.DoEvents();
                formulario.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.BarraProgreso)
            {
                formulario2 = new AnimacionBarra(Titulo, Texto, Opacidad, BCancelar, PosicionInicial, Localizacion);
                formulario2.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario2.Icon = Icono;
                }

                Application.DoEvents();
                formulario2.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.Fichero)
            {
                formulario3 = new AnimacionFichero(Titulo, Texto, Opacidad, BCancelar, PosicionInicial, Localizacion);
                formulario3.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario3.Icon = Icono;
                }

                Application.DoEvents();
                formulario3.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.BarraWS)
            {
                formulario4 = new AnimacionBarraWeb(Titulo, Texto, Opacidad, BCancelar, PosicionInicial, Localizacion);
                formulario4.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario4.Icon = Icono;
                }

                Application.DoEvents();
                formulario4.ShowDialog();
            }
        }

        public void Show(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean BCancelar, Boolean DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion)
        {
            Show(Tipo, Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion, null);
        }

        /// <summary>
        /// Uses the same dispatch as the overload without the deselect flag, but passes the flag to
        /// each form's constructor.
        /// </summary>
        public void Show(Animacion.TipoAnimacion Tipo, string Titulo, string Texto, double Opacidad, Boolean BCancelar, Boolean DeseleccionarBoton, FormStartPosition PosicionInicial, Point Localizacion, System.Drawing.Icon Icono)
        {
            tipo = Tipo;
            if (Tipo == TipoAnimacion.Web)
            {
                formulario = new AnimacionWeb(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion);
                formulario.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario.Icon = Icono;
                }

                Application.DoEvents();
                formulario.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.BarraProgreso)
            {
                formulario2 = new AnimacionBarra(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion);
                formulario2.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario2.Icon = Icono;
                }

                Application.DoEvents();
                formulario2.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.Fichero)
            {
                formulario3 = new AnimacionFichero(Titulo, Texto, Opacidad, BCancelar, DeseleccionarBoton, PosicionInicial, Localizacion);
                formulario3.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario3.Icon = Icono;
                }

                Application.DoEvents();
                formulario3.ShowDialog();
            }
            else if (Tipo == TipoAnimacion.BarraWS)
            {
                // The deselect flag reaches this form only together with a cancel button:
                // BCancelar false with DeseleccionarBoton true gives false, and both true gives
                // true.
                formulario4 = new AnimacionBarraWeb(Titulo, Texto, Opacidad, BCancelar, BCancelar && DeseleccionarBoton, PosicionInicial, Localizacion);
                formulario4.Cancelado += new System.EventHandler(this.formulario_Cancelado);

                if (Icono != null)
                {
                    formulario4.Icon = Icono;
                }

                Application.DoEvents();
                formulario4.ShowDialog();
            }
        }

        /// <summary>
        /// Holds the timer from the latest Close call. Each call replaces it, and the tick that
        /// stops it sets the field to null.
        /// </summary>
        System.Windows.Forms.Timer TimerRetardo;

        /// <summary>
        /// Close must run on the thread that owns the form's handle, which for threaded shows is
        /// the worker thread. Invoke marshals the call there and waits for it. Closing the modal
        /// form makes ShowDialog return, which ends the Show call.
        /// </summary>
        private static void CerrarFormulario(Form f)
        {
            if (f.InvokeRequired)
            {
                f.Invoke(new MethodInvoker(delegate { f.Close(); f.Refresh(); }));
            }
            else
            {
                f.Close();
                f.Refresh();
            }
        }

        /// <summary>
        /// Closing is delayed by 500 ms through a WinForms timer. That timer only ticks if the
        /// calling thread pumps messages; the form is closed on the thread that shows it.
        /// </summary>
        public void Close()
        {
            // Each call creates a new timer, and the field keeps only the newest.
            TimerRetardo = new System.Windows.Forms.Timer();
            TimerRetardo.Interval = 500;
            TimerRetardo.Tick += new EventHandler(TimerRetardo_Tick);
            TimerRetardo.Start();
        }

        void TimerRetardo_Tick(object sender, EventArgs e)
        {
            // El formulario se crea y se muestra en su propio hilo: mientras no se haya mostrado, se espera al siguiente tic.
            Form actual = tipo == TipoAnimacion.Web ? (Form)formulario : tipo == TipoAnimacion.BarraProgreso ? (Form)formulario2 : tipo == TipoAnimacion.Fichero ? (Form)formulario3 : formulario4;
            // Example: Close is called right after ShowThreaded. At 500 ms the worker has not yet
            // created the form's handle, so the tick returns and retries at 1000 ms. If the worker
            // thread has ended or was never started, the tick goes on even with no form.
            if (thread != null && thread.IsAlive && (actual == null || !actual.IsHandleCreated))
                return;

            // Example: with two Close calls, the field holds the second timer. The first timer's
            // tick stops that one and clears the field. The first timer's next tick then lands in
            // the else branch and stops itself.
            if (TimerRetardo != null)
            {
                TimerRetardo.Stop();
                TimerRetardo = null;
            }
            else if (sender is System.Windows.Forms.Timer)
            {
                System.Windows.Forms.Timer TT = sender as System.Windows.Forms.Timer;
                TT.Stop();
            }

            try
            {
                // Closes only the form of the current kind. boton goes back to false, so a later
                // ShowThreaded overload that takes no Boton shows no cancel button.
                if (tipo == TipoAnimacion.Web)
                {
                    if (formulario != null)
                    {
                        CerrarFormulario(formulario);
                    }

                    boton = false;
                }
                else if (tipo == TipoAnimacion.BarraProgreso)
                {
                    if (formulario2 != null)
                    {
                        CerrarFormulario(formulario2);
                    }

                    boton = false;
                }
                else if (tipo == TipoAnimacion.Fichero)
                {
                    if (formulario3 != null)
                    {
                        CerrarFormulario(formulario3);
                    }

                    boton = false;
                }
                else if (tipo == TipoAnimacion.BarraWS)
                {
                    if (formulario4 != null)
                    {
                        CerrarFormulario(formulario4);
                    }

                    boton = false;
                }
            }
            catch (Exception ex)
            {
                // Failures while closing are written to the daily log with the time, message and
                // stack trace instead of escaping the tick.
                valsaVia.Log.LogStatic.AddToLog(string.Format("Fecha: {0}\nMensaje: {1}\nStack: {2}\n\n", DateTime.Now.ToString(), ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Reaches every Web, Fichero and BarraWS form this instance has built, whatever tipo is.
        /// The progress-bar form is updated only through the overloads that take a number.
        /// Exceptions are dropped.
        /// </summary>
        public void ActualizarMensaje(string Mensaje)
        {
            try
            {
                if (formulario != null)
                {
                    formulario.ActualizarMensaje(Mensaje);
                }

                if (formulario3 != null)
                {
                    formulario3.ActualizarMensaje(Mensaje);
                }

                if (formulario4 != null)
                {
                    formulario4.ActualizarMensaje(Mensaje);
                }
            }
            catch { }
        }

        /// <summary>
        /// Overload resolution decides the meaning. ActualizarMensaje("x", 5) comes here as an
        /// increment, while ActualizarMensaje("x", (short)50) goes to the percentage overload.
        /// </summary>
        public void ActualizarMensaje(string Mensaje, int Incremento)
        {
            try
            {
                if (formulario2 != null)
                {
                    formulario2.ActualizarMensaje(Mensaje, Incremento);
                }
            }
            catch { }
        }

        /// <summary>
        /// Only a short argument selects this overload; an int goes to the increment overload.
        /// </summary>
        public void ActualizarMensaje(string Mensaje, short Porcentaje)
        {
            try
            {
                if (formulario2 != null)
                {
                    formulario2.ActualizarMensaje(Mensaje, Porcentaje);
                }
            }
            catch { }
        }

        /// <summary>
        /// Runs on the thread that shows the dialog, so handlers run there and not on the thread
        /// that called ShowThreaded. The sender is the form.
        /// </summary>
        private void formulario_Cancelado(object sender, System.EventArgs e)
        {
            if (aa != null)
            {
                aa(sender, e);
            }
        }

    }
}
