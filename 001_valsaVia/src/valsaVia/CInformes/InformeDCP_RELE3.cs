/*
 * Writes a prescription-dispensing report as an HTML page file, plus numbered continuation files
 * when its rows do not fit on one page. GenerateHtml fills the header from Cabecera and opens the
 * detail table. It then passes the three line lists (financed, unfinanced, cancelled) to
 * AddRowsToDCP. That method groups consecutive matching lines, charges each row against a page
 * budget of 29 printed lines and 20 units, renders what fits, and hands back through its ref
 * parameters the lines it did not write. When lines are left over, GenerateHtml calls itself with
 * those lists and a raised file number before it finishes its own file. The instance fields
 * DetailFontSize and MaxCaracteresLinea are rewritten during each page and carry over into the
 * next page's call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.UI;
using System.Windows.Forms;
using System.IO;
using valsaVia;
using eRGenFunctions;
using BarcodeLib;

namespace valsaVia.CInformes
{
    /// <summary>
    /// Holds layout options and header data as mutable properties that callers set before calling
    /// GenerateHtml. Most are only read while the document is written, but two of them are also
    /// changed by the row layout step itself.
    /// </summary>
    public class InformeDCP_RELE3
    {
        #region "Constructores"
        /// <summary>
        /// Does nothing; every option takes its default from the field initialisers below.
        /// </summary>
        public InformeDCP_RELE3()
        { }
        #endregion

        #region "Propiedades"
        /// <summary>
        /// When true, the form is printed on paper that already carries the frame and labels. Table
        /// borders, the logo and most field labels are then left out, so only the data lands on the
        /// sheet.
        /// </summary>
        bool _preImpreso = false;
        public bool PreImpreso
        {
            set { _preImpreso = value; }
            get { return _preImpreso; }
        }

        /// <summary>
        /// Body margins in pixels. Padding takes left, top, right, bottom, so the default gives 45
        /// top, 48 left and 40 right. Only those three sides are written into the body style; the
        /// bottom value is not used here.
        /// </summary>
        Padding _margin = new Padding(48, 45, 40, 50);
        public Padding Margin
        {
            set { _margin = value; }
            get { return _margin; }
        }

        /// <summary>
        /// Header data. GenerateHtml replaces each null text field of this object with an empty
        /// string before writing, so the object is changed in place by every call.
        /// </summary>
        InformeDCPCabecera _cabecera = new InformeDCPCabecera();
        public InformeDCPCabecera Cabecera
        {
            set { _cabecera = value; }
            get { return _cabecera; }
        }

        /// <summary>
        /// Text encoded into the Code 39 barcode and printed between asterisks beside it. It is
        /// read only when GenerateHtml is called with BarCode true.
        /// </summary>
        string _formatedCGD = "";
        public string FormatedCGD
        {
            set { _formatedCGD = value; }
            get { return _formatedCGD; }
        }

        /// <summary>
        /// Shown bold at the right end of the barcode footer line; read only on barcode calls.
        /// </summary>
        string _compactCOM = "";
        public string CompactCOM
        {
            set { _compactCOM = value; }
            get { return _compactCOM; }
        }

        /// <summary>
        /// Raw HTML written unencoded after the footer table. A barcode call overwrites it, but any
        /// continuation files are written before that happens, so they carry whatever value it held
        /// on entry.
        /// </summary>
        string _extraFoot = string.Empty;
        public string ExtraFoot
        {
            set { _extraFoot = value; }
            get { return _extraFoot; }
        }

        /// <summary>
        /// Font size given to the table that holds the detail rows; each row then overrides it with
        /// its own size taken from DetailFontSize.
        /// </summary>
        int vHeaderDetailFontSize = 10;
        public int HeaderDetailFontSize
        {
            set { vHeaderDetailFontSize = value; }
            get { return vHeaderDetailFontSize; }
        }

        // Ticket: 3508468 - receta electrónica impresa
        int vDetailFontSize = 10;
        /// <summary>
        /// Font size of each detail row and of the subsidy cell in the header. AddRowsToDCP
        /// overwrites it with 8, 9 or 10 depending on the space left on the page, so a caller's
        /// value lasts only until the first page's rows are laid out. A continuation page's header,
        /// written before its own rows, uses the value left by the previous page.
        /// </summary>
        public int DetailFontSize
        {
            set { vDetailFontSize = value; }
            get { return vDetailFontSize; }
        }

        /// <summary>
        /// Font size of every labelled header field except COM.
        /// </summary>
        int _masterFontSize = 12;
        public int MasterFontSize
        {
            set { _masterFontSize = value; }
            get { return _masterFontSize; }
        }

        /// <summary>
        /// Font size of the COM field in the header's last row.
        /// </summary>
        int _cOMFontSize = 18;
        public int COMFontSize
        {
            set { _cOMFontSize = value; }
            get { return _cOMFontSize; }
        }

        /// <summary>
        /// Supplies the font size of the detail title row and, through AdjustHeight, whether the
        /// rows table stretches to the full height of its cell.
        /// </summary>
        InformeDCPDetalle _detalle = new InformeDCPDetalle();
        public InformeDCPDetalle Detalle
        {
            set { _detalle = value; }
            get { return _detalle; }
        }

        /// <summary>
        /// Chooses whether the beneficiary field is printed. When false, the neighbouring header
        /// cells get column spans in its place.
        /// </summary>
        bool _showBeneficiario = true;
        public bool ShowBeneficiario
        {
            set { _showBeneficiario = value; }
            get { return _showBeneficiario; }
        }

        /// <summary>
        /// Selects the alternative layout. It uses a narrower and shorter outer table (681 by 381
        /// px instead of 702 by 400) and a slightly smaller logo. Its header also puts REGIMEN and
        /// BENEFICIARIO in the FARMACIA row instead of a row of their own.
        /// </summary>
        bool _newPrePrintedPaperFormat = false;
        public bool NewPrePrintedPaperFormat
        {
            set { _newPrePrintedPaperFormat = value; }
            get { return _newPrePrintedPaperFormat; }
        }

        /// <summary>
        /// Raw HTML placed in an extra right-aligned cell next to the contingency note in the
        /// detail title row; no cell is added when it is empty.
        /// </summary>
        string _extraDetailHeader = string.Empty;
        public string ExtraDetailHeader
        {
            set { _extraDetailHeader = value; }
            get { return _extraDetailHeader; }
        }

        /// <summary>
        /// Characters assumed to fit on one printed detail line, used to estimate how many lines a
        /// long description wraps onto. AddRowsToDCP resets it to 72, 70 or 67 after laying out
        /// each page, so a continuation page estimates with the value chosen by the page before it.
        /// </summary>
        int vMaxCaracteresLinea = 67;
        public int MaxCaracteresLinea
        {
            set { vMaxCaracteresLinea = value; }
            get { return vMaxCaracteresLinea; }
        }
        #endregion

        #region "Metodos"
        /// <summary>
        /// Lays out as many report lines as fit on one page into the open rows table and returns
        /// true when some are left. The three ref lists are copied and, on return, replaced by the
        /// copies minus every line that was written. A line split for quantity stays in its list
        /// with its Cantidad lowered. The financed list is handled first; the unfinanced and
        /// cancelled lists are processed only if the page has not filled up yet.
        /// </summary>
        private bool AddRowsToDCP(ref HtmlTextWriter MyHtml, ref List<LineaInformeDCP> RecetasConFinanciacion, ref List<LineaInformeDCP> RecetasSinFinanciacion, ref List<LineaInformeDCP> RecetasCanceladas)
        {
            // Rows are collected first as six strings each (receta, description, price, quantity,
            // total, patient share) and rendered only after all loops. This ordering is needed
            // because the detail font size is chosen from the space that remains at the end.
            List<List<string>> ListaConFinan = new List<List<string>>();
            List<List<string>> ListaSinFinan = new List<List<string>>();
            List<List<string>> ListaCanceladas = new List<List<string>>();

            // Stays false until a section header has been rendered. The first header rendered gets
            // the column titles; later ones get blanks in those cells.
            bool EncabezadoConFinanc = false;

            // Grouping state shared across the loops. Iguales is true while the current line
            // continues the group whose first row was already written. CantidadActualMismoProducto
            // counts how many lines have joined that group, so that first row can be found again.
            bool Iguales = false;
            string ActualDispensado = string.Empty;
            string ActualID = string.Empty;
            int CantidadActualMismoProducto = 0;

            string DescripcionReceta = string.Empty;
            string PRECIO = string.Empty;
            string CANTIDAD = string.Empty;
            string TOTAL = string.Empty;
            string APORTACION = string.Empty;
            decimal precioUnitario = 0, aportacionUnitaria = 0;

            // The method's result: it becomes true once either limit stops a section, meaning
            // lines are left for another page. It also keeps the later sections from running.
            bool hayContingencias = false;

            // Working copies of the input lists. Each line that gets written is removed from them,
            // and they replace the caller's lists at the end, so the leftovers go to the next
            // page.
            List<LineaInformeDCP> RecetasConFinanciacionOrg = new List<LineaInformeDCP>(RecetasConFinanciacion);
            List<LineaInformeDCP> RecetasSinFinanciacionOrg = new List<LineaInformeDCP>(RecetasSinFinanciacion);
            List<LineaInformeDCP> RecetasCanceladasOrg = new List<LineaInformeDCP>(RecetasCanceladas);
            // Ticket 3509177
            // Número de líneas que caben en el Detail
            int LineDcpLimit = 29;

            // Each page also admits at most 20 units in total. A new row with quantity above 1
            // costs its quantity, and any other new row costs one unit; rows merged into an
            // existing group cost no units.
            int UnitLimit = 20;

            // Ticket 3509287 - Si nombre del producto sobrepasa la línea en su tabla 
            String precedentCodigoDispensado = "";
            // A value of -1 marks that no previous line has been seen yet, so the first comparison
            // always starts a new group.
            decimal precedentPvpDispensado = -1;
            // Set when a line's quantity is larger than the units left. It makes the while loop
            // run once more for the same line; that pass finds UnitLimit at 0 and ends the page.
            bool bucleContingencias = false;
            // Cleared once a new row has been written for the current line, which lets the foreach
            // move on to the next line.
            bool nextWhileLoop = true;

            // For + while para saltos de líneas
            #region ConFinanciación
            if (RecetasConFinanciacion.Count > 0)
            {
                // Grouping state is reset for each section, so a line never joins a group from the
                // previous section. The precedent code and price are not reset, but the empty
                // ActualDispensado already forces a new group.
                Iguales = false;
                ActualDispensado = string.Empty;
                ActualID = string.Empty;
                CantidadActualMismoProducto = 0;

                // ¿Líneas en amarillo (con StyleSheet el alto de #PRODUCTOS PRESCRITOS)
                // 3508461 - Optimizaciones 8.1
                // Ahora hay discrepancia ya que cuando la DCP es de 20 líneas, la 20 no debería ser inferior a 14
                // como debe ser si la receta es diferente - No es la línea amarilla, si no MIS 14 líneas
                LineDcpLimit = LineDcpLimit - 3;

                // Each section that runs charges three lines of the budget for its header row
                // first, so with financed lines present the rows here start from 26 of the 29
                // lines.
                foreach (LineaInformeDCP Linea in RecetasConFinanciacion)
                {
                    nextWhileLoop = true;
                    // The break below leaves only this while loop. The foreach keeps going, but
                    // each later line hits the same limit check at once, so nothing more is
                    // written in this section.
                    while (nextWhileLoop || bucleContingencias)
                    {
                        // Cleared at the top of each pass, so a quantity split forces only one
                        // extra pass.
                        bucleContingencias = false;
                        // Ticket 3509177
                        // Si la variable Line cuenta = 0 - No existen líneas
                        if (LineDcpLimit <= 0 || UnitLimit <= 0)
                        {
                            // Out of lines or units: this flags the page as full. The caller then
                            // starts a continuation file with whatever is still in the copies.
                            hayContingencias = true;
                            break;
                        }

                        // Per-row strings are cleared on each pass so nothing from the previous
                        // row leaks into a new one.
                        DescripcionReceta = string.Empty;
                        PRECIO = string.Empty;
                        CANTIDAD = string.Empty;
                        TOTAL = string.Empty;
                        APORTACION = string.Empty;
                        precioUnitario = 0;
                        aportacionUnitaria = 0;

                        // Inicio Optimizacion Void
                        if (!string.IsNullOrEmpty(Linea.IdPrescripcion))
                        {
                            // A new group starts unless this line repeats the previous one: same
                            // dispensed code, prescription id, prescribed code (held in
                            // precedentCodigoDispensado) and dispensed price. Any empty tracker
                            // also forces a new group, which is how a section's first line is
                            // always written in full. Example: two consecutive lines with the same
                            // id, codes and a price of 4.20 form one group; a following line at
                            // 4.50 starts another.
                            if (string.IsNullOrEmpty(ActualDispensado) || !ActualDispensado.Equals(Linea.CodigoDispensado) ||
                                (string.IsNullOrEmpty(ActualID) || !ActualID.Equals(Linea.IdPrescripcion)) ||
                                string.IsNullOrEmpty(precedentCodigoDispensado) || !precedentCodigoDispensado.Equals(Linea.CodigoPrescrito) ||
                                precedentPvpDispensado == -1 || precedentPvpDispensado != Linea.PvpDispensado)
                            {
                                // Starting a group records this line's keys. Setting Iguales to
                                // false sends the line to the branch that writes a full row.
                                Iguales = false;
                                ActualDispensado = Linea.CodigoDispensado;
                                ActualID = Linea.IdPrescripcion;
                                CantidadActualMismoProducto = 0;
                                precedentCodigoDispensado = Linea.CodigoPrescrito;
                                precedentPvpDispensado = Linea.PvpDispensado;
                            }
                            else
                            {
                                // Continuing a group: the count tells how many entries back from
                                // the end the group's first row sits.
                                CantidadActualMismoProducto++;
                            }
                        }
                        else
                        {
                            // Lines without a prescription id are matched on dispensed code,
                            // prescribed code and price alone; the id is not compared here.
                            if (string.IsNullOrEmpty(ActualDispensado) || !ActualDispensado.Equals(Linea.CodigoDispensado)
                                || string.IsNullOrEmpty(precedentCodigoDispensado) || !precedentCodigoDispensado.Equals(Linea.CodigoPrescrito)
                                || precedentPvpDispensado == -1 || precedentPvpDispensado != Linea.PvpDispensado)
                            {
                                Iguales = false;
                                ActualDispensado = Linea.CodigoDispensado;
                                CantidadActualMismoProducto = 0;
                                precedentCodigoDispensado = Linea.CodigoPrescrito;
                                precedentPvpDispensado = Linea.PvpDispensado;
                            }
                            else
                            {
                                CantidadActualMismoProducto++;
                            }
                        }

                        // Iguales is still true only when the line continues the current group,
                        // because writing a first row sets it and starting a new group clears it.
                        if (Iguales)
                        {
                            // Actualización de la cantidad
                            List<string> row = null;
                            // The group's first row sits CantidadActualMismoProducto entries from
                            // the end. Example: the first row is at index 4 (Count 5); the next
                            // matching line has count 1 and reads index 5 - 1 = 4. After its blank
                            // row Count is 6, and a third matching line with count 2 reads 6 - 2 =
                            // 4 again.
                            row = ListaConFinan[ListaConFinan.Count - CantidadActualMismoProducto];
                            // The merged line still gets its own row showing only its receta
                            // number, so every receta appears on the page. Its units are added to
                            // the group's first row instead.
                            ListaConFinan.Add(new List<string>() { Linea.NumReceta, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });

                            // Ticket 3509177 - Modificación de la variable Line cuenta
                            if (null != row)
                            {
                                // Adds this line's units to the group's first row and recomputes
                                // that row's total and patient share from its unit values.
                                UpdateRowDCPUnits(ref row, Linea.Cantidad);
                            }
                            // 3508461 - Optimizaciones 8.1
                            LineDcpLimit--;
                            // Eliminamos de la lista de receta origenes esta linea ya introducida en el html
                            RecetasConFinanciacionOrg.Remove(Linea);
                        }
                        else
                        {
                            // Ticket 3509287 - Modificación de la variable Line cuenta
                            // Modificación de la cantidad
                            Iguales = true;

                            // Ticket 3509177 - Descontando posibles líneas a rellenar al final
                            // Esto no tiene mucho sentido con las 14 líneas que son a rellenar al final del DCP
                            // No se escribe nada aquí. Hay que regularizarlo en la comparativa de valor =  
                            // line amarillo 20 (el 21) o estándar 29
                            // 3508461
                            DescripcionReceta = GetDescripcionReceta(Linea);

                            precioUnitario = Linea.PvpDispensado;
                            // The price is formatted with two decimals and group separators in the
                            // current culture. TOTAL below is computed by parsing this string back
                            // with Convert.ToDecimal, which reads it in that same culture.
                            PRECIO = precioUnitario.ToString("#,##0.00");

                            // Quantity accounting against the 20-unit page limit. Example with 6
                            // units left: a line of 4 writes 4 and leaves 2. A line of 9 writes 6,
                            // keeps 3 on the line for the next page, and leaves 0.
                            if (Linea.Cantidad > 1)
                            {
                                if (Linea.Cantidad > UnitLimit)
                                {
                                    // Split case: this page shows as many units as remain. The
                                    // line's Cantidad is lowered in place, and the same object is
                                    // in the copy list, so the next page sees only the remainder.
                                    // The extra pass triggered here then ends the page.
                                    bucleContingencias = true;
                                    CANTIDAD = System.Convert.ToString(UnitLimit);
                                    Linea.Cantidad = Linea.Cantidad - UnitLimit;
                                    UnitLimit = 0;
                                }
                                else
                                {
                                    UnitLimit = UnitLimit - Linea.Cantidad;
                                    CANTIDAD = Linea.Cantidad.ToString();
                                }
                            }
                            else
                            {
                                // A quantity of 0 or 1 costs exactly one unit of the page limit.
                                UnitLimit--;
                                CANTIDAD = Linea.Cantidad.ToString();
                            }

                            if (!string.IsNullOrEmpty(PRECIO) || !string.IsNullOrEmpty(CANTIDAD))
                            {
                                // Ticket 3509177 - Pequeña modificación
                                TOTAL = (Convert.ToDecimal(PRECIO) * Convert.ToInt32(CANTIDAD)).ToString("#,##0.00");

                                // The row shows the patient share for all units written on this
                                // page: the unit share times CANTIDAD. Example: price 3.50, share
                                // 0.50 and quantity 2 give a TOTAL of 7.00 and an APORTACION of
                                // 1.00, using the culture's separators.
                                aportacionUnitaria = Linea.AportacionPaciente;
                                APORTACION = (aportacionUnitaria * Convert.ToInt32(CANTIDAD)).ToString("#,##0.00");
                            }

                            // Full row for the first line of a group; later matching lines point
                            // back to this row.
                            ListaConFinan.Add(new List<string>() { Linea.NumReceta, DescripcionReceta, PRECIO, CANTIDAD, TOTAL, APORTACION });
                            // Ticket 3509177 - Descontando cuanto de la variable Line cuenta
                            // 3508461 - Optimizaciones 8.1
                            if (DescripcionReceta.Length > vMaxCaracteresLinea)
                            {
                                // A long description is charged as wrapped lines: its length
                                // divided by vMaxCaracteresLinea, plus one. At 67 characters per
                                // line, a 150-character text costs 150/67 + 1 = 3 lines, while
                                // exactly 67 characters costs one. The length includes the HTML
                                // tags that GetDescripcionReceta inserts, so substituted lines are
                                // also charged for markup characters.
                                LineDcpLimit -= System.Convert.ToInt32(DescripcionReceta.Length / vMaxCaracteresLinea) + 1;
                            }
                            else
                            {
                                LineDcpLimit--;
                            }

                            // Eliminamos de la lista de receta origenes esta linea ya introducida en el html
                            if (!bucleContingencias)
                            {
                                // A split line stays in the copy so its remaining units go to the
                                // next page.
                                RecetasConFinanciacionOrg.Remove(Linea);
                            }

                            // Ticket 3509287
                            nextWhileLoop = false;
                        }

                    }
                }
            }
            #endregion ConFinanciación

            #region SinFinanciación
            // Skipped entirely once the financed section has filled the page, so all unfinanced
            // lines stay in the copy for the continuation.
            if (RecetasSinFinanciacion.Count > 0 && !hayContingencias)
            {
                // Resets the grouping state for this section, as the financed section does; the
                // empty ActualDispensado forces the first line here into a new group.
                Iguales = false;
                ActualDispensado = string.Empty;
                ActualID = string.Empty;
                CantidadActualMismoProducto = 0;

                // ¿Líneas en amarillo (con StyleSheet el alto de #PRODUCTOS PRESCRITOS)
                // 3508461 - Optimizaciones 8.1
                LineDcpLimit = LineDcpLimit - 3;


                // This section charges another three lines for its header before any row, so with
                // both sections present their rows share the 29-line budget minus six.
                foreach (LineaInformeDCP Linea in RecetasSinFinanciacion)
                {
                    nextWhileLoop = true;
                    // Same pass structure as the financed loop: a split line gets one extra pass,
                    // and the break below leaves only this while loop.
                    while (nextWhileLoop || bucleContingencias)
                    {
                        bucleContingencias = false;
                        // Ticket 3509177
                        // Si la variable Line cuenta = 0 - No existen líneas
                        if (LineDcpLimit <= 0 || UnitLimit <= 0)
                        {
                            // Page full inside the unfinanced section: the remaining unfinanced
                            // lines and all cancelled lines are left for the next page.
                            hayContingencias = true;
                            break;
                        }

                        DescripcionReceta = string.Empty;
                        PRECIO = string.Empty;
                        CANTIDAD = string.Empty;
                        TOTAL = string.Empty;
                        APORTACION = string.Empty;
                        precioUnitario = 0;
                        aportacionUnitaria = 0;

                        // Optimizacion Void
                        if (!string.IsNullOrEmpty(Linea.IdPrescripcion))
                        {
                            if (string.IsNullOrEmpty(ActualDispensado) || !ActualDispensado.Equals(Linea.CodigoDispensado) || (string.IsNullOrEmpty(ActualID) || !ActualID.Equals(Linea.IdPrescripcion)) || string.IsNullOrEmpty(precedentCodigoDispensado) || !precedentCodigoDispensado.Equals(Linea.CodigoPrescrito) || precedentPvpDispensado == -1 || precedentPvpDispensado != Linea.PvpDispensado)
                            {
                                Iguales = false;
                                ActualDispensado = Linea.CodigoDispensado;
                                ActualID = Linea.IdPrescripcion;
                                CantidadActualMismoProducto = 0;
                                precedentCodigoDispensado = Linea.CodigoPrescrito;
                                precedentPvpDispensado = Linea.PvpDispensado;
                            }
                            else
                            {
                                CantidadActualMismoProducto++;
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(ActualDispensado) || !ActualDispensado.Equals(Linea.CodigoDispensado) || string.IsNullOrEmpty(precedentCodigoDispensado) || !precedentCodigoDispensado.Equals(Linea.CodigoPrescrito) || precedentPvpDispensado == -1 || precedentPvpDispensado != Linea.PvpDispensado)
                            {
                                Iguales = false;
                                ActualDispensado = Linea.CodigoDispensado;
                                CantidadActualMismoProducto = 0;
                                precedentCodigoDispensado = Linea.CodigoPrescrito;
                                precedentPvpDispensado = Linea.PvpDispensado;
                            }
                            else
                            {
                                CantidadActualMismoProducto++;
                            }
                        }

                        // 3508461 - Optimizaciones 8.1
                        if (Iguales)
                        {
                            List<string> row = null;
                            // Same index arithmetic as in the financed list: the group's first row
                            // is found by counting back from the end of ListaSinFinan.
                            row = ListaSinFinan[ListaSinFinan.Count - CantidadActualMismoProducto];

                            ListaSinFinan.Add(new List<string>() { Linea.NumReceta, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty });

                            // The merged line's units and patient share are folded into the
                            // group's first row.
                            if (row != null)
                            {
                                // Incremento de Cantidad
                                UpdateRowDCPUnits(ref row, Linea.Cantidad);
                            }
                            // A merged row costs one line of the budget but, unlike a new row, no
                            // units.
                            LineDcpLimit--;
                            // Eliminamos de la lista de receta origenes esta linea ya introducida en el html
                            RecetasSinFinanciacionOrg.Remove(Linea);
                        }
                        else
                        {
                            // Primera escritura
                            Iguales = true;

                            // Ticket 3509177 - Descontando posibles líneas a rellenar al final
                            // Esto no tiene mucho sentido con las 14 líneas que son a rellenar al final del DCP
                            // No se escribe nada aquí. Hay que regularizarlo en la comparativa de valor =  
                            // line amarillo 20 (el 21) o estándar 29
                            // 3508461
                            DescripcionReceta = GetDescripcionReceta(Linea);

                            precioUnitario = Linea.PvpDispensado;
                            PRECIO = precioUnitario.ToString("#,##0.00");

                            if (Linea.Cantidad > 1)
                            {
                                if (Linea.Cantidad > UnitLimit)
                                {
                                    // Same split as in the financed section: the remaining units
                                    // stay on this line object for the next page.
                                    bucleContingencias = true;
                                    CANTIDAD = System.Convert.ToString(UnitLimit);
                                    Linea.Cantidad = Linea.Cantidad - UnitLimit;
                                    UnitLimit = 0;
                                }
                                else
                                {
                                    UnitLimit = UnitLimit - Linea.Cantidad;
                                    CANTIDAD = Linea.Cantidad.ToString();
                                }
                            }
                            else
                            {
                                UnitLimit--;
                                CANTIDAD = Linea.Cantidad.ToString();
                            }

                            if (!string.IsNullOrEmpty(PRECIO) || !string.IsNullOrEmpty(CANTIDAD))
                            {
                                TOTAL = (Convert.ToDecimal(PRECIO) * Convert.ToInt32(CANTIDAD)).ToString("#,##0.00");

                                aportacionUnitaria = Linea.AportacionPaciente;
                                APORTACION = (aportacionUnitaria * Convert.ToInt32(CANTIDAD)).ToString("#,##0.00");
                            }

                            ListaSinFinan.Add(new List<string>() { Linea.NumReceta, DescripcionReceta, PRECIO, CANTIDAD, TOTAL, APORTACION });

                            // 3508461 - Optimizaciones 8.1
                            if (DescripcionReceta.Length > vMaxCaracteresLinea)
                            {
                                // Same wrapped-line estimate as above. On a continuation page it
                                // uses the vMaxCaracteresLinea left by the previous page.
                                LineDcpLimit -= System.Convert.ToInt32(DescripcionReceta.Length / vMaxCaracteresLinea) + 1;
                            }
                            else
                            {
                                LineDcpLimit--;
                            }

                            // Eliminamos de la lista de receta origenes esta linea ya introducida en el html
                            if (!bucleContingencias)
                            {
                                // Only fully written lines leave the copy; a split line remains
                                // with its reduced quantity.
                                RecetasSinFinanciacionOrg.Remove(Linea);
                            }

                            // Ticket 3509287
                            nextWhileLoop = false;
                        }

                    }

                }

            }
            #endregion SinFinanciación

            #region Canceladas
            // Ticket 3509186 - Optimizar el número de líneas en las recetas canceladas
            if (RecetasCanceladas.Count > 0 && !hayContingencias)
            {
                // ¿Líneas en amarillo (con StyleSheet el alto de #PRODUCTOS PRESCRITOS)
                LineDcpLimit = LineDcpLimit - 3;

                // Cancelled lines are never grouped and carry no price. After another three-line
                // header charge, each becomes one row with the receta number plus the prescribed
                // code and description, costing one unit and at least one line.
                foreach (LineaInformeDCP Linea in RecetasCanceladas)
                {
                    // Ticket 3509177
                    // Si la variable Line cuenta = 0 - No existen líneas
                    // Cuando queda una línea por escribir la línea es escrita y no hay más líneas
                    if (LineDcpLimit <= 0 || UnitLimit <= 0) // 3508461 - Optimizaciones 8.1
                    {
                        // Unlike the other sections, this break leaves the foreach itself, ending
                        // the cancelled section at once.
                        hayContingencias = true;
                        break;
                    }
                    // Ticket 3509177 - Descontando cuanto de la variable Line cuenta
                    UnitLimit--;

                    // The description column holds the prescribed code and name; the four figure
                    // columns stay empty.
                    List<string> row2 = new List<string>() { Linea.NumReceta, Linea.CodigoPrescrito + " " 
                        + Linea.DescripcionPrescrito, string.Empty, string.Empty, string.Empty, string.Empty };

                    ListaCanceladas.Add(row2);

                    // Ticket 3509177 - Descontando cuanto de la variable Line cuenta
                    // 3508461 - Optimizaciones 8.1
                    if (((Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito).Length > vMaxCaracteresLinea))
                    {
                        // Wrapped-line charge on the same code-plus-description text that goes
                        // into the row. Example: 140 characters at 67 per line costs 140/67 + 1 =
                        // 3 lines.
                        LineDcpLimit -= System.Convert.ToInt32(((Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito).Length / vMaxCaracteresLinea)) + 1;
                    }
                    else
                    {
                        LineDcpLimit--;
                    }

                    // Eliminamos de la lista de receta origenes esta linea ya introducida en el html
                    RecetasCanceladasOrg.Remove(Linea);
                }

            }
            #endregion Canceladas

            #region Adjustment Rows Heigth

            // Chooses the detail font from the lines left. Under 5 (including a negative balance
            // after overflow) gives size 8 and 72 characters per line; under 12 gives 9 and 70;
            // otherwise 10 and 67. Example: 26 lines after one header with 20 used leaves 6,
            // giving size 9. The font applies to the rows rendered just below, while the character
            // count only affects estimates on a later call.
            if (LineDcpLimit < 5)
            {
                vDetailFontSize = 8;
                vMaxCaracteresLinea = 72;
            }
            else if (LineDcpLimit < 12)
            {
                vDetailFontSize = 9;
                vMaxCaracteresLinea = 70;
            }
            else
            {
                vDetailFontSize = 10;
                vMaxCaracteresLinea = 67;
            }
            #endregion

            #region "Html Rows Builder"
            // Each non-empty section renders its header and then its rows in collection order.
            // Example: with only unfinanced and cancelled rows, the unfinanced header carries the
            // column titles and the cancelled header gets blanks.
            if (ListaConFinan.Count > 0)
            {
                AddRowHeaderDCP(ref MyHtml, TipoHeaderDCP.CONFINANCIACION, !EncabezadoConFinanc);
                foreach (List<string> row in ListaConFinan)
                {
                    AddRowToDCP(ref MyHtml, row[0], row[1], row[2], row[3], row[4], row[5]);
                }
                EncabezadoConFinanc = true;
            }

            if (ListaSinFinan.Count > 0)
            {
                AddRowHeaderDCP(ref MyHtml, TipoHeaderDCP.SINFINANCIACION, !EncabezadoConFinanc);
                foreach (List<string> row in ListaSinFinan)
                {
                    AddRowToDCP(ref MyHtml, row[0], row[1], row[2], row[3], row[4], row[5]);
                }
                EncabezadoConFinanc = true;
            }

            if (ListaCanceladas.Count > 0)
            {
                AddRowHeaderDCP(ref MyHtml, TipoHeaderDCP.CANCELADAS, !EncabezadoConFinanc);
                foreach (List<string> row in ListaCanceladas)
                {
                    AddRowToDCP(ref MyHtml, row[0], row[1], row[2], row[3], row[4], row[5]);
                }
            }
            #endregion

            // Hands back the copies, which now hold only what was not written. GenerateHtml passes
            // them to the next page's call when this method returns true.
            RecetasConFinanciacion = RecetasConFinanciacionOrg;
            RecetasSinFinanciacion = RecetasSinFinanciacionOrg;
            RecetasCanceladas = RecetasCanceladasOrg;

            return hayContingencias;
        }

        /// <summary>
        /// Adds units to a rendered row by deriving unit values from its current total and patient
        /// share and scaling them to the new quantity. Example: quantity 2, total 7.00 and share
        /// 1.00, plus 1 unit, give unit values 3.50 and 0.50, so the new total is 3 × 3.50 = 10.50
        /// and the share 1.50. The new figures are written with Convert.ToString rather than the
        /// two-decimal format used for first rows.
        /// </summary>
        private static void UpdateRowDCPUnits(ref List<string> RowToUpdate, int NuevaCantidad)
        {
            int cantidadActual = string.IsNullOrEmpty(RowToUpdate[3]) ? 0 : Convert.ToInt32(RowToUpdate[3]);
            decimal precioUnitario = string.IsNullOrEmpty(RowToUpdate[4]) ? 0 : Convert.ToDecimal(RowToUpdate[4]) / cantidadActual;
            decimal aportacionUnitaria = string.IsNullOrEmpty(RowToUpdate[5]) ? 0 : Convert.ToDecimal(RowToUpdate[5]) / cantidadActual;

            RowToUpdate[3] = Convert.ToString(cantidadActual + NuevaCantidad);
            RowToUpdate[4] = Convert.ToString(Convert.ToInt32(RowToUpdate[3]) * precioUnitario);
            RowToUpdate[5] = Convert.ToString(Convert.ToInt32(RowToUpdate[3]) * aportacionUnitaria);
        }

        /// <summary>
        /// Selects the caption of a section header row. CONFINANCIACION's caption is also the one
        /// used when no other case matches.
        /// </summary>
        public enum TipoHeaderDCP
        {
            CONFINANCIACION,
            SINFINANCIACION,
            CANCELADAS
        }
        /// <summary>
        /// Writes one header row of six cells, each underlined by a bottom border: an empty 70px
        /// cell over the receta column, the section caption, and four column-title cells. The
        /// titles Precio, Cantidad, Total and Aport Total appear only when AllRow is true.
        /// Otherwise those cells hold a non-breaking space so the row keeps its shape.
        /// </summary>
        private static void AddRowHeaderDCP(ref HtmlTextWriter MyHtml, TipoHeaderDCP Tipo, bool AllRow)
        {
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Tr);
            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:70px; border-bottom:solid 1px black"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.Write(string.Format("&nbsp"));
            MyHtml.RenderEndTag();

            // The captions use HTML character references for their accented letters. They are
            // written unencoded below, so the references reach the page unchanged.
            string DescriptionCell = "CON FINANCIACI&#211;N";
            switch (Tipo)
            {
                case TipoHeaderDCP.SINFINANCIACION:
                    DescriptionCell = "SIN FINANCIACI&#211;N";
                    break;
                case TipoHeaderDCP.CANCELADAS:
                    DescriptionCell = "RECETAS CANCELADAS (N&#250;mero de receta y producto)";
                    break;
            }
            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:690px; border-bottom:solid 1px black;"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.Write(string.Format("<i><b>" + DescriptionCell + "</b></i>"));
            MyHtml.RenderEndTag();

            // Ticket: 3461 - ¿Imprimir los precios en las recetas impresas?
            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:50px; border-bottom:solid 1px black;"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            if (AllRow)
            {
                MyHtml.WriteEncodedText("Precio");
            }
            else
            {
                MyHtml.Write(string.Format("&nbsp"));
            }
            MyHtml.RenderEndTag();

            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:50px; border-bottom:solid 1px black"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            if (AllRow)
            {
                MyHtml.WriteEncodedText("Cantidad");
            }
            else
            {
                MyHtml.Write(string.Format("&nbsp"));
            }
            MyHtml.RenderEndTag();

            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:50px; border-bottom:solid 1px black"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            if (AllRow)
            {
                MyHtml.WriteEncodedText("Total");
            }
            else
            {
                MyHtml.Write(string.Format("&nbsp"));
            }
            MyHtml.RenderEndTag();

            MyHtml.AddAttribute(HtmlTextWriterAttribute.Style, string.Format("width:80px; border-bottom:solid 1px black"));
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            if (AllRow)
            {
                MyHtml.WriteEncodedText("Aport Total");
            }
            else
            {
                MyHtml.Write(string.Format("&nbsp"));
            }
            MyHtml.RenderEndTag();

            MyHtml.RenderEndTag();
        }

        /// <summary>
        /// Writes one detail row in the same six-column order as the section header. The
        /// description is written unencoded so the underline and bold tags built by
        /// GetDescripcionReceta render. The receta number and the four figures are HTML-encoded,
        /// and the figures are centred. The row's font size comes from vDetailFontSize, which
        /// AddRowsToDCP sets just before rendering the rows.
        /// </summary>
        private void AddRowToDCP(ref HtmlTextWriter MyHtml, string RECETA, string DESCRIPCION, string PRECIO, string CANTIDAD, string TOTAL, string APORTACION)
        {
            MyHtml.AddStyleAttribute(HtmlTextWriterStyle.FontSize, vDetailFontSize.ToString());
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Tr);

            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.WriteEncodedText(RECETA);
            MyHtml.RenderEndTag();

            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.Write(DESCRIPCION);
            MyHtml.RenderEndTag();

            MyHtml.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.WriteEncodedText(PRECIO);
            MyHtml.RenderEndTag();

            MyHtml.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.WriteEncodedText(CANTIDAD);
            MyHtml.RenderEndTag();

            MyHtml.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.WriteEncodedText(TOTAL);
            MyHtml.RenderEndTag();

            MyHtml.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "center");
            MyHtml.RenderBeginTag(HtmlTextWriterTag.Td);
            MyHtml.WriteEncodedText(APORTACION);
            MyHtml.RenderEndTag();

            MyHtml.RenderEndTag();
        }

        /// <summary>
        /// Builds the description cell text from the line's codes, choosing one of four forms in
        /// this order. These are: a substitution with its reason; a substitution marked with the
        /// code #RECT#, shown without a reason; an active-ingredient prescription; or just the
        /// dispensed product.
        /// </summary>
        private static string GetDescripcionReceta(LineaInformeDCP Linea)
        {
            string retorno = string.Empty;
            // A line counts as substituted when it has either a substitution code or a
            // substitution text.
            bool sustituido = !string.IsNullOrEmpty(Linea.CodigoSustitucion) || !string.IsNullOrEmpty(Linea.Sustitucion);
            // Ticket 3508380 - Sustituciones Calientes
            bool isCaliente = false;
            // The #RECT# code turns the substitution flag off and marks the line instead, so such
            // lines never reach the first form.
            if (sustituido && !string.IsNullOrEmpty(Linea.CodigoSustitucion) && Linea.CodigoSustitucion.Equals("#RECT#"))
            {
                sustituido = false;
                isCaliente = true;
            }

            if (sustituido)
            {
                // Example: prescribed 111 A, dispensed 222 B and reason X give 111 A, then an
                // underlined bold SUSTITUYO POR, then 222 B, an underlined bold POR, and X.
                retorno = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + "\n <u><b>SUSTITUYO POR</b></u> "
                    + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado + " <u><b>POR</b></u> " + Linea.Sustitucion;

            }
            // Ticket 3508380 - Sustituciones Calientes
            else if (isCaliente && !Linea.EsPrincipioActivo)
            {
                // Used only for #RECT# lines that are not active-ingredient prescriptions; these
                // show the prescribed and dispensed products without a reason.
                retorno = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + "\n <u><b>SUSTITUYO POR</b></u> "
                + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
            }
            else if (Linea.EsPrincipioActivo)
            {
                // Also reached by #RECT# lines that are active-ingredient prescriptions; the
                // prescribed and dispensed products are joined by SE DISPENSA.
                retorno = Linea.CodigoPrescrito + " " + Linea.DescripcionPrescrito + " SE DISPENSA "
                    + Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
            }
            else
            {
                // Plain case: only the dispensed code and name.
                retorno = Linea.CodigoDispensado + " " + Linea.DescripcionDispensado;
            }
            return retorno;
        }

        // Ticket 3508461 - ¿Imprimir los precios en las recetas impresas?
        public void GenerateHtml(string HtmlPath, List<LineaInformeDCP> Financiadas, List<LineaInformeDCP> SinFinan, List<LineaInformeDCP> Canceladas, string CodigoContingencia, string MotivoContingencia, ref int NumFichero)
        {
            // Same as the full overload with BarCode false. Continuation files are always written
            // through this overload, so only the first file of a report can carry the barcode
            // footer.
            GenerateHtml(HtmlPath, Financiadas, SinFinan, Canceladas, CodigoContingencia, MotivoContingencia, ref NumFichero, false);
        }
        /// <summary>
        /// Writes one page file and, when its rows do not fit, recursively writes the continuation
        /// files before closing its own. The ref NumFichero ends up holding the number of the last
        /// file written, so the caller can tell how many files the report took. Any exception is
        /// held until both writers are closed in the finally block and is then thrown again.
        /// </summary>
        public void GenerateHtml(string HtmlPath, List<LineaInformeDCP> Financiadas, List<LineaInformeDCP> SinFinan, List<LineaInformeDCP> Canceladas, string CodigoContingencia, string MotivoContingencia, ref int NumFichero, bool BarCode)
        {
            HtmlTextWriter html = null;
            StreamWriter stream = null;
            Exception excep = null;
            // The unnumbered path is kept because continuation calls rebuild their file name from
            // it.
            string HtmlPathOrg = HtmlPath;

            try
            {
                // File naming: with NumFichero 0 the path is used as given; with 2, a path ending
                // in dcp becomes dcp2.html. The extension is added only to numbered files.
                if (NumFichero > 0)
                {
                    HtmlPath = HtmlPath + NumFichero.ToString() + ".html";
                }

                // Directory of the output file, which is also where the logo image is stored.
                string Directorio = Path.GetDirectoryName(Path.GetFullPath(HtmlPath));
                System.IO.FileInfo newFile;
                newFile = new System.IO.FileInfo(HtmlPath);
                // The output folder is created when missing, so a fresh path works on the first
                // call.
                if (!Directory.Exists(newFile.Directory.FullName))
                {
                    Directory.CreateDirectory(newFile.Directory.FullName);
                }

                // Opens the file for overwrite with the system's default ANSI encoding; the head
                // below declares Windows-1252.
                stream = new StreamWriter(newFile.FullName, false, Encoding.Default);

                // The logo is copied out of the embedded resources next to the HTML only when no
                // file of that name exists yet. The img tag points at this local copy by its full
                // path.
                string strLogoGencat = System.IO.Path.Combine(Directorio, "LogoGeneralitat_Firma.jpg");
                FileInfo fiLogoGencat = new FileInfo(strLogoGencat);
                if (!fiLogoGencat.Exists)
                {
                    valsaVia.Properties.Resources.LogoGeneralitat_Firma.Save(strLogoGencat);
                }

                // Null header fields become empty strings in the shared Cabecera object, so the
                // cell writes below always get a string.
                Cabecera.Fecha = Cabecera.Fecha == null ? string.Empty : Cabecera.Fecha;
                Cabecera.SIP = Cabecera.SIP == null ? string.Empty : Cabecera.SIP;
                Cabecera.CGD = Cabecera.CGD == null ? string.Empty : Cabecera.CGD;
                Cabecera.Farmacia = Cabecera.Farmacia == null ? string.Empty : Cabecera.Farmacia;
                Cabecera.Regimen = Cabecera.Regimen == null ? string.Empty : Cabecera.Regimen;
                Cabecera.Beneficiario = Cabecera.Beneficiario == null ? string.Empty : Cabecera.Beneficiario;
                Cabecera.Año = Cabecera.Año == null ? string.Empty : Cabecera.Año;
                Cabecera.Mes = Cabecera.Mes == null ? string.Empty : Cabecera.Mes;
                Cabecera.COM = Cabecera.COM == null ? string.Empty : Cabecera.COM;

                // RenderBeginTag and RenderEndTag work as a stack, so each end tag closes the most
                // recently opened element. Attributes and styles added just before a
                // RenderBeginTag are applied to that tag.
                html = new HtmlTextWriter(stream);

                html.RenderBeginTag(HtmlTextWriterTag.Html);

                html.RenderBeginTag(HtmlTextWriterTag.Head);
                html.Write("<title></title> ");
                html.Write("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=Windows-1252\" /> ");
                html.RenderEndTag();// </head>

                // Only the top, left and right margins are written to the body.
                html.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, Margin.Top.ToString() + "px");
                html.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, Margin.Left.ToString() + "px");
                html.AddStyleAttribute(HtmlTextWriterStyle.MarginRight, Margin.Right.ToString() + "px");
                html.RenderBeginTag(HtmlTextWriterTag.Body);

                // Outer table: the first row holds the logo and the header fields, and the second
                // holds the detail spanning both columns. Borders are drawn only on plain paper.
                html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                if (!PreImpreso) { html.AddAttribute(HtmlTextWriterAttribute.Border, "1"); }
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, _newPrePrintedPaperFormat ? "681px" : "702px");
                html.AddStyleAttribute(HtmlTextWriterStyle.Height, _newPrePrintedPaperFormat ? "381px" : "400px");
                html.RenderBeginTag(HtmlTextWriterTag.Table);//<table mas externa> abre

                //CABECERA
                //---------------------------------------------------------------------------------

                //Fila 1
                html.AddStyleAttribute(HtmlTextWriterStyle.Height, "28%");
                html.RenderBeginTag(HtmlTextWriterTag.Tr);

                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "33%");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                // On preprinted paper the logo is left out; the new format uses a slightly smaller
                // image.
                if (!PreImpreso)
                {
                    html.WriteBeginTag("img");
                    html.WriteAttribute("src", fiLogoGencat.FullName, false);
                    html.WriteAttribute("alt", "Generalitat Valenciana", false);
                    html.WriteAttribute("height", _newPrePrintedPaperFormat ? "110" : "115", false);
                    html.WriteAttribute("width", _newPrePrintedPaperFormat ? "221" : "228", false);
                    html.Write(" />");
                }
                html.RenderEndTag();

                // The second cell of the first outer row holds an inner table of three columns,
                // laid out as up to four rows of labelled fields.
                html.RenderBeginTag(HtmlTextWriterTag.Td);//<table interna> abre//td externa sin atributos

                html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "98%");
                html.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");

                html.AddStyleAttribute(HtmlTextWriterStyle.MarginLeft, _newPrePrintedPaperFormat ? "10px" : "8px");

                html.RenderBeginTag(HtmlTextWriterTag.Table);

                html.RenderBeginTag(HtmlTextWriterTag.Tr);

                // Each field is a small one-row table: a fixed-width label cell, left empty on
                // preprinted paper, and a cell with the HTML-encoded value.
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "25%");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "50px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>FECHA</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.Fecha);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "30%");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "20px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>SIP</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.SIP);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "50px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>CGD</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.CGD);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                html.RenderEndTag();//</tr>

                // Old layout only: a row for REGIMEN and, optionally, BENEFICIARIO. These two
                // labels are printed even on preprinted paper.
                if (!_newPrePrintedPaperFormat)
                {
                    //Fila 2
                    html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);

                    // Without the beneficiary, REGIMEN spans all three columns; with it, REGIMEN
                    // takes one column and BENEFICIARIO the other two.
                    if (!_showBeneficiario) { html.AddAttribute(HtmlTextWriterAttribute.Colspan, "3"); }
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                    html.RenderBeginTag(HtmlTextWriterTag.Table);
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.Write("<b>REGIMEN</b>");
                    html.RenderEndTag();
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.WriteEncodedText(Cabecera.Regimen);
                    html.RenderEndTag();
                    html.RenderEndTag();//</tr>
                    html.RenderEndTag();//</table>
                    html.RenderEndTag();//</td>

                    if (_showBeneficiario)
                    {
                        html.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");

                        html.RenderBeginTag(HtmlTextWriterTag.Td);
                        html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                        html.RenderBeginTag(HtmlTextWriterTag.Table);
                        html.RenderBeginTag(HtmlTextWriterTag.Tr);
                        html.AddAttribute(HtmlTextWriterAttribute.Valign, "Top");
                        html.RenderBeginTag(HtmlTextWriterTag.Td);
                        html.Write("<b>BENEFICIARIO</b>");
                        html.RenderEndTag();
                        html.RenderBeginTag(HtmlTextWriterTag.Td);
                        html.WriteEncodedText(Cabecera.Beneficiario);
                        html.RenderEndTag();
                        html.RenderEndTag();//</tr>
                        html.RenderEndTag();//</table>
                        html.RenderEndTag();//</td>
                    }

                    html.RenderEndTag();//</tr>
                }

                //Fila 3
                html.RenderBeginTag(HtmlTextWriterTag.Tr);

                // Column spans for the FARMACIA cell. Old layout, not subsidised: FARMACIA spans
                // 3. Old layout, subsidised: FARMACIA spans 2, plus the subsidy cell. New layout,
                // not subsidised, beneficiary hidden: FARMACIA spans 2, plus the REGIMEN cell.
                if (!Cabecera.EsSubvencionado)
                {
                    if (_newPrePrintedPaperFormat)
                    {
                        if (!_showBeneficiario) { html.AddAttribute(HtmlTextWriterAttribute.Colspan, "2"); }
                    }
                    else
                    {
                        html.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                    }
                }
                else if (_newPrePrintedPaperFormat)
                {
                    if (!_showBeneficiario) { html.AddAttribute(HtmlTextWriterAttribute.Colspan, "1"); }
                }
                else
                {
                    html.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                }
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "55px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>FARMACIA</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.Farmacia);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                // The subsidised header shows Cabecera.STR_Subvencionado in bold, written
                // unencoded, at DetailFontSize rather than MasterFontSize.
                if (Cabecera.EsSubvencionado)
                {
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, DetailFontSize.ToString());
                    html.RenderBeginTag(HtmlTextWriterTag.Table);
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.Write("<b>" + Cabecera.STR_Subvencionado + "</b>");
                    html.RenderEndTag();
                    html.RenderEndTag();//</tr>
                    html.RenderEndTag();//</table>
                    html.RenderEndTag();//</td>
                }

                // The new layout moves REGIMEN into this row; its label is hidden on preprinted
                // paper.
                if (_newPrePrintedPaperFormat)
                {
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                    html.RenderBeginTag(HtmlTextWriterTag.Table);
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    html.AddAttribute(HtmlTextWriterAttribute.Valign, "Top");
                    html.AddStyleAttribute(HtmlTextWriterStyle.Width, "55px");
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (!PreImpreso)
                    {
                        html.Write("<b>REGIMEN</b>");
                    }
                    html.RenderEndTag();
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.WriteEncodedText(Cabecera.Regimen);
                    html.RenderEndTag();
                    html.RenderEndTag();//</tr>
                    html.RenderEndTag();//</table>
                    html.RenderEndTag();//</td>
                }

                // The new layout also puts BENEFICIARIO here when it is shown; its label is
                // printed on preprinted paper too.
                if (_showBeneficiario && _newPrePrintedPaperFormat)
                {
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                    html.RenderBeginTag(HtmlTextWriterTag.Table);
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.Write("<b>BENEFICIARIO</b>");
                    html.RenderEndTag();
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.WriteEncodedText(Cabecera.Beneficiario);
                    html.RenderEndTag();
                    html.RenderEndTag();//</tr>
                    html.RenderEndTag();//</table>
                    html.RenderEndTag();//</td>
                }

                html.RenderEndTag();//</tr>

                //Fila 4
                html.RenderBeginTag(HtmlTextWriterTag.Tr);

                // The fourth row shows the year, the month and COM, the last at COMFontSize.
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "35px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    // The label uses an HTML character reference for its accented letter and is
                    // written unencoded.
                    html.Write("<b>A&#209;O</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.Año);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, MasterFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "35px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>MES</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.Mes);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>

                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, COMFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Table);
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "70px");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                if (!PreImpreso)
                {
                    html.Write("<b>COM</b>");
                }
                html.RenderEndTag();
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.WriteEncodedText(Cabecera.COM);
                html.RenderEndTag();
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</td>


                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>//fin tabla interna

                html.RenderEndTag();//</td>
                html.RenderEndTag();//</tr>

                //DETAIL
                //--------------------------------------------------------------------------
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                // The detail row spans both outer columns and holds a table with a title row and a
                // cell for the report rows.
                html.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
                html.RenderBeginTag(HtmlTextWriterTag.Td);

                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                html.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                html.RenderBeginTag(HtmlTextWriterTag.Table);

                html.AddStyleAttribute(HtmlTextWriterStyle.Height, "1%");
                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                // The title row's font comes from Detalle, not from this class's DetailFontSize.
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, Detalle.DetailFontSize.ToString());
                html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                html.RenderBeginTag(HtmlTextWriterTag.Td);

                // Ticket 3509169 - Cambiar Apto Paciente por Aportación del Paciente
                string strAPortacionPaciente = "Productos prescritos (descripción, importe y aportación del paciente)";

                if (!PreImpreso)
                {
                    html.WriteEncodedText(strAPortacionPaciente);
                }
                else
                {
                    // On preprinted paper the title is replaced by one &nbsp per character. This
                    // keeps the row the same width and height while the printed form supplies the
                    // text.
                    string spaces = "";
                    foreach (char c in strAPortacionPaciente)
                    {
                        spaces += "&nbsp";
                    }
                    html.Write(spaces);
                    
                }

                html.RenderEndTag();

                html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                html.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, Detalle.DetailFontSize.ToString());
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                // The contingency note appears when either a code or a reason is given. The code
                // takes precedence; a reason alone is shown as OTROS with the reason in brackets,
                // HTML-encoded.
                if (!(string.IsNullOrEmpty(CodigoContingencia) && string.IsNullOrEmpty(MotivoContingencia)))
                {
                    html.Write("<b>CONTINGENCIA</b> MOTIVO: ");
                    if (!string.IsNullOrEmpty(CodigoContingencia))
                    {
                        html.WriteEncodedText(CodigoContingencia);
                    }
                    else
                    {
                        html.WriteEncodedText("OTROS: (" + MotivoContingencia + ")");
                    }
                }
                html.RenderEndTag();

                if (!string.IsNullOrEmpty(ExtraDetailHeader))
                {
                    html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                    html.AddAttribute(HtmlTextWriterAttribute.Align, "right");
                    html.RenderBeginTag(HtmlTextWriterTag.Td);
                    html.Write(ExtraDetailHeader);
                    html.RenderEndTag();//</td>
                }

                html.RenderEndTag();//</tr>

                html.RenderBeginTag(HtmlTextWriterTag.Tr);
                html.AddAttribute(HtmlTextWriterAttribute.Valign, "top");
                // The rows cell spans three columns, covering the title cell, the contingency cell
                // and the optional extra cell above it.
                html.AddAttribute(HtmlTextWriterAttribute.Colspan, "3");
                html.RenderBeginTag(HtmlTextWriterTag.Td);
                html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "1");
                html.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                // HeaderDetailFontSize sets the font of the rows table; each row then sets its own
                // size.
                html.AddStyleAttribute(HtmlTextWriterStyle.FontSize, vHeaderDetailFontSize.ToString());
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                // Without AdjustHeight the rows table keeps its natural height instead of filling
                // the cell.
                if (Detalle.AdjustHeight)
                {
                    html.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                }

                html.RenderBeginTag(HtmlTextWriterTag.Table);

                // AddRowsToDCP writes this page's rows into the table just opened and shrinks the
                // three lists to what remains. On true, the continuation file is written right
                // away while this file is still open and unfinished. This page closes only after
                // every later page has been written.
                if (AddRowsToDCP(ref html, ref Financiadas, ref SinFinan, ref Canceladas))
                {
                    // The file number is raised for every continuation. A first call with 0
                    // passes 1 on, so the continuation gets its own numbered file.
                    if (NumFichero >= 0)
                    {
                        NumFichero++;
                    }
                    // The original path is passed so the next file's name is built from it with
                    // the new number, not from this file's numbered name. Example: dcp, then
                    // dcp1.html, then dcp2.html.
                    GenerateHtml(HtmlPathOrg, Financiadas, SinFinan, Canceladas, CodigoContingencia, MotivoContingencia, ref NumFichero);
                }

                // These end tags close, in order, the rows table, its cell, its row, the detail
                // table and the detail cell. The next one closes the detail row, leaving the outer
                // table open, so the footer table below is written inside it.
                html.RenderEndTag();//</table>
                html.RenderEndTag();//</tr>
                html.RenderEndTag();//</table>

                html.RenderEndTag();//</td>
                html.RenderEndTag();//</tr>

                //FOOTER
                //--------------------------------------------------------------------------
                html.RenderEndTag();//</table>//fin tabla externa
                // Footer: a table of five rows by four empty cells, 600px tall and borderless on
                // preprinted paper, giving a fixed blank area below the detail.
                html.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                if (!PreImpreso) { html.AddAttribute(HtmlTextWriterAttribute.Border, "1"); }
                html.AddStyleAttribute(HtmlTextWriterStyle.MarginTop, "4px");
                html.AddStyleAttribute(HtmlTextWriterStyle.Width, _newPrePrintedPaperFormat ? "681px" : "702px");
                html.AddStyleAttribute(HtmlTextWriterStyle.Height, "600px");
                html.RenderBeginTag(HtmlTextWriterTag.Table);//<table mas externa+foot> abre

                // Each of the 5 × 4 cells holds a non-breaking space so the empty cells keep their
                // height.
                for (int r = 0; r < 5; r++)
                {
                    html.RenderBeginTag(HtmlTextWriterTag.Tr);
                    for (int c = 0; c < 4; c++)
                    {
                        html.RenderBeginTag(HtmlTextWriterTag.Td);
                        html.Write("&nbsp");
                        html.RenderEndTag();
                    }
                    html.RenderEndTag();//</tr>
                }
                html.RenderEndTag();//</table>
                // The CGD text is encoded as Code 39 Extended, 20 pixels high with no text label,
                // and embedded as a GIF through CHtmlUtils. The same text follows between
                // asterisks, the Code 39 start and stop character, with CompactCOM at the right.
                if (BarCode)
                {
                    Barcode bc = null;
                    bc = new Barcode();
                    bc.Height = 20;
                    bc.IncludeLabel = false;
                    bc.Encode(TYPE.CODE39Extended, FormatedCGD);

                    // Ticket 3508461 - ¿Imprimir los precios en las recetas impresas?
                    ExtraFoot = "<table style='width:702px'><tr><td style='width:305px;'>";
                    ExtraFoot += CHtmlUtils.GetInsertedIMGTag(bc.EncodedImage, System.Drawing.Imaging.ImageFormat.Gif, Cabecera.CGD);
                    ExtraFoot += "</td>";
                    ExtraFoot += "<td style='font-size:18;text-align:left'>";
                    ExtraFoot += "*" + FormatedCGD + "*";
                    ExtraFoot += "</td>";
                    ExtraFoot += "<td style='font-size:18; font-weight:bold;text-align:right'>";
                    ExtraFoot += CompactCOM;
                    ExtraFoot += "</td>";
                    ExtraFoot += "</tr></table>";

                }
                // Written raw, so it may carry any markup.
                if (!string.IsNullOrEmpty(ExtraFoot))
                {
                    html.Write(ExtraFoot);
                }

                // Closes the outer table, which by now also contains the footer table and the
                // footer HTML.
                html.RenderEndTag();//</table>// fin tabla externa+foot

                html.RenderEndTag();//</body>
            }
            catch (Exception ex)
            {
                // The exception is held instead of thrown so the writers are closed first.
                excep = ex;
            }
            finally
            {
                // Closing both writers ends this page's file. With recursion, inner pages are
                // closed before outer ones.
                if (html != null) { html.Close(); }
                if (stream != null) { stream.Close(); }

                if (excep != null)
                {
                    // Rethrows after cleanup. The caller sees the failure of this page or of any
                    // continuation page written inside it.
                    throw excep;
                }
            }
        }
        #endregion
    }
}
