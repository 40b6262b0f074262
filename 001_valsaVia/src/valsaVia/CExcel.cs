/*
 * Loads a spreadsheet into a caller-supplied DataTable by one of two routes. Older .xls files go
 * through the Jet OLE DB provider with a SELECT over one sheet, helped by GetNombreHojas and
 * GetNombreColumnas, each of which opens its own connection and returns an empty list on any
 * error. For .xlsx files the package is unzipped into a temporary folder, sharedStrings.xml is
 * read first because string cells store only an index into it, and then one sheetN.xml is streamed
 * into rows, with NumeroSumLetras turning cell references into column numbers. The load methods
 * have no catch, so failures reach the caller as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Xml;
using System.Collections;
using Minetra.eRGenCommons;
using eRGenFunctions;

namespace valsaVia
{
    public class CExcel
    {
        #region Métodos públicos

        #region Excel 2003 y anteriores
        /// <summary>
        /// Loads the first sheet in schema order and takes column names from the first row.
        /// </summary>
        public static bool CargarExcel2003(string NomFichero, DataTable dTExcel)
        {
            return CargarExcel2003(NomFichero, dTExcel, string.Empty);
        }

        /// <summary>
        /// Same as the full overload with the header row on (HDR=YES).
        /// </summary>
        public static bool CargarExcel2003(string NomFichero, DataTable dTExcel, string NombreHoja)
        {
            return CargarExcel2003(NomFichero, dTExcel, NombreHoja, true);
        }

        /// <summary>
        /// Returns true only when Fill completes; a bad file, a missing provider or an empty sheet
        /// list throws out of the method rather than returning false.
        /// </summary>
        public static bool CargarExcel2003(string NomFichero, DataTable dTExcel, string NombreHoja, bool CargarNomColumnas)
        {
            bool CargarOk = false;

            // NomFichero is placed into the connection string as given. HDR decides whether row 1
            // supplies column names, and IMEX=1 makes the provider read mixed-type columns as
            // text.
            string strSql = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                            "Data Source=" + NomFichero;
            if (CargarNomColumnas)
                strSql += ";Extended Properties=\"Excel 8.0;HDR=YES;IMEX=1\"";
            else
                strSql += ";Extended Properties=\"Excel 8.0;HDR=NO;IMEX=1\"";

            OleDbConnection myConnection = null;
            OleDbCommand myCommand = null;
            OleDbDataAdapter myData = null;

            try
            {
                // Rows and columns are both cleared so no schema from an earlier load survives;
                // once this runs, the table no longer holds its previous data even if a later step
                // throws.
                dTExcel.Clear();
                dTExcel.Columns.Clear();
                using (myConnection = new OleDbConnection(strSql))
                {
                    myConnection.Open();
                    // A caller-supplied name must be the provider's table name, in the form
                    // GetNombreHojas returns. The helpers below open further connections to the
                    // same file while this one stays open, and both return empty lists on error,
                    // so their [0] lookups then throw.
                    string NombreFisicoHoja = NombreHoja;
                    // With no sheet name, the first worksheet in the schema list is used. If the list
                    // is empty, [0] throws.
                    if (string.IsNullOrEmpty(NombreHoja))
                        NombreFisicoHoja = GetNombreHojas(NomFichero, true)[0];
                    // The WHERE clause below drops rows whose first column is empty, so blank rows
                    // are not loaded.
                    // With HDR=NO the provider names the columns F1, F2 and so on.
                    string NombreColumna = CargarNomColumnas ? GetNombreColumnas(NomFichero, NombreFisicoHoja)[0] : "F1";
                    using (myCommand = new OleDbCommand("SELECT * FROM [" + NombreFisicoHoja + "] as TablaXLS WHERE [" + NombreColumna + "] IS NOT NULL", myConnection))
                    {
                        using (myData = new OleDbDataAdapter())
                        {
                            myData.SelectCommand = myCommand;
                            // Fill creates one DataColumn per sheet column and one DataRow per row
                            // that passes the WHERE filter.
                            myData.Fill(dTExcel);
                            myConnection.Close();

                            CargarOk = true;

                        }
                    }
                }
            }
            finally
            {
                // Only the references are cleared here; the using blocks have already disposed the
                // objects.
                myConnection = null;
                myCommand = null;
                myData = null;
            }
            return CargarOk;
        }

        /// <summary> 
        /// Devolver los nombres de las hojas del fichero excel pasado como parametro
        /// </summary> 
        public static List<string> GetNombreHojas(string NombreFichero, bool SoloNombresFisicos)
        {
            string strSql = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + NombreFichero + ";Extended Properties=\"Excel 8.0;HDR=YES;\"";
            OleDbConnection myConnection = null;
            DataTable NombreTablas = null;
            List<string> ListaNombres = new List<string>();

            try
            {
                using (myConnection = new OleDbConnection(strSql))
                {
                    myConnection.Open();
                    // The fourth restriction is TABLE_TYPE, so the schema query returns only
                    // entries of type TABLE. Rows come in the order the provider lists them, which
                    // need not be the tab order, and that order decides which sheet the loader
                    // treats as first.
                    NombreTablas = myConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                    if (SoloNombresFisicos)
                    {
                        foreach (DataRow SchemaRow in NombreTablas.Rows)
                        {
                            // A name ending in $ addresses a whole worksheet; names containing
                            // spaces come back quoted, as 'Hoja 1$', hence the second test.
                            // Entries without the $ suffix are dropped.
                            if ((SchemaRow["TABLE_NAME"].ToString().EndsWith("$")) || (SchemaRow["TABLE_NAME"].ToString().EndsWith("$'")))
                                ListaNombres.Add(SchemaRow["TABLE_NAME"].ToString());
                        }
                    }
                    else
                    {
                        foreach (DataRow SchemaRow in NombreTablas.Rows)
                        {
                            ListaNombres.Add(SchemaRow["TABLE_NAME"].ToString());
                        }
                    }
                    myConnection.Close();
                    NombreTablas.Dispose();
                }
            }
            catch
            {
                // Any failure, such as a missing file or provider, yields an empty list instead of
                // an exception, so callers must check Count before indexing.
                ListaNombres.Clear();
            }
            finally
            {
                NombreTablas = null;
                myConnection = null;
            }
            return ListaNombres;
        }

        /// <summary> 
        /// Devolver los nombres de las columnas de la hoja del fichero excel pasado como parametro
        /// </summary> 
        public static List<string> GetNombreColumnas(string NombreFichero, string NombreTabla)
        {
            string strSql = "Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + NombreFichero + ";Extended Properties=\"Excel 8.0;HDR=YES;\"";
            OleDbConnection myConnection = null;
            DataTable NombreColumnas = null;

            List<string> ListaNombres = new List<string>();

            try
            {
                using (myConnection = new OleDbConnection(strSql))
                {
                    myConnection.Open();
                    // Restrictions for the Columns collection are catalog, schema, table and
                    // column, so only the columns of NombreTabla are returned.
                    string[] lista = new string[] { null, null, NombreTabla, null };
                    NombreColumnas = myConnection.GetSchema("Columns", lista);
                    // An empty filter keeps every row, and sorting by ORDINAL_POSITION returns the
                    // names in sheet order; with HDR=YES they are the header-row texts.
                    foreach (DataRow SchemaRow in NombreColumnas.Select(string.Empty, "ORDINAL_POSITION"))
                    {
                        ListaNombres.Add(SchemaRow["COLUMN_NAME"].ToString());
                    }
                    myConnection.Close();
                    NombreColumnas.Dispose();
                }
            }
            catch
            {
                // As in GetNombreHojas, errors give an empty list, which makes the [0] lookup in
                // CargarExcel2003 throw.
                ListaNombres.Clear();
            }
            finally
            {
                NombreColumnas = null;
                myConnection = null;
            }
            return ListaNombres;
        }
        #endregion

        #region Excel 2007 y posterior

        /// <summary>
        /// Reads sheet1.xml with the header row on; an empty DirectorioTemp selects a folder under
        /// the system temp path.
        /// </summary>
        public static bool CargarExcel2007(string NomFichero, string DirectorioTemp, DataTable dTExcel)
        {
            return CargarExcel2007(NomFichero, DirectorioTemp, dTExcel, "1");
        }
        public static bool CargarExcel2007(string NomFichero, string DirectorioTemp, DataTable dTExcel, string NumeroHoja)
        {
            return CargarExcel2007(NomFichero, DirectorioTemp, dTExcel, NumeroHoja, true);
        }

        /// <summary>
        /// Returns true only on success; unzip errors, a missing part file or a bad cell value
        /// throw. The temp folder is held by one load at a time, because its contents are deleted
        /// before each unzip.
        /// </summary>
        public static bool CargarExcel2007(string NomFichero, string DirectorioTemp, DataTable dTExcel, string NumeroHoja, bool CargarNomColumnas)
        {
            bool CargarOk = false;
            FileStream filestrcmp;
            ArrayList arraylist1 = new ArrayList();

            try
            {
                dTExcel.Clear();
                dTExcel.Columns.Clear();
                if (string.IsNullOrEmpty(DirectorioTemp))
                    DirectorioTemp = Path.GetTempPath() + @"\DesCompExcel";
                // Clearing first stops files from an earlier workbook, such as a higher-numbered
                // sheet file, from being read as part of this one.
                CVarias.DeleteDirectoryContents(DirectorioTemp);
                CCompresionExtendedBase.UnzipFile(NomFichero, DirectorioTemp);

                // The workbook must contain xl\sharedStrings.xml; if that part is absent, opening
                // the stream throws FileNotFoundException and nothing is loaded.
                filestrcmp = new FileStream(DirectorioTemp + @"\xl\sharedStrings.xml", FileMode.Open, FileAccess.Read);
                arraylist1 = ReadStringTable(filestrcmp);
                filestrcmp.Dispose();

                // NumeroHoja selects a part file, not a tab name: "2" opens
                // xl\worksheets\sheet2.xml.
                if (string.IsNullOrEmpty(NumeroHoja))
                    NumeroHoja = "1";

                filestrcmp = new FileStream(DirectorioTemp + @"\xl\worksheets\sheet" + NumeroHoja + ".xml", FileMode.Open, FileAccess.Read);
                // The shared-string list must be built first, because type "s" cells in the
                // worksheet hold only indexes into it.
                ReadWorksheet(filestrcmp, arraylist1, dTExcel, CargarNomColumnas);
                filestrcmp.Dispose();

                CargarOk = true;
            }
            finally
            {
                filestrcmp = null;
                arraylist1.Clear();
                arraylist1 = null;
            }

            return CargarOk;
        }

        /// <summary>
        /// Returns the tab names from the name attribute of each sheet element in workbook.xml, in
        /// document order. These are display names, not the sheetN numbers CargarExcel2007 takes;
        /// any failure gives an empty list.
        /// </summary>
        public static List<string> GetNombreHojasXLSX(string NombreFichero, string DirectorioTemp)
        {
            List<string> ListaNombres = new List<string>();
            try
            {
                if (string.IsNullOrEmpty(DirectorioTemp))
                    DirectorioTemp = Path.GetTempPath() + @"\DesCompExcel";
                CVarias.DeleteDirectoryContents(DirectorioTemp);
                CCompresionExtendedBase.UnzipFile(NombreFichero, DirectorioTemp);

                FileStream filestrcmp = new FileStream(DirectorioTemp + @"\xl\workbook.xml", FileMode.Open, FileAccess.Read);
                using (XmlTextReader xmldoc = new XmlTextReader(filestrcmp))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities that
                    // the file refers to.
                    xmldoc.XmlResolver = null;
                    xmldoc.MoveToContent();
                    while (xmldoc.Read())
                    {
                        if ((xmldoc.NodeType == XmlNodeType.Element) && (xmldoc.Name == "sheet"))
                        {
                            ListaNombres.Add(xmldoc.GetAttribute("name"));
                        }
                    }
                }
                filestrcmp.Dispose();
            }
            catch
            {
                ListaNombres.Clear();
            }
            return ListaNombres;
        }

        #region métodos privados 2007

        /// <summary>
        /// Carga en una lista todas las cadenas del fichero sharedStrings.xml del Excel indicado.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private static ArrayList ReadStringTable(Stream input)
        {
            ArrayList arraylist = new ArrayList();
            using (XmlTextReader xmldoc = new XmlTextReader(input))
            {
                xmldoc.XmlResolver = null;
                xmldoc.MoveToContent();
                while (xmldoc.Read())
                {
                    // Each <si> element starts a new entry and the text of its <t> elements is
                    // joined, so a list position is the index that cells refer to.
                    if ((xmldoc.NodeType == XmlNodeType.Element) && (xmldoc.Name == "si"))
                    {
                        arraylist.Add(string.Empty);
                    }
                    else if ((xmldoc.NodeType == XmlNodeType.Element) && (xmldoc.Name == "t"))
                    {
                        // ReadElementString returns the text and moves past the end tag, so the
                        // loop's next Read continues after this element.
                        arraylist[arraylist.Count - 1] = arraylist[arraylist.Count - 1].ToString() + xmldoc.ReadElementString();
                    }
                }
            }
            return arraylist;
        }

        /// <summary>
        /// Streams the worksheet XML. The dimension element creates string columns Col0 to ColN-1,
        /// each row element adds a DataRow (or, with CargarNomColumnas, row r="1" switches to
        /// header mode), and each c element writes its value into the column its own reference
        /// names. Header cells instead rename columns by position, counted in iColumna.
        /// </summary>
        private static void ReadWorksheet(Stream input, ArrayList stringTable, DataTable data, bool CargarNomColumnas)
        {
            DataRow dataRow = null;
            int iColumna = 0;
            string sTipoCelda;
            int pos;
            string nomCol;
            DataColumn dataColumn;
            XmlTextReader xmlReader = new XmlTextReader(input);
            xmlReader.XmlResolver = null;
            bool bCabecera = false;
            string posCelda = string.Empty;
            int iNumCol;

            try
            {
                xmlReader.MoveToContent();
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element)
                    {
                        switch (xmlReader.Name)
                        {
                            // ref has the form A1:D20; the part after the colon, D20, gives 4
                            // columns. A single-cell ref such as A1 has no colon, IndexOf returns
                            // -1, Substring(0) keeps A1, and one column is made.
                            case "dimension":
                                posCelda = xmlReader.GetAttribute("ref");
                                posCelda = posCelda.Substring(posCelda.IndexOf(':') + 1);
                                //Crear Columnas!!
                                iNumCol = NumeroSumLetras(posCelda);
                                // Columns exist only if dimension came before the rows; a cell
                                // written with no columns in place throws.
                                for (int i = 0; i < iNumCol; i++)
                                {
                                    nomCol = "Col" + i.ToString();
                                    dataColumn = new DataColumn(nomCol, Type.GetType("System.String"));
                                    data.Columns.Add(dataColumn);
                                }
                                // continue skips the iColumna++ at the bottom of the loop, so only
                                // the break paths of the c case count a column.
                                continue;

                            case "row":
                                // The header is identified by r="1" only; if row 1 is not present
                                // in the file, no header mode starts and the columns keep their
                                // Col names.
                                if (CargarNomColumnas)
                                {
                                    if (xmlReader.GetAttribute("r") == "1")
                                    {
                                        bCabecera = true;
                                        continue;
                                    }
                                    else
                                    {
                                        // The row is added before its cells are read; values set
                                        // afterwards still land in the table because the DataRow
                                        // is already attached.
                                        dataRow = data.NewRow();
                                        data.Rows.Add(dataRow);
                                        iColumna = 0;
                                        bCabecera = false;
                                        continue;
                                    }
                                }
                                else
                                {
                                    dataRow = data.NewRow();
                                    data.Rows.Add(dataRow);
                                    iColumna = 0;
                                    continue;
                                }

                            case "c":
                                if (CargarNomColumnas)
                                {
                                    // Header names are assigned by cell order in row 1, not by the
                                    // cell reference, and iColumna starts at 0 from its
                                    // declaration, so the header must be the first row read and
                                    // should have a cell for every column.
                                    if (bCabecera)
                                    {
                                        sTipoCelda = xmlReader.GetAttribute("t");
                                        if (xmlReader.IsEmptyElement)
                                            break;
                                        xmlReader.Read();
                                        if (xmlReader.Name == "v")
                                        {
                                            // For a shared string, pos indexes stringTable;
                                            // otherwise the value is parsed as an int and used as
                                            // the name, so a header cell holding 15 names the
                                            // column "15".
                                            pos = int.Parse(xmlReader.ReadElementString());
                                            if (sTipoCelda == "s")
                                                nomCol = stringTable[pos].ToString().Trim();
                                            else
                                                nomCol = pos.ToString();

                                            // Renaming to a name another column already has throws
                                            // DuplicateNameException.
                                            data.Columns[iColumna].ColumnName = nomCol;
                                        }
                                        // break reaches iColumna++, so the next header cell
                                        // renames the next column.
                                        break;
                                    }
                                }

                                // Data cells are placed by their r reference, not by count: C5
                                // gives 3 - 1 = 2, so cells absent from the XML leave their
                                // columns null.
                                sTipoCelda = xmlReader.GetAttribute("t");
                                posCelda = xmlReader.GetAttribute("r");
                                iNumCol = NumeroSumLetras(posCelda) - 1;
                                // A self-closing c element has no value; break still advances
                                // iColumna, which matters only for header rows.
                                if (xmlReader.IsEmptyElement)
                                    break;
                                xmlReader.Read();
                                // A formula cell holds f before its cached v; Skip moves past f so
                                // the cached result is read.
                                if (xmlReader.Name == "f")
                                    xmlReader.Skip();
                                if (xmlReader.Name == "v")
                                {
                                    // Type s is a shared-string index, while e and str keep their
                                    // text inline in v. Every other type, booleans and numbers
                                    // included, is parsed as a double. Cells with type inlineStr
                                    // hold no v element and stay empty.
                                    if (sTipoCelda == "s")
                                    {
                                        pos = int.Parse(xmlReader.ReadElementString());
                                        dataRow[iNumCol] = stringTable[pos].ToString().Trim();
                                    }
                                    else if (sTipoCelda == "e" || sTipoCelda == "str")
                                    {
                                        dataRow[iNumCol] = xmlReader.ReadElementString();
                                    }
                                    else
                                    {
                                        // en-US parsing matches the XML, which writes numbers with
                                        // a dot separator, such as 3.5, whatever the machine
                                        // culture.
                                        dataRow[iNumCol] = CVarias.ConvertirDoubleAStringFormateado(double.Parse(xmlReader.ReadElementString(), System.Globalization.NumberStyles.Float, new System.Globalization.CultureInfo("en-US")));
                                    }
                                }
                                break;

                            default:
                                continue;
                        }
                        // Reached only through break in the c case; the dimension and row cases
                        // use continue.
                        iColumna++;
                    }
                }
            }
            finally
            {
                if (xmlReader != null)
                    ((IDisposable)xmlReader).Dispose();
                dataRow = null;
                dataColumn = null;
            }
        }

        /// <summary>
        /// Pasa las letras de la referencia de celda a su número de columna
        /// Por ejemplo Z1->26 AB25->28
        /// </summary>
        /// <param name="Cadena"></param>
        /// <returns></returns>
        private static int NumeroSumLetras(string Cadena)
        {
            // Reads the letters before the first digit as base 26 with A = 1: iCad = iCad * 26 +
            // (code - 64). For AA, A gives 1, then 1 * 26 + 1 = 27. Expects uppercase letters
            // followed by a digit; with no digit, IndexOfAny returns -1 and Substring throws
            // ArgumentOutOfRangeException.
            string Cad = Cadena;
            byte[] AsciiValues = null;
            int iCad;

            try
            {
                Cad = Cad.Substring(0, Cad.IndexOfAny("0123456789".ToCharArray()));
                iCad = 0;
                AsciiValues = System.Text.Encoding.ASCII.GetBytes(Cad);
                foreach (int i in AsciiValues)
                {
                    iCad = iCad * 26 + (i - 64);
                }
            }
            finally
            {
                AsciiValues = null;
            }
            return iCad;

        }
        #endregion

        #endregion

        #endregion
    }
}
