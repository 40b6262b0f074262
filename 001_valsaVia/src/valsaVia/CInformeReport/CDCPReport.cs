/*
 * Builds a report of prescription lines from three input lists, always saves it as a PDF next to
 * the given report path, and can also print it. GenerateReport drives the flow. It blanks null
 * header fields and fills the Detalle rows, merging consecutive lines for the same dispensed
 * product. It then builds the report parameters, writing a barcode image to disk when asked, and
 * writes ListadoDCP.pdf. When printing is requested, Export first renders each page into an
 * in-memory EMF stream, and Print and its PrintPage handler then consume those streams in order,
 * so Export must run before Print. Margins are stored in millimetres and converted to inches only
 * when the device info is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using valsaVia.CInformes;

using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using Microsoft.Reporting.WinForms;

namespace valsaVia.CInformeReport
{
    /// <summary>
    /// Holds the report settings as plain properties, and GenerateReport renders them. The page
    /// stream list and page index fields carry state from Export into Print and PrintPage. Dispose
    /// releases the LocalReport and clears the row and stream lists.
    /// </summary>
    public class CDCPReport : IDisposable
    {
        #region Declaraciones

        public enum TipoHeaderDCP
        {
            CONFINANCIACION = 0,
            SINFINANCIACION = 1,
            CANCELADAS = 2   
        }

        //Datos que componen el modelo 
        private InformeDCPCabecera _cabecera = new InformeDCPCabecera();
        /// <summary>
        /// The contingency code and reason together feed pContingencia; when both are empty, the
        /// contingency block is switched off.
        /// </summary>
        private String _CodigoContingencia = String.Empty;
        private String _MotivoContingencia = String.Empty;
        /// <summary>
        /// Text encoded into the Code 39 barcode and printed between asterisks below it; it is read
        /// only when the barcode footer is requested.
        /// </summary>
        private string _formatedCGD = "";
        /// <summary>
        /// Sent as pCodigoPie beside the barcode, and sent blank when the footer is off.
        /// </summary>
        private string _compactCOM = "";
        private string _extraFoot = String.Empty;
        /// <summary>
        /// Rows handed to the report data source; AddRowsToDCP clears and refills this list on each
        /// GenerateReport call.
        /// </summary>
        private List<InformeDCPDetalle> vDetalle = new List<InformeDCPDetalle>();
        private Boolean _showBeneficiario = true;
        private string _extraDetailHeader = String.Empty;
        /// <summary>
        /// Printer name used by Print; an empty value leaves the system default printer selected.
        /// </summary>
        private String _Impresora = String.Empty;
        /// <summary>
        /// Margins are in millimetres: 12.7 mm becomes 0.5 in once ConvertirMargen divides by 25.4.
        /// </summary>
        private decimal _MargenIzquierdo = 12.7M;
        private decimal _MargenSuperior = 12.7M;
        private bool _preImpreso = false;
        private LocalReport report;

        /// <summary>
        /// Path given to GenerateReport; only its directory is used, as the folder for
        /// ListadoDCP.pdf and for the barcode image.
        /// </summary>
        private String Ruta = String.Empty;
        /// <summary>
        /// File name of the barcode JPG written into that folder; its full path is passed to the
        /// report as an external image.
        /// </summary>
        private String RutaCodigoBarras = "CodBarrasPie.jpg";
        /// <summary>
        /// Section headings copied into each row's CabeceraFilas, so every detail row carries the
        /// text of the section it belongs to.
        /// </summary>
        private String CabeceraConFinanciacion = "                     CON FINANCIACIÓN";
        private String CabeceraSinFinanciacion = "                     SIN FINANCIACIÓN";
        private String CabeceraCanceladas = "   RECETAS CANCELADAS (Número de receta y producto)";

        #endregion
        #region Propiedades
        /// <summary>
        /// Sent to the report as the pPreimpreso parameter, with the text "true" or "false".
        /// </summary>
        public bool PreImpreso
        {
            get { return _preImpreso; }
            set { _preImpreso = value; }
        }

        public InformeDCPCabecera Cabecera
        {
            get { return _cabecera; }
            set { _cabecera = value; }
        }

        public String CodigoContingencia
        {
            get { return _CodigoContingencia; }
            set { _CodigoContingencia = value; }
        }

        public String MotivoContingencia
        {
            get { return _MotivoContingencia; }
            set { _MotivoContingencia = value; }
        }

        public string FormatedCGD
        {
            get { return _formatedCGD; }
            set { _formatedCGD = value; }
        }
        public string CompactCOM
        {
            get { return _compactCOM; }
            set { _compactCOM = value; }
        }

        public string ExtraFoot
        {
            get { return _extraFoot; }
            set { _extraFoot = value; }
        }

        /// <summary>
        /// Setting a different list changes what GenerateReport binds, because AddRowsToDCP clears
        /// and fills whatever list is held here.
        /// </summary>
        public List<InformeDCPDetalle> Detalle
        {
            get { return vDetalle; }
            set { vDetalle = value; }
        }

        public Boolean ShowBeneficiario
        {
            get { return _showBeneficiario; }
            set { _showBeneficiario = value; }
        }

        public string ExtraDetailHeader
        {
            get { return _extraDetailHeader; }
            set { _extraDetailHeader = value; }
        }

        public String Impresora
        {
            get { return _Impresora; }
            set { _Impresora = value; }
        }

        /// <summary>
        /// GenerateReport replaces this with a new LocalReport on each call.
        /// </summary>
        public Microsoft.Reporting.WinForms.LocalReport Report
        {
            get { return report; }
            set { report = value; }
        }

        public decimal MargenIzquierdo
        {
            get { return _MargenIzquierdo; }
            set { _MargenIzquierdo = value; }
        }

        public decimal MargenSuperior
        {
            get { return _MargenSuperior; }
            set { _MargenSuperior = value; }
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Same as the full overload, with the barcode footer turned off.
        /// </summary>
        public void GenerateReport(String pReportPath, List<LineaInformeDCP> pFinanciadas, List<LineaInformeDCP> pSinFinan, List<LineaInformeDCP> pCanceladas, Boolean pImprimir)
        {
            GenerateReport(pReportPath, pFinanciadas, pSinFinan, pCanceladas, false, pImprimir);
        }

        /// <summary>
        /// Order matters here. Ruta must be set before CargarParametros and ExportToPDF, because
        /// both build file paths from it. Detalle must also be filled before it is bound. The PDF
        /// is written on every call; printing only adds EMF rendering and the print job. Any
        /// exception is held and thrown again from the finally block after the parameter array is
        /// released.
        /// </summary>
        public void GenerateReport(String pReportPath, List<LineaInformeDCP> pFinanciadas, List<LineaInformeDCP> pSinFinan, List<LineaInformeDCP> pCanceladas, Boolean pBarCode, Boolean pImprimir)
        {
            Exception vEx = null;
            ReportParameter[] vParametros = null;
            try
            {
                #region Controlo nulos
                // Null header fields become empty strings, so every ReportParameter below gets a
                // non-null value.
                _cabecera.Fecha = _cabecera.Fecha == null ? String.Empty : _cabecera.Fecha;
                _cabecera.SIP = _cabecera.SIP == null ? String.Empty : _cabecera.SIP;
                _cabecera.CGD = _cabecera.CGD == null ? String.Empty : _cabecera.CGD;
                _cabecera.Farmacia = _cabecera.Farmacia == null ? String.Empty : _cabecera.Farmacia;
                _cabecera.Regimen = _cabecera.Regimen == null ? String.Empty : _cabecera.Regimen;
                _cabecera.Beneficiario = _cabecera.Beneficiario == null ? String.Empty : _cabecera.Beneficiario;
                _cabecera.Año = _cabecera.Año == null ? String.Empty : _cabecera.Año;
                _cabecera.Mes = _cabecera.Mes == null ? String.Empty : _cabecera.Mes;
                _cabecera.COM = _cabecera.COM == null ? String.Empty : _cabecera.COM;
                #endregion

                this.Ruta = pReportPath;

                this.report = new LocalReport();
                
                #region Datasource y parametros del report
                // The report layout is loaded from a resource embedded in this assembly, not from
                // a file on disk.
                this.report.ReportEmbeddedResource = "valsaVia.Reportes.ReportDCPRELE3.rdlc";

                AddRowsToDCP(pFinanciadas, pSinFinan, pCanceladas);

                // The data source name must match the dataset name the embedded layout expects,
                // and the Detalle list is passed as its rows.
                report.DataSources.Add(new ReportDataSource("valsaVia_CInformeReport_InformeDCPDetalle", Detalle));
                
                // Needed because pCodigoBarras carries a file path to the barcode JPG rather than
                // the image data itself.
                this.report.EnableExternalImages = true;
                
                CargarParametros(ref vParametros, pBarCode);

                report.SetParameters(vParametros);
                
                #endregion
                
                // The PDF is written before printing, so a failing printer still leaves the file
                // in place.
                ExportToPDF(this.report);

                if (pImprimir)
                {
                    // Export fills m_streams with one EMF stream per page; Print throws if that
                    // list is empty.
                    this.Export(this.report);
                    this.Print();
                }
            }
            catch (Exception ex)
            {
                vEx = ex;
            }
            finally
            {
                vParametros = null;
                if (vEx != null)
                {
                    throw vEx;
                }                
            }
        }

        /// <summary>
        /// Shared by Export, CreateStream, Print and PrintPage. Export resets the list, the render
        /// callback adds one stream per page, and PrintPage walks the list with the index.
        /// </summary>
        private int m_currentPageIndex;
        private IList<Stream> m_streams;

        /// <summary>
        /// Uses the named printer when Impresora is set and the default printer otherwise. The page
        /// index is reset just before Print because PrintPage advances it once per printed page.
        /// </summary>
        private void Print()
        {
            if (m_streams == null || m_streams.Count == 0)
                throw new Exception("Error: no stream to print.");
            System.Drawing.Printing.PrintDocument printDoc = new System.Drawing.Printing.PrintDocument();
            if (!String.IsNullOrEmpty(_Impresora))
            {
                printDoc.PrinterSettings.PrinterName = _Impresora;
            }

            // IsValid is false when the named or default printer cannot be found, so the call ends
            // with an exception before anything is sent.
            if (!printDoc.PrinterSettings.IsValid)
            {
                throw new Exception("Error: cannot find the default printer.");
            }
            else
            {
                printDoc.PrintPage += new PrintPageEventHandler(PrintPage);
                m_currentPageIndex = 0;
                printDoc.Print();
            }
        }

        /// <summary>
        /// Draws one stored EMF page per call. PageBounds and the hard margins are in hundredths of
        /// an inch, and 0.72 turns them into points: an A4 width of 827 becomes about 595.4 points.
        /// Moving the origin back by the hard margin (25 hundredths gives -18 points) places the
        /// image at the paper edge rather than at the edge of the printable area. The hard margins
        /// are truncated to whole hundredths first.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            //MARGENES
            Metafile pageImage = new
               Metafile(m_streams[m_currentPageIndex]);
            // Mono draws the page image at 72 % of its size in the default unit (hundredths of an
            // inch), so it is drawn in points: the page bounds and margins times 0.72.
            ev.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
            // Adjust rectangle for printer margins
            System.Drawing.RectangleF adjustedRect = new System.Drawing.RectangleF((ev.PageBounds.Left - (int)ev.PageSettings.HardMarginX) * 0.72f, (ev.PageBounds.Top - (int)ev.PageSettings.HardMarginY) * 0.72f, ev.PageBounds.Width * 0.72f, ev.PageBounds.Height * 0.72f);

            //Print whole page
            ev.Graphics.FillRectangle(System.Drawing.Brushes.White, adjustedRect);
            // The metafile is scaled to the full page rectangle, so the margins rendered into the
            // EMF page decide where the content lands.
            ev.Graphics.DrawImage(pageImage,
                adjustedRect);

            m_currentPageIndex++;
            // Asks for another page until every stream has been drawn; with three streams, the
            // third call sets this to false.
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }

        /// <summary>
        /// Render callback that LocalReport.Render calls for each page. The name, extension,
        /// encoding, mime type and seek arguments are ignored, and each page goes into a new
        /// MemoryStream kept in m_streams.
        /// </summary>
        private Stream CreateStream(string name,
           string fileNameExtension, Encoding encoding,
           string mimeType, bool willSeek)
        {
            Stream stream = new MemoryStream();
            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Renders the report as EMF images on an A4 page (8.2677 x 11.6929 in, which is 210 x 297
        /// mm). The top and left margins come from the configured values, while the right and
        /// bottom margins are fixed at half an inch.
        /// </summary>
        private void Export(LocalReport report)
        {
            // Uses the same margin conversion as ExportToPDF, so the printed pages and the PDF
            // share one layout.
            decimal margenTop = this.ConvertirMargen(_MargenSuperior);
            decimal margenLeft = this.ConvertirMargen(_MargenIzquierdo);

            string deviceInfo =
                @"<DeviceInfo>
                <OutputFormat>EMF</OutputFormat>
                <PageWidth>8.2677in</PageWidth>
                <PageHeight>11.6929in</PageHeight>
                <MarginTop>" + this.ConvertirDecimalAStringFormateado(margenTop) + @"in</MarginTop>
                <MarginLeft>" + this.ConvertirDecimalAStringFormateado(margenLeft) + @"in</MarginLeft>
                <MarginRight>0.5in</MarginRight>
                <MarginBottom>0.5in</MarginBottom>
            </DeviceInfo>";

            // A fresh list is created for each export, so pages from an earlier run are not
            // printed again.
            m_streams = new List<Stream>();
            Warning[] warnings;
            // The Image renderer calls CreateStream once for each page it produces.
            report.Render("Image", deviceInfo, new Microsoft.Reporting.WinForms.CreateStreamCallback(CreateStream), out warnings);
            // Each stream is rewound so PrintPage reads its page from the start, since writing the
            // page left the position at the end.
            foreach (Stream stream in m_streams)
                stream.Position = 0;
            
        }

        /// <summary>
        /// Converts millimetres to inches with a floor of 0.1 in. For example, 12.7 mm gives 0.5,
        /// while 2 mm gives about 0.079 and is raised to 0.1; zero and negative values are raised
        /// to 0.1 as well.
        /// </summary>
        private decimal ConvertirMargen(decimal pMargen)
        {
            decimal margen = pMargen / 25.4M;
            if (margen > 0.1M)
            {
                return margen;
            }
            else
            {
                return 0.1M;
            }
        }

        /// <summary>
        /// Renders the same A4 layout to PDF bytes and writes them to ListadoDCP.pdf in Ruta's
        /// folder, replacing any existing file of that name.
        /// </summary>
        private void ExportToPDF(LocalReport report)
        {
            decimal margenTop = this.ConvertirMargen(_MargenSuperior);
            decimal margenLeft = this.ConvertirMargen(_MargenIzquierdo);
            string deviceInfo =
        @"<DeviceInfo>
                <OutputFormat>PDF</OutputFormat>
                <PageWidth>8.2677in</PageWidth>
                <PageHeight>11.6929in</PageHeight>
                <MarginTop>" + this.ConvertirDecimalAStringFormateado(margenTop) + @"in</MarginTop>
                <MarginLeft>" + this.ConvertirDecimalAStringFormateado(margenLeft) + @"in</MarginLeft>
                <MarginRight>0.5in</MarginRight>
                <MarginBottom>0.5in</MarginBottom>
            </DeviceInfo>";

            Warning[] warnings;
            string[] streamIds;
            string mimeType = string.Empty;
            string encoding = string.Empty;

            Byte[] export;

            FileStream pdfStream = null;
            try
            {
                // Render returns the whole PDF as a single byte array.
                export = report.Render("PDF", deviceInfo, out mimeType, out encoding, out mimeType, out streamIds, out warnings);

                // Path.GetFullPath resolves a relative Ruta against the current directory before
                // its folder is taken.
                pdfStream = new System.IO.FileStream(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Ruta)), "ListadoDCP.pdf"), System.IO.FileMode.Create);

                pdfStream.Write(export, 0, export.Length);
                pdfStream.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                warnings = null;
                streamIds = null;
                export = null;
                // The file stream is disposed whether or not writing succeeded; on success, Close
                // above has already released it.
                if (pdfStream != null)
                {
                    pdfStream.Dispose();
                }
                pdfStream = null;
            }
        }

        /// <summary>
        /// Builds all 19 report parameters. Both the regime flag and the beneficiary flag follow
        /// ShowBeneficiario.
        /// </summary>
        private void CargarParametros(ref ReportParameter[] pParametros, Boolean pMostrarPie)
        {
            // Each slot is filled exactly once below, and every branch sets its own slots, so
            // SetParameters never receives a null entry.
            pParametros = new ReportParameter[19];
            pParametros[0] = new ReportParameter("pPreimpreso", _preImpreso ? "true" : "false");
            
            pParametros[1] = new ReportParameter("pFecha", _cabecera.Fecha);
            pParametros[2] = new ReportParameter("pSIP", _cabecera.SIP);
            pParametros[3] = new ReportParameter("pCGD", _cabecera.CGD);
            pParametros[4] = new ReportParameter("pFarmacia", _cabecera.Farmacia);

            pParametros[5] = new ReportParameter("pMostrarRegimen", _showBeneficiario ? "true" : "false");
            pParametros[6] = new ReportParameter("pRegimen", _cabecera.Regimen);

            pParametros[7] = new ReportParameter("pMostrarBeneficiario", _showBeneficiario ? "true" : "false");
            pParametros[8] = new ReportParameter("pBeneficiario", _cabecera.Beneficiario);
            pParametros[9] = new ReportParameter("pAnyo", _cabecera.Año);
            pParametros[10] = new ReportParameter("pMes", _cabecera.Mes);
            pParametros[11] = new ReportParameter("pCOM", _cabecera.COM);

            // The code takes priority over the reason. Code "A" with any reason shows "A", while
            // an empty code with reason "X" shows "OTROS: (X)".
            if (!String.IsNullOrEmpty(_CodigoContingencia) || !String.IsNullOrEmpty(_MotivoContingencia))
            {
                pParametros[12] = new ReportParameter("pMostrarContingencia", "true");
                if (!String.IsNullOrEmpty(_CodigoContingencia))
                {
                    pParametros[13] = new ReportParameter("pContingencia", _CodigoContingencia);
                }
                else
                {
                    pParametros[13] = new ReportParameter("pContingencia", "OTROS: (" + _MotivoContingencia + ")");
                }
            }
            else
            {
                pParametros[12] = new ReportParameter("pMostrarContingencia", "false");
                pParametros[13] = new ReportParameter("pContingencia", "");
            }
            pParametros[14] = new ReportParameter("pMostrarPie", pMostrarPie ? "true" : "false");
            // With the footer on, the barcode image is generated and saved as a JPG in Ruta's
            // folder, overwriting any earlier one, and its full path is passed to the report.
            if (pMostrarPie)
            {
                BarcodeLib.Barcode vbarcode = null;

                vbarcode = new BarcodeLib.Barcode();
                vbarcode.Height = 20;
                vbarcode.IncludeLabel = false;
                // Encodes FormatedCGD as Code 39 extended with no text label; the readable text is
                // sent separately as pTextoCodigoBarras.
                vbarcode.Encode(BarcodeLib.TYPE.CODE39Extended, _formatedCGD);

                string rutaCodigo = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(Ruta)), RutaCodigoBarras);
                vbarcode.SaveImage(rutaCodigo, BarcodeLib.SaveTypes.JPG);
                pParametros[15] = new ReportParameter("pCodigoBarras", rutaCodigo);
                // The asterisks are the Code 39 start and stop characters, shown around the text.
                pParametros[16] = new ReportParameter("pTextoCodigoBarras", "*" + _formatedCGD + "*");
                pParametros[17] = new ReportParameter("pCodigoPie", _compactCOM);
            }
            else
            {
                pParametros[15] = new ReportParameter("pCodigoBarras", "");
                pParametros[16] = new ReportParameter("pTextoCodigoBarras", "");
                pParametros[17] = new ReportParameter("pCodigoPie", "");
            }
            // This flag comes from the header object rather than from a property of this class.
            pParametros[18] = new ReportParameter("pMostrarSubvencionado", (_cabecera.EsSubvencionado) ? "true" : "false");

        }

        /// <summary>
        /// Turns the three input lists into report rows with six string columns: prescription
        /// number, description, unit price, quantity, total price and total patient contribution.
        /// Funded and unfunded lines are grouped. A run of consecutive lines with the same
        /// dispensed code, and the same prescription id when the line has one, becomes one full row
        /// for the first line plus one row per later line holding only its number, while the first
        /// row's quantity and totals grow. Cancelled lines each give one row.
        /// </summary>
        private void AddRowsToDCP(List<LineaInformeDCP> RecetasConFinanciacion, List<LineaInformeDCP> RecetasSinFinanciacion, List<LineaInformeDCP> RecetasCanceladas)
        {
            List<List<String>> resultConFinan = new List<List<String>>();
            List<List<String>> resultSinFinan = new List<List<String>>();
            List<List<String>> resultCanceladas = new List<List<String>>();
            // TratarComoFila is true while the current line continues the group started by the
            // previous full row; ContadorLineasRepetidas counts the lines after that first one.
            Boolean TratarComoFila = false;
            String codigoDisp = String.Empty;
            String idPrescripcion = String.Empty;
            Int32 ContadorLineasRepetidas = 0;
            String desReceta = String.Empty;
            String pvp = String.Empty;
            String numReceta = String.Empty;
            String Cantidad = String.Empty;
            String Total = String.Empty;
            String AportTotal = String.Empty;
            Decimal DecimalPVP = 0;
            Decimal DecimalAport = 0;
            //Los lineaInformeDCP de los List<List<String>> se eliminan cuando son añadidos al resultado para no ser evaluados de nuevo como lineas independientes

            List<LineaInformeDCP> TempBorrarConFinan = new List<LineaInformeDCP>(RecetasConFinanciacion);
            List<LineaInformeDCP> TempBorrarSinFinan = new List<LineaInformeDCP>(RecetasSinFinanciacion);
            List<LineaInformeDCP> TempBorrarCanceladas = new List<LineaInformeDCP>(RecetasCanceladas);



            InformeDCPDetalle LineaDCP = null;

            try
            {
                // Rows from an earlier call are discarded first, so calling GenerateReport twice
                // does not duplicate rows.
                this.Detalle.Clear();


                if (RecetasConFinanciacion.Count > 0)
                {
                    TratarComoFila = false;
                    codigoDisp = String.Empty;
                    idPrescripcion = String.Empty;
                    ContadorLineasRepetidas = 0;
                    foreach (LineaInformeDCP Linea in RecetasConFinanciacion)
                    {
                        desReceta = String.Empty;
                        pvp = String.Empty;
                        numReceta = String.Empty;
                        Cantidad = String.Empty;
                        Total = String.Empty;
                        AportTotal = String.Empty;
                        DecimalPVP = 0;
                        DecimalAport = 0;
                        // A line with a prescription id continues the group only if both its
                        // dispensed code and its id match the remembered ones; a change in either
                        // starts a new group. An empty remembered code always starts a new group,
                        // so lines with an empty dispensed code are never merged.
                        if (!String.IsNullOrEmpty(Linea.IdPrescripcion))
                        {
                            if (String.IsNullOrEmpty(codigoDisp) || !codigoDisp.Equals(Linea.CodigoDispensado) || String.IsNullOrEmpty(idPrescripcion) || !idPrescripcion.Equals(Linea.IdPrescripcion))
                            {
                                TratarComoFila = false;
                                codigoDisp = Linea.CodigoDispensado;
                                idPrescripcion = Linea.IdPrescripcion;
                                ContadorLineasRepetidas = 0;
                            }
                            else
                            {
                                ContadorLineasRepetidas++;
                            }
                        }
                        else
                        {
                            // Without a prescription id only the dispensed code is compared, so
                            // such a line can join a group opened by a line that had an id.
                            if (String.IsNullOrEmpty(codigoDisp) || !codigoDisp.Equals(Linea.CodigoDispensado))
                            {
                                TratarComoFila = false;
                                codigoDisp = Linea.CodigoDispensado;
                                ContadorLineasRepetidas = 0;
                            }
                            else
                            {
                                ContadorLineasRepetidas++;
                            }
                        }
                        //Es la primera o la informamos como una fila externar
                        if (TratarComoFila)
                        {
                            List<String> Linea2 = null;
                            // The index always lands on the group's first row. If that row is at
                            // index k, the second line sees Count = k + 1 with counter 1, and the
                            // third sees Count = k + 2 with counter 2; both give k.
                            Linea2 = resultConFinan[resultConFinan.Count - ContadorLineasRepetidas];
                            resultConFinan.Add(new List<String>
                                      {
                                          Linea.NumReceta
                                          , String.Empty
                                          , String.Empty
                                          , String.Empty
                                          , String.Empty 
                                          , String.Empty 
                                      }
                                );
                            if (Linea2 != null)
                            {
                                // Adds this line's quantity to the first row and rescales that
                                // row's totals; this line's own price and contribution are not
                                // used.
                                UpdateRowDCPUnits(ref Linea2, Linea.Cantidad);
                            }
                            TempBorrarConFinan.Remove(Linea);
                        }
                        else
                        {
                            // Marks the following lines with the same key as continuations of this
                            // row.
                            TratarComoFila = true;
                            desReceta = GetDescripcionReceta(Linea);
                            DecimalPVP = Linea.PvpDispensado;
                            DecimalAport = Linea.AportacionPaciente;

                            // The price is formatted with two decimals and group separators, and
                            // the totals below parse this text back, so they use the rounded
                            // price. For example, a price of 12.5 and a quantity of 2 give pvp
                            // "12.50" and Total "25.00", and a contribution of 1.5 gives
                            // AportTotal "3.0".
                            pvp = DecimalPVP.ToString("#,##0.00");
                            Cantidad = Linea.Cantidad.ToString(); ;
                            if (!String.IsNullOrEmpty(pvp) || !String.IsNullOrEmpty(Cantidad))
                            {
                                Total = Convert.ToString((Convert.ToDecimal(pvp) * Convert.ToInt32(Cantidad)));
                                AportTotal = Convert.ToString(DecimalAport * Convert.ToInt32(Cantidad));
                            }
                            resultConFinan.Add(new List<String> { Linea.NumReceta, desReceta, pvp, Cantidad, Total, AportTotal });

                            TempBorrarConFinan.Remove(Linea);

                        }
                    }
                    //Guardamos los datos generados en el Detalle
                    if (resultConFinan.Count > 0)
                    {
                        foreach (List<String> fila in resultConFinan)
                        {
                            LineaDCP = new InformeDCPDetalle();
                            LineaDCP.CabeceraFilas = CabeceraConFinanciacion;
                            LineaDCP.NumReceta = fila[0];
                            LineaDCP.Descripcion = fila[1];
                            LineaDCP.Precio = fila[2];
                            LineaDCP.Cantidad = fila[3];
                            LineaDCP.Total = fila[4];
                            LineaDCP.AportacionTotal = fila[5];
                            Detalle.Add(LineaDCP);
                        }
                    }
                }

                // Same grouping as the funded section, with its state reset so that a group never
                // spans the two sections.
                if (RecetasSinFinanciacion.Count > 0)
                {
                    TratarComoFila = false;
                    codigoDisp = String.Empty;
                    idPrescripcion = String.Empty;
                    ContadorLineasRepetidas = 0;
                    foreach (LineaInformeDCP Linea in RecetasSinFinanciacion)
                    {
                        desReceta = String.Empty;
                        pvp = String.Empty;
                        numReceta = String.Empty;
                        Cantidad = String.Empty;
                        Total = String.Empty;
                        AportTotal = String.Empty;
                        DecimalPVP = 0;
                        DecimalAport = 0;
                        if (!String.IsNullOrEmpty(Linea.IdPrescripcion))
                        {
                            if (String.IsNullOrEmpty(codigoDisp) || !codigoDisp.Equals(Linea.CodigoDispensado) || String.IsNullOrEmpty(idPrescripcion) || !idPrescripcion.Equals(Linea.IdPrescripcion))
                            {
                                TratarComoFila = false;
                                codigoDisp = Linea.CodigoDispensado;
                                idPrescripcion = Linea.IdPrescripcion;
                                ContadorLineasRepetidas = 0;
                            }
                            else
                            {
                                ContadorLineasRepetidas++;
                            }
                        }
                        else
                        {
                            if (String.IsNullOrEmpty(codigoDisp) || !codigoDisp.Equals(Linea.CodigoDispensado))
                            {
                                TratarComoFila = false;
                                codigoDisp = Linea.CodigoDispensado;
                                ContadorLineasRepetidas = 0;
                            }
                            else
                            {
                                ContadorLineasRepetidas++;
                            }
                        }
                        //Es la primera o la informamos como una fila externar
                        if (TratarComoFila)
                        {
                            List<String> resultSinFinanUpdate = null;
                            // Same index rule as in the funded section: it always points at the
                            // group's first unfunded row.
                            resultSinFinanUpdate = resultSinFinan[resultSinFinan.Count - ContadorLineasRepetidas];
                            resultSinFinan.Add(new List<String>
                                      {
                                          Linea.NumReceta
                                          , String.Empty
                                          , String.Empty
                                          , String.Empty
                                          , String.Empty 
                                          , String.Empty 
                                      }
                                );
                            if (resultSinFinanUpdate != null)
                            {
                                UpdateRowDCPUnits(ref resultSinFinanUpdate, Linea.Cantidad);
                            }
                            TempBorrarSinFinan.Remove(Linea);
                        }
                        else
                        {
                            TratarComoFila = true;
                            desReceta = GetDescripcionReceta(Linea);
                            DecimalPVP = Linea.PvpDispensado;
                            DecimalAport = Linea.AportacionPaciente;

                            pvp = DecimalPVP.ToString("#,##0.00");
                            Cantidad = Linea.Cantidad.ToString(); ;
                            if (!String.IsNullOrEmpty(pvp) || !String.IsNullOrEmpty(Cantidad))
                            {
                                Total = Convert.ToString((Convert.ToDecimal(pvp) * Convert.ToInt32(Cantidad)));
                                AportTotal = Convert.ToString(DecimalAport * Convert.ToInt32(Cantidad));
                            }
                            resultSinFinan.Add(new List<String> { Linea.NumReceta, desReceta, pvp, Cantidad, Total, AportTotal });

                            TempBorrarSinFinan.Remove(Linea);

                        }
                    }
                    //Guardamos los datos generados en el Detalle
                    if (resultSinFinan.Count > 0)
                    {
                        foreach (List<String> fila in resultSinFinan)
                        {
                            LineaDCP = new InformeDCPDetalle();
                            LineaDCP.CabeceraFilas = CabeceraSinFinanciacion;
                            LineaDCP.NumReceta = fila[0];
                            LineaDCP.Descripcion = fila[1];
                            LineaDCP.Precio = fila[2];
                            LineaDCP.Cantidad = fila[3];
                            LineaDCP.Total = fila[4];
                            LineaDCP.AportacionTotal = fila[5];
                            Detalle.Add(LineaDCP);
                        }
                    }
                }

                if (RecetasCanceladas.Count > 0)
                {
                    List<String> resultNuevaLineaCancelada = null;
                    foreach (LineaInformeDCP Linea in RecetasCanceladas)
                    {
                        // Cancelled rows show the prescribed product, not the dispensed one, and
                        // leave the price, quantity and total columns empty.
                        resultNuevaLineaCancelada = new List<String> { Linea.NumReceta, Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito, String.Empty, String.Empty, String.Empty, String.Empty };
                        resultCanceladas.Add(resultNuevaLineaCancelada);
                        TempBorrarCanceladas.Remove(Linea);
                    }
                    //Guardamos los datos generados en el Detalle
                    if (resultCanceladas.Count > 0)
                    {
                        foreach (List<String> fila in resultCanceladas)
                        {
                            LineaDCP = new InformeDCPDetalle();
                            LineaDCP.CabeceraFilas = CabeceraCanceladas;
                            LineaDCP.NumReceta = fila[0];
                            LineaDCP.Descripcion = fila[1];
                            LineaDCP.Precio = fila[2];
                            LineaDCP.Cantidad = fila[3];
                            LineaDCP.Total = fila[4];
                            LineaDCP.AportacionTotal = fila[5];
                            Detalle.Add(LineaDCP);
                        }
                    }
                }
            }
            finally
            {
                // Clears the working lists whether or not building the rows failed; Detalle keeps
                // any rows added before a failure.
                if (resultConFinan != null)
                {
                    resultConFinan.Clear();
                    resultConFinan = null;
                }
                if (resultSinFinan != null)
                {
                    resultSinFinan.Clear();
                    resultSinFinan = null;
                }
                if (resultCanceladas != null)
                {
                    resultCanceladas.Clear();
                    resultCanceladas = null;
                }
	            if (TempBorrarConFinan != null)
	            {
		            TempBorrarConFinan.Clear();
                    TempBorrarConFinan = null;
	            }
                if (TempBorrarSinFinan != null)
                {
                    TempBorrarSinFinan.Clear();
                    TempBorrarSinFinan = null;
                }
                if (TempBorrarCanceladas != null)
                {
                    TempBorrarCanceladas.Clear();
                    TempBorrarCanceladas = null;
                }
                if (LineaDCP != null)
                {
                    LineaDCP = null;
                }
            }
        }

        /// <summary>
        /// Adds units to a group's first row and recomputes its totals from per-unit amounts. The
        /// unit price and unit contribution are recovered by dividing the current totals by the
        /// current quantity, then multiplied by the new quantity. For example, quantity "2", total
        /// "25.00" and contribution "3.0", plus 1 unit, give unit values 12.5 and 1.5, so the row
        /// becomes quantity 3, total 37.5 and contribution 4.5.
        /// </summary>
        private static void UpdateRowDCPUnits(ref List<String> RowToUpdate, int NuevaCantidad)
        {
            int CantidadActual = String.IsNullOrEmpty(RowToUpdate[3]) ? 0 : Convert.ToInt32(RowToUpdate[3]);
            Decimal PVPActual = String.IsNullOrEmpty(RowToUpdate[4]) ? 0 : Convert.ToDecimal(RowToUpdate[4]) / CantidadActual;
            Decimal AportActual = String.IsNullOrEmpty(RowToUpdate[5]) ? 0 : Convert.ToDecimal(RowToUpdate[5]) / CantidadActual;
            RowToUpdate[3] = Convert.ToString(CantidadActual + NuevaCantidad);
            RowToUpdate[4] = Convert.ToString(Convert.ToInt32(RowToUpdate[3]) * PVPActual);
            RowToUpdate[5] = Convert.ToString(Convert.ToInt32(RowToUpdate[3]) * AportActual);
        }

        /// <summary>
        /// Builds the description shown on a full row. A non-empty substitution code or text marks
        /// a substitution, except the code "#RECT#", which gets its own case. A substitution shows
        /// the prescribed product, a line break, "SUSTITUYO POR", the dispensed product, then "POR"
        /// and the substitution text. "#RECT#" without EsPrincipioActivo gives the same text
        /// without the reason. Otherwise, EsPrincipioActivo gives prescribed "SE DISPENSA"
        /// dispensed on one line, and any other line shows only the dispensed product.
        /// </summary>
        private static String GetDescripcionReceta(LineaInformeDCP Linea)
        {
            String Resultado = String.Empty;
            Boolean HaySustitucion = !string.IsNullOrEmpty(Linea.CodigoSustitucion) || !String.IsNullOrEmpty(Linea.Sustitucion);
            Boolean EsSustitucionPorRectificado = false;
            if (HaySustitucion && "#RECT#".Equals(Linea.CodigoSustitucion))
            {
                HaySustitucion = false;
                EsSustitucionPorRectificado = true;
            }
            if (HaySustitucion)
            {
                Resultado = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + "\n SUSTITUYO POR " + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado + " POR " + Linea.Sustitucion;
            }
            else
            {
                if (EsSustitucionPorRectificado && !Linea.EsPrincipioActivo)
                {
                    Resultado = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + "\n SUSTITUYO POR " + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
                }
                else
                {
                    if (Linea.EsPrincipioActivo)
                    {
                        Resultado = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + " SE DISPENSA " + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
                    }
                    else
                    {
                        Resultado = Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
                    }
                }
            }
            return Resultado;
        }

        /// <summary>
        /// Formats a margin for the device info XML, rounded to two places, with a dot as the
        /// decimal separator whatever the current culture. For example, 10 mm converts to about
        /// 0.3937 and is written as "0.39".
        /// </summary>
        private string ConvertirDecimalAStringFormateado(decimal numero)
        {
            NumberFormatInfo formatProvider = new NumberFormatInfo();
            formatProvider.NumberDecimalSeparator = ".";
            return(Convert.ToString(Math.Round(numero, 2), formatProvider));
        }

        #endregion

        /// <summary>
        /// Dispose follows the usual pattern. Managed objects are released only when called through
        /// Dispose, the finalizer just marks the instance, and the flag makes repeated calls do
        /// nothing.
        /// </summary>
        private bool disposed;
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                    _cabecera = null;

                    if (vDetalle != null)
                    {
                        vDetalle.Clear();
                    }
                    vDetalle = null;

                    // Only the latest LocalReport is held, because GenerateReport creates a new
                    // one on every call, and that one is disposed here.
                    if (report != null)
                    {
                        report.Dispose();
                    }
                    report = null;

                    if (m_streams != null)
                    {
                        m_streams.Clear();
                    }
                    m_streams = null;
                }

                // Note disposing has been done.
                disposed = true;
            }
        }

        ~CDCPReport()
        {
            Dispose(false);
        }
    }
}
