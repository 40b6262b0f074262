using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Minetra.eRGenCommons;
using eRGenFunctions;
using eRGenForms;
using PrintUtilsNet;

namespace qualeRex.Classes
{
    public class PrintGridTools
    {
        #region Constants and Fields

        public enum PrintMode
        {
            Txt,
            Xls,
            Html
        }

        /// <summary>
        /// Width of an A4 sheet in centimetres.
        /// </summary>
        private static readonly decimal DinA4Size = 21M;

        #endregion

        #region Methods

        public static bool PrintGrid(SessionContext Context, Graphics grfx, GridColumnCollection Columns, DataTable DataSource)
        {
            // Prints with separators and with no national-code column to format.
            return PrintGrid(Context, grfx, Columns, DataSource, true, string.Empty);
        }
        /// <summary>
        /// Imprime en txt el contenido de una grid.
        /// </summary>
        ///<param name= "grfx">Objeto en estado grafico a través del cual sacaremos los datos</param>
        ///<param name= "Columns">Coleccion de columnas de la grid.</param>
        ///<param name= "DataSource">DataTable del datagrid</param>
        ///<param name= "ShowSeparator">Si es TRUE, se mostrarán los caracteres separadores entre las columnas</param>
        ///<param name= "CNField">Nombre del campo de tipo CN a formatear</param>
        ///<returns>Devolverá TRUE si todo ha ido bien o FALSE en caso contrario</returns>
        public static bool PrintGrid(SessionContext Context, Graphics grfx, GridColumnCollection Columns, DataTable DataSource, bool ShowSeparator, string CNField)
        {
            // The code format is read from the database before the file is touched, so a read
            // failure there escapes this method's try block.
            PrintCNFormat cnFormat = GetPrintCnFormat(Context);

            bool Resultado = false;
            try
            {
                // The output file is appended to line by line, so the old one must be removed
                // first.
                if (File.Exists(GlobalProperties.PATH_DEFAULT_PRINTER_FILE))
                {
                    File.Delete(GlobalProperties.PATH_DEFAULT_PRINTER_FILE);
                }

                string sLineaCabecera = string.Empty;
                string sSeparador = ShowSeparator ? "|" : string.Empty;
                StringCollection ScWidths = new StringCollection();

                //Calculamos la Cabecera
                foreach (GridColumn rColumn in (CollectionBase)Columns)
                {
                    if (rColumn.Visible && !string.IsNullOrEmpty(rColumn.Caption))
                    {
                        int iWidth = rColumn.Width;
                        SizeF sizef = grfx.MeasureString(rColumn.Caption, rColumn.AppearanceHeader.Font); // Devuelve el ancho en pixeles del texto de cabecera pasado
                        //Solo si no estamos usando fuentes escalables
                        int iCaptionWidth = Convert.ToInt32(sizef.Width); //Pasamos a Int32 el valor float
                        // Converts the pixel width to a character count using the caption's
                        // average character width: width 120 px, caption of 10 chars measured at
                        // 60 px gives 20 chars. A zero-width caption would divide by zero and end
                        // the whole print.
                        int new_size = iWidth * rColumn.Caption.Length / iCaptionWidth; //Calculamos el nuevo tamaño necesario para escribir la cadena en ancho columna
                        // Field name and width are stored as "field|width", so the row loop splits
                        // on the first "|".
                        ScWidths.Add(rColumn.FieldName + "|" + new_size); //Añadimos a la Collection el nombre del campo y el nuevo tamaño

                        sLineaCabecera += string.Format("{0,-" + new_size + "}" + sSeparador + " ", rColumn.Caption); //Formateamos la columna de la cabecera
                    }
                }
                File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, sLineaCabecera + Environment.NewLine + Environment.NewLine); //Imprimimos la cabecera

                //Preparamos e imprimimos el resto de líneas
                foreach (DataRow rFila in DataSource.Rows)
                {
                    string sNuevaLinea = string.Empty;
                    foreach (string sNewWidth in ScWidths)
                    {
                        try
                        {
                            string FieldName = sNewWidth.Split('|')[0]; //Nombre del campo
                            string FieldContain = rFila[FieldName].ToString(); //Contenido de la celda
                            if (!string.IsNullOrEmpty(CNField) && FieldName.Equals(CNField))
                            {
                                FieldContain = cnFormat.FormatCN(FieldContain);
                            }
                            int new_width = Convert.ToInt32(sNewWidth.Split('|')[1]); //Ancho que tendrá
                            // Cell text is cut to the column width so every row lines up with the
                            // header.
                            FieldContain = FieldContain.Length >= new_width ? FieldContain.Substring(0, new_width) : FieldContain; //Como máximo podrá ser del ancho que tenía li columna
                            sNuevaLinea += string.Format("{0,-" + new_width.ToString() + "}" + sSeparador + " ", FieldContain); //Formateamos el campo
                        }
                        catch { }
                    }
                    File.AppendAllText(GlobalProperties.PATH_DEFAULT_PRINTER_FILE, sNuevaLinea + Environment.NewLine); //Imprimimos el campo
                }

                OpImpresion newOpImpresion = new OpImpresion(
                    GlobalProperties.PATH_DEFAULT_PRINTER_FILE,
                    Context.ImpresoraGenerica);
                newOpImpresion.PropiedadesDiseño.MostrarEncabezado = false;
                Context.CompImpresion.AddToPool(newOpImpresion);
                Resultado = true;
            }
            catch
            {
            }

            return Resultado;
        }

        /// <summary>
        /// Exporta una Grid a un fichero con un formato dado (Txt, Excell o Html) y lo envía a imprimir con las propiedaddes de impresión definidas por defecto                                           
        /// </summary>
        /// <param name="VistaToPrint"></param>
        /// <param name="ModoFormato"></param>
        /// <returns></returns>
        public static bool PrintSimpleGrid(SessionContext Context, GridView VistaToPrint, PrintMode ModoFormato)
        {
            bool bRet = false;
            try
            {
                FileInfo fichero = new FileInfo(GlobalProperties.PATH_DEFAULT_PRINTER_FILE);

                string sExt = fichero.Extension;
                string sNewExt = ".txt";

                switch (ModoFormato)
                {
                    case PrintMode.Txt:
                        sNewExt = ".txt";
                        break;
                    case PrintMode.Xls:
                        sNewExt = ".xls";
                        break;
                    case PrintMode.Html:
                        sNewExt = ".html";
                        break;
                }

                // Swaps only the extension; Replace acts on every match, so a folder name holding
                // the same text would also change.
                string sPathFicheroExportar = fichero.FullName.Replace(sExt, sNewExt);

                if (File.Exists(sPathFicheroExportar))
                {
                    File.Delete(sPathFicheroExportar);
                }

                switch (ModoFormato)
                {
                    case PrintMode.Txt:
                        VistaToPrint.ExportToText(sPathFicheroExportar);
                        break;
                    case PrintMode.Xls:
                        VistaToPrint.ExportToXls(sPathFicheroExportar);
                        break;
                    case PrintMode.Html:
                        VistaToPrint.ExportToHtml(sPathFicheroExportar);
                        break;
                }

                OpImpresion newOpImpresion = new OpImpresion(sPathFicheroExportar, Context.ImpresoraGenerica);
                newOpImpresion.PropiedadesDiseño.MostrarEncabezado = false;
                newOpImpresion.PropiedadesDiseño.MostrarPieDePagina = false;
                // HTML jobs get zero margins and use the default printer.
                if (ModoFormato == PrintMode.Html)
                {
                    newOpImpresion.PropiedadesDiseño.Margenes.Derecha = 0;
                    newOpImpresion.PropiedadesDiseño.Margenes.Inferior = 0;
                    newOpImpresion.PropiedadesDiseño.Margenes.Izquierda = 0;
                    newOpImpresion.PropiedadesDiseño.Margenes.Superior = 0;

                    newOpImpresion.ManageDefaultPrinter = true;
                    Context.CompImpresion.AddToPool(newOpImpresion);
                }
                else
                {
                    Context.CompImpresion.AddToPool(newOpImpresion);
                }
                bRet = true;
            }
            catch { }

            return bRet;
        }

        /// <summary>
        /// Obtiene un objeto que representa el formato a utilizar para la impresión de un Código Nacional.
        /// Los parámetros utilizados para obtener este formato se encuentran en Código Nacional Extendido > Codificación 6+1.
        /// </summary>
        /// <param name="Context"></param>
        /// <returns></returns>
        public static PrintCNFormat GetPrintCnFormat(SessionContext Context)
        {
            string sNamePath = "Codificación 6+1";
            string sNameValueSeparator = "DotChar";
            string sNameValueOutFormat = "OutPrinterFormat";
            string sNameValueRange = "RangeDC61";
            // The three settings are read from the "Codificación 6+1" section.
            object objSep = CBDFarmaticBase.GetFarmaticParam(sNamePath, sNameValueSeparator, 
                Context.Configuracion.Parametros.CadenaConexionBD);
            object objOut = CBDFarmaticBase.GetFarmaticParam(sNamePath, sNameValueOutFormat, 
                Context.Configuracion.Parametros.CadenaConexionBD);
            object objRange = CBDFarmaticBase.GetFarmaticParam(sNamePath, sNameValueRange, 
                Context.Configuracion.Parametros.CadenaConexionBD);

            PrintCNFormat format = new PrintCNFormat();
            try
            {
                // Unknown or missing separator codes fall back to ".".
                switch ((string)objSep)
                {
                    case "0":
                        format.Separator = ".";
                        break;
                    case "1":
                        format.Separator = "-";
                        break;
                    case "2":
                        format.Separator = " ";
                        break;
                    case "3":
                        format.Separator = "/";
                        break;
                    case "4":
                        format.Separator = "_";
                        break;
                    case "5":
                        format.Separator = "'";
                        break;
                    default:
                        format.Separator = ".";
                        break;
                }
            }
            catch { }
            try
            {
                // Unknown codes fall back to the complete format, the same as the class default.
                switch ((string)objOut)
                {
                    case "0":
                        format.OutPrinterFormat = CNOutPrinterFormat.Simple;
                        break;
                    case "1":
                        format.OutPrinterFormat = CNOutPrinterFormat.Completed;
                        break;
                    case "2":
                        format.OutPrinterFormat = CNOutPrinterFormat.Extended;
                        break;
                    default:
                        format.OutPrinterFormat = CNOutPrinterFormat.Completed;
                        break;
                }
            }
            catch { }
            try
            {
                // A null range value leaves the empty default in place.
                format.RangeDC61 = objRange.ToString();
            }
            catch { }
            return format;
        }
        #endregion
    }
}
