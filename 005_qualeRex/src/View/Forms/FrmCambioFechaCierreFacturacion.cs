/*
 * Shows the billing closing date held by the server and, when opened in change mode, sends a new
 * one. On Load it queries the billing service, and MostrarDatos writes the date and period into a
 * label and fills the picker with that date. The Accept handler sends the picked date, shows the
 * server's answer, logs the event and confirms to the user. A ProcessingException is shown over
 * the form and leaves it open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;
using qualeRex.Classes;
using qualeRex.Services.CustomException;
using DatosFacturacion = qualeRex.Beans.Ncd.RespuestaEstablecerDiaFacturacion.DatosFacturacion;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Muestra la fecha de cierre de la facturación que tiene el servidor y, si se abre para
    /// cambiarla, envía la nueva fecha elegida.
    /// </summary>
    public class FrmCambioFechaCierreFacturacion : Form
    {
        #region Atributos
        private readonly SessionContext Context;
        private readonly bool cambiar;
        #endregion

        #region Controles
        private Label lblActual;
        private Label lblxActual;
        private Label lblNueva;
        private DateTimePicker dtpNueva;
        private Button btnAceptar;
        private Button btnCerrar;
        #endregion

        #region Constructor

        /// <param name="context">Contexto de la sesión.</param>
        /// <param name="cambiar">True para poder establecer una fecha nueva; false solo consulta.</param>
        public FrmCambioFechaCierreFacturacion(SessionContext context, bool cambiar)
        {
            Context = context;
            // Must be set before InitializeComponent, which reads it to hide the new-date label,
            // the picker and Accept and to choose the title in query-only mode.
            this.cambiar = cambiar;
            InitializeComponent();
            // The server is queried when the form is first shown, not while it is being built.
            this.Load += new EventHandler(this.FrmCambioFechaCierreFacturacion_Load);
        }

        private void InitializeComponent()
        {
            this.lblActual = new Label();
            this.lblxActual = new Label();
            this.lblNueva = new Label();
            this.dtpNueva = new DateTimePicker();
            this.btnAceptar = new Button();
            this.btnCerrar = new Button();
            this.SuspendLayout();
            this.lblActual.Location = new Point(12, 14);
            this.lblActual.Size = new Size(150, 16);
            this.lblActual.Text = "Fecha de cierre actual:";
            this.lblxActual.Font = new Font(this.Font, FontStyle.Bold);
            this.lblxActual.Location = new Point(168, 14);
            this.lblxActual.Size = new Size(170, 16);
            this.lblNueva.Location = new Point(12, 44);
            this.lblNueva.Size = new Size(150, 16);
            this.lblNueva.Text = "Nueva fecha de cierre:";
            this.lblNueva.Visible = this.cambiar;
            this.dtpNueva.Format = DateTimePickerFormat.Short;
            this.dtpNueva.Location = new Point(168, 40);
            this.dtpNueva.Size = new Size(120, 20);
            this.dtpNueva.Visible = this.cambiar;
            this.btnAceptar.Location = new Point(182, 76);
            this.btnAceptar.Size = new Size(75, 25);
            this.btnAceptar.Text = "&Aceptar";
            this.btnAceptar.Visible = this.cambiar;
            this.btnAceptar.Click += new EventHandler(this.btnAceptar_Click);
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(263, 76);
            this.btnCerrar.Size = new Size(75, 25);
            this.btnCerrar.Text = "&Cerrar";
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(350, 112);
            this.Controls.AddRange(new Control[] { this.lblActual, this.lblxActual, this.lblNueva, this.dtpNueva, this.btnAceptar, this.btnCerrar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCambioFechaCierreFacturacion";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = this.cambiar ? "eReceta - Cambiar fecha de cierre de facturación" : "eReceta - Fecha de cierre de facturación";
            this.ResumeLayout(false);
        }

        #endregion

        #region Eventos

        private void FrmCambioFechaCierreFacturacion_Load(object sender, EventArgs e)
        {
            try
            {
                // Whatever the query returns goes to MostrarDatos; a null answer shows the
                // no-information text.
                MostrarDatos(Context.Service.FacturarService.ConsultaFechaCierreFacturacion());
            }
            catch (ProcessingException ex)
            {
                ex.Show(this);
            }
        }

        private void btnAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the date part of the picker value is sent.
                DatosFacturacion datos = Context.Service.FacturarService.CambioFechaCierreFacturacion(dtpNueva.Value.Date);
                // A null answer changes nothing on screen and shows no message.
                if (datos != null)
                {
                    MostrarDatos(datos);
                    // The log entry and the confirmation use the date returned by the server, not
                    // the one picked.
                    CUtilReceta.EventRegister(Context, RegisterType.Suceso, "FrmCambioFechaCierreFacturacion", "btnAceptar_Click", "Cambiada la fecha de cierre de la facturación.",
                        new string[] { "Fecha:" + datos.Fecha.ToShortDateString() }, null);
                    CMessageFunctions.ShowInfoMessage("Fecha de cierre de la facturación establecida: " + datos.Fecha.ToShortDateString(), GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Facturación");
                }
            }
            catch (ProcessingException ex)
            {
                ex.Show(this);
            }
        }

        #endregion

        #region Métodos

        private void MostrarDatos(DatosFacturacion datos)
        {
            if (datos == null)
            {
                lblxActual.Text = GlobalProperties.STR_NOINFO_TEXT;
                return;
            }
            // The period, when present, is added in parentheses after the short date; an empty or
            // null period adds nothing.
            lblxActual.Text = datos.Fecha.ToShortDateString() + (string.IsNullOrEmpty(datos.Periodo) ? string.Empty : " (" + datos.Periodo + ")");
            // The picker takes the server date only when it is later than its MinDate, because
            // assigning a value below MinDate throws; otherwise the picker keeps its current
            // value.
            if (datos.Fecha > dtpNueva.MinDate)
                dtpNueva.Value = datos.Fecha;
        }

        #endregion
    }
}
