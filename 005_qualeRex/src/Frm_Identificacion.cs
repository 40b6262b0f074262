/*
 * Identification dialog that takes a pharmacy code and a patient identifier, either typed or read
 * from a band reader or scanner, and writes them into the shared SessionContext when accepted.
 * Load restores the window position from the registry and sets the scanner delay from a database
 * parameter. Shown fills the fields from the context and focuses the first empty one, and
 * FormClosing saves the position back. The scanner handler, also reached through Leave and the
 * accept path, turns the patient field into an 8-digit numeric code. Callers read
 * OperacionCancelada after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlTypes;
using eRGenFunctions;
using eRGenComponents;
using eRGenForms;
using valsaVia.Configuracion;
using qualeRex.Classes;
using qualeRex.Beans.Ncd;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using GestionTSI = eRGenFunctions.GestionTSI;

namespace qualeRex
{
    public partial class Frm_Identificacion : Form
    {
        /// <summary>
        /// Raw text of the last read that was not a short numeric code. It is cleared when the
        /// field fails the numeric check, and it is copied to _Context.Paciente.Banda on accept.
        /// </summary>
        private string _LecturaBanda = string.Empty;
        private SessionContext _Context;
        private CPosition _FormPosition;
        /// <summary>
        /// Starts as BANDA_LECTURA. It switches to TIS_MANUAL when a short numeric entry is padded
        /// or when the format check fails, and nothing in this class sets it back.
        /// </summary>
        private API_NCD_ComunV3.tipoModoIdentificacion _TipoIdPaciente = API_NCD_ComunV3.tipoModoIdentificacion.BANDA_LECTURA;
        /// <summary>
        /// CIP taken from the last band read, padded to 8 digits when numeric. The scanner handler
        /// compares the field against it so that a value it wrote itself is not handled again as a
        /// manual entry when the handler runs again through Leave.
        /// </summary>
        private string tsi = string.Empty;
        /// <summary>
        /// Starts true, so closing with the window button, Cancel or F9 reports a cancellation.
        /// Only a completed accept sets it to false.
        /// </summary>
        private bool _OperacionCancelada = true;

        public Frm_Identificacion(SessionContext sessionContext)
        {
            _Context = sessionContext;
            InitializeComponent();
            // Gives the patient box an empty context menu, so right-click offers no Paste. Ctrl+V
            // is handled separately in Frm_Identificacion_KeyDown.
            txtBoxLectorCIP.ContextMenu = new ContextMenu();
        }

        public bool OperacionCancelada
        {
            get { return _OperacionCancelada; }
        }


        #region Form Events

        private void Frm_Identificacion_Load(object sender, EventArgs e)
        {
            try
            {
                // The position is stored under the form's Name. The surrounding catch swallows any
                // failure, so the designer's default placement remains.
                _FormPosition = new CPosition(this.Name);
                if (_FormPosition.LoadFromRegistry())
                {
                    // Saved coordinates are applied only for a normal window state. The saved
                    // state is applied in every case.
                    if (_FormPosition.State == FormWindowState.Normal)
                    {
                        this.Top = _FormPosition.Top;
                        this.Left = _FormPosition.Left;
                    }

                    this.WindowState = _FormPosition.State;
                }
            }
            catch { }


            #region Carga retardo de lectura de la banda magnética/scanner
            try
            {
                // get Scanner Read Delay from DB
                object delay = Minetra.eRGenCommons.CBDFarmaticBase.GetFarmaticParam("Opciones Avanzadas", "TiempoScanner", SessionContext.CadenaConexionBd);

                int val;
                // A stored value such as "200" sets ScannerRetard to 200. Null, empty or
                // non-integer text such as "abc" falls back to
                // GlobalProperties.LECTOR_SCANNER_DELAY.
                if (delay != null && !string.IsNullOrEmpty(delay.ToString()) && int.TryParse(delay.ToString(), out val))
                {
                    txtBoxLectorCIP.ScannerRetard = val;
                }
                else
                {
                    txtBoxLectorCIP.ScannerRetard = eRGenForms.GlobalProperties.LECTOR_SCANNER_DELAY;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and shown, and the default delay is still set so that the
                // reader can still be used.
                CUtilReceta.EventRegister(_Context, RegisterType.ErrorInesperado, "Frm_Identificacion", "Frm_Identificacion_Load",
                   "Ha ocurrido un error inesperado al tratar de cargar el retardo de lectura del scanner.", ex);

                txtBoxLectorCIP.ScannerRetard = eRGenForms.GlobalProperties.LECTOR_SCANNER_DELAY;
                CMessageFunctions.ShowErrorMessage("Ha ocurrido un error inesperado al tratar de cargar el retardo de lectura del scanner, se utilizará el tiempo por defecto.", "Configuración Lector Banda");
            }
            #endregion

            // When the context is AGF-authenticated, the pharmacy code shown by PreLoadData cannot
            // be edited.
            if (_Context.AGFAutentificado)
                txtBoxFarmacia.ReadOnly = true;
        }

        private void Frm_Identificacion_Shown(object sender, EventArgs e)
        {
            try
            {
                // The fields must be filled before SetWindowFocus runs, because it picks the first
                // empty field.
                this.PreLoadData();
                this.SetWindowFocus();
            }
            catch { }
        }

        private void Frm_Identificacion_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // _FormPosition stays null if creating it in Load threw, and then nothing is
                // saved.
                if (_FormPosition != null)
                {
                    _FormPosition.Top = this.Top;
                    _FormPosition.Left = this.Left;
                    _FormPosition.Height = this.Height;
                    _FormPosition.Width = this.Width;
                    _FormPosition.State = this.WindowState;
                    _FormPosition.SaveToRegistry();
                }
            }
            catch { }
        }

        #endregion

        #region Form KeyDown

        private void Frm_Identificacion_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is true, so the form sees keys before its controls do. Ctrl+V is
            // swallowed unless PermitirPegarBanda has a value and that value is true; a null value
            // counts as not allowed.
            if (e.Control && e.KeyCode == Keys.V
                && (!_Context.PermitirPegarBanda.HasValue || !_Context.PermitirPegarBanda.Value))
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
            }
            else
            {
                // F10 (accept) and F9 (cancel) are ignored while the patient box is receiving
                // scanner input.
                if (!txtBoxLectorCIP.IsReadingFromScanner)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.F10:
                            sBtnAceptar_Click(null, EventArgs.Empty);
                            break;
                        case Keys.F9:
                            sBtnCancelar_Click(null, EventArgs.Empty);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// On Enter, accepts if the pharmacy, user and pharmacist fields are all filled. Otherwise
        /// it moves focus to the first empty field.
        /// </summary>
        private void cmbBoxProvincia_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                if (CheckAllDataCompleted())
                    sBtnAceptar_Click(null, EventArgs.Empty);
                else
                    SetWindowFocus();
            }
        }

        #endregion

        #region Buttons

        /// <summary>
        /// Cancel Button click event handler.
        /// </summary>
        /// <param name="sender">Event owner.</param>
        /// <param name="e">Event arguments.</param>
        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            _OperacionCancelada = true;
            Close();
        }

        /// <summary>
        /// Accept Button click event handler.
        /// </summary>
        /// <param name="sender">Event owner.</param>
        /// <param name="e">Event arguments.</param>
        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            // Reset to true first, so an early return after a failed validation leaves the dialog
            // marked as cancelled.
            _OperacionCancelada = true;

            // CheckDataValidity only checks the pharmacy code. An empty patient field still
            // passes.
            if (!CheckDataValidity())
                return;

            // Accepting with F10 while the patient box has focus skips Leave, so process it here.
            if (txtBoxLectorCIP.Focused)
                txtBoxLectorCIP_Leave(txtBoxLectorCIP, EventArgs.Empty);

            // The user and pharmacist boxes are hidden and read-only, so these lines store
            // whatever PreLoadData put into them.
            _Context.Configuracion.Identificacion.Farmacia = txtBoxFarmacia.Text;
            _Context.Configuracion.Identificacion.Usuario = txtBoxUsuario.Text;
            _Context.Configuracion.Identificacion.Farmaceutico = txtBoxFarmaceutico.Text;

            // Earlier patient data is cleared before the new band text, identification mode and
            // TIS are stored.
            _Context.Configuracion.Paciente.ClearData();
            _Context.Paciente.Banda = _LecturaBanda;
            _Context.Paciente.TipoIdPaciente = _TipoIdPaciente;
            _Context.Paciente.TIS = txtBoxLectorCIP.Text;

            // Set to false only after every context field has been written.
            _OperacionCancelada = false;
            Close();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the information that fill data in the form control.
        /// </summary>
        private void PreLoadData()
        {
            try
            {
                txtBoxFarmacia.Text = _Context.Configuracion.Identificacion.Farmacia;
                txtBoxUsuario.Text = _Context.Configuracion.Identificacion.Usuario;
                txtBoxFarmaceutico.Text = _Context.Configuracion.Identificacion.Farmaceutico;
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage("Error ocurrido al tratar de precargar los datos necesarios en la ventana para la correcta gestión.\n\n",
                    "Se ha tratado de cargar unos valores en la ventana para la correcta gestión de identificación y ocurrió un error.\n" +
                    "Es posible que obtenga un mal funcionamiento en esta ventana al no haber podido cargarse estos datos necesarios.\n\n" +
                    "Error ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en la carga de la ventana");
            }
        }

        /// <summary>
        /// Set the focus in the control that is empty, in the following control priority order: Farmacia, Usuario, Farmacéutico, Paciente (TIS)
        /// </summary>
        private void SetWindowFocus()
        {
            try
            {
                if (string.IsNullOrEmpty(txtBoxFarmacia.Text))
                    txtBoxFarmacia.Focus();
                else if (string.IsNullOrEmpty(txtBoxUsuario.Text))
                    txtBoxUsuario.Focus();
                else if (string.IsNullOrEmpty(txtBoxFarmaceutico.Text))
                    txtBoxFarmaceutico.Focus();
                else if (string.IsNullOrEmpty(txtBoxLectorCIP.Text))
                    txtBoxLectorCIP.Focus();
                else
                    sBtnAceptar.Focus();
            }
            catch
            { }
        }

        private void ChangeFocusedControlOnEnter(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Enter is swallowed and a Tab keystroke is sent, so focus moves to the next
                    // control in tab order.
                    e.SuppressKeyPress = true;
                    SendKeys.Send("{TAB}");
                }
            }
            catch { }
        }

        private bool CheckAllDataCompleted()
        {
            // Covers only the three identification fields. The patient code is not part of this
            // check.
            return
                !string.IsNullOrEmpty(txtBoxFarmacia.Text) &&
                !string.IsNullOrEmpty(txtBoxUsuario.Text) &&
                !string.IsNullOrEmpty(txtBoxFarmaceutico.Text);
        }

        private bool CheckDataValidity()
        {
            try
            {
                // Only the pharmacy code is checked. An empty code gives an alert, and a code
                // rejected by CValidations.IdFarmacia gives an error with the text selected. In
                // both cases focus returns to the field. If a check throws, the catch falls
                // through and the method returns true.
                if (string.IsNullOrEmpty(txtBoxFarmacia.Text))
                {
                    CMessageFunctions.ShowAlertMessage("El campo código de Farmacia está vacío." +
                        "\n\nPor favor, introduzca el Identificador de su Farmacia en este campo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código de Farmacia no introducido.", this);
                    txtBoxFarmacia.Focus();
                    return false;
                }
                else if (!CValidations.IdFarmacia(txtBoxFarmacia.Text))
                {
                    CMessageFunctions.ShowErrorMessage("El código de Farmacia introducido No es válido." +
                        "\n\nEl código de Farmacia '" + txtBoxFarmacia.Text + "' No es un código de Farmacia válido." +
                        "\nPor favor, revise y corrija este campo.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Código de Farmacia No válido", this);
                    txtBoxFarmacia.SelectAll();
                    txtBoxFarmacia.Focus();
                    return false;
                }
            }
            catch { }

            return true;
        }

        #endregion

        #region TSI TextBox

        private void txtBoxLectorCIP_OnReadedFromScanner(object sender, EventArgs e)
        {
            // Typed numeric codes of up to 8 digits are padded: "12345" becomes "00012345" and the
            // mode becomes TIS_MANUAL. If the text equals tsi, it is the value this handler
            // already wrote after a band read, so it is left unchanged.
            if (txtBoxLectorCIP.Text.Length <= 8 && CValidaciones.IsNumericString(txtBoxLectorCIP.Text))
            {
                if (tsi == null || !tsi.Equals(txtBoxLectorCIP.Text))
                {
                    txtBoxLectorCIP.Text = CVarias.AñadirCharAIzquierda(txtBoxLectorCIP.Text, '0', 8);
                    _TipoIdPaciente = API_NCD_ComunV3.tipoModoIdentificacion.TIS_MANUAL;
                }
            }
            else
            {
                // Longer or non-numeric text is treated as band data. It is kept raw and passed to
                // GetCIPFromTSI, and a numeric result is padded to 8 digits and written back into
                // the field.
                _LecturaBanda = txtBoxLectorCIP.Text;
                tsi = GestionTSI.TSI_Gallania.GetCIPFromTSI(_LecturaBanda);
                // Si tenemos una tsi numérica completamos el CIP a la izquierda.
                if (CValidaciones.IsNumericString(tsi))
                {
                    tsi = CVarias.AñadirCharAIzquierda(tsi, '0', 8);
                    txtBoxLectorCIP.Text = tsi;
                }
            }

            // Final check on what the field now holds. Band text whose conversion did not give a
            // numeric CIP ends up here, and the field, band text, tsi and mode are all reset.
            if (!CValidaciones.IsNumericString(txtBoxLectorCIP.Text))
            {
                CMessageFunctions.ShowAlertMessage("Formato de CIP incorrecto", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Formato de CIP incorrecto", this);
                txtBoxLectorCIP.Text = string.Empty;
                _LecturaBanda = string.Empty;
                _TipoIdPaciente = API_NCD_ComunV3.tipoModoIdentificacion.TIS_MANUAL;
                tsi = string.Empty;
            }
            else
            {
                // Leave is detached while focus moves to Accept, so leaving the box does not run
                // this handler a second time. It is attached again right after.
                txtBoxLectorCIP.Leave -= new EventHandler(txtBoxLectorCIP_Leave);
                sBtnAceptar.Focus();
                txtBoxLectorCIP.Leave += new EventHandler(txtBoxLectorCIP_Leave);
            }
        }

        private void txtBoxLectorCIP_KeyDown(object sender, KeyEventArgs e)
        {
            // While a scan is in progress, Enter is left to the reader component. Otherwise Enter
            // moves focus to Accept, which raises Leave and so normalizes the field.
            if (!txtBoxLectorCIP.IsReadingFromScanner && e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                sBtnAceptar.Focus();
            }
        }

        private void txtBoxLectorCIP_Leave(object sender, EventArgs e)
        {
            // An empty field is skipped, so leaving the box blank does not raise the format alert.
            if (!string.IsNullOrEmpty(txtBoxLectorCIP.Text))
            {
                txtBoxLectorCIP_OnReadedFromScanner(sender, EventArgs.Empty);
            }
        }

        #endregion

    }
}
