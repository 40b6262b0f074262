/*
 * Builds InformeDCP and InformeDCP_RELE3 HTML pages from shared fixtures and checks their content.
 * CarpetaNueva, Cabecera and Lineas are also used by InformeReportTests, so changing their values
 * changes what both classes assert.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using valsaVia.CInformes;
using Xunit;

namespace Tests.valsaVia
{
    public class InformesDCPTests
    {
        internal static string CarpetaNueva()
        {
            // The "N" format gives 32 hex digits without hyphens. Each call therefore gets its own
            // empty folder, and tests never read each other's output.
            string carpeta = Path.Combine(Path.GetTempPath(), "dcp_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            return carpeta;
        }

        internal static InformeDCPCabecera Cabecera()
        {
            return new InformeDCPCabecera { Fecha = "29/01/2013", SIP = "0422648", CGD = "5212925", Farmacia = "9011", Regimen = "ACTIVO", Año = "2013", Mes = "1", COM = "0100026" };
        }

        internal static List<LineaInformeDCP> Lineas(int cuantas)
        {
            // Range starts at 1 and NumReceta pads i to two digits, so i = 2 gives "EQ8006124502"
            // and CodigoDispensado "650002". Every line costs 2.5 with an AportacionPaciente of 1.
            return Enumerable.Range(1, cuantas).Select(i => new LineaInformeDCP
            {
                IdPrescripcion = "P" + i, NumReceta = "EQ80061245" + i.ToString("00"), CodigoDispensado = (650000 + i).ToString(),
                DescripcionDispensado = "PRODUCTO " + i, PvpDispensado = 2.5m, Cantidad = 1, AportacionPaciente = 1m
            }).ToList();
        }

        [Fact]
        public void InformeDCP_GenerateHtml_EscribeCabeceraYLineasConSuAlineacion()
        {
            string ruta = Path.Combine(CarpetaNueva(), "dcp.html");
            InformeDCP informe = new InformeDCP { Cabecera = Cabecera() };
            informe.Detalle.ExtendedColumnDetails.Add(new InformeColumnDetails { Header = "Producto" });
            // Producto sets no alignment or width, and its header is expected as align="left".
            // Importe's Right and 60 become align="right" and width:60px on its cells.
            informe.Detalle.ExtendedColumnDetails.Add(new InformeColumnDetails { Header = "Importe", RowHorizAlign = CellAlignment.Right, Width = 60 });
            // The row's strings are matched to the columns by position.
            informe.Detalle.DetalleLineas.Add(new List<string> { "IBUPROFENO 600", "2,50" });

            informe.GenerateHtml(ruta);

            string html = File.ReadAllText(ruta);
            Assert.Contains("5212925", html);
            Assert.Contains("<th align=\"left\">Producto</th>", html);
            Assert.Contains("<td align=\"right\" style=\"width:60px;\">2,50</td>", html);
        }

        [Fact]
        public void InformeDCP_RELE3_GenerateHtml_PasaAOtraHojaYPoneElCodigoDeBarras()
        {
            // The path has no extension, so the pages are written as dcp1.html, dcp2.html and so
            // on. They are numbered from numFichero, which the call receives by ref.
            string ruta = Path.Combine(CarpetaNueva(), "dcp");
            InformeDCP_RELE3 informe = new InformeDCP_RELE3 { Cabecera = Cabecera(), FormatedCGD = "00000000000052129252", CompactCOM = "A00026" };
            int numFichero = 1;

            informe.GenerateHtml(ruta, Lineas(25), new List<LineaInformeDCP>(), new List<LineaInformeDCP>(), "", "", ref numFichero, true);

            string hoja1 = File.ReadAllText(ruta + "1.html", Encoding.Default);
            string hoja2 = File.ReadAllText(ruta + "2.html", Encoding.Default);
            Assert.Contains("PRODUCTO 1", hoja1);
            // With 25 lines, the first lands on page one and the last on page two, so a page holds
            // fewer than 25 lines.
            Assert.DoesNotContain("PRODUCTO 25", hoja1);
            Assert.Contains("PRODUCTO 25", hoja2);
            // The barcode is embedded as a base64 GIF data URI, while the logo is written as a
            // separate file beside the pages.
            Assert.Contains("<img src=\"data:image/gif;base64,", hoja1);
            Assert.Contains("*00000000000052129252*", hoja1);
            Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(ruta), "LogoGeneralitat_Firma.jpg")));
        }
    }
}
