namespace eRGenComponents
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors;
    using System.Drawing;
    using valsaVia;

    /// <summary>
    /// Summary description for DXTextBoxLector.
    /// </summary>
    /// <remarks>Agrega Eventos a XtraTextBox</remarks>
    public class DXTextBoxLector : DevExpress.XtraEditors.TextEdit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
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
        private EventHandler OnReadedFromScannerHandler;
        private System.Drawing.Color NotFocusedColor;
        private bool ReadedFromScanner;
        private long LastTick;
        private int CharsInRetard;

        public DXTextBoxLector()
        {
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
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06</remarks>
        public virtual System.Drawing.Color FocusedControlColor
        {
            get { return vFocusedColor; }
            set { vFocusedColor = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 12/feb/07</remarks>
        public virtual bool AutoSelectOnFocus
        {
            get { return vSelectOnFocus; }
            set { vSelectOnFocus = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual int ScannerRetard
        {
            get { return vScannerRetard; }
            set { vScannerRetard = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual int CharsToEnsure
        {
            get { return vCharsToEnsure; }
            set { vCharsToEnsure = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual bool IsReadingFromScanner
        {
            get { return ReadedFromScanner; }
        }

        public virtual LecturaQR ValoresQR
        {
            get { return vLecturaQR; }
            set { vLecturaQR = value; }
        }

        public virtual bool ValidarValoresQR
        {
            get { return vValidarLecturaQR; }
            set { vValidarLecturaQR = value; }
        }

        public virtual string CadenaConexion
        {
            get
            {
                return vCadenaConexion;
            }
            set
            {
                vCadenaConexion = value;
            }
        }
        #endregion
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Implementa lo necesario para capturar los eventos de la escritura del scanner
        /// </remarks>
        #region Eventos
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Este metodo lanza el evento OnReadedFromScanner y vuelve a inicializar los
        /// valores de las variables del componente
        /// </remarks>
        public virtual void onReadedFromScanner(EventArgs e)
        {
            // Without a subscriber nothing is decoded, and TimerLector_Tick just resets the
            // counters.
            if (OnReadedFromScannerHandler != null)
            {
                this.TimerLector.Stop();
                string lLectura = this.Text;
                try
                {
                    // The text is passed by ref and replaces Text only when decoding returns a
                    // result. A throwing decode still raises the event, with ValoresQR null.
                    vLecturaQR = EstructuraQR.leerQR(vCadenaConexion, vValidarLecturaQR, ref lLectura);
                    if (vLecturaQR != null)
                    {
                        this.Text = lLectura;
                    }
                }
                catch
                {
                    vLecturaQR = null;
                }
                // ValoresQR is only meaningful inside the handler, because TimerLector_Tick calls
                // RestartVars right after this and clears it.
                OnReadedFromScannerHandler(this, e);
            }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Este evento sirve para detectar cuando se ha presionado la
        /// tecla ENTER y para saber si es del scanner para volver a lanzar el evento OnPress
        /// </remarks>
        protected override void OnEnter(EventArgs e)
        {
            try
            {
                // Counting restarts from the moment of focus, so the first key's gap is measured
                // from entry and never from an earlier session.
                this.RestartVars();
                // The current color is captured on every entry, so OnLeave restores whatever color
                // was set before focus.
                this.NotFocusedColor = this.BackColor;
                this.BackColor = vFocusedColor;
                this.TimerLector.Start();
                if (this.AutoSelectOnFocus)
                    this.TimerDelay.Start();
            }
            catch
            {
                this.TimerLector.Stop();
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            try
            {
                this.BackColor = this.NotFocusedColor;
            }
            catch (Exception)
            {
                this.TimerLector.Stop();
            }
            base.OnLeave(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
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
            base.OnKeyDown(e);
        }
        #endregion

        #region Events for the Form Control class
        /// <summary>Event for OnReadedFromScanner</summary>
        /// <remarks>Evento para lectura del Scanner</remarks>
        public event EventHandler OnReadedFromScanner
        {
            add { this.OnReadedFromScannerHandler += value; }
            remove { this.OnReadedFromScannerHandler -= value; }
        }
        #endregion
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion: Implementa la liberacion de todos los recursos utilizados
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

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

            base.Dispose(disposing);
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
            this.SelectAll();
        }
        #endregion

        private void RestartVars()
        {
            this.ReadedFromScanner = false;
            this.LastTick = Environment.TickCount;
            this.CharsInRetard = 0;
            this.vLecturaQR = null;
        }

        #region Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
