/*
 * Shows the certificates of a given collection in a read-only grid and lets the user pick one,
 * which SelectedCert exposes after the form closes (null when cancelled). The constructor fills
 * the grid before the form loads. Each row keeps its position in the collection in the hidden last
 * column, and accepting, double-clicking and viewing read that index back to find the certificate.
 * The window's bounds and state are read from the registry through CPosition on load and written
 * back on closing, with errors ignored.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using valsaVia.Configuracion;

namespace eRGenForms.Utilidades
{
    public partial class Frm_SelectCertificate : Form
    {
        /// <summary>
        /// Row indexes stored in grid column 6 point into this collection, so it must not change
        /// while the form is open.
        /// </summary>
        X509Certificate2Collection Certificados;
        X509Certificate2 selectedCert = null;
        string pin = null;
        CPosition FormPosition; //Guarda el tamaño y posición de la ventana

        #region Propiedades
        /// <summary>
        /// Devuelve el Certificado Seleccionado por el usuario, en caso de haberse cancelado el diálogo este valor será null
        /// </summary>
        public X509Certificate2 SelectedCert
        {
            get
            {
                return selectedCert;
            }
        }

        public String Pin
        {
            get
            {
                return pin;
            }
        }
        #endregion

        /// <summary>
        /// Inicia una nueva instancia de la clase <see cref="Frm_SelectCertificate"/> que muestra el contenido de <paramref name="Certificados"/>
        /// </summary>
        /// <param name="Title">El título que muestra esta pantalla</param>
        /// <param name="Text">El texto que se muestra en la parte superior de la pantalla</param>
        /// <param name="Certificados">Los certificados que se muestran en la pantalla</param>
        public Frm_SelectCertificate(String Title, String Text, X509Certificate2Collection Certificados)
        {
            this.Certificados = Certificados;
            InitializeComponent();
            this.Text = Title;
            this.label1.Text = Text;
            label2.Text = "(" + Certificados.Count + " Certificado/s)";
            // Runs after InitializeComponent because the grid and its columns must exist before
            // rows are added.
            LoadCertificates();
        }

        private void Frm_BasicForm_Load(object sender, EventArgs e)
        {
            try
            {
                // Settings are keyed by the form's Name, so every instance of this form shares one
                // saved position.
                FormPosition = new CPosition(this.Name);

                if (FormPosition.LoadFromRegistry())
                {
                    // Bounds are only applied when the saved state is Normal; otherwise only the
                    // window state is restored.
                    if (FormPosition.State == FormWindowState.Normal)
                    {
                        Top = FormPosition.Top;
                        Left = FormPosition.Left;
                        Height = FormPosition.Height;
                        Width = FormPosition.Width;
                    }
                    this.WindowState = FormPosition.State;
                }
            }
            catch
            {
                
            }
        }

        private void Frm_SelectCertificate_Shown(object sender, EventArgs e)
        {
            eRGenFunctions.WinAPI.SiempreEncima(Handle.ToInt32());
        }

        private void Frm_BasicForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Stays null if the Load handler failed before creating it, and then nothing is
                // saved.
                if (FormPosition != null)
                {
                    FormPosition.Top = Top;
                    FormPosition.Left = Left;
                    FormPosition.Height = Height;
                    FormPosition.Width = Width;
                    FormPosition.State = WindowState;
                    FormPosition.SaveToRegistry();
                }
            }
            catch
            {
            }

            eRGenFunctions.WinAPI.NoSiempreEncima(Handle.ToInt32());
        }
        private void Frm_BasicForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach it even while the grid has focus.
            if (e.KeyCode == Keys.F10)
            {
                sBtnAceptar_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F9 || e.KeyCode == Keys.Escape)
            {
                sBtnCancelar_Click(sender, null);
            }
        }

        private void dGridViewCertificates_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Accepts whatever row is currently selected, so a double-click on the header row also
            // closes the form.
            this.sBtnAceptar_Click(sender, EventArgs.Empty);
        }

        private void sBtnAceptar_Click(object sender, EventArgs e)
        {
            // With no selected row, the form closes and selectedCert keeps its current value.
            if (dGridViewCertificates.SelectedRows.Count > 0)
            {
                // Column 6 holds the collection index written by LoadCertificates, so the lookup
                // stays correct after the grid is sorted; a row showing 2 maps to Certificados[2].
                selectedCert = Certificados[Convert.ToInt32(dGridViewCertificates.SelectedRows[0].Cells[6].Value)];
            }
            
            Close();
        }

        private void sBtnCancelar_Click(object sender, EventArgs e)
        {
            selectedCert = null;
            Close();
        }

        private void sBtnViewCertificate_Click(object sender, EventArgs e)
        {
            try
            {
                // Any error, such as having no selected row, is swallowed and nothing is shown.
                X509Certificate2UI.DisplayCertificate(Certificados[Convert.ToInt32(dGridViewCertificates.SelectedRows[0].Cells[6].Value)]);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Carga la grid de los certificados
        /// </summary>
        private void LoadCertificates()
        {
            int i = 0;
            if (Certificados != null)
                foreach (X509Certificate2 c in Certificados)
                {
                    // Values follow the column order: icon, subject CN, issuer CN, friendly name,
                    // expiry text, empty fill column, then the index i.
                    dGridViewCertificates.Rows.Add(new object[] { eRGenForms.Properties.Resources.document_certificate, obtenerCN(c.SubjectName.Name), obtenerCN(c.IssuerName.Name), c.FriendlyName, c.GetExpirationDateString(), null, i });
                    i++;
                }
        }

        private String obtenerCN(String Campos)
        {
            String[] tmpSplit;
            String tmpret;
            try
            {
                tmpSplit = Campos.Split(new char[] { ',' });
                foreach (String tmpcar in tmpSplit)
                {
                    // Matches "CN" anywhere in the part; for "O=Org, CN=Test" the second part is "
                    // CN=Test", so the result is " Test" with its leading space kept.
                    if (tmpcar.IndexOf("CN") != -1)
                    {
                        tmpret = tmpcar.Replace("CN=", "");
                        return tmpret;
                    }
                }
                // Falls back to the whole name when no part contains "CN"; the catch also returns
                // the input, for example when Campos is null.
                return Campos;
            }
            catch
            {
                return Campos;
            }
        }
    }
}
