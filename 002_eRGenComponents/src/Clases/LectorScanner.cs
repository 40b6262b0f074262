namespace eRGenComponents.Clases
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using valsaVia;

    /// <summary>
    /// Lógica de lectura del scanner en una caja de texto, común a DXTextBoxLector (editor de
    /// DevExpress) y TextBoxLector (TextBox de Windows Forms): cada control le pasa sus eventos
    /// Enter, Leave y KeyDown, y ella detecta las ráfagas de teclas rápidas del scanner.
    /// </summary>
    /// <remarks>Agrega Eventos a la caja de texto</remarks>
    internal class LectorScanner : IDisposable
    {
        #region Variables
        private Control vControl;
        private MethodInvoker vSelectAll;
        private System.Drawing.Color vFocusedColor;
        private int vScannerRetard;
        private int vCharsToEnsure;
        private bool vSelectOnFocus;
        private string vCadenaConexion = string.Empty;
        private LecturaQR vLecturaQR;
        private bool vValidarLecturaQR;
        /// <summary>
        /// Fires after 200 ms with no fast keystroke. That ends a burst, and if it was a scan,
        /// raises OnReadedFromScanner.
        /// </summary>
        private System.Windows.Forms.Timer TimerLector = new System.Windows.Forms.Timer();
        /// <summary>
        /// Used once per focus entry to run SelectAll 100 ms after OnEnter when AutoSelectOnFocus
        /// is set.
        /// </summary>
        private System.Windows.Forms.Timer TimerDelay = new System.Windows.Forms.Timer();
        internal EventHandler OnReadedFromScannerHandler;
        private System.Drawing.Color NotFocusedColor;
        private bool ReadedFromScanner;
        private long LastTick;
        private int CharsInRetard;
        #endregion

        /// <summary>
        /// Lógica de lectura para la caja de texto pControl, que selecciona todo su texto con
        /// pSelectAll.
        /// </summary>
        internal LectorScanner(Control pControl, MethodInvoker pSelectAll)
        {
            vControl = pControl;
            vSelectAll = pSelectAll;

            TimerLector.Enabled = false;
            // Keep this interval above the longest gap between scanner keystrokes. Otherwise a
            // scan is cut into several bursts.
            TimerLector.Interval = 200;
            TimerLector.Tick += new EventHandler(TimerLector_Tick);

            TimerDelay.Enabled = false;
            TimerDelay.Interval = 100;
            TimerDelay.Tick += new EventHandler(TimerDelay_Tick);

            this.FocusedControlColor = Color.DarkSeaGreen;

            // Valores por defecto que deben configurarse
            this.ScannerRetard = 150;
            // With 150 ms and 10, the scan flag sets at the tenth consecutive gap under 150 ms. If
            // the first key came slowly, that takes 11 printable keys.
            this.CharsToEnsure = 10;
        }

        #region Properties
        internal System.Drawing.Color FocusedControlColor
        {
            get { return vFocusedColor; }
            set { vFocusedColor = value; }
        }

        internal bool AutoSelectOnFocus
        {
            get { return vSelectOnFocus; }
            set { vSelectOnFocus = value; }
        }

        internal int ScannerRetard
        {
            get { return vScannerRetard; }
            set { vScannerRetard = value; }
        }

        internal int CharsToEnsure
        {
            get { return vCharsToEnsure; }
            set { vCharsToEnsure = value; }
        }

        internal bool IsReadingFromScanner
        {
            get { return ReadedFromScanner; }
        }

        internal LecturaQR ValoresQR
        {
            get { return vLecturaQR; }
            set { vLecturaQR = value; }
        }

        internal bool ValidarValoresQR
        {
            get { return vValidarLecturaQR; }
            set { vValidarLecturaQR = value; }
        }

        internal string CadenaConexion
        {
            get { return vCadenaConexion; }
            set { vCadenaConexion = value; }
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Este metodo lanza el evento OnReadedFromScanner y vuelve a inicializar los
        /// valores de las variables del componente
        /// </remarks>
        internal void onReadedFromScanner(EventArgs e)
        {
            // Without a subscriber nothing is decoded, and TimerLector_Tick just resets the
            // counters.
            if (OnReadedFromScannerHandler != null)
            {
                this.TimerLector.Stop();
                string lLectura = vControl.Text;
                try
                {
                    // The text is passed by ref and replaces Text only when decoding returns a
                    // result. A throwing decode still raises the event, with ValoresQR null.
                    vLecturaQR = EstructuraQR.leerQR(vCadenaConexion, vValidarLecturaQR, ref lLectura);
                    if (vLecturaQR != null)
                    {
                        vControl.Text = lLectura;
                    }
                }
                catch
                {
                    vLecturaQR = null;
                }
                // ValoresQR is only meaningful inside the handler, because TimerLector_Tick calls
                // RestartVars right after this and clears it.
                OnReadedFromScannerHandler(vControl, e);
            }
        }

        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Este evento sirve para detectar cuando se ha presionado la
        /// tecla ENTER y para saber si es del scanner para volver a lanzar el evento OnPress
        /// </remarks>
        internal void Enter()
        {
            try
            {
                // Counting restarts from the moment of focus, so the first key's gap is measured
                // from entry and never from an earlier session.
                this.RestartVars();
                // The current color is captured on every entry, so OnLeave restores whatever color
                // was set before focus.
                this.NotFocusedColor = vControl.BackColor;
                vControl.BackColor = vFocusedColor;
                this.TimerLector.Start();
                if (this.AutoSelectOnFocus)
                    this.TimerDelay.Start();
            }
            catch
            {
                this.TimerLector.Stop();
            }
        }

        internal void Leave()
        {
            try
            {
                vControl.BackColor = this.NotFocusedColor;
            }
            catch (Exception)
            {
                this.TimerLector.Stop();
            }
        }

        internal void KeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                // Once a scan is detected, the scanner's terminating Enter is swallowed so it does
                // not reach the form. Enter's KeyValue of 13 never counts toward timing.
                if (e.KeyCode == System.Windows.Forms.Keys.Return && this.ReadedFromScanner)
                    e.SuppressKeyPress = true;
                // Control and modifier keys (Shift 16, Ctrl 17, Tab 9, Back 8) are below 32. They
                // neither count nor move LastTick, so uppercase characters from a scanner keep the
                // burst intact.
                if (e.KeyValue >= 32)
                {
                    // Environment.TickCount is an int that wraps after about 24.9 days. Across the
                    // wrap the difference is hugely negative, and that key counts as fast.
                    long lDelay = Environment.TickCount;
                    long lRetard = lDelay - this.LastTick;
                    if (lRetard < this.vScannerRetard)
                    {
                        this.TimerLector.Stop();
                        this.TimerLector.Start();
                        this.CharsInRetard++;
                        // CharsInRetard only grows here, so once set the flag stays true until
                        // RestartVars. A slow key at 525 resets the count but not the flag.
                        this.ReadedFromScanner = (this.CharsInRetard >= this.vCharsToEnsure);
                    }
                    else
                    {
                        this.CharsInRetard = 0;
                    }
                    this.LastTick = Environment.TickCount;
                }
            }
            catch (Exception)
            {
                this.TimerLector.Stop();
            }
        }
        #endregion

        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Implementa la liberacion de todos los recursos utilizados
        /// </remarks>
        public void Dispose()
        {
            // Removing a new delegate instance works because delegate equality compares target and
            // method.
            if (TimerLector != null)
            {
                TimerLector.Tick -= new System.EventHandler(TimerLector_Tick);
                TimerLector.Stop();
            }
            if (TimerDelay != null)
            {
                TimerDelay.Tick -= new System.EventHandler(TimerDelay_Tick);
                TimerDelay.Stop();
            }
        }

        #region Eventos de timers
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 4/11/2007
        /// </remarks>
        private void TimerLector_Tick(object Sender, System.EventArgs e)
        {
            if (this.ReadedFromScanner)
                this.onReadedFromScanner(EventArgs.Empty);
            // Stopping after the event means a burst raises at most one OnReadedFromScanner.
            // RestartVars then clears the flag and the decoded values.
            this.TimerLector.Stop();
            this.RestartVars();
        }

        private void TimerDelay_Tick(object Sender, System.EventArgs e)
        {
            this.TimerDelay.Stop();
            vSelectAll();
        }
        #endregion

        private void RestartVars()
        {
            this.ReadedFromScanner = false;
            this.LastTick = Environment.TickCount;
            this.CharsInRetard = 0;
            this.vLecturaQR = null;
        }
    }
}
