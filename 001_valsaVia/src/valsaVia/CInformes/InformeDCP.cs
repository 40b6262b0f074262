/*
 * Writes a single-page prescription report to an HTML file on disk. GenerateHtml reads the layout
 * switches and margins held on InformeDCP, the header values from Cabecera and the product rows
 * from Detalle, and emits nested tables through an HtmlTextWriter. The page is an outer table with
 * a header block and a detail block, then a separate grid of empty cells and an optional raw
 * footer. PreImpreso drops borders and most labels so only values print onto pre-printed forms,
 * and NewPrePrintedPaperFormat changes sizes and rearranges the header rows. Set every property
 * before calling GenerateHtml, because it reads them only while writing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web.UI;
using System.Drawing;
using System.Windows.Forms;
using eRGenFunctions;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Holds the layout options and data for one report and renders them with GenerateHtml. The
    /// instance keeps no state from one call to the next, so the same object can be rendered again
    /// after its properties change.
    /// </summary>
    public class InformeDCP
    {
        /// <summary>
        /// Only read in the older layout. In the new pre-printed format the row that would hold the
        /// beneficiary is not written at all.
        /// </summary>
        private bool _showBeneficiario = true;
        /// <summary>
        /// Picks between two fixed page geometries. When true, the outer and lower tables are 681px
        /// wide instead of 702px, the outer table is 381px high instead of 400px, and the logo is
        /// scaled to 221x110 instead of 228x115. The header also loses its second row, and REGIMEN
        /// moves next to FARMACIA.
        /// </summary>
        private bool _newPrePrintedPaperFormat = false;
        /// <summary>
        /// When true, table borders, the logo and most field labels are left out, so only the data
        /// values are written.
        /// </summary>
        private bool _preImpreso = false;
        /// <summary>
        /// Padding takes left, top, right and bottom in that order, so the defaults are left 48,
        /// top 45, right 40 and bottom 50. GenerateHtml writes only Top, Left and Right as pixel
        /// margins on the body.
        /// </summary>
        private Padding _margin = new Padding(48, 45, 40, 50);
        /// <summary>
        /// Supplies the header values: Fecha, SIP, CGD, Regimen, Beneficiario, Farmacia, Año, Mes,
        /// COM and the optional ImagenLogo.
        /// </summary>
        private InformeDCPCabecera _cabecera = new InformeDCPCabecera();
        /// <summary>
        /// Supplies the detail rows in DetalleLineas, the header texts and column widths, the
        /// per-column ExtendedColumnDetails, DetailFontSize and AdjustHeight.
        /// </summary>
        private InformeDCPDetalle _detalle = new InformeDCPDetalle();
        /// <summary>
        /// Written into the caption row without HTML encoding, so it can carry markup. An empty or
        /// null value adds no cell.
        /// </summary>
        private string _extraDetailHeader = string.Empty;
        /// <summary>
        /// Written just before the body closes, also without encoding.
        /// </summary>
        private string _extraFoot = string.Empty;
        /// <summary>
        /// Written as the font-size of every header sub-table except the COM one, as a bare integer
        /// with no unit.
        /// </summary>
        private int _masterFontSize = 12;
        /// <summary>
        /// Used only for the COM sub-table, so that value prints larger than the other header
        /// fields (18 against 12 by default).
        /// </summary>
        private int _cOMFontSize = 18;

        public bool ShowBeneficiario
        {
            get { return _showBeneficiario; }
            set { _showBeneficiario = value; }
        }
        public bool NewPrePrintedPaperFormat
        {
            get { return _newPrePrintedPaperFormat; }
            set { _newPrePrintedPaperFormat = value; }
        }
        public bool PreImpreso
        {
            get { return _preImpreso; }
            set { _preImpreso = value; }
        }
        public Padding Margin
        {
            get { return _margin; }
            set { _margin = value; }
        }
        public InformeDCPCabecera Cabecera
        {
            get { return _cabecera; }
            set { _cabecera = value; }
        }
        public InformeDCPDetalle Detalle
        {
            get { return _detalle; }
            set { _detalle = value; }
        }
        public string ExtraDetailHeader
        {
            get { return _extraDetailHeader; }
            set { _extraDetailHeader = value; }
        }
        public string ExtraFoot
        {
            get { return _extraFoot; }
            set { _extraFoot = value; }
        }
        public int MasterFontSize
        {
            get { return _masterFontSize; }
            set { _masterFontSize = value; }
        }
        public int COMFontSize
        {
            get { return _cOMFontSize; }
            set { _cOMFontSize = value; }
        }
        /// <summary>
        /// Builds the whole document in one pass and overwrites any file already at HtmlPath. Each
        /// AddAttribute or AddStyleAttribute call is queued and attached to the next
        /// RenderBeginTag, so every attribute call must come right before the tag it belongs to.
        /// Each RenderEndTag closes the most recently opened tag, so the begin and end calls must
        /// stay balanced in order. If anything throws, the exception is held until the writer and
        /// stream are closed and then thrown again, and the partly written file stays on disk.
        /// </summary>
        public void GenerateHtml(string HtmlPath)
        {
            HtmlTextWriter writer = null;
            StreamWriter stream = null;
            Exception ExceptionThrown = null;

            try
            {
                // FileInfo resolves the path so that its parent folder can be created before the
                // file is opened.
                FileInfo tempDirectory = new FileInfo(HtmlPath);

                if (!Directory.Exists(tempDirectory.Directory.FullName))
                {
                    Directory.CreateDirectory(tempDirectory.Directory.FullName);
                }

                // Passing false opens the file for overwrite, not append.
                stream = new StreamWriter(tempDirectory.FullName, false);
                writer = new HtmlTextWriter(stream);

                #region Ajuste Margenes
                // The margin styles below come after the html tag is opened, so they land on the
                // body tag, not on html.
                writer.RenderBeginTag(HtmlTextWriterTag.Html);
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, Margin.Top.ToString() + "px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, Margin.Left.ToString() + "px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, Margin.Right.ToString() + "px");
                writer.RenderBeginTag(HtmlTextWriterTag.Body);
                #endregion

                // Outer table. Its size depends on the paper format, and the border only shows
                // when the form is not pre-printed.
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                if (!PreImpreso)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
                }
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, _newPrePrintedPaperFormat ? "681px" : "702px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, _newPrePrintedPaperFormat ? "381px" : "400px");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);

                #region CABECERA
                // The header row takes 28% of the outer table height, and the detail row gets the
                // rest.
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "28%");
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "33%");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                Bitmap img;
                String code;

                // The logo is scaled to the paper format's box and handed to
                // CHtmlUtils.GetInsertedIMGTag as a JPEG. The returned string is written raw into
                // the first cell.
                if (!PreImpreso && Cabecera.ImagenLogo != null)
                {
                    img = new Bitmap(Cabecera.ImagenLogo, _newPrePrintedPaperFormat ? new Size(221, 110) : new Size(228, 115));
                    code = CHtmlUtils.GetInsertedIMGTag(img, System.Drawing.Imaging.ImageFormat.Jpeg, "Logo");
                    writer.Write(code);
                }
                writer.RenderEndTag();

                // The second cell holds an inner table of header rows. In the older layout they
                // are FECHA/SIP/CGD, REGIMEN plus BENEFICIARIO, FARMACIA, and AÑO/MES/COM. The new
                // format drops the second row and puts REGIMEN beside FARMACIA.
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "98%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, _newPrePrintedPaperFormat ? "10px" : "8px");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);

                // First header row, with three cells. Each cell wraps a one-row table that pairs a
                // bold label with the HTML-encoded value.
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "25%");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "50px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>FECHA</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.Fecha);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "30%");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "20px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>SIP</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.SIP);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "50px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>CGD</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.CGD);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                // Closes the FECHA/SIP/CGD row.
                writer.RenderEndTag();

                // Older layout only. When ShowBeneficiario is false, the REGIMEN cell spans all
                // three columns. Otherwise it takes one column and the beneficiary cell takes the
                // other two.
                if (!_newPrePrintedPaperFormat)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    if (!_showBeneficiario)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                    }
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "Top");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    // Unlike most labels, this one and BENEFICIARIO are written even when
                    // PreImpreso is true.
                    writer.Write("<b>REGIMEN</b>");
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(Cabecera.Regimen);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();

                    if (_showBeneficiario)
                    {
                        writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                        writer.RenderBeginTag(HtmlTextWriterTag.Table);
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("<b>BENEFICIARIO</b>");
                        writer.RenderEndTag();

                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.WriteEncodedText(Cabecera.Beneficiario);
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                // FARMACIA spans all three columns in the older layout. In the new format it spans
                // two, leaving the third cell for REGIMEN.
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, _newPrePrintedPaperFormat ? "2" : "3");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "55px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>FARMACIA</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.Farmacia);
                writer.RenderEndTag();

                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                // New format only. REGIMEN sits in the third cell of the FARMACIA row, and its
                // label is dropped when PreImpreso is true.
                if (_newPrePrintedPaperFormat)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);

                    writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                    writer.RenderBeginTag(HtmlTextWriterTag.Table);
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "Top");
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "55px");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (!PreImpreso)
                    {
                        writer.Write("<b>REGIMEN</b>");
                    }
                    writer.RenderEndTag();
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.WriteEncodedText(Cabecera.Regimen);
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }
                // Closes the FARMACIA row.
                writer.RenderEndTag();

                // Last header row, holding year, month and COM. Only the COM sub-table uses
                // COMFontSize.
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "35px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    // &#209; is the numeric entity for Ñ, so the label prints correctly whatever
                    // encoding the file is read with.
                    writer.Write("<b>A&#209;O</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.Año);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "35px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>MES</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.Mes);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, COMFontSize.ToString());
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "70px");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    writer.Write("<b>COM</b>");
                }
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.WriteEncodedText(Cabecera.COM);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                // These three calls close the last header row, the inner header table and the
                // second cell of the outer header row.
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                #endregion

                #region DETALLE
                // Closes the outer header row, so the detail row that follows is a sibling of it
                // inside the outer table. The detail cell spans both outer columns.
                writer.RenderEndTag();
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);

                // A 1% height keeps the caption row as short as its content, so the row below it
                // takes the remaining space.
                writer.AddAttribute(HtmlTextWriterAttribute.Height, "1%");
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, Detalle.DetailFontSize.ToString());
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                // The caption is encoded, so the accented character is escaped in the output. The
                // optional ExtraDetailHeader is right-aligned beside it.
                if (!PreImpreso)
                {
                    writer.WriteEncodedText("Productos prescritos (descripción, importe y aportación del paciente)");
                }
                writer.RenderEndTag();
                if (!string.IsNullOrEmpty(ExtraDetailHeader))
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    writer.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    writer.Write(ExtraDetailHeader);
                    writer.RenderEndTag();
                }
                // Closes the caption table, its cell and the caption row.
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                writer.RenderBeginTag(HtmlTextWriterTag.Td);

                // The product table uses no spacing or padding. With AdjustHeight it stretches to
                // fill the detail area instead of sizing to its rows.
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                writer.AddStyleAttribute(HtmlTextWriterStyle.FontSize, Detalle.DetailFontSize.ToString());
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                if (Detalle.AdjustHeight)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                }

                writer.RenderBeginTag(HtmlTextWriterTag.Table);

                // Header cells come from ExtendedColumnDetails when that list has entries.
                // Otherwise they come from the plain DetalleColumnas texts. If both are empty, no
                // header row is written.
                if (Detalle.ExtendedColumnDetails != null && Detalle.ExtendedColumnDetails.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (InformeColumnDetails ecd in Detalle.ExtendedColumnDetails)
                    {
                        // The alignment value is turned into lowercase text for the align
                        // attribute, so a value named Right becomes "right".
                        writer.AddAttribute(HtmlTextWriterAttribute.Align, ecd.HeaderHorizAlign.ToString().ToLower());
                        writer.RenderBeginTag(HtmlTextWriterTag.Th);
                        writer.WriteEncodedText(ecd.Header);
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }
                else if (Detalle.DetalleColumnas.Count > 0)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    foreach (string str in Detalle.DetalleColumnas)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Th);
                        writer.WriteEncodedText(str);
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }

                InformeColumnDetails currCol;
                // Each inner list is one table row, and each string in it is one cell, matched to
                // columns by position.
                foreach (List<string> lstrDetalle in Detalle.DetalleLineas)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    int iCol = 0;
                    foreach (string linea in lstrDetalle)
                    {
                        // A column covered by ExtendedColumnDetails takes its alignment and width
                        // from that entry. Any column past the end of that list falls back to
                        // ColumnWidth. A width of -1 means no width is written. For example, a
                        // 4-value row with 2 extended entries styles cells 0 and 1 from those
                        // entries, and cells 2 and 3 from ColumnWidth[2] and ColumnWidth[3] if
                        // they exist.
                        if (Detalle.ExtendedColumnDetails.Count > iCol)
                        {
                            currCol = Detalle.ExtendedColumnDetails[iCol];
                            writer.AddAttribute(HtmlTextWriterAttribute.Align, currCol.RowHorizAlign.ToString().ToLower());
                            if (currCol.Width != -1) { writer.AddStyleAttribute(HtmlTextWriterStyle.Width, currCol.Width.ToString() + "px"); }
                        }
                        else
                        {
                            if (Detalle.ColumnWidth.Count > iCol && Detalle.ColumnWidth[iCol] != -1) { writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Detalle.ColumnWidth[iCol].ToString() + "px"); }
                        }
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        // Null values are written as empty cells.
                        string linelData = string.IsNullOrEmpty(linea) ? string.Empty : linea;
                        writer.WriteEncodedText(linelData);
                        writer.RenderEndTag();
                        iCol++;
                    }
                    writer.RenderEndTag();
                }

                #endregion

                // These seven calls close the product table, its cell and row, the detail table,
                // the detail cell and row, and finally the outer table.
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();

                // A second table of the same width is placed 4px below the outer table. It is
                // 600px high, with a border unless PreImpreso is set.
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                if (!PreImpreso)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Border, "1");
                }
                writer.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, "4px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, _newPrePrintedPaperFormat ? "681px" : "702px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "600px");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);

                // Fills that table with a fixed grid of 5 rows by 4 cells, each holding only a
                // non-breaking space so the cells keep their size.
                for (int iRow = 0; iRow < 5; iRow++)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                    for (int iCell = 0; iCell < 4; iCell++)
                    {
                        writer.RenderBeginTag(HtmlTextWriterTag.Td);
                        writer.Write("&nbsp");
                        writer.RenderEndTag();
                    }
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();

                #region PIE
                // The footer is written raw after the grid. The two closing tags that follow end
                // the body and the html element.
                if (!string.IsNullOrEmpty(ExtraFoot))
                {
                    writer.Write(ExtraFoot);
                }
                writer.RenderEndTag();
                writer.RenderEndTag();
                #endregion
            }
            catch (Exception e)
            {
                // The exception is only recorded here, so that the finally block can close the
                // writer and stream before it is thrown again.
                ExceptionThrown = e;
            }
            finally
            {
                // The writer is closed before the stream it wraps.
                if (writer != null) writer.Close();
                if (stream != null) stream.Close();

                if (ExceptionThrown != null)
                {
                    throw ExceptionThrown;
                }
            }
        }
    }

    /// <summary>
    /// Plain holder for one prescription line, with separate codes and descriptions for the
    /// prescribed product, the dispensed product and any substitution. GenerateHtml does not read
    /// it. Its price and patient contribution are decimals, and the quantity is an int.
    /// </summary>
    public class LineaInformeDCP
    {
        private string vNumReceta;
        private string vCodPrescrito;
        private string vDesPrescrito;
        private string vCodigoDispensado;
        private string vDesDispensado;
        private decimal vPvpDispensado;
        private int vCantidad;
        private decimal vAporPaciente;
        private string vCodSustitucion;
        private string vDesSustitucion;
        /// <summary>
        /// Flag exposed as EsPrincipioActivo. It defaults to false, like the other unset fields,
        /// which default to null or zero.
        /// </summary>
        private bool vEsPrincipio;
        private string vIdPrescripcion;
        public string IdPrescripcion
        {
            get { return vIdPrescripcion; }
            set { vIdPrescripcion = value; }
        }
        public string NumReceta
        {
            get { return vNumReceta; }
            set { vNumReceta = value; }
        }
        public string CodigoPrescrito
        {
            get { return vCodPrescrito; }
            set { vCodPrescrito = value; }
        }
        public string DescripcionPrescrito
        {
            get { return vDesPrescrito; }
            set { vDesPrescrito = value; }
        }
        public string CodigoDispensado
        {
            get { return vCodigoDispensado; }
            set { vCodigoDispensado = value; }
        }
        public string DescripcionDispensado
        {
            get { return vDesDispensado; }
            set { vDesDispensado = value; }
        }
        public decimal PvpDispensado
        {
            get { return vPvpDispensado; }
            set { vPvpDispensado = value; }
        }
        public int Cantidad
        {
            get { return vCantidad; }
            set { vCantidad = value; }
        }
        public decimal AportacionPaciente
        {
            get { return vAporPaciente; }
            set { vAporPaciente = value; }
        }
        public string CodigoSustitucion
        {
            get { return vCodSustitucion; }
            set { vCodSustitucion = value; }
        }
        public string Sustitucion
        {
            get { return vDesSustitucion; }
            set { vDesSustitucion = value; }
        }
        public bool EsPrincipioActivo
        {
            get { return vEsPrincipio; }
            set { vEsPrincipio = value; }
        }
    }
}
