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
        /// <summary>
        /// La lógica de lectura del scanner, compartida con TextBoxLector.
        /// </summary>
        private Clases.LectorScanner vLector;

        public DXTextBoxLector()
        {
            vLector = new Clases.LectorScanner(this, new System.Windows.Forms.MethodInvoker(this.SelectAll));
        }

        #region Properties
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06</remarks>
        public virtual System.Drawing.Color FocusedControlColor
        {
            get { return vLector.FocusedControlColor; }
            set { vLector.FocusedControlColor = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 12/feb/07</remarks>
        public virtual bool AutoSelectOnFocus
        {
            get { return vLector.AutoSelectOnFocus; }
            set { vLector.AutoSelectOnFocus = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual int ScannerRetard
        {
            get { return vLector.ScannerRetard; }
            set { vLector.ScannerRetard = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual int CharsToEnsure
        {
            get { return vLector.CharsToEnsure; }
            set { vLector.CharsToEnsure = value; }
        }
        /// <summary>
        /// Codigo
        /// </summary>
        /// <remarks>Fecha Creacion: 09/dic/06	
        /// Descripcion:</remarks>
        public virtual bool IsReadingFromScanner
        {
            get { return vLector.IsReadingFromScanner; }
        }

        public virtual LecturaQR ValoresQR
        {
            get { return vLector.ValoresQR; }
            set { vLector.ValoresQR = value; }
        }

        public virtual bool ValidarValoresQR
        {
            get { return vLector.ValidarValoresQR; }
            set { vLector.ValidarValoresQR = value; }
        }

        public virtual string CadenaConexion
        {
            get
            {
                return vLector.CadenaConexion;
            }
            set
            {
                vLector.CadenaConexion = value;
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
            vLector.onReadedFromScanner(e);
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
            vLector.Enter();
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            vLector.Leave();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            vLector.KeyDown(e);
            base.OnKeyDown(e);
        }
        #endregion

        #region Events for the Form Control class
        /// <summary>Event for OnReadedFromScanner</summary>
        /// <remarks>Evento para lectura del Scanner</remarks>
        public event EventHandler OnReadedFromScanner
        {
            add { vLector.OnReadedFromScannerHandler += value; }
            remove { vLector.OnReadedFromScannerHandler -= value; }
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

            if (vLector != null)
            {
                vLector.Dispose();
            }

            base.Dispose(disposing);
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
