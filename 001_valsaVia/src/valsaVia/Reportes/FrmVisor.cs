/*
 * Shows and prints a report built from an embedded RDLC definition and the detail rows held in
 * prue. On load the form lists the installed printers in the combo box and fills prue with fixed
 * rows; choosing a printer sets Impresora, which both print paths use. button1 renders the report
 * in the on-screen viewer, while button2 and button3 build a separate LocalReport, render it
 * through Export into one in-memory EMF stream per page, and then print those streams. The two
 * print paths differ only in where PrintPage and PrintPage2 place each page image. Export must run
 * before Print or Print2, because the page handlers read m_streams and advance the shared
 * m_currentPageIndex.
 */
using valsaVia.CInformeReport;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Text;
using valsaVia;

namespace valsaVia.Reportes
{
    public partial class FrmVisor : Form
    {
        /// <summary>
        /// Holds the detail rows that FrmVisor_Load fills and that all three button handlers bind
        /// to the report under the data source name the RDLC expects, so the report shows whatever
        /// rows Load added.
        /// </summary>
        CDCPReport prue = new CDCPReport();

        public FrmVisor()
        {
            // Builds the controls, binds the designer's data source to the viewer and hooks
            // FrmVisor_Load, so the rows and printer list are set up when the form loads, not
            // here.
            InitializeComponent();
        }

        private void FrmVisor_Load(object sender, EventArgs e)
        {
            // Refreshes the viewer before any rows have been added, so the first render has an
            // empty detail list; the rows only appear once button1 binds prue.Detalle.
            this.reportViewer1.RefreshReport();
            // The array is sized to the installed printer count, so with no printers it is empty
            // and the combo box gets no items, which leaves Impresora empty and the printer choice
            // to PrintDocument.
            String[] Arr = new String[PrinterSettings.InstalledPrinters.Count];
            // Through ICollection: Mono does not implement the typed StringCollection.CopyTo.
            ((System.Collections.ICollection)PrinterSettings.InstalledPrinters).CopyTo(Arr, 0);
            cmbBoxImpresora.Items.AddRange(Arr);

            // Adds 14 fixed rows to prue.Detalle: the first 9 share one CabeceraFilas value and
            // the last 5 share another, which gives the report two groups of rows. Amounts are
            // strings with a comma as the decimal separator, so they go to the report as text, not
            // numbers.
            InformeDCPDetalle det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     CON FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);
            InformeDCPDetalle det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            // det2 is reassigned to a new object before each Add; reusing the same object would
            // add one reference several times, so later edits would change every row that points
            // to it.
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "1,15";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "822510 AMOXICILINA SANDOZ EFG 500 MG 24 CAPSULAS SUSTITUYO POR 652316 AMOXICILINA ARDINE EFG 500 MG 24 CAPSULAS POR [Falta de Suministro]Desconocido";
            det2.NumReceta = "EQ8706124599";
            det2.Precio = "2,65";
            det2.Total = "2,65";
            prue.Detalle.Add(det2);
            det2 = new InformeDCPDetalle();
            det2.AportacionTotal = "8,42";
            det2.CabeceraFilas = "                     CON FINANCIACIÓN";
            det2.Cantidad = "1";
            det2.Descripcion = "729079 NOLOTIL 575 MG 10 CAPSULAS DURAS";
            det2.NumReceta = "EQ8006124598";
            det2.Precio = "1,56";
            det2.Total = "1,56";
            prue.Detalle.Add(det2);
            det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     SIN FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);
            det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     SIN FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);
            det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     SIN FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);
            det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     SIN FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);
            det1 = new InformeDCPDetalle();
            det1.AportacionTotal = "18,42";
            det1.CabeceraFilas = "                     SIN FINANCIACIÓN";
            det1.Cantidad = "1";
            det1.Descripcion = "656553 PLAVIX 25 MG 28 COMPRIMIDOS RECUBIERTOS";
            det1.NumReceta = "EQ8006124599";
            det1.Precio = "21,04";
            det1.Total = "21,04";
            prue.Detalle.Add(det1);

        }

        /// <summary>
        /// Printer name that Print and Print2 apply; while it stays empty, PrintDocument keeps its
        /// default printer.
        /// </summary>
        string Impresora = string.Empty;
        private void cmbBoxImpresora_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, and in that case the last chosen name is
            // kept. Because the combo is a DropDownList, Text equals the selected printer name.
            if (cmbBoxImpresora.SelectedIndex != -1)
            {
                Impresora = cmbBoxImpresora.Text;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Local mode makes the viewer render the embedded RDLC itself, using the data sources
            // and parameters set on LocalReport below.
            this.reportViewer1.ProcessingMode = ProcessingMode.Local;
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "valsaVia.Reportes.ReportDCPRELE3.rdlc";
            this.reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("valsaVia_CInformeReport_InformeDCPDetalle", prue.Detalle));
            this.reportViewer1.LocalReport.EnableExternalImages = true;
            // SetParameters runs after the data source is added and before RefreshReport, so the
            // render that follows uses these values.
            this.reportViewer1.LocalReport.SetParameters(CargarParametros());
            // Print layout shows the pages with the page size and margins the report defines,
            // close to how they will print.
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Builds a new array of 19 parameters on each call. Every name must match a parameter
        /// declared in the RDLC, and every value is a string, including the flags, which are passed
        /// as "true" or "false".
        /// </summary>
        private static ReportParameter[] CargarParametros()
        {
            ReportParameter[] parametros = new ReportParameter[19];
            parametros[0] = new ReportParameter("pPreimpreso", "false");
            parametros[1] = new ReportParameter("pFecha", "29/01/2013");
            parametros[2] = new ReportParameter("pSIP", "0422648");
            parametros[3] = new ReportParameter("pCGD", "5212925");
            parametros[4] = new ReportParameter("pFarmacia", "9011");
            parametros[5] = new ReportParameter("pMostrarRegimen", "true");
            parametros[6] = new ReportParameter("pRegimen", "ACTIVO");
            parametros[7] = new ReportParameter("pMostrarBeneficiario", "false");
            parametros[8] = new ReportParameter("pBeneficiario", "PROVEEDOR ONCE TSI004 PACI PRU");
            parametros[9] = new ReportParameter("pAnyo", "2013");
            parametros[10] = new ReportParameter("pMes", "1");
            parametros[11] = new ReportParameter("pCOM", "0100026");
            parametros[12] = new ReportParameter("pMostrarContingencia", "true");
            parametros[13] = new ReportParameter("pContingencia", "Sistema SICOF/GAIA");
            parametros[14] = new ReportParameter("pMostrarPie", "true");
            parametros[15] = new ReportParameter("pCodigoBarras", "");
            parametros[16] = new ReportParameter("pTextoCodigoBarras", "*00000000000052129252*");
            parametros[17] = new ReportParameter("pCodigoPie", "A00026");
            parametros[18] = new ReportParameter("pMostrarSubvencionado", "false");
            return parametros;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Uses a standalone LocalReport instead of the viewer's, so printing does not depend
            // on or change what the viewer currently shows.
            LocalReport report = new LocalReport();
            report.ReportEmbeddedResource = "valsaVia.Reportes.ReportDCPRELE3.rdlc";
            report.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("valsaVia_CInformeReport_InformeDCPDetalle", prue.Detalle));
            report.EnableExternalImages = true;
            report.SetParameters(CargarParametros());
            // Export fills m_streams with one rewound EMF stream per page, and Print needs those
            // streams, so the order of these two calls matters.
            Export(report);
            Print();
        }

        /// <summary>
        /// Index of the next page stream to print. Print and Print2 reset it to 0, and each page
        /// handler increments it.
        /// </summary>
        private int m_currentPageIndex;

        /// <summary>
        /// One stream per rendered page, in page order. Export replaces the list, CreateStream
        /// appends to it, and the page handlers read it.
        /// </summary>
        private IList<Stream> m_streams;

        private void Print()
        {
            // Stops before printing if Export produced no pages, because PrintPage would otherwise
            // index an empty list.
            if (m_streams == null || m_streams.Count == 0)
                throw new Exception("Error: no stream to print.");
            // A new PrintDocument on each call means the handler is attached once per print job,
            // so handlers never pile up across clicks.
            PrintDocument printDoc = new PrintDocument();
            if (!String.IsNullOrEmpty(Impresora))
            {
                printDoc.PrinterSettings.PrinterName = Impresora;
            }
            // IsValid is false when the named printer, or the default one when Impresora is empty,
            // cannot be found. The job then fails with an exception instead of printing.
            if (!printDoc.PrinterSettings.IsValid)
                throw new Exception("Error: cannot find the default printer.");
            else
            { 
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                m_currentPageIndex = 0;
                // Print raises PrintPage once for each page until the handler sets HasMorePages to
                // false.
                printDoc.Print();
            }
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Builds the page image from the stream at the current index; Export rewound that
            // stream to position 0 so it is read from its start.
            Metafile pageImage = new
               Metafile(m_streams[m_currentPageIndex]);

            // The printer Graphics origin sits at the printable area, not at the paper edge.
            // Shifting back by the hard margins draws the page image from the physical corner of
            // the sheet, so the margins in the EMF land where the device info placed them.
            // Mono draws the page image at 72 % of its size in the default unit (hundredths of an
            // inch), so it is drawn in points: the page bounds and margins times 0.72.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // Example: with PageBounds.Left 0 and a HardMarginX of 25 hundredths of an inch, X is
            // (0 - 25) * 0.72 = -18 points. An A4 width of 827 hundredths becomes 827 * 0.72 =
            // 595.44 points.
            RectangleF adjustedRect = new RectangleF(
                    (ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX) * 0.72f,
                    (ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY) * 0.72f,
                    ev.PageBounds.Width * 0.72f,
                    ev.PageBounds.Height * 0.72f);
                // Paints the target rectangle white first, so the page image is drawn over an
                // opaque white background.
                ev.Graphics.FillRectangle(Brushes.White, adjustedRect);
                ev.Graphics.DrawImage(pageImage, adjustedRect);

            m_currentPageIndex++;
            // Example: with 3 streams, the index goes to 1, 2 and 3 after each page, and 3 < 3 is
            // false, so printing stops after the third page.
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

        /// <summary>
        /// Callback for LocalReport.Render, called once per page it writes; the other parameters go
        /// unused. It relies on Export having set m_streams to a new list first, and the streams
        /// stay in m_streams for printing.
        /// </summary>
        private Stream CreateStream(string name,
           string fileNameExtension, Encoding encoding,
           string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        private void Export(LocalReport report)
        {
            // Asks for EMF pages of 8.2677 x 11.6929 inches with 0.5 inch margins on every side.
            // The page handlers later scale each page image to the printer's page bounds.
            string deviceInfo =
               @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
                <PageWidth>8.2677in</PageWidth>
                <PageHeight>11.6929in</PageHeight>
                <MarginTop>0.5in</MarginTop>
                <MarginLeft>0.5in</MarginLeft>
                <MarginRight>0.5in</MarginRight>
                <MarginBottom>0.5in</MarginBottom>
            </DeviceInfo>";

            m_streams = new List<Stream>();
            Warning[] warnings;
            // The Image renderer with this DeviceInfo writes EMF pages through CreateStream, one
            // stream per page, so m_streams.Count ends up equal to the page count.
            report.Render("Image", deviceInfo, CreateStream, out warnings);
            // Each stream is left at its end after writing, so it is rewound here; otherwise the
            // Metafile constructor in the page handlers would start reading at the end of the
            // data.
            foreach (Stream stream in m_streams)
                stream.Position = 0;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // Same rendering as button2_Click; only the print step differs, since Print2 uses
            // PrintPage2 to place each page.
            LocalReport report = new LocalReport();
            report.ReportEmbeddedResource = "valsaVia.Reportes.ReportDCPRELE3.rdlc";
            report.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("valsaVia_CInformeReport_InformeDCPDetalle", prue.Detalle));
            report.EnableExternalImages = true;
            report.SetParameters(CargarParametros());
            Export(report);
            Print2();
        }

        /// <summary>
        /// Same steps as Print without the check for empty m_streams, so it relies on Export having
        /// produced at least one page.
        /// </summary>
        private void Print2()
        {
            PrintDocument printDoc = new PrintDocument();
            if (!String.IsNullOrEmpty(Impresora))
            {
                printDoc.PrinterSettings.PrinterName = Impresora;
            }
            if (!printDoc.PrinterSettings.IsValid)
                throw new Exception("Error: cannot find the default printer.");
            else
            {
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage2);
                m_currentPageIndex = 0;
                printDoc.Print();
            }
        }

        private void PrintPage2(object sender, PrintPageEventArgs ev)
        {
            Metafile pageImage = new
               Metafile(m_streams[m_currentPageIndex]);
            // Unlike PrintPage, the rectangle here is not shifted by the hard margins, so the
            // image starts at the printable-area origin. In points, as in PrintPage.
            ev.Graphics.PageUnit = GraphicsUnit.Point;
            // Example: PageBounds of 0, 0, 827 and 1169 hundredths of an inch give 0, 0, 595.44
            // and 841.68 points.
            ev.Graphics.DrawImage(pageImage, ev.PageBounds.X * 0.72f, ev.PageBounds.Y * 0.72f, ev.PageBounds.Width * 0.72f, ev.PageBounds.Height * 0.72f);
            m_currentPageIndex++;
            // Same stopping rule as PrintPage: printing ends once the index reaches the number of
            // page streams.
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

    }
}
