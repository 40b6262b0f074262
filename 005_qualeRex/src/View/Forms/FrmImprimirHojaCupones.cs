/*
 * Asks the prescription service for a coupon sheet template of 1 to 99 pages and passes the
 * returned PDF to the session's PDF printing. Print is the accept button. The dialog closes with
 * OK only after a PDF has been passed on, and the three handled errors are shown while it stays
 * open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using qualeRex.Classes;
using qualeRex.Services.CustomException;

namespace qualeRex.View.Forms
{
    /// <summary>
    /// Pide al servidor la plantilla de cupones precinto con el número de hojas indicado y abre
    /// el PDF recibido.
    /// </summary>
    public class FrmImprimirHojaCupones : Form
    {
        #region Atributos
        private readonly SessionContext Context;
        #endregion

        #region Controles
        private Label lblHojas;
        private NumericUpDown numHojas;
        private Button btnImprimir;
        private Button btnCerrar;
        #endregion

        #region Constructor

        public FrmImprimirHojaCupones(SessionContext context)
        {
            Context = context;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.lblHojas = new Label();
            this.numHojas = new NumericUpDown();
            this.btnImprimir = new Button();
            this.btnCerrar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.numHojas)).BeginInit();
            this.SuspendLayout();
            this.lblHojas.Location = new Point(12, 16);
            this.lblHojas.Size = new Size(140, 16);
            this.lblHojas.Text = "Número de hojas:";
            this.numHojas.Location = new Point(160, 12);
            this.numHojas.Minimum = 1;
            this.numHojas.Maximum = 99;
            this.numHojas.Name = "numHojas";
            this.numHojas.Size = new Size(60, 20);
            this.numHojas.Value = 1;
            this.btnImprimir.Image = global::qualeRex.Properties.Resources.x16Printer;
            this.btnImprimir.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnImprimir.Location = new Point(66, 48);
            this.btnImprimir.Size = new Size(80, 25);
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            this.btnCerrar.DialogResult = DialogResult.Cancel;
            this.btnCerrar.Location = new Point(152, 48);
            this.btnCerrar.Size = new Size(80, 25);
            this.btnCerrar.Text = "&Cerrar";
            this.AcceptButton = this.btnImprimir;
            this.CancelButton = this.btnCerrar;
            this.ClientSize = new Size(244, 84);
            this.Controls.AddRange(new Control[] { this.lblHojas, this.numHojas, this.btnImprimir, this.btnCerrar });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmImprimirHojaCupones";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "eReceta - Plantilla de cupones precinto";
            ((System.ComponentModel.ISupportInitialize)(this.numHojas)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Eventos

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                // The spinner limits keep the page count between 1 and 99, so the cast never sees
                // a fraction or zero.
                byte[] pdf = Context.Service.PrescripcionService.ImprimirHojaCupones((int)numHojas.Value);
                // A null answer leaves the dialog open without a message.
                if (pdf != null)
                {
                    // If printing throws PdfException, OK is never set and the dialog stays open.
                    Context.Service.ImprimirDocumentoPDF(pdf);
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (ProcessingException ex)
            {
                ex.Show(this);
            }
            catch (PrescripcionException pix)
            {
                pix.Show(this);
            }
            catch (PdfException pdfix)
            {
                pdfix.Show(this);
            }
        }

        #endregion
    }
}
