/*
 * Builds a receipt from header, sub-header, item, total and footer lines and prints it on one page
 * of a named printer. The Add methods only store strings. PrintTicket builds the font, resets the
 * row state and starts a print job whose page handler draws an optional header image and then each
 * section in a fixed order. Every draw step places text at the Y given by YPosition, which derives
 * from the shared row counter and image height, and then advances the counter. Items and totals
 * are stored as '?'-joined strings from OrderItem and OrderTotal and split back while drawing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;

namespace PrintUtilsNet
{
	public class Ticket
	{
		//******Fields*******//
		private Image headerImage;

		/// <summary>
		/// Each section's lines are kept and drawn in insertion order; items and totales hold
		/// '?'-joined strings, not objects.
		/// </summary>
		private ArrayList headerLines = new ArrayList();
		private ArrayList subHeaderLines = new ArrayList();
		private ArrayList items = new ArrayList();
		private ArrayList totales = new ArrayList();
		private ArrayList footerLines = new ArrayList();

		/// <summary>
		/// Characters per row: the wrap width for header, sub-header and footer lines, the
		/// right-alignment width for prices and totals, and the length of the '=' rule.
		/// </summary>
		private int maxChar = 35;
		/// <summary>
		/// Wrap width for item names only, so a name can wrap sooner than other text.
		/// </summary>
		private int maxCharDescription = 20;
        private string fontName = "Arial";
        private int fontSize = 8;
		/// <summary>
		/// Rows drawn so far on the page; every draw step reads it through YPosition and then
		/// increments it, so it alone orders the sections vertically.
		/// </summary>
		private int count = 0;
        /// <summary>
        /// Millimetres taken by the header image, set by DrawImage and added to the top margin for
        /// every later row.
        /// </summary>
        private int imageHeight = 0;
		private float topMargin = 3;
		/// <summary>
		/// X of every string, in points; every assignment in this class sets it to 0, so text
		/// starts at the left edge.
		/// </summary>
		private float leftMargin = 0;

		private System.Drawing.Font printFont;
		private SolidBrush myBrush = new SolidBrush(Color.Black);
		private Graphics gfx;

		/// <summary>
		/// Scratch string reused by the draw methods; no method relies on the value another left in
		/// it.
		/// </summary>
		private String line;

		public Ticket()
		{}
		public System.Drawing.Image HeaderImage
		{
			set 
			{
                if (this.headerImage != value)
                {
                    this.headerImage = value;
                }
			}
			get
			{
				return this.headerImage;
			}
		}
		public int MaxChar
		{
			set
			{
				if (value != this.maxChar) 
				{
					this.maxChar = value;
				}
			}
			get
			{
				return this.maxChar;
			}
		}
		public int MaxCharDescription
		{
			set
			{
				if (value != this.maxCharDescription)
				{
					this.maxCharDescription = value;
				}
			}
			get
			{
				return this.maxCharDescription;
			}
		}
		public int FontSize
		{
			set
			{
				if (value != this.fontSize)
				{
					this.fontSize = value;
				}
			}
			get
			{
				return this.fontSize;
			} 
		}
		public string FontName
		{
			set 
			{
				if (value != this.fontName) 
				{
					this.fontName = value;
				}
			}
			get
			{
				return this.fontName;
			}
		}

		//******METHODS******//

		//Lines functins
		public void AddHeaderLine(String line)
		{
			this.headerLines.Add(line);
		}

		public void AddSubHeaderLine(String line)
		{
			this.subHeaderLines.Add(line);
		}

		/// <summary>
		/// The three values are joined with '?', and DrawItems splits on '?' and reads the parts by
		/// position, so a value containing '?' shifts the later fields.
		/// </summary>
		public void AddItem(String cantidad, String item, String price)
		{
			OrderItem oi = new OrderItem('?');
			this.items.Add(oi.GenerateItem(cantidad, item, price));
		}

		/// <summary>
		/// Stored as name, '?', amount; DrawTotales reads the amount back from part 1.
		/// </summary>
		public void AddTotal(String name, String price)
		{
			OrderTotal ot = new OrderTotal('?');
			this.totales.Add(ot.GenerateTotal(name, price));
		}

		public void AddFooterLine(String line)
		{
			this.footerLines.Add(line);
		}

		//Align and formating methods
		private String AlignRightText(int lenght)
		{
			String line = "";
			// Padding so that text of the given length ends at column maxChar; e.g. maxChar 35 and
			// "12.50" give 30 spaces. A length at or above maxChar gives an empty string.
			int i = this.maxChar - lenght;
			while (i > 0)
			{
				line += " ";
				i--;
			}
			return line;
		}

		private String DottedLine()
		{
			String line = "";
			// A row of exactly maxChar '=' characters, drawn under short sub-header lines and
			// after the items.
			for (int i = 0; i < this.maxChar; i++)
				line = line + "=";
			return line;
		}

		//Printing
		public bool PrinterExists(string impresora)
		{
			// Exact, case-sensitive match against the installed printer names.
			foreach (string ip in PrinterSettings.InstalledPrinters) {
				if (impresora == ip)
                    return true;
			}
			return false;
		}

        public void PrintTicket(string impresora)
		{
			// The font must exist before printing starts, because YPosition measures the line
			// height with it.
			this.printFont = new System.Drawing.Font(this.fontName, this.fontSize, FontStyle.Regular);
			// Resetting the row counter and the image height lets the same ticket print again from
			// the top of the page.
			this.count = 0;
			this.imageHeight = 0;
			PrintDocument pd = new PrintDocument();
			
			// assign print settings
			pd.PrinterSettings.PrinterName = impresora;
			// Print raises PrintPage on this object; HasMorePages is never set, so the whole
			// ticket is drawn onto a single page.
			pd.PrintPage += new PrintPageEventHandler(this.pr_PrintPage);
			pd.Print();
		}

		//Draw ticket
		private void pr_PrintPage (object sender, PrintPageEventArgs e)
		{
			// Measure unit: points, the unit in which Mono places the text whatever PageUnit is.
			e.Graphics.PageUnit = GraphicsUnit.Point;
			//extract graphics from e
			this.gfx = e.Graphics;
			//print ticket
			this.DrawImage();
			// DrawImage must run before the sections because it sets imageHeight, which shifts
			// every row drawn after it.
			this.DrawHeader();
			this.DrawSubHeader();
			this.DrawItems();
			this.DrawTotales();
			this.DrawFooter();
            if (headerImage != null)
            {
                this.HeaderImage.Dispose();
                this.headerImage.Dispose();
            }
		}

        private float YPosition()
        {
            // Page unit is points; topMargin and imageHeight are in mm (72 / 25.4 points each),
            // so Y = (topMargin + imageHeight) × 72 / 25.4 + count × line height; e.g.
            // 3 mm + 4 × 9.2 = 8.5 + 36.8 = 45.3.
            return (this.topMargin + this.imageHeight) * 72 / 25.4f + count * this.printFont.GetHeight(gfx);
        }

        private void DrawImage()
        {
            if (this.headerImage != null)
            {
                // Height scales at 15 mm per 58 pixels: a 116-pixel image gives 30 mm, drawn 85.04
                // points tall, with the width scaled to keep the aspect ratio.
                try
                {
                    //Calculo del alto de la imagen
                    double temp = (this.headerImage.Height / 58.0) * 15.0;
                    // Se dibuja con ese alto (mm, en puntos) y el ancho en proporción.
                    float alto = (float)temp * 72 / 25.4f;
                    this.gfx.DrawImage(this.headerImage, this.leftMargin, this.YPosition(), this.headerImage.Width * alto / this.headerImage.Height, alto);
                    // Here imageHeight becomes 30 + 3 = 33 mm. If drawing throws, this line is
                    // skipped, imageHeight stays 0 and the text starts at the top margin.
                    this.imageHeight = (int)Math.Round(temp) + 3;   //Se le da un espacio de una linea
                }
                catch (Exception)
                { }
            }
        }

		private void DrawHeader()
        {
			foreach (String s in this.headerLines)
			{
				// Lines longer than maxChar are cut into maxChar-wide rows; shorter ones take one
				// row.
				if (s.Length > this.maxChar)
				{
					int pos = 0;
					// E.g. maxChar 35 and an 80-character line: the loop draws 0–35 and 35–70,
					// then the last 10 characters follow, three rows in all. A 70-character line
					// ends with a full 35-character row from the final draw.
					for (int lenght = s.Length; lenght > this.maxChar; lenght -= this.maxChar)
					{
						this.line = s.Substring(pos, this.maxChar);
						this.gfx.DrawString(this.line, this.printFont, this.myBrush, this.leftMargin, this.YPosition(), new StringFormat());
						count++;
						pos += this.maxChar;
					}
					this.line = s;
					this.gfx.DrawString (this.line.Substring (pos, 
						this.line.Length - pos),
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count ++;
				}
				else
				{
					line = s;
					this.gfx.DrawString (line, 
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count++;
				}
			}
            // One blank row separates the header from the sub-header.
            this.DrawEspacio();
		}

		private void DrawSubHeader()
		{
			foreach (String s in this.subHeaderLines)
			{
				// Wraps as DrawHeader does, but only lines that fit within maxChar get an '=' rule
				// beneath them.
				if (s.Length > this.maxChar)
				{
					int pos = 0;
					for (int lenght = s.Length; lenght > this.maxChar; lenght -= this.maxChar)
					{
						line = s;
						this.gfx.DrawString (line.Substring (pos, 
							this.maxChar), 
							this.printFont, 
							this.myBrush, 
							this.leftMargin, 
							this.YPosition(), 
							new StringFormat());
						count++;
						pos += this.maxChar;
					}
					line = s;
					this.gfx.DrawString (line.Substring (pos, 
						line.Length - pos),
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count ++;
				}
				else
				{
					line = s;
					this.gfx.DrawString (line, 
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count ++;
					line = this.DottedLine();
					this.gfx.DrawString (line, 
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count++;
				}
			}
            this.DrawEspacio();
		}

		private void DrawItems()
		{
			OrderItem item = new OrderItem('?');
			// Column caption row, followed by a blank row.
			this.gfx.DrawString ("CANT DESCRIPCION IMPORTE", 
				this.printFont, 
				this.myBrush, 
				this.leftMargin, 
				this.YPosition(), 
				new StringFormat());
			count++;
            this.DrawEspacio();
			// Quantity, right-aligned price and the first description row share one Y, because
			// count only advances after the description is drawn.
			foreach (String s in this.items)
			{
				//print quantity
				this.line = item.GetItemCantidad(s);
				this.gfx.DrawString (line, 
					this.printFont, 
					this.myBrush, 
					this.leftMargin, 
					this.YPosition(), 
					new StringFormat());
				
				//print price
				this.line = item.GetItemPrice(s);				
				// Padding counts characters, so the price's last character falls at column
				// maxChar.
				this.line = this.AlignRightText(line.Length) + line;
				this.gfx.DrawString (line, 
					this.printFont, 
					this.myBrush, 
					this.leftMargin, 
					this.YPosition(), 
					new StringFormat());
				
				//print description
				String itemDescrip = item.GetItemName(s);
				this.leftMargin = 0;
				// Names wrap at maxCharDescription; e.g. with 20, a 45-character name takes the
				// rows 0–20, 20–40 and 40–45, each prefixed by a space.
				if (itemDescrip.Length > this.maxCharDescription)
				{
					int pos = 0;
					for (int len = itemDescrip.Length; len > this.maxCharDescription; len -= this.maxCharDescription)
					{
						this.line = item.GetItemName(s);
						this.gfx.DrawString (
							" " + this.line.Substring (pos, this.maxCharDescription),
							this.printFont,
							this.myBrush,
							this.leftMargin,
							this.YPosition(),
							new StringFormat());
						count++;
						pos += this.maxCharDescription;
					}
					this.line = item.GetItemName(s);
					this.gfx.DrawString (
						" " + this.line.Substring (pos, this.line.Length - pos),
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count ++;
				}
				else
				{
					this.gfx.DrawString (
						" " + item.GetItemName(s),
						this.printFont,
						this.myBrush,
						this.leftMargin,
						this.YPosition(),
						new StringFormat());
					count++;
				}
			}
			this.leftMargin = 0;
            this.DrawEspacio();
			// After the items come a blank row, an '=' rule and another blank row.
			line = this.DottedLine();
			this.gfx.DrawString (line,
				this.printFont,
				this.myBrush,
				this.leftMargin,
				this.YPosition(),
				new StringFormat());
			count ++;
            this.DrawEspacio(); 
		}

		private void DrawTotales()
		{
			OrderTotal ot = new OrderTotal('?');
			// Each total takes one row: the amount right-aligned to maxChar and the name, after a
			// space, at the left on the same Y.
			foreach (String s in this.totales)
			{
				//print totals
				this.line = ot.GetTotalCantidad(s);
				//print price
				this.line = AlignRightText(line.Length) + line;
				this.gfx.DrawString (line, 
					this.printFont, 
					this.myBrush, 
					this.leftMargin, 
					this.YPosition(), 
					new StringFormat());
				
				this.leftMargin = 0;
				this.line = " " + ot.GetTotalName(s);
				this.gfx.DrawString (line, 
					this.printFont, 
					this.myBrush, 
					this.leftMargin, 
					this.YPosition(), 
					new StringFormat());
				count ++;
			}
			this.leftMargin = 0;
            // Two blank rows come before the footer.
            this.DrawEspacio();
            this.DrawEspacio();
		}

        /// <summary>
        /// Draws an empty string only to advance count by one row; every section uses it for
        /// spacing.
        /// </summary>
        private void DrawEspacio()
        {
            line = "";
            this.gfx.DrawString(line,
                this.printFont,
                this.myBrush,
                this.leftMargin,
                this.YPosition(),
                new StringFormat());
            count++;
        }

		private void DrawFooter()
		{
			foreach (String s in this.footerLines)
			{
				// Footer lines wrap at maxChar the same way header lines do, with no rule beneath
				// them.
				if (s.Length > this.maxChar)
				{
					int pos = 0;
					for (int lenght =s.Length; lenght > this.maxChar; lenght -= this.maxChar)
					{
						this.line = s;
						this.gfx.DrawString (
							this.line.Substring (pos, this.maxChar),
							this.printFont, 
							this.myBrush, 
							this.leftMargin, 
							this.YPosition(), 
							new StringFormat());
						count ++;
						pos += this.maxChar;
					}
					this.line = s;
					this.gfx.DrawString (
						this.line.Substring (pos, this.line.Length - pos),
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
					count ++;
				}
				else
				{
					this.line = s;
					this.gfx.DrawString (
						this.line, 
						this.printFont, 
						this.myBrush, 
						this.leftMargin, 
						this.YPosition(), 
						new StringFormat());
				
					count ++;
				}
			}
			this.leftMargin = 0;
            this.DrawEspacio();
		}
	}
}
