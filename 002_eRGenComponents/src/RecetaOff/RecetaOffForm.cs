using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using valsaVia.Configuracion;
using valsaVia;
using eRGenFunctions;

namespace eRGenComponents.RecetaOff
{
    internal partial class RecetaOffForm : Form                
    {
        #region Variables Globales

        // Cadena de conexion a la BD
        private string _DBConnectionString = string.Empty;

        // Información POST-Salida
        private CPosition _FormPosition = null;

        // Información de la prescripcion
        private DataRow _DRPrescripcion = null;

        // Información del medicamento
        private CMedicineBasicInfo _InfoMedicamento = null;

        #endregion

        /// <summary>
        /// Both values are stored without checks; a null row or an empty connection string is kept
        /// as given.
        /// </summary>
        internal RecetaOffForm(string pt_CadenaConexionBD, DataRow pt_DRPrescripcion)
        {
            InitializeComponent();
            _DBConnectionString = pt_CadenaConexionBD;
            _DRPrescripcion = pt_DRPrescripcion;
        }

        private void RecetaOffForm_Load(Object sender, EventArgs e)
        {
            // La información POST-Salida debe ser cargada lo primero que se realice en el evento LOAD.
            // Aquí se recuperan las configuraciones anteriores de los controles, por lo que cualquier
            // modificación de forma que deba realizarse deberá efectuarse después de estar recuperada
            // esta configuración.
            try
            {
                // Saved layout is keyed by the form's Name, so any form with the same Name shares
                // one stored position.
                _FormPosition = new CPosition(this.Name);
                if (_FormPosition.LoadFromRegistry())
                {
                    // Cargamos las propiedades relacionadas con la posición de salida, pero
                    // únicamente cuando la ventana esté en estado normal
                    if ( _FormPosition.State == FormWindowState.Normal)
                    {
                        // Bounds are applied only for a Normal state, so a window saved maximized
                        // reopens maximized over its designer bounds.
                        Top = _FormPosition.Top;
                        Left = _FormPosition.Left;
                        Height = _FormPosition.Height;
                        Width = _FormPosition.Width;
                    }
                    // Cargamos el estado de la ventana
                    WindowState = _FormPosition.State;
                }

            }
            catch
            {
                // Do nothing handler area.
            }
        }
        
        /// <summary>
        /// Evento que captura cuando la ventana ya se ha creado y se muestra en pantalla
        /// </summary>
        private void RecetaOffForm_Shown(object sender, EventArgs e)
        {
            // Filtro inicial: desde hace un mes hasta el final del día de hoy y, si se ha recibido
            // una prescripción, sólo las operaciones de esa prescripción.
            ctrlDateTimePickerFromDate.Value = DateTime.Today.AddMonths(-1);
            ctrlDateTimePickerToDate.Value = DateTime.Today.AddDays(1).AddMinutes(-1);
            if (_DRPrescripcion != null && _DRPrescripcion.Table.Columns.Contains("IdPrescripcion"))
            {
                txtBoxPrescripcion.Text = Convert.ToString(_DRPrescripcion["IdPrescripcion"]);
            }

            if (!String.IsNullOrEmpty(_DBConnectionString))
            {
                RecetaOffManager.Instance.Init(_DBConnectionString);
            }
            ObtenerOperaciones();
        }

        /// <summary>
        /// Evento que captura cuando se cierra la ventana
        /// </summary>
        private void RecetaOffForm_Closing(object sender, FormClosingEventArgs e)
        {
            // This runs even if Load failed; the null check covers a CPosition that was never
            // built, and the empty catch keeps a storage error from blocking the close.
            try
            {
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
            catch
            {
                // Do nothing handler area.
            }
        }

        /// <summary>
        /// Evento que captura cuando se pulsa una tecla del teclado
        /// </summary>
        private void RecetaOffForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see these keys before the focused control; e.Handled is not
            // set, so the control still receives them too.
            if (e.KeyCode == Keys.F10)
            {
                this.sBtnAceptar_Click(null, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.F9)
            {
                this.sBtnCancelar_Click(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Evento que captura cuando se pulsa Aceptar
        /// </summary>
        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            // On a modal form, setting DialogResult already ends the dialog; Close then covers a
            // form shown modeless.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Evento que captura cuando se pulsa Cancelar
        /// </summary>
        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Hadler encargado de controlar el evento KeyDown de los controles del formulario
        /// para así poder mover el focus de un control a otro simplemente utilizando el enter
        /// onDemand
        /// </summary>
        private void ChangeFocusedControlOnEnter(Object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Enter)
                {
                    // Suppressing the key press stops the focused control from also acting on
                    // Enter; the TAB then moves focus along the TabIndex order.
                    e.SuppressKeyPress = true;
                    SendKeys.Send("{TAB}");
                }
            }
            catch
            {

            }
        }

        private void ctrlButtonObtenerOperaciones_Click(Object sender, EventArgs e)
        {
            ObtenerOperaciones();
        }

        /// <summary>
        /// Busca con RecetaOffManager las operaciones pendientes de cierre (y las borradas, si se
        /// piden) que cumplen el filtro del formulario, y las muestra en la rejilla.
        /// </summary>
        private void ObtenerOperaciones()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                List<SqlParameter> lParametros = new List<SqlParameter>();
                StringBuilder lCondicion = new StringBuilder("WHERE FechaHora BETWEEN @Desde AND @Hasta");
                lParametros.Add(new SqlParameter("@Desde", ctrlDateTimePickerFromDate.Value));
                lParametros.Add(new SqlParameter("@Hasta", ctrlDateTimePickerToDate.Value));

                lParametros.Add(new SqlParameter("@Pendiente", Convert.ToInt32(RecetaOffItem.ESTADOEnum.Pendiente)));
                if (ctrlCheckBoxIncluirBorradas.Checked)
                {
                    lCondicion.Append(" AND Estado IN (@Pendiente, @Borrada)");
                    lParametros.Add(new SqlParameter("@Borrada", Convert.ToInt32(RecetaOffItem.ESTADOEnum.Borrada)));
                }
                else
                {
                    lCondicion.Append(" AND Estado = @Pendiente");
                }

                if (txtBoxPrescripcion.Text.Trim().Length > 0)
                {
                    lCondicion.Append(" AND Memo LIKE @Prescripcion");
                    lParametros.Add(new SqlParameter("@Prescripcion", "%" + txtBoxPrescripcion.Text.Trim() + "%"));
                }

                int lIdVendedor;
                if (int.TryParse(txtBoxVendedor.Text.Trim(), out lIdVendedor))
                {
                    lCondicion.Append(" AND IdVendedor = @IdVendedor");
                    lParametros.Add(new SqlParameter("@IdVendedor", lIdVendedor));
                }
                lCondicion.Append(" ORDER BY FechaHora");

                List<RecetaOffItem> lOperaciones = RecetaOffManager.Instance.SearchRecetaOffItemById(lCondicion.ToString(), lParametros);
                if (lOperaciones == null)
                {
                    CMessageFunctions.ShowErrorMessage("No se han podido obtener las operaciones pendientes de cierre.", Text);
                    lOperaciones = new List<RecetaOffItem>();
                }

                BindingSourceRecetaOff.DataSource = lOperaciones;
                LblMainSubInfo.Text = string.Format("Operaciones encontradas: {0}", lOperaciones.Count);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

    }

}
