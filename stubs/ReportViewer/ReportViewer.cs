// Sustituto del control ReportViewer de Microsoft.Reporting.WinForms, que ningún registro sirve.
// Muestra las páginas del informe local (parámetros visibles y filas) una bajo otra.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Visor de un informe local.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private readonly FlowLayoutPanel _paginas;
        private DisplayMode _modo;

        public ReportViewer()
        {
            _paginas = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = Color.Gray };
            Controls.Add(_paginas);
        }

        #region Propiedades
        public LocalReport LocalReport { get; } = new LocalReport();

        public ProcessingMode ProcessingMode { get; set; }

        #endregion

        #region Métodos
        public void SetDisplayMode(DisplayMode mode)
        {
            _modo = mode;
        }

        /// <summary>
        /// Vuelve a procesar el informe y muestra sus páginas; un error se muestra en el visor.
        /// </summary>
        public void RefreshReport()
        {
            _paginas.Controls.Clear();
            try
            {
                InfoDispositivo info;
                foreach (PaginaInforme pagina in LocalReport.Maquetar(null, out info))
                {
                    Bitmap imagen = pagina.GenerarImagen(info);
                    _paginas.Controls.Add(new PictureBox { Image = imagen, Size = imagen.Size, BorderStyle = BorderStyle.FixedSingle });
                }
            }
            catch (Exception ex)
            {
                _paginas.Controls.Add(new Label { Text = "Se ha producido un error durante el procesamiento del informe.\n" + ex.Message, AutoSize = true, ForeColor = Color.White });
            }
        }
        #endregion
    }
}
