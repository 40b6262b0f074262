/*
 * Writes the rows of a DevExpress grid view to a plain-text file, grouped by the view's first
 * sorted column (or its first column if none is sorted), and queues that file on the session's
 * generic printer. The constructor fixes the base file path in
 * GlobalProperties.PATH_DEFAULT_PRINTER_FILE, and each print derives its file name from that path.
 * PrintGridBy writes a title block. Then, for each group, it writes a group line, a
 * caption-and-dash header from HeaderTable (which also fills the per-column width list listWith),
 * and padded row lines built with GetChars. PrintTXTDocument hands the file to the print queue
 * with the font and margins. The completion handler reports and logs the result, then deletes the
 * file. The sortBy, listWith and MAXCHARWITH fields are instance state that PrintGridBy resets at
 * the start of each print.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using eRGenForms;
using eRGenFunctions;
using Minetra.eRGenCommons;
using qualeRex.Classes;
using qualeRex.Properties;
using System.Reflection;

namespace qualeRex.Model
{
    /// <summary>
    /// Clase de impresión para informes
    /// </summary>
    public class PrintReport
    {
        #region Constantes
        /// <summary>
        /// The folder sits under CommonApplicationData. It ends in a backslash so that appending
        /// FILEPRINTINGFILE gives a file path inside it.
        /// </summary>
        private const string FILEPRINTINGDIR = @"Farmatic\CopagoVasco\";
        private const string FILEPRINTINGFILE = "eRPrinter.txt";

        /// <summary>
        /// The same value is applied to all four page margins of every print job.
        /// </summary>
        private const int MARGEN = 10;

        #endregion

        #region Variables Globales
        /// <summary>
        /// The column whose value decides the groups. PrintGridBy sets it, and the grouping loop,
        /// the group lines and the header filter all read it.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn sortBy;

        /// <summary>
        /// Stays null until setFont or the setter assigns it. PrintTXTDocument then falls back to
        /// Lucida Console 11, plain.
        /// </summary>
        private PrintUtilsNet.Fuente _font;
        public PrintUtilsNet.Fuente Font
        {
            get { return _font; }
            set { _font = value; }
        }

        /// <summary>
        /// Each call builds a new font object. Its values are copied into the print job only when
        /// PrintTXTDocument runs, so it must be called before printing to take effect.
        /// </summary>
        public void setFont(Boolean Default, Boolean Cursiva, Boolean Negrita, String Nombre, int Tamanyo)
        {
            _font = new PrintUtilsNet.Fuente();
            _font.Default = Default;
            _font.Cursiva = Cursiva;
            _font.Negrita = Negrita;
            _font.Nombre = Nombre;
            _font.Tamaño = Tamanyo;
        }

        private SessionContext _context;
        public SessionContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// The character budget for one row line. It is reset to 80 per print and reduced by 5 for
        /// each grouped date column, and HeaderTable shares it out among the columns in proportion
        /// to their grid widths.
        /// </summary>
        private int MAXCHARWITH = 80;

        /// <summary>
        /// One queue object serves every print of this report. A completion handler is attached per
        /// job and detached by the handler itself.
        /// </summary>
        private PrintUtilsNet.Printing _PrintUtils = new PrintUtilsNet.Printing();
        /// <summary>
        /// Holds one character width per visible column, in the order of VisibleColumns.
        /// HeaderTable fills it, and GetChars and the row truncation read it by column index.
        /// PrintGridBy clears it at the start of each print.
        /// </summary>
        private List<int> listWith = new List<int>();

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor del informe impreso.
        /// </summary>
        /// <param name="context"></param>
        public PrintReport(SessionContext context)
        {
            // Context is stored first because the folder check logs its errors through it.
            Context = context;
            CheckPrinterFolder();
        }

        /// <summary>
        /// Makes sure the shared printer file path points under CommonApplicationData and that the
        /// print folder exists. Any exception is logged rather than thrown, so construction always
        /// completes.
        /// </summary>
        private void CheckPrinterFolder()
        {
            try
            {
                // A stored path is kept as long as it contains the CommonApplicationData path
                // anywhere. Otherwise it is replaced with eRPrinter.txt in the print folder.
                if (GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Contains(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData)) == false)
                {
                    GlobalProperties.PATH_DEFAULT_PRINTER_FILE = Path.Combine(Environment.GetFolderPath(
                        Environment.SpecialFolder.CommonApplicationData), FILEPRINTINGDIR + FILEPRINTINGFILE);
                }
                if (Directory.Exists(Path.Combine(Environment.GetFolderPath(
                    Environment.SpecialFolder.CommonApplicationData), FILEPRINTINGDIR)) == false)
                {
                    Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(
                        Environment.SpecialFolder.CommonApplicationData), FILEPRINTINGDIR));
                }
            }
            catch (Exception ex)
            {
                string[] datosRegistro = new string[1] {"Directorio de impresión:" +
                             GlobalProperties.PATH_DEFAULT_PRINTER_FILE};

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado,
                    String.Empty,
                    "Printer",
                    "Ha ocurrido un error al tratar de establecer el directorio para imprimir.",
                    datosRegistro, ex);
            }

        }
        #endregion

        #region Métodos Privados
        /// <summary>
        /// Returns the padding that fills text out to the width stored for the column. With width
        /// 10, "Total" gives five copies of c, and empty text gives ten, which is how the dash rule
        /// is drawn. The result is empty when the column has no width entry or the text is already
        /// wider than the width.
        /// </summary>
        private string GetChars(string text, int position, char c)
        {
            string returnString = string.Empty;
            int i = 0;
            if (listWith.Count <= position || ((!string.IsNullOrEmpty(text) && listWith[position] < text.Length)))
                return string.Empty;

            // When the text exactly fills the width, count is 0 and the loop adds nothing.
            int count = string.IsNullOrEmpty(text) ? listWith[position] : listWith[position] - text.Length;

            for (; i < count; i++)
            {
                returnString += c;
            }
            return returnString;
        }


        #endregion

        #region PrintReport
        /// <summary>
        /// Prints with no partner columns and no footer.
        /// </summary>
        public void PrintGridBy(GridView gridView, int hashCode)
        {
            PrintGridBy(gridView, hashCode, null);
        }
        /// <summary>
        /// Prints with partner columns but no footer.
        /// </summary>
        public void PrintGridBy(GridView gridView, int hashCode, List<string[]> listGroupedColumns)
        {
            PrintGridBy(gridView, hashCode, listGroupedColumns, null);
        }
        /// <summary>
        /// Each entry in listGroupedColumns is a pair of field names. When sortBy matches either
        /// name, the other column is added to the group line and left out of the row columns.
        /// finalFooter is written as-is after the last group. Any exception is shown as one error
        /// message and nothing is queued.
        /// </summary>
        public void PrintGridBy(GridView gridView, int hashCode, List<string[]> listGroupedColumns , string finalFooter)
        {
            try
            {
                string linea = string.Empty;

                // The base path is cut at its first '.', and "_" plus hashCode plus ".txt" is
                // added, so ...\eRPrinter.txt with hashCode 42 becomes ...\eRPrinter_42.txt. Text
                // is appended to it, so the file relies on the completion handler deleting it
                // after each print.
                string path = GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Substring(0, GlobalProperties.PATH_DEFAULT_PRINTER_FILE.IndexOf('.')) + "_" + hashCode.ToString() + ".txt";

                // Lista de columnas que se deben listar en la cabecera de la tabla
                List<GridColumn> columnsHeader = null;

                // If the printer check fails, the method returns silently and no file is written.
                if (!CPrinterUtils.SystemCanPrint(Context.ImpresoraGenerica, true))
                {
                    return;
                }

                if (listGroupedColumns == null)
                {
                    listGroupedColumns = new List<string[]>();
                }
                
                    // Groups follow the first sort column. An unsorted view falls back to the
                    // column at index 0.
                    if (gridView.SortedColumns.Count > 0)
                    {
                        sortBy = gridView.SortedColumns[0];
                    }
                    else
                    {
                        sortBy = gridView.Columns[0];
                    }

                // Columns in this list carry the group's own values. They are not repeated in row
                // lines, except date columns, which then show only the time.
                columnsHeader = new List<GridColumn>();
                columnsHeader.Add(sortBy);
                listWith.Clear();
                // Reset here because HeaderTable lowers the budget by 5 for each grouped date
                // column.
                MAXCHARWITH = 80;

                    // Example: with the pair {"Fecha","Paciente"} and the view sorted by Fecha,
                    // the Paciente column from gridView.Columns is added to columnsHeader. Sorting
                    // by Paciente would add Fecha instead.
                    foreach (var item in listGroupedColumns)
                    {
                        if (sortBy.FieldName == item[0] || sortBy.FieldName == item[1])
                        {
                            if (sortBy.FieldName != item[0])
                            {
                                foreach (GridColumn g in gridView.Columns)
                                {
                                    if (g.FieldName == item[0])
                                    {
                                        columnsHeader.Add(g);
                                        break;
                                    }

                                }
                            }
                            else
                            {
                                foreach (GridColumn g in gridView.Columns)
                                {
                                    if (g.FieldName == item[1])
                                    {
                                        columnsHeader.Add(g);
                                        break;
                                    }

                                }
                            }
                        }

                    }



                // A timestamp line in day/month/year [hour:minute] form.
                string title = "Fecha: " + DateTime.Now.ToString("dd/MM/yyyy [HH:mm]");


                // Title block: title, blank, date, blank, grouping caption, blank. Every line goes
                // through NewLine and so ends with a trailing space.
                File.AppendAllText(path, NewLine(_title));
                File.AppendAllText(path, NewLine());
                File.AppendAllText(path, NewLine(title));
                File.AppendAllText(path, NewLine());
                File.AppendAllText(path, NewLine("Agrupado por: " + sortBy.Caption));
                
                File.AppendAllText(path, NewLine());

                    
                    //Iteramos los datos para crear grupos de datos por el campo por el que se está agrupado el gridview
                    //En esta variable almacenaremos los diferentes "grupos" de datos
                    List<object[]> list = new List<object[]>();

                    //Generamos los objetos
                    int visibleRowHandle = 0;
                    // Rows are walked by visible index, and each index is mapped to its row
                    // handle, so rows enter their groups in the order the view shows them.
                    bool found = false;
                    for (int Index = 0; Index < gridView.RowCount; Index++)
                    {
                        found = false;

                        visibleRowHandle = gridView.GetVisibleRowHandle(Index);
                        object row = gridView.GetRow(visibleRowHandle);

                        // A linear search over the existing groups. Each group is matched against
                        // its first row only.
                        foreach (object[] obj in list)
                        {
                            // Groups are matched by reading the sort column's property through
                            // reflection on the row object. A row type without that property
                            // throws, and the outer catch then drops the whole print with an
                            // error message.
                            object valorGrupo = obj[0].GetType().GetProperty(gridView.Columns[sortBy.AbsoluteIndex].FieldName).GetValue(obj[0], null);
                            // Dates match when they fall on the same calendar day, whatever the
                            // time. Other values match by string form, so the number 5 and the
                            // text "5" share a group, and a null joins the group of an empty
                            // string, since Convert.ToString gives empty text for null.
                            object valorFila = row.GetType().GetProperty(gridView.Columns[sortBy.AbsoluteIndex].FieldName).GetValue(row, null);

                            // Fechas del mismo día o datos que después de hacerles un ToString son iguales
                            if ((valorGrupo is DateTime && valorFila is DateTime && ((DateTime)valorGrupo).ToLongDateString() == ((DateTime)valorFila).ToLongDateString())
                                || Convert.ToString(valorGrupo) == Convert.ToString(valorFila)) 
                            {
                                //Añadimos la fila al grupo
                                List<object> objX = new List<object>(obj);
                                // Arrays cannot grow, so the group is copied, extended and
                                // re-added at the end of the list. With rows A, B, A2 (where A2
                                // matches A), the list ends as [B], [A, A2], so B's group prints
                                // first.
                                objX.Add(row);
                                list.Remove(obj);
                                list.Add(objX.ToArray());
                                found = true;
                                break;
                            }
                        }

                        // A row that matched no group starts a new one-row group.
                        if (!found)
                        {
                            object[] objX = new object[] { row };
                            list.Add(objX);
                        }
                    }



                    // Creamos lista que contendrá los datos de todos los grupos en cada línea
                    foreach (object[] objects in list)
                    {
                        // Inicializamos la línea de datos
                        linea = string.Empty;

                        // The group's caption value comes from its first row.
                        object valor = objects[0].GetType().GetProperty(gridView.Columns[sortBy.AbsoluteIndex].FieldName).GetValue(objects[0], null);
                        string nombreGrupo;
                        
                        // A null value in a DateTime? column is printed as empty text.
                        if (valor != null && (sortBy.ColumnType == typeof(System.DateTime) || sortBy.ColumnType == typeof(DateTime?)))
                        {
                            // Date groups print as a zero-padded day/month followed by a
                            // four-digit year. Day 3 of month 7 gives "03/07/" and then the year.
                            nombreGrupo = ((DateTime)valor).Day.ToString("00") + "/" +
                                          ((DateTime)valor).Month.ToString("00") + "/" +
                                          ((DateTime)valor).Year.ToString("0000");
                        }
                        else
                        {
                            nombreGrupo = Convert.ToString(valor);
                        }




                        // The group line is the sort caption and value, then a tab and "caption:
                        // value" for each partner column from listGroupedColumns, read from the
                        // group's first row.
                        linea += sortBy.Caption + ": " + nombreGrupo;
                        foreach (var item in listGroupedColumns)
                        {
                            if (item[0] == sortBy.FieldName)
                            {
                                linea += "\t" + gridView.Columns.ColumnByFieldName(item[1]).Caption + ": " + objects[0].GetType().GetProperty(item[1]).GetValue(objects[0], null).ToString();
                            }
                            if (item[1] == sortBy.FieldName)
                            {
                                linea += "\t" + gridView.Columns.ColumnByFieldName(item[0]).Caption + ": " + objects[0].GetType().GetProperty(item[0]).GetValue(objects[0], null).ToString();
                            }
                        }
                        File.AppendAllText(path, NewLine(linea));
                        File.AppendAllText(path, NewLine());
                        
                        // The header is written again before each group's rows. Every call appends
                        // another full set of widths, but rows index listWith by visible column
                        // position, so the widths from the first call are the ones used.
                        HeaderTable(gridView, hashCode, columnsHeader);

                        // A partir de ahora los datos se almacenan de manera estructurada en el fichero

                        // Itera en filas
                        foreach (var item in objects)
                        {
                            // Inicializamos la línea de datos
                            linea = string.Empty;

                            // Itera en columnas
                            for (int j = 0; j < gridView.VisibleColumns.Count; j++)
                            {
                                // The same column filter that HeaderTable uses, so each value
                                // lands under its own header.
                                if (columnsHeader == null || columnsHeader.Contains(gridView.VisibleColumns[j])==false
                                  || (columnsHeader.Contains(gridView.VisibleColumns[j]) && gridView.VisibleColumns[j].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[j].ColumnType == typeof(DateTime?)))
                                {
                                    //reiniciamos value
                                    object value = null;

                                    //Obtenemos el valor
                                    try
                                    {
                                        // The value is read by field name through reflection. A
                                        // missing property is swallowed, leaving value null.
                                        value = item.GetType().GetProperty(gridView.VisibleColumns[j].FieldName).GetValue(item, null);
                                    }
                                    catch
                                    {
                                        //Si es tipo object devuelve excepcion, tranquilo no pasa nada, value será nulo así que ponemos un string.empty
                                    }
                                    // Columna de tipo fecha que contiene fecha y hora, se extrae por separado
                                    if (value is DateTime || value is DateTime?)
                                    {
                                        DateTime termometriaDateTime;
                                        if (value == null)
                                            continue;

                                        termometriaDateTime = (DateTime)value;

                                        // A date outside the grouping columns prints as
                                        // day/month/year hours:minutes. A date in the grouped
                                        // column prints only hours:minutes, because the day is
                                        // already in the group line: 9:05 gives "09:05".
                                        if (columnsHeader.Contains(gridView.VisibleColumns[j]) == false)
                                        {
                                            // Formateamos la fecha
                                            nombreGrupo = termometriaDateTime.Day.ToString("00") + "/" +
                                                                       termometriaDateTime.Month.ToString("00") + "/" +
                                                                       termometriaDateTime.Year.ToString("0000") + " " +
                                                                       termometriaDateTime.Hour.ToString("00") + ":" +
                                                                       termometriaDateTime.Minute.ToString("00"); 
                                        }
                                        //Si es una Fecha y es agrupar por fecha, se indica solo la hora
                                        else
                                        {
                                            var hora = termometriaDateTime.Hour;
                                            nombreGrupo = hora.ToString("00") + ":" +
                                                                       termometriaDateTime.Minute.ToString("00");
                                        }

                                    }
                                    else
                                    {
                                        // Null and images print as empty text, so picture columns
                                        // show blanks.
                                        if (value == null || value.GetType() == typeof(Bitmap))
                                        {
                                            value = string.Empty;
                                        }

                                        // Si el tipo de datos es booleano
                                        if (value.GetType() == typeof(Boolean))
                                        {
                                            // Booleans print as "Sí" or "No", which fits the
                                            // 5-character width HeaderTable gives them.
                                            nombreGrupo = (bool)(value) == true ? "Sí" : "No";
                                        }
                                            // Si no lo es
                                        else
                                        {
                                            nombreGrupo = value.ToString();
                                        }
                                    }

                                    // Text is cut to the column width: width 8 turns "Paracetamol"
                                    // into "Paraceta". String columns without a euro sign are then
                                    // left-aligned with padding after them, and all other values
                                    // are right-aligned. With width 10, "12,50 €" gets three
                                    // spaces in front. A single space follows each column.
                                    nombreGrupo = string.IsNullOrEmpty(nombreGrupo) || nombreGrupo.Length <= listWith[j]
                                                      ? nombreGrupo
                                                      : nombreGrupo.Substring(0, listWith[j]);

                                    //Alineamos a la derecha si el dato no es texto
                                    linea +=
                                        (gridView.VisibleColumns[j].ColumnType == typeof(string)) 
                                        &&
                                        !nombreGrupo.Contains("€")
                                            ? nombreGrupo + GetChars(nombreGrupo, j, ' ') + " "
                                            : GetChars(nombreGrupo, j, ' ') + nombreGrupo + " ";
                                }
                            }

                            File.AppendAllText(path, NewLine(linea));
                        }
                        // Two blank lines separate one group from the next.
                        File.AppendAllText(path, NewLine());
                        File.AppendAllText(path, NewLine());
                    }

                    // The footer is written raw, with no line ending or trailing space added.
                    if (finalFooter != null)
                    {
                        File.AppendAllText(path, finalFooter);
                    }


                // The file is only queued here. It is deleted in the completion handler once the
                // job finishes.
                PrintTXTDocument(path, Context.ImpresoraGenerica);
            }
            catch (Exception ex)
            {
                CMessageFunctions.ShowExtErrorMessage(
                    "Error inesperado al tratar de imprimir el informe.",
                    "Ha ocurrido un error inesperado al generar el informe:\n" + ex.Message,
                    "Error en impresión");
            }
        }

        /// <summary>
        /// Calcula los anchos y espaciados y crea la cabecera
        /// </summary>
        private string HeaderTable(GridView gridView, int hashCode, List<GridColumn> columnsHeader)
        {
            string linea = string.Empty;
            // The sum of the grid pixel widths of the printed columns. Object-typed columns add
            // nothing, and grouped date columns add a third of their width. This sum is the
            // denominator for sharing out MAXCHARWITH.
            int totalWidth = 0;
            // Built the same way as in PrintGridBy, so with the same hashCode it appends to the
            // same file.
            string path = GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Substring(0, GlobalProperties.PATH_DEFAULT_PRINTER_FILE.IndexOf('.')) + "_" + hashCode.ToString() + ".txt";

            foreach (GridColumn item in gridView.VisibleColumns)
            {
                if (columnsHeader == null || columnsHeader.Contains(item) == false 
                  || (columnsHeader.Contains(item) && item.ColumnType == typeof(System.DateTime) || item.ColumnType == typeof(DateTime?)))
                {
                    //Si es columnHeader y es fecha tenemos que reducir el espacio de esta
                    if (columnsHeader.Contains(item))
                    {
                        if (item.ColumnType == typeof(System.DateTime) || item.ColumnType == typeof(DateTime?))
                        {
                            // Each grouped date column takes 5 characters from the line budget,
                            // and only a third of its grid width counts toward totalWidth. The
                            // field is reset at the start of each print, and every header call
                            // lowers it again.
                            MAXCHARWITH -= 5;
                            totalWidth += item.Width / 3;
                            continue;
                        }
                    }
                    if (item.ColumnType != typeof(object))
                    {
                        totalWidth += item.Width;
                    }
                }
            }

            // Appends exactly one width per visible column, so listWith positions match
            // VisibleColumns indexes. A grouped date column gets 5 characters for "HH:mm", and
            // booleans get 5.
            for (int i = 0; i < gridView.VisibleColumns.Count; i++)
            {
                if (columnsHeader == null || columnsHeader.Contains(gridView.VisibleColumns[i]) == false 
                  || (columnsHeader.Contains(gridView.VisibleColumns[i]) && gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?)))
                {
                    if (columnsHeader.Contains(gridView.VisibleColumns[i]))
                    {
                        if (gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?))
                        {
                            listWith.Add(5);
                            continue;
                        }
                        
                    }
                    if (gridView.VisibleColumns[i].ColumnType != typeof(object))
                    {
                        if (gridView.VisibleColumns[i].ColumnType == typeof(Boolean))
                        {
                            listWith.Add(5);
                        }
                        else
                        {
                            
                                // The proportional share, minus one for the separator space, but
                                // never less than the caption length. With MAXCHARWITH 80 and
                                // totalWidth 400, a 100-pixel column gets 80*100/400-1 = 19. A
                                // 20-pixel column gets 3, or 8 if its caption is "Unidades".
                                // Integer division drops fractions.
                                listWith.Add(Math.Max((((MAXCHARWITH * gridView.VisibleColumns[i].Width) / totalWidth) - 1), gridView.VisibleColumns[i].Caption.Length));
                        }
                    }
                    else
                    {
                        // Object-typed columns get width 0. The zero entry still keeps later
                        // columns at their own index.
                        listWith.Add(0);
                    }
                }
                else
                {
                    // Filtered-out columns also take a zero entry, so index j in the row loop
                    // still finds its own column's width.
                    listWith.Add(0);
                }

            }

            // The caption line. A grouped date column is titled "Hora" because its cells hold only
            // the time.
            for (int i = 0; i < gridView.VisibleColumns.Count; i++)
            {
                if (columnsHeader == null || columnsHeader.Contains(gridView.VisibleColumns[i]) == false
                  || (columnsHeader.Contains(gridView.VisibleColumns[i]) && gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?)))
                {
                    if (columnsHeader.Contains(gridView.VisibleColumns[i]))
                    {
                        if (gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?))
                        {
                            linea += "Hora" + GetChars("Hora", i, ' ') + " ";
                            continue;
                        }

                    }
                    if (gridView.VisibleColumns[i].ColumnType != typeof(object))
                    {
                        linea += gridView.VisibleColumns[i].Caption + GetChars(gridView.VisibleColumns[i].Caption, i, ' ') + " ";
                    }

                }
            }

            File.AppendAllText(path, NewLine(linea));
            linea = string.Empty;


            // The rule under the captions: each printed column gets dashes to its full width, plus
            // one space.
            for (int i = 0; i < gridView.VisibleColumns.Count; i++)
            {
                if (columnsHeader == null || columnsHeader.Contains(gridView.VisibleColumns[i]) == false 
                  || (columnsHeader.Contains(gridView.VisibleColumns[i]) && gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?)))
                {
                    if (columnsHeader.Contains(gridView.VisibleColumns[i]))
                    {
                        if (gridView.VisibleColumns[i].ColumnType == typeof(System.DateTime) || gridView.VisibleColumns[i].ColumnType == typeof(DateTime?))
                        {
                            linea += GetChars(string.Empty, i, '-') + " ";
                            continue;
                        }

                    }
                    if (gridView.VisibleColumns[i].ColumnType != typeof(object))
                    {
                        linea += GetChars(string.Empty, i, '-') + " ";
                    }

                }
            }

            File.AppendAllText(path, NewLine(linea));
            File.AppendAllText(path, NewLine());

            // Returns the dash line. PrintGridBy does not use the returned value.
            return linea;
        }

        /// <summary>
        /// Imprime un archivo de texto
        /// </summary>
        /// <param name="p_TXTFilePath">Ruta completa del documento TXT a imprimir</param>
        /// <param name="p_Printer">Impresora sobre la que realizar la impresión</param>
        private void PrintTXTDocument(string p_TXTFilePath, string p_Printer)
        {
            // Declared outside try so that finally can clear it.
            PrintUtilsNet.OpImpresion jobTXT = null;

            try
            {
                // The job is built from the text file path and the printer name.
                jobTXT = new PrintUtilsNet.OpImpresion(p_TXTFilePath, p_Printer);
                // Indicamos que no gestione el cambio de impresora por defecto 
                // ya que tenemos que quitar la de generic sea la que sea
                // Dejamos impresora Generic / Text only en los TXT
                jobTXT.ManageDefaultPrinter = false;
                // Propiedades de diseño para el listado
                jobTXT.PropiedadesDiseño.MostrarEncabezado = false;
                jobTXT.PropiedadesDiseño.MostrarPieDePagina = false;

                // Applies a default font if neither setFont nor the Font setter has been used.
                if (_font == null)
                {
                    setFont(false, false, false, "Lucida Console", 11);
                }

                // The stored font is copied field by field into the job's own font settings.
                jobTXT.PropiedadesDiseño.Fuente.Default = _font.Default;
                jobTXT.PropiedadesDiseño.Fuente.Cursiva = _font.Cursiva;
                jobTXT.PropiedadesDiseño.Fuente.Negrita = _font.Negrita;
                jobTXT.PropiedadesDiseño.Fuente.Nombre = _font.Nombre;
                jobTXT.PropiedadesDiseño.Fuente.Tamaño = _font.Tamaño;

                // Equal margins on all four sides, in the units the print component uses.
                jobTXT.PropiedadesDiseño.Margenes.Derecha = MARGEN;
                jobTXT.PropiedadesDiseño.Margenes.Izquierda = MARGEN;
                jobTXT.PropiedadesDiseño.Margenes.Superior = MARGEN;
                jobTXT.PropiedadesDiseño.Margenes.Inferior = MARGEN;

                // Enganchamos el evento de finalización de impresión de trabajo
                _PrintUtils.JobCompleted += new PrintUtilsNet.JobCompletedEventHandler(_PrintUtils_JobCompleted);

                // Añadimos a cola de impresión
                _PrintUtils.AddToPool(jobTXT);
            }
            catch (Exception ex)
            {
                // Error inesperado al tratar de imprimir el documento
                CMessageFunctions.ShowExtErrorMessage(
                    "Error inesperado al tratar de imprimir el documento.",
                    "Ha ocurrido un error inesperado al tratar de crear la operación de impresión del documento '" + p_TXTFilePath + "' en la impresora '" + p_Printer + "':\n" + ex.Message,
                    "Error en impresión");
            }
            finally
            {
                // Only the local reference is cleared. The job itself is not disposed here.
                jobTXT = null;
            }
        }

        /// <summary>
        /// Adds a trailing space and a line break, so every written line ends with a space.
        /// </summary>
        private static string NewLine(string cadena)
        {
            return cadena + " " + Environment.NewLine;
        }

        /// <summary>
        /// A blank line is written as a single space plus a line break.
        /// </summary>
        private static string NewLine()
        {
            return " " + Environment.NewLine;
        }
        #endregion

        #region Eventos
        /// <summary>
        /// Runs when a queued job finishes. It detaches itself first, because PrintTXTDocument
        /// attaches a new handler for every job. It then shows a message for any non-success
        /// result, logs the outcome with file and printer, and deletes the text file. Any exception
        /// in here is swallowed.
        /// </summary>
        private void _PrintUtils_JobCompleted(PrintUtilsNet.JobCompletedEventArgs e)
        {
            try
            {
                // IMPORTANTE:
                // Desenganchamos evento, pues si no el programa no informará la próxima vez que trate de 
                // imprimir algún informe

                _PrintUtils.JobCompleted-= new PrintUtilsNet.JobCompletedEventHandler(_PrintUtils_JobCompleted);

                // Each known failure code gets its own message. Success shows nothing.
                switch (e.Result)
                {
                    case PrintUtilsNet.PrintErrors.NotFoundPrintFile:	// Archivo a cargar no encontrado
                        CMessageFunctions.ShowExtErrorMessage(
                            "Error al tratar de lanzar impresión del documento",
                            "No se pudo imprimir el documento especificado, no se encontró el archivo '" + e.Job.FileName + "'.",
                            "Error en impresión");
                        break;

                    case PrintUtilsNet.PrintErrors.NotAssociatedProgram:	// No hay programa asociado
                        CMessageFunctions.ShowExtErrorMessage(
                            "Error al tratar de lanzar impresión del documento",
                            "No se pudo imprimir el documento '" + e.Job.FileName + "'." +
                            "\nNo se encontró ningún programa asociado que pueda imprimir el archivo.",
                            "Error en impresión");
                        break;

                    case PrintUtilsNet.PrintErrors.ShellExecuteError:		// Error de ShellExecute
                        CMessageFunctions.ShowExtErrorMessage(
                            "Error al tratar de lanzar impresión del documento",
                            "No se pudo imprimir el documento '" + e.Job.FileName + "'." +
                            "\nOcurrió un error interno en el componente de impresión.",
                            "Error en impresión");
                        break;

                    case PrintUtilsNet.PrintErrors.Success:
                        // No hay error
                        break;

                    default:
                        // Unknown codes are shown with the result value itself, so new codes still
                        // reach the user.
                        CMessageFunctions.ShowExtErrorMessage(
                            "Error al tratar de lanzar impresión del documento",
                            "No se pudo imprimir el documento '" + e.Job.FileName + "'." +
                            "\nSe recibió un código de error desconocido del componente de impresión. Código: '" +
                            e.Result +  "'",
                            "Error en impresión");
                        break;
                }

                // Anotamos en el fichero de eventos el resultado de la impresión
                string[] datosRegistro = new string[3] {"Archivo:" +
                            e.Job.FileName,
                        "Impresora:" +
                            e.Job.PrinterName,
                        "Resultado:"  +
                            e.Result.ToString()};
                // Success is logged as information. Every other result is logged as an unexpected
                // error.
                if (e.Result == PrintUtilsNet.PrintErrors.Success)
                {
                    CUtilReceta.EventRegister(Context, RegisterType.Informacion,
                        String.Empty,
                        "_PrintUtils_JobCompleted",
                        "Impresión del documento realizada satisfactoriamente.",
                        datosRegistro, null);
                }
                else
                {
                    CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado,
                        String.Empty,
                        "_PrintUtils_JobCompleted",
                        "Error en la impresión del documento.",
                        datosRegistro, null);
                }

                // Cuando haya impreso el documento, eliminamos el documento TXT enviado
                if (File.Exists(e.Job.FileName))
                {
                    // The text file is deleted whatever the result, so a failed job's output is
                    // not kept.
                    File.Delete(e.Job.FileName);
                }
            }
            catch
            {}
        }
        #endregion
    }
}
