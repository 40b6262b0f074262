/*
 * Runs a modal dialog that gathers QR readings from a scanner-aware text box into a list exposed
 * through CodigosQR. The caller calls Init to show the expected count and to set an optional
 * reading limit. Scanner reads, Enter pressed in the box and leaving the box all end in
 * ctrlTextBoxLectorCodigoQR_OnReadedFromScanner. That handler checks the limit, appends the
 * reading, bumps the on-screen counter and empties the box. F10 or Enter accepts, F9 cancels, and
 * the clear button empties both the list and the counter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using eRGenComponents;
using valsaVia;
using eRGenFunctions;

namespace eRGenForms
{
    public partial class Frm_CodigosQR : Form
    {
        /// <summary>
        /// Only the read handler adds to this list and only the clear button empties it.
        /// HasMaxLecturas compares against its Count, while lblNumCodigosQR keeps a separate
        /// displayed tally.
        /// </summary>
        List<LecturaQR> _CodigosQR = new List<LecturaQR>();
        public List<LecturaQR> CodigosQR { get { return _CodigosQR; } set { _CodigosQR = value; } }

        /// <summary>
        /// Only stored here and shown in lblNumCodigosQRReceta; no limit check reads it.
        /// </summary>
        int _NumCodigosQR = 0;
        public int NumCodigosQR { get { return _NumCodigosQR; } set { _NumCodigosQR = value; } }

        /// <summary>
        /// Limit on accepted readings. 0, the default and the value Init(int) passes, means no
        /// limit.
        /// </summary>
        int _MaxNumLecturasQR = 0;
        public int MaxNumLecturas { get { return _MaxNumLecturasQR; } set { _MaxNumLecturasQR = value; } }

        public Frm_CodigosQR()
        {
            InitializeComponent();
        }

        //------------------------------------------
        // Indica si se ha llegado al máximo de lecturas de códigos QR
        public bool HasMaxLecturas()
        {
            // True only when a positive limit has been reached or passed. With limit 3, a list of
            // 3 gives true and a list of 2 gives false; limit 0 always gives false.
            return (MaxNumLecturas > 0) && ((MaxNumLecturas > this.CodigosQR.Count) == false);
        }

        //------------------------------------------
        // Inicializacion
        public void Init(int pt_NumCodigosQR)
        {
            this.Init(pt_NumCodigosQR, 0);
        }
        /// <summary>
        /// Call before showing the dialog, so the limit and the expected-count label are set before
        /// any reading arrives.
        /// </summary>
        public void Init(int pt_NumCodigosQR, int pt_MaxNumLecturasQR)
        {
            this.MaxNumLecturas = pt_MaxNumLecturasQR;

            _NumCodigosQR = pt_NumCodigosQR;
            this.lblNumCodigosQRReceta.Text = pt_NumCodigosQR.ToString();
        }
        
        #region Eventos_Controles
        //------------------------------------------
        // Botón Aceptar
        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Any exception while closing is swallowed.
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
            catch
            {
            }
        }

        //------------------------------------------
        // Botón Cancelar
        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        //------------------------------------------
        // Eliminar QR leídos
        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // Resetting the label together with the list keeps the displayed tally matched to
            // Count, so both the counter and the limit check restart from zero.
            this.CodigosQR.Clear();
            this.lblNumCodigosQR.Text = "0";
        }
        #endregion

        #region [ TextBoxLector ]
        //------------------------------------------
        // Interceptar teclas en el formulario
        private void FormCodigosQR_KeyDown(Object sender, KeyEventArgs e)
        {
            // Wired both to the form's KeyDown, which sees keys first because KeyPreview is on,
            // and to the reader box's KeyDown.
            try
            {
                // Pulsar aceptar
                if (e.KeyCode.Equals(Keys.F10))
                    this.sBtnAceptar.PerformClick();

                // Retorno de Carro en Lectura de QR
                if (e.KeyCode.Equals(Keys.Return))
                {
                    // Enter inside the reader box takes the reading instead of closing the dialog;
                    // anywhere else Enter accepts.
                    if (this.ctrlTextBoxLectorCodigoQR.Focused == true)
                        this.ctrlTextBoxLectorCodigoQR_KeyDown(sender, e);
                    else
                        this.sBtnAceptar.PerformClick();
                }

                // Pulsar cancelar
                if (e.KeyCode.Equals(Keys.F9))
                    this.sBtnCancelar.PerformClick();
            }
            catch
            {
            }
        }

        //------------------------------------------
        // Escritura a traves del escaner del código QR
        private void ctrlTextBoxLectorCodigoQR_OnReadedFromScanner(object sender, EventArgs e)
        {
            // Nothing happens while ValoresQR is null, so the typed text stays in the box.
            try
            {
                // Añadir el contenido a los éste
                if (this.ctrlTextBoxLectorCodigoQR.ValoresQR != null)
                {
                    // At the limit the reading is dropped and an info message is shown. Only the
                    // clear button lets reading start again.
                    if (this.HasMaxLecturas() == true)
                    {
                        string STR_AVISO_NUM_MAX_CODIGOSQR = String.Format("Se ha llegado al máximo de lecturas QR\n(número de unidades decrementadas: {0}).\n\nSi desea cambiar o volver a leer los códigos QR, limpie la lista.\n", this.MaxNumLecturas);
                        CMessageFunctions.ShowInfoMessage(STR_AVISO_NUM_MAX_CODIGOSQR, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Superado el limite maximo de lecturas código QR");
                    }
                    else
                    {
                        // Añadir Referencia
                        this.CodigosQR.Add(this.ctrlTextBoxLectorCodigoQR.ValoresQR);

                        // The count comes from the label text: "2" becomes "3". If parsing fails
                        // the label stays as it was, but the reading is still in the list.
                        try
                        {
                            // Actualizar Contador
                            this.lblNumCodigosQR.Text = Convert.ToString(Convert.ToInt32(this.lblNumCodigosQR.Text) + 1);
                        }
                        catch
                        {

                        }
                    }
                    // Runs whether the reading was added or rejected, so every processed code
                    // leaves the box empty.
                    this.ctrlTextBoxLectorCodigoQR.Clear();
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Leer el código QR." +
                    "\n\nError inesperado al leer el código QR mediante escáner." +
                    "\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Leer el código QR");
            }
        }

        //------------------------------------------
        // Tecla Intro dentro del editor de refs de fármaco
        private void ctrlTextBoxLectorCodigoQR_KeyDown(object sender, KeyEventArgs e)
        {
            // Only FormCodigosQR_KeyDown calls this; it is not wired directly.
            try
            {
                // Se pulsa la tecla intro
                if (e.KeyCode.Equals(Keys.Return))
                {
                    // Que no sea la lectura automática de código QR
                    if (this.ctrlTextBoxLectorCodigoQR.IsReadingFromScanner == false)
                    {
                        // Lanzar evento de añadir código QR del fármaco
                        e.SuppressKeyPress = true;
                        // Reads from the scanner are skipped here because the control raises
                        // OnReadedFromScanner itself. SuppressKeyPress keeps Enter from reaching
                        // the box.
                        if (!String.IsNullOrEmpty(this.ctrlTextBoxLectorCodigoQR.Text))
                            this.ctrlTextBoxLectorCodigoQR_OnReadedFromScanner(null, new EventArgs());

                        // Situar el foco
                        this.sBtnAceptar.Focus();
                    }
                }
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowErrorMessage("Error Inesperado al Intentar Leer el código QR." +
                    "\n\nError inesperado al realizar KeyDown sobre el editor de códigos QR." +
                    "\nError Ocurrido:\n" + ex.Message, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al Leer el código QR");
            }
        }

        //------------------------------------------
        // Al abandonar el control TextBox
        private void ctrlTextBoxLectorCodigoQR_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                // Leaving the box with text still in it handles that text as a reading. After an
                // Enter-driven read has cleared the box, the following Validating finds it empty
                // and returns, so the same code is not added twice.
                String STRCONTENIDO = this.ctrlTextBoxLectorCodigoQR.Text;
                if (String.IsNullOrEmpty(STRCONTENIDO))
                    return;

                this.ctrlTextBoxLectorCodigoQR_OnReadedFromScanner(null, EventArgs.Empty);
            }
            catch
            {
            }
        }
        #endregion
    }
}
