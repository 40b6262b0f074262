/*
 * Tests for the DCP report and its viewer. One test generates the report for three lines, checks
 * the text of the PDF it writes and the barcode footer image, and waits for a textless print job
 * on the test queue. Another checks how a line's substitution reason reaches the detail
 * description. A third shows the viewer form, clicks its load button and inspects the
 * ReportViewer's child controls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Tests.PrintUtilsNet;
using valsaVia.CInformeReport;
using valsaVia.CInformes;
using valsaVia.Reportes;
using Xunit;

namespace Tests.valsaVia
{
    public class InformeReportTests
    {
        [Fact]
        public void CDCPReport_GenerateReport_EscribeElPdfYLoImprime()
        {
            string carpeta = InformesDCPTests.CarpetaNueva();
            new ColaPdf();
            CDCPReport informe = new CDCPReport { Cabecera = InformesDCPTests.Cabecera(), FormatedCGD = "00000000000052129252", CompactCOM = "A00026", Impresora = ColaPdf.Cola };
            // One second back, so a job printed during this test is not missed when this time is
            // later passed to Esperar.
            DateTime desde = DateTime.Now.AddSeconds(-1);

            informe.GenerateReport(Path.Combine(carpeta, "dcp.html"), InformesDCPTests.Lineas(3), new List<LineaInformeDCP>(), new List<LineaInformeDCP>(), true, true);

            // Read as code page 1252 so the Ó in the expected barcode caption matches the PDF's
            // bytes.
            string pdf = File.ReadAllText(Path.Combine(carpeta, "ListadoDCP.pdf"), Encoding.GetEncoding(1252));
            Assert.StartsWith("%PDF", pdf);
            // The 20-digit value prints as 5212925: the leading zeros and the final digit are
            // dropped.
            Assert.Contains("(CGD: 5212925)", pdf);
            Assert.Contains("(CÓDIGO DE BARRAS: *00000000000052129252*)", pdf);
            Assert.Contains("EQ8006124502", pdf);
            Assert.True(File.Exists(Path.Combine(carpeta, "CodBarrasPie.jpg")));
            // El informe se imprime como imagen: un PDF sin texto.
            Assert.NotNull(ColaPdf.Esperar(desde, texto => texto.Trim().Length == 0));
        }

        [Fact]
        public void CDCPReport_GenerateReport_LineaConMotivoDeSustitucionSinCodigo()
        {
            List<LineaInformeDCP> lineas = InformesDCPTests.Lineas(1);
            lineas[0].Sustitucion = "DESABASTECIMIENTO";
            CDCPReport informe = new CDCPReport { Cabecera = InformesDCPTests.Cabecera() };

            // The final flag is false here, and no printer is set.
            informe.GenerateReport(Path.Combine(InformesDCPTests.CarpetaNueva(), "dcp.html"), lineas, new List<LineaInformeDCP>(), new List<LineaInformeDCP>(), false);

            Assert.EndsWith("SUSTITUYO POR 650001 PRODUCTO 1 POR DESABASTECIMIENTO", informe.Detalle[0].Descripcion);
        }

        [Fact]
        public void FrmVisor_CargarDCP_MuestraElInformeEnElVisor()
        {
            using (FrmVisor visor = new FrmVisor())
            {
                visor.Show();
                // Pumping messages lets the form finish showing before its buttons are searched.
                Application.DoEvents();
                Dialogos.Buscar<Button>(visor).First(b => b.Text == "Cargar DCP").PerformClick();
                Application.DoEvents();

                ReportViewer viewer = Dialogos.Buscar<ReportViewer>(visor).Single();
                // A loaded report is expected as images: there are picture boxes and no labels.
                Assert.NotEmpty(Dialogos.Buscar<PictureBox>(viewer));
                Assert.Empty(Dialogos.Buscar<Label>(viewer));
            }
        }
    }
}
