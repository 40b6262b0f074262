using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PrintUtilsNet.Utils
{
    /// <summary>
    /// Prints a text file as one page. Each line is split on '|' into segments. A segment may start
    /// with an [FS…fs] tag that sets font, style, underline, colour, alignment and column width,
    /// and segments are laid out left to right in fixed-width columns.
    /// </summary>
    public class GraphicToPrinter : PrintDocument
    {
        private string _fontName;
        private int _fontSize;
        private Font printFont;
        private string _file;
        private string[] _lineas;
        private Brush _bRush;
        private int _topMargin;
        private int _leftMargin;
        private StringFormatFlags _formatFlag;
        private string _printerName;
        public string PrinterName { get { return _printerName; } set { this._printerName = value; } }

        public string FontName
        {
            // A null or empty name falls back to Lucida Console, size 0 to 9, and a null brush to
            // black.
            get { return _fontName != null ? _fontName : "Lucida Console"; }
            set { _fontName = value != null && value != "" ? value : "Lucida Console"; }
        }
        public int FontSize
        {
            get { return _fontSize != 0 ? _fontSize : 9; }
            set { _fontSize = value != 0 ? value : 9; } 
        }
        public string FileToPrint { get { return this._file; } set { this._file = value; } }
        public Brush bRush
        {
            get { return _bRush != null ? _bRush : Brushes.Black; }
            set { this._bRush = value != null ? value : Brushes.Black; }
        }
        public int TopMargin { get { return this._topMargin; } set { this._topMargin = value; } }
        public int LeftMargin { get { return this._leftMargin; } set { this._leftMargin = value; } }
        public StringFormatFlags FormatFlag { get { return this._formatFlag; } set { this._formatFlag = value; } }

        private float _printPaperWidth = -1f;

        public GraphicToPrinter()
        {
            this._file = String.Empty;
            // StandardPrintController prints without the progress dialog a PrintDocument shows by
            // default.
            this.PrintController = new StandardPrintController();
        }
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // The printer is applied only when printing begins, so PrinterName may be set any time
            // before Print.
            this.PrinterSettings.PrinterName = this._printerName;
            // The file is read once per print job with the system ANSI code page.
            this._lineas = File.ReadAllLines(this._file, Encoding.Default);
            printFont = new Font(this.FontName, (float)this.FontSize);
        }

        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            // Se imprime en puntos (72 por pulgada), la unidad en que Mono coloca el texto sea cual
            // sea PageUnit; los márgenes y el ancho de la hoja cuentan en centésimas de pulgada.
            e.Graphics.PageUnit = GraphicsUnit.Point;
            float height = 0; // Altura del cursor
            float width = 0; //Longitud del ultimo caracter colocado 
            float xPos = 0;
            float xPosAux = 0;
            float hightestFont=this._topMargin * 0.72f;
            SizeF sizeString;

            int tempInteger = 0;
            Color tempcolor = new Color();
            StringFormat format = new StringFormat(this._formatFlag);
            PrintFont customFont;

            String _string = String.Empty;
            // Cached for Draw_String, which caps column widths at the printable width; both values
            // are in hundredths of an inch, turned into points. Mono leaves PrintableArea empty, so
            // the page width stands in for it there.
            _printPaperWidth = (DefaultPageSettings.PrintableArea.Width > 0 ? DefaultPageSettings.PrintableArea.Width : e.PageBounds.Width) * 0.72f;
            foreach(string linea in this._lineas)
            {
                // Moves down by the height of the previous line. On the first line xPosAux is
                // still 0, so drawing starts at TopMargin.
                hightestFont += xPosAux;
                xPos = this._leftMargin * 0.72f;
                string[] lineaTemp = linea.Split('|');
                for (int j = 0; j < lineaTemp.Length; j++)
                {
                    customFont = ExtraeMeta(lineaTemp[j]);
                    this._fontName = customFont.FontName;
                    this._fontSize = (int)customFont.FontSize;
                    _string = customFont.StringPrint;
                    try
                    {
                        // If the colour cannot be parsed, the brush falls back to black.
                        tempInteger = int.Parse(customFont.FontColor.Replace("#", ""), System.Globalization.NumberStyles.HexNumber);
                        if (customFont.FontColor.Replace("#", "").Length <= 6)
                            tempInteger |= unchecked((int)0xFF000000);
                        tempcolor = Color.FromArgb(tempInteger);
                        this._bRush = new SolidBrush(tempcolor);
                    }
                    catch
                    {
                        this._bRush = new SolidBrush(Color.Black);
                    }
                    this.printFont = new Font(this._fontName, this._fontSize,customFont.FontFormat == "Negrita" ? FontStyle.Bold:FontStyle.Regular, GraphicsUnit.Point);
                    _string = _string.TrimStart();
                    width = Draw_String(customFont.Width, customFont.Alineacion, _string, printFont, xPos, hightestFont, format, this._bRush, e, customFont.Reajustar);
                    // Line height comes from the first segment's font only, so taller fonts in
                    // later segments do not push the next line down.
                    if (j == 0)
                        xPosAux = printFont.GetHeight(e.Graphics);
                    
                    height = hightestFont + xPosAux;
                    if (customFont.FontEfect == "Subrayado")
                        Subrayar(xPos+0.72f, height-1.44f, xPos + width-0.72f, height-1.44f, e);

                    sizeString = e.Graphics.MeasureString(" ", printFont);
                    // Draw_String returns the column width, not the text width. The next segment
                    // starts one space after the column ends, and underlines span the whole
                    // column.
                    xPos = xPos + width + sizeString.Width;
                }
            }
            // All lines go on a single page; lines beyond the printable height are not carried to
            // a new page.
            e.HasMorePages = false;
        }
        
        private void Subrayar(float x1, float y1, float x2, float y2, PrintPageEventArgs e)
        {
            Pen lapiz = new Pen(Brushes.Black);
            lapiz.Width = 0.5F;
            e.Graphics.DrawLine(lapiz, x1, y1, x2, y2);
        }

        /// <summary>
        /// Imprimir una cadena de texto de ancho definido previamente
        /// </summary>
        private void Draw_Rect_String(string text, Font fuente, int posX1, int posY1, int width, int height, PrintPageEventArgs e)
        {
            // The font passed in is disposed when drawing ends, so callers must not reuse it.
            using (fuente)
            {
                Rectangle textRect = new Rectangle();
                textRect.X = posX1;
                textRect.Y = posY1;
                textRect.Width = width;
                textRect.Height = height;
                TextFormatFlags textF = TextFormatFlags.WordBreak | TextFormatFlags.VerticalCenter;
                TextRenderer.DrawText(e.Graphics, text, fuente, textRect, Color.Black, textF);
                e.Graphics.DrawRectangle(Pens.Transparent, textRect);
            }
        }
        /// <summary>
        /// Imprimir la cadena de texto
        /// </summary>
        ///<param name="numCaracteresColumna">Numero de caracteres que entran en la columna (de diseño del tiket)</param>
        ///<param name="alineacion">Alineacion del texto en el tiket</param>
        ///<param name="_string">Cadena de texto que estamos imprimiendo, debe tener una longitud inferior a numCaracteresColumna</param>
        ///<param name="printFont">Tipo de letra con la que imprimiremos</param>
        ///<param name="xPos">Posicion X donde empezaremos a imprimir (en los reportes debe ser 0 o almenos un valor constante para cada linea que queremos alinear en el mismo medio)</param>
        ///<param name="yPos">Posicion Y donde empezaremos a imprimir</param>
        ///<param name="format">Formato del texto</param>
        ///<param name="brush">Pincel del tipo Brush, con el que pintaremos el texto</param>
        ///<param name="e">Objeto de tipo PrintPageEventArgs</param>
        ///<param name="reajustar">Indica si se reduce la letra para que el texto entre en la columna</param>
        ///<remarks>El tamaño de la columna se obtiene midiendo una cadena de numCaracteresColumna caracteres '8',
        ///limitada al ancho imprimible de la hoja</remarks>
        private float Draw_String(int numCaracteresColumna, string alineacion, string _string, Font printFont, float xPos, float yPos, 
            StringFormat format, Brush brush, PrintPageEventArgs e, Boolean reajustar)
        {
            // The column width is the width of numCaracteresColumna '8' characters, capped at the
            // printable width. With 10 columns and '8' 7 units wide it is 70; "C" offsets text 25
            // wide by (70 − 25) / 2 = 22.5, "R" by 45, and anything else by 0.
            _string = _string.Trim();
            float LeftTextBlock = 0;
            float centrado = 0;
            SizeF textSize;
            SizeF textSizeColumn;
            char CaracterPrueba = '8';
            
            switch (alineacion)
            {
                case "C":
                    textSize = e.Graphics.MeasureString(_string, printFont);
                    textSizeColumn = e.Graphics.MeasureString(new string(CaracterPrueba, numCaracteresColumna), printFont);

                    if (textSizeColumn.Width > this._printPaperWidth)
                        textSizeColumn.Width = this._printPaperWidth;

                    // Single-character strings are never shrunk. The reduced font is local to this
                    // call, so the caller's font still sets line height and space width.
                    if (_string.Length > 1)
                        printFont = NewTipo(printFont, textSize.Width, textSizeColumn.Width, reajustar);

                    textSize = e.Graphics.MeasureString(_string, printFont);
                    LeftTextBlock = textSizeColumn.Width;
                    centrado = (LeftTextBlock - textSize.Width) / 2;
                    break;
                case "R":
                    textSize = e.Graphics.MeasureString(_string.Trim(), printFont);
                    textSizeColumn = e.Graphics.MeasureString(new string(CaracterPrueba, numCaracteresColumna), printFont);
                    
                    if (textSizeColumn.Width > this._printPaperWidth)
                        textSizeColumn.Width = this._printPaperWidth;

                    if (_string.Length > 1)
                        printFont = NewTipo(printFont, textSize.Width, textSizeColumn.Width, reajustar);

                    textSize = e.Graphics.MeasureString(_string.Trim(), printFont);
                    LeftTextBlock = textSizeColumn.Width;
                    centrado = LeftTextBlock - textSize.Width;
                    break;
                default:
                    textSize = e.Graphics.MeasureString(_string, printFont);
                    textSizeColumn = e.Graphics.MeasureString(new string(CaracterPrueba, numCaracteresColumna), printFont);
                    
                    if (textSizeColumn.Width > this._printPaperWidth)
                        textSizeColumn.Width = this._printPaperWidth;

                    if (_string.Length > 1)
                        printFont = NewTipo(printFont, textSize.Width, textSizeColumn.Width, reajustar);

                    textSize = e.Graphics.MeasureString(_string, printFont);
                    LeftTextBlock = textSizeColumn.Width;
                    break;
            }
            e.Graphics.DrawString(_string, printFont, brush, xPos+centrado, yPos, format);
            return LeftTextBlock;
        }
        public PrintFont ExtraeMeta(String _string)
        {
            PrintFont myFont = new PrintFont();
            int pos1 = 0, pos2 = 0;
            // Tag layout is "[FS,name,size,style,effect,colour,align,width,fit" then "fs]" then
            // the text, e.g. "[FS,Arial,10,Negrita,Subrayado,#000000,C,12,1fs]TOTAL". words[0] is
            // "[FS". A tag without "fs]" or with fewer than nine fields throws, and the exception
            // leaves the print job.
            pos1 = _string.IndexOf("[FS");
            if (pos1 != -1)
            {
                pos2 = _string.IndexOf("fs]");
                String metacaracter = _string.Substring(pos1, pos2 - pos1);
                String[] words = metacaracter.Split(',');
                myFont.FontName = words[1];
                myFont.FontSize = int.Parse(words[2]);
                myFont.FontFormat = words[3];
                myFont.FontEfect = words[4];
                myFont.FontColor = words[5];
                myFont.Alineacion = words[6];
                myFont.Width = int.Parse(words[7]);
                myFont.Reajustar = words[8] == "1"?true:false;

                myFont.StringPrint = _string.Substring(pos2 + 3);
            }
            else
                myFont.StringPrint = _string;
            return myFont;
        }

        /// <summary>
        /// 0 maps to 1; every other value is returned unchanged.
        /// </summary>
        public int RemoveZeros(int value)
        {
            int temp = value;
            if (temp == 0)
                return 1;
            else
                return value;
        }

        /// <summary>
        /// Te da la posicion X central, en base al ancho del tamaño de la hoja y la letra 
        /// </summary>
        public float centerX(SizeF size, string cadena)
        {
            // A negative offset, where the measured width exceeds the printable width, clamps to
            // 0; any failure also gives 0.
            float centerX = 0;
            try
            {
                float anchoHoja = this._printPaperWidth;
                float anchodocumento = size.Width;
                float posicionX = (anchoHoja - anchodocumento) / 2;
                if (posicionX < 0)
                    centerX = 0;
                else
                    centerX = posicionX;
            }
            catch
            {
                centerX = 0;
            }
            return centerX;
        }

        /// <summary>
        /// Le da a la funcion un tipo de letra(fuente) y le regresa el caracter mas grande que hay disponible para esa letra
        /// </summary>
        /// <param name="_font">El caracter sera el mas grande de los que hay en esa letra</param>
        public float masGrande(Font _font, PrintPageEventArgs e)
        {
            float width = 0;
            SizeF temp;
            // Measures the uppercase letters A to Z (codes 65 to 90) with the printFont field.
            for (int i = 65; i < 91; i++)
            {
                char caracter = (char)i;
                string cadenita = caracter.ToString();
                temp = new SizeF();
                temp = e.Graphics.MeasureString(cadenita, printFont);
                if (temp.Width > width)
                    width = temp.Width;
            }
            return width;
        }

        /// <summary>
        /// Disminuye el tamaño del tipo de letra, para que todo la cadena entre en una hoja,utilizado cuando los reportes son tan anchos que no entra la letra en la hoja
        /// </summary>
        /// <param name="tipo">Font (letra con la que estamos imprimiendo</param>
        /// <param name="widthString">Ancho de la cadena a imprimir</param>
        /// <param name="widthPaper">Ancho disponible</param>
        /// <param name="reajustar">Indica si se reduce la letra</param>
        public Font NewTipo(Font tipo, float widthString, float widthPaper, Boolean reajustar)
        {
            // Shrinks only when reajustar is set and the text is wider than the space, scaling
            // size by widthPaper / widthString. For example, 10 pt text 125 wide in a space of 100
            // becomes 8 pt. A new Font is always returned.
            float renuevoNuevoFont = tipo.Size;
            if (reajustar)
            {
                float temporal = widthPaper / widthString;
                if (temporal < 1)
                    renuevoNuevoFont = renuevoNuevoFont * temporal;
            }
            Font NuevaFont = new Font(tipo.Name, renuevoNuevoFont, tipo.Style);
            return NuevaFont;
        }
    }
}
