/*
 * Sends an error report that LoggerBase.Send builds from the logs between two chosen dates and the
 * user's description, with the module name and version in the title. The send handler turns Send's
 * result code into an outcome: 1 keeps the form open for new dates, and any other non-zero code
 * becomes an exception. Every failure closes the dialog with Abort and leaves its message in Error
 * for the caller; success closes with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Informe de errores: envía al soporte por correo, en un zip, los registros de las sesiones
    /// (CommonApplicationData\Farmatic\eRecetaLogs) de las fechas elegidas, con la descripción que
    /// escribe el usuario (LoggerBase.Send). Si falla, el motivo queda en Error.
    /// </summary>
    public class Frm_SendLog : Form
    {
        #region Atributos
        private readonly string nombreModulo;
        private readonly string versionModulo;
        #endregion

        #region Controles
        private Label lblDescripcion;
        private TextBox txtBoxDescripcion;
        private DateTimePicker dtpDesde;
        private DateTimePicker dtpHasta;
        private Button btnGenerar;
        private Button btnCancelar;
        #endregion

        #region Constructor

        public Frm_SendLog(string nombreModulo, string versionModulo)
        {
            this.nombreModulo = nombreModulo;
            // Both values are stored before InitializeComponent because the title is built from
            // them there.
            this.versionModulo = versionModulo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblDescripcion = new Label();
            this.txtBoxDescripcion = new TextBox();
            this.btnGenerar = new Button();
            this.dtpDesde = new DateTimePicker();
            this.dtpHasta = new DateTimePicker();
            this.btnCancelar = new Button();
            this.SuspendLayout();
            this.lblDescripcion.Location = new Point(12, 12);
            this.lblDescripcion.Size = new Size(400, 16);
            this.lblDescripcion.Text = "Describa el problema encontrado:";
            this.txtBoxDescripcion.Location = new Point(12, 32);
            this.txtBoxDescripcion.Multiline = true;
            this.txtBoxDescripcion.Name = "txtBoxDescripcion";
            this.txtBoxDescripcion.ScrollBars = ScrollBars.Vertical;
            this.txtBoxDescripcion.Size = new Size(400, 120);
            this.dtpDesde.Format = DateTimePickerFormat.Short;
            this.dtpDesde.Location = new Point(12, 164);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new Size(110, 20);
            this.dtpDesde.Value = DateTime.Today.AddDays(-7);
            this.dtpHasta.Format = DateTimePickerFormat.Short;
            this.dtpHasta.Location = new Point(128, 164);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new Size(110, 20);
            this.dtpHasta.Value = DateTime.Today;
            this.btnGenerar.Location = new Point(256, 162);
            this.btnGenerar.Name = "btnGenerar";
            this.btnGenerar.Size = new Size(75, 25);
            this.btnGenerar.Text = "&Enviar";
            this.btnGenerar.Click += new EventHandler(this.btnGenerar_Click);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(337, 162);
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "&Cancelar";
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(424, 198);
            this.Controls.AddRange(new Control[] { this.lblDescripcion, this.txtBoxDescripcion, this.dtpDesde, this.dtpHasta, this.btnGenerar, this.btnCancelar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Frm_SendLog";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Informe de errores - " + nombreModulo + " " + versionModulo;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Error ocurrido al generar el informe; vacío si se generó o se canceló.
        /// </summary>
        public string Error { get; private set; } = string.Empty;

        #endregion

        #region Eventos

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            try
            {
                string error = string.Empty;
                // Both picker values are cut to their date part, and error receives Send's text
                // through ref.
                int resultado = Minetra.eRGenCommons.Log.LoggerBase.Send(nombreModulo, versionModulo, dtpDesde.Value.Date, dtpHasta.Value.Date, txtBoxDescripcion.Text, ref error);
                // Code 1 is taken as an empty range: an alert is shown and the dialog stays open
                // so the dates can be changed.
                if (resultado == 1)
                {
                    CMessageFunctions.ShowAlertMessage("No hay registros entre las fechas indicadas.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Informe de errores", this);
                    return;
                }
                // Any other non-zero code is thrown with the returned text so it ends up in the
                // catch below.
                if (resultado != 0)
                    throw new Exception(error);

                CMessageFunctions.ShowInfoMessage("Se ha enviado el informe de errores al servicio de soporte.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Informe de errores");
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Failures, including exceptions thrown by Send itself, are not shown here; the
                // caller reads Error after the Abort result.
                Error = ex.Message;
                this.DialogResult = DialogResult.Abort;
            }
        }

        #endregion
    }
}
