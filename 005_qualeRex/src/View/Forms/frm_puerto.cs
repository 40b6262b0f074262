/*
 * Lets the user set the client API's IP address and port, kept per user in the registry. On load
 * it restores the saved window position and fills both fields from the registry. Accepting,
 * whether by the button, by Return in the port field or by F10, first runs DatosValidos, which
 * parses the IP into _ip and stores the port in _puerto. It then writes both back to the registry,
 * copies them into the shared SessionContext and logs the change. Closing the form saves its
 * position through CPosition, and errors during load or close are ignored.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;
using Microsoft.Win32;

using qualeRex.Classes;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Form que permite configurar la IP y el puerto del API cliente
    /// </summary>
    internal partial class Frm_Puerto : Form
    {
        public bool Cancelado = true;
        private SessionContext _context;
        /// <summary>
        /// Stays null while the registry value is missing or unparseable; sBtnAceptar_Click only
        /// reads it after DatosValidos has parsed it.
        /// </summary>
        private System.Net.IPAddress _ip;
        private string _puerto;
        /// <summary>
        /// Stays null if its creation throws in Load, which is why FormClosing checks it before
        /// saving.
        /// </summary>
        private valsaVia.Configuracion.CPosition _formPosition;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="pContext">Contexto con la información de la sesión de trabajo</param>
        internal Frm_Puerto(SessionContext pContext)
        {
            InitializeComponent();

            _context = pContext;
        }

        #region Eventos del Formulario : Load, Closing
        private void Frm_Puerto_Load(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    // The position is keyed by the form's Name. Top and Left are applied only for
                    // a Normal state, because a maximized or minimized window ignores them.
                    _formPosition = new valsaVia.Configuracion.CPosition(this.Name);

                    if (_formPosition.LoadFromRegistry())
                    {
                        if (_formPosition.State == FormWindowState.Normal)
                        {
                            this.Top = _formPosition.Top;
                            this.Left = _formPosition.Left;
                        }
                        this.WindowState = _formPosition.State;
                    }
                }
                catch
                {
                }

                string ipRegistry = (string)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Minetra\Farmatic\Settings\qualeRex", "Ip", null);
                // A failed parse, including a null value, is ignored here. The raw registry text
                // still goes into txtIp, so DatosValidos reports it when the user accepts.
                IPAddress.TryParse(ipRegistry, out _ip);
                _puerto = (string)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Minetra\Farmatic\Settings\qualeRex", "Puerto", null);

                txtIp.Text = string.IsNullOrEmpty(ipRegistry) ? string.Empty : ipRegistry;
                txtBoxPuerto.Text = _puerto;

                // With both values already stored, focus goes to Accept so that Enter confirms
                // them.
                if (!string.IsNullOrEmpty(txtIp.Text) && !string.IsNullOrEmpty(_puerto))
                {
                    sBtnAceptar.Focus();
                }
            }
            catch
            {
                //**** No hacer nada
            }
        }

        private void Frm_AsignarPaciente_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (_formPosition != null)
                {
                    _formPosition.Top = this.Top;
                    _formPosition.Left = this.Left;
                    _formPosition.Height = this.Height;
                    _formPosition.Width = this.Width;
                    _formPosition.State = this.WindowState;
                    _formPosition.SaveToRegistry();
                }
            }
            catch
            {
                //**** No hacer nada
            }
        }
        #endregion
        #region Eventos Varios del Formulario

        /// <summary>
        /// KeyPreview is true, so these keys reach the form before the focused control. The
        /// handlers are called with null event arguments, which neither of them reads.
        /// </summary>
        private void Frm_Puerto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                sBtnAceptar_Click(sender, null);
                return;
            }

            if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                sBtnCancelar_Click(sender, null);
                return;
            }
        }

        /// <summary>
        /// Return moves on to the port field only once some IP text exists. Checking that text is
        /// left to DatosValidos.
        /// </summary>
        private void txtIp_KeyDown(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(txtIp.Text))
            {
                if (e.KeyCode == Keys.Return)
                    txtBoxPuerto.Focus();
            }
        }

        /// <summary>
        /// Return in the port field accepts the form, but only when the field is not empty.
        /// </summary>
        private void txtBoxPuerto_KeyDown(object sender, KeyEventArgs e)
        {
            if (!string.IsNullOrEmpty(this.txtBoxPuerto.Text))
            {
                if (e.KeyCode == Keys.Return)
                    sBtnAceptar.PerformClick();
            }
        }
        #endregion
        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            // Validation must run first because it fills _ip and _puerto, which are written below.
            if (!DatosValidos())
                return;

            try
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Minetra\Farmatic\Settings\qualeRex", "Ip", _ip.ToString());
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Minetra\Farmatic\Settings\qualeRex", "Puerto", _puerto);
                this._context.Ip = _ip.ToString();
                // The context port is taken from the text box, which matches _puerto after a
                // successful validation.
                this._context.Puerto = this.txtBoxPuerto.Text;
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "Frm_Puesto", "", "Se han modificado los parámetros de comunicación utilizados en todas las llamadas para comunicarnos con el API.",
                                          new String[] { "Ip: " + (string.IsNullOrEmpty(_context.Ip) ? "localhost" : _context.Ip), "Puerto: " + _context.Puerto }, null);
                // The form stays open if saving throws, and the error is logged in the catch
                // below.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Frm_Puerto", "sBtnAceptar", "Ha ocurrido un error inesperado al guardar los datos en el registro.", null, ex);
            }
        }
        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #region Comprobación de los datos resultantes del Formulario
        private bool DatosValidos()
        {
            if (!System.Net.IPAddress.TryParse(txtIp.Text, out _ip))
            {
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("La Ip introducida es incorrecta.", "Ip incorrecta");
                txtIp.Focus();
                return false;
            }
            if (String.IsNullOrEmpty(txtBoxPuerto.Text))
            {
                eRGenFunctions.CMessageFunctions.ShowAlertMessage("El campo puerto está vacío.\n\nPor favor, introduzca el puerto para el vendedor en este campo.", "Puerto vacío.", this);
                txtBoxPuerto.Focus();
                return false;
            }
            if (!eRGenFunctions.CValidaciones.IsNumericString(txtBoxPuerto.Text))
            {
                eRGenFunctions.CMessageFunctions.ShowErrorMessage("Puerto No válido.\n\nEl puerto '" + txtBoxPuerto.Text + "' No es un puerto válido.", "Puerto No Válido", this);
                txtBoxPuerto.Text = "";
                txtBoxPuerto.Focus();
                return false;
            }

            // _puerto is only updated after every check passes.
            _puerto = txtBoxPuerto.Text;
            return true;
        }
        #endregion
    }
}
