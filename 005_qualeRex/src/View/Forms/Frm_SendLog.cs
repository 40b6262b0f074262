using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Informe de errores: junta en un zip los registros de las sesiones
    /// (CommonApplicationData\Farmatic\eRecetaLogs) con la descripción que escribe el usuario,
    /// para enviarlo al soporte. Si falla, el motivo queda en Error.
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
        private Button btnGenerar;
        private Button btnCancelar;
        #endregion

        #region Constructor

        public Frm_SendLog(string nombreModulo, string versionModulo)
        {
            this.nombreModulo = nombreModulo;
            this.versionModulo = versionModulo;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblDescripcion = new Label();
            this.txtBoxDescripcion = new TextBox();
            this.btnGenerar = new Button();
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
            this.btnGenerar.Location = new Point(256, 162);
            this.btnGenerar.Size = new Size(75, 25);
            this.btnGenerar.Text = "&Generar";
            this.btnGenerar.Click += new EventHandler(this.btnGenerar_Click);
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new Point(337, 162);
            this.btnCancelar.Size = new Size(75, 25);
            this.btnCancelar.Text = "&Cancelar";
            this.CancelButton = this.btnCancelar;
            this.ClientSize = new Size(424, 198);
            this.Controls.AddRange(new Control[] { this.lblDescripcion, this.txtBoxDescripcion, this.btnGenerar, this.btnCancelar });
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

        /// <summary>
        /// Ruta del informe generado.
        /// </summary>
        public string RutaInforme { get; private set; } = string.Empty;

        #endregion

        #region Eventos

        private void btnGenerar_Click(object sender, EventArgs e)
        {
            try
            {
                string comun = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                string logs = Path.Combine(comun, "Farmatic\\eRecetaLogs");
                string informes = Path.Combine(comun, "Farmatic\\eRecetaGallania\\Informes");
                Directory.CreateDirectory(logs);
                Directory.CreateDirectory(informes);

                File.WriteAllText(Path.Combine(logs, "InformeErrores.txt"),
                    nombreModulo + " " + versionModulo + Environment.NewLine + DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + Environment.NewLine + Environment.NewLine + txtBoxDescripcion.Text);

                RutaInforme = Path.Combine(informes, "Informe_" + nombreModulo + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");
                CCompresionExtended.ZipDirectory(logs, RutaInforme);

                CMessageFunctions.ShowInfoMessage("Se ha generado el informe de errores en:\n" + RutaInforme + "\n\nEnvíelo al servicio de soporte.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Informe de errores");
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Error = ex.Message;
                this.DialogResult = DialogResult.Abort;
            }
        }

        #endregion
    }
}
