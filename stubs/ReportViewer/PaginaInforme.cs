// Parte del sustituto de Microsoft.Reporting.WinForms: maquetación sencilla (título, parámetros
// visibles y tabla de filas) y su salida en PDF, en imagen y en EMF.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Una línea de texto colocada en la página, en puntos desde la esquina superior izquierda.
    /// </summary>
    internal class TextoColocado
    {
        public double X, Y, Tamaño;
        public bool Negrita;
        public string Texto;
    }

    /// <summary>
    /// Una página maquetada.
    /// </summary>
    internal class PaginaInforme
    {
        private const double TAMAÑO_TEXTO = 9, INTERLINEA = 12, TAMAÑO_TITULO = 12, SEPARACION = 6;
        private const float PPP_IMAGEN = 100f;

        public List<TextoColocado> Textos = new List<TextoColocado>();

        #region Maquetación
        /// <summary>
        /// Reparte título, cabecera y filas en páginas; la fila de títulos de columna se repite en cada una. Cada
        /// columna toma el ancho de su texto más largo (título o celda); si no caben todas, las más anchas se
        /// quedan con lo que dejan las demás a partes iguales y su texto sigue en más líneas de la misma fila, como
        /// un cuadro de texto que crece: ningún valor se corta ni pisa al de al lado.
        /// </summary>
        public static List<PaginaInforme> Maquetar(string titulo, List<string> cabecera, List<string> columnas, List<string[]> filas, InfoDispositivo info)
        {
            double izquierda = info.MargenIzquierdo * 72, arriba = info.MargenSuperior * 72;
            double ancho = (info.AnchoPagina - info.MargenIzquierdo - info.MargenDerecho) * 72;
            double abajo = (info.AltoPagina - info.MargenInferior) * 72;
            double[] anchos = new double[columnas.Count];
            for (int c = 0; c < columnas.Count; c++)
            {
                anchos[c] = Medir(columnas[c], TAMAÑO_TEXTO, true) + SEPARACION;
                foreach (string[] fila in filas)
                    if (c < fila.Length) anchos[c] = Math.Max(anchos[c], Medir(fila[c], TAMAÑO_TEXTO, false) + SEPARACION);
            }
            double[] ordenados = (double[])anchos.Clone();
            Array.Sort(ordenados);
            double resto = ancho, tope = ancho;
            for (int c = 0; c < ordenados.Length && ordenados[c] <= (tope = resto / (ordenados.Length - c)); c++) resto -= ordenados[c];
            double[] xColumna = new double[columnas.Count + 1];
            xColumna[0] = izquierda;
            for (int c = 0; c < columnas.Count; c++) xColumna[c + 1] = xColumna[c] + Math.Min(anchos[c], tope);

            List<PaginaInforme> paginas = new List<PaginaInforme>();
            PaginaInforme pagina = new PaginaInforme();
            paginas.Add(pagina);
            double y = arriba;
            if (!string.IsNullOrEmpty(titulo))
                y += pagina.Añadir(new[] { izquierda, izquierda + ancho }, y, TAMAÑO_TITULO, true, new[] { titulo }) + INTERLINEA / 2;
            foreach (string linea in cabecera)
            {
                if (y + INTERLINEA > abajo) { pagina = new PaginaInforme(); paginas.Add(pagina); y = arriba; }
                y += pagina.Añadir(new[] { izquierda, izquierda + ancho }, y, TAMAÑO_TEXTO, false, new[] { linea });
            }
            y += INTERLINEA;

            string[] titulos = columnas.ToArray();
            y += pagina.Añadir(xColumna, y, TAMAÑO_TEXTO, true, titulos);
            double yPrimeraFila = y;
            foreach (string[] fila in filas)
            {
                // Una fila que no cabe pasa entera a la página siguiente (salvo que no quepa ni sola en una página).
                if (y > yPrimeraFila && y + new PaginaInforme().Añadir(xColumna, y, TAMAÑO_TEXTO, false, fila) > abajo)
                {
                    pagina = new PaginaInforme();
                    paginas.Add(pagina);
                    y = arriba + pagina.Añadir(xColumna, arriba, TAMAÑO_TEXTO, true, titulos);
                    yPrimeraFila = y;
                }
                y += pagina.Añadir(xColumna, y, TAMAÑO_TEXTO, false, fila);
            }
            return paginas;
        }

        /// <summary>
        /// Coloca una fila de celdas, la c-ésima entre xColumna[c] y xColumna[c + 1], cada una partida en las líneas
        /// que caben en su ancho (por palabras, y por caracteres la palabra que no cabe sola). Devuelve el alto de la
        /// fila: el de su celda con más líneas.
        /// </summary>
        private double Añadir(double[] xColumna, double y, double tamaño, bool negrita, string[] celdas)
        {
            int lineasFila = 1;
            double interlinea = INTERLINEA * tamaño / TAMAÑO_TEXTO;
            for (int c = 0; c < celdas.Length && c < xColumna.Length - 1; c++)
            {
                double ancho = xColumna[c + 1] - xColumna[c] - SEPARACION;
                string linea = string.Empty;
                int lineas = 0;
                double x = xColumna[c];
                void Poner(string texto) => Textos.Add(new TextoColocado { X = x, Y = y + interlinea * lineas++, Tamaño = tamaño, Negrita = negrita, Texto = texto });
                foreach (string palabra in (celdas[c] ?? string.Empty).Replace('\n', ' ').Replace('\r', ' ').Trim().Split(' '))
                {
                    string prueba = linea.Length == 0 ? palabra : linea + " " + palabra;
                    if (linea.Length > 0 && Medir(prueba, tamaño, negrita) > ancho)
                    {
                        Poner(linea);
                        prueba = palabra;
                    }
                    while (prueba.Length > 1 && Medir(prueba, tamaño, negrita) > ancho)
                    {
                        int largo = prueba.Length - 1;
                        while (largo > 1 && Medir(prueba.Substring(0, largo), tamaño, negrita) > ancho) largo--;
                        Poner(prueba.Substring(0, largo));
                        prueba = prueba.Substring(largo);
                    }
                    linea = prueba;
                }
                Poner(linea);
                lineasFila = Math.Max(lineasFila, lineas);
            }
            return interlinea * lineasFila;
        }

        /// <summary>
        /// Ancho en puntos del texto con la fuente de la imagen de la página, que es más ancha que la Helvetica del PDF.
        /// </summary>
        private static double Medir(string texto, double tamaño, bool negrita)
        {
            lock (Medidor)
                using (Font fuente = Fuente(tamaño, negrita))
                    return Medidor.MeasureString(texto ?? string.Empty, fuente, PointF.Empty, StringFormat.GenericTypographic).Width * 72 / Medidor.DpiX;
        }

        private static readonly Graphics Medidor = Graphics.FromImage(new Bitmap(1, 1));

        private static Font Fuente(double tamaño, bool negrita)
        {
            return new Font(FontFamily.GenericSansSerif, (float)tamaño, negrita ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
        }
        #endregion

        #region PDF
        /// <summary>
        /// Escribe un PDF de texto (Helvetica, WinAnsi) con una página por página maquetada.
        /// </summary>
        public static byte[] GenerarPdf(List<PaginaInforme> paginas, InfoDispositivo info)
        {
            Encoding ansi = Encoding.GetEncoding(1252);
            double anchoPt = info.AnchoPagina * 72, altoPt = info.AltoPagina * 72;
            List<byte[]> objetos = new List<byte[]>();
            // 1 catálogo, 2 árbol de páginas, 3 y 4 fuentes; luego página y contenido por cada una.
            StringBuilder hijos = new StringBuilder();
            for (int p = 0; p < paginas.Count; p++) hijos.Append((5 + 2 * p).ToString() + " 0 R ");
            objetos.Add(ansi.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objetos.Add(ansi.GetBytes("<< /Type /Pages /Kids [" + hijos + "] /Count " + paginas.Count + " >>"));
            objetos.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"));
            objetos.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>"));
            for (int p = 0; p < paginas.Count; p++)
            {
                StringBuilder contenido = new StringBuilder();
                foreach (TextoColocado t in paginas[p].Textos)
                {
                    contenido.AppendFormat(CultureInfo.InvariantCulture, "BT /{0} {1:0.##} Tf {2:0.##} {3:0.##} Td (", t.Negrita ? "F2" : "F1", t.Tamaño, t.X, altoPt - t.Y - t.Tamaño);
                    foreach (char c in t.Texto)
                    {
                        if (c == '(' || c == ')' || c == '\\') contenido.Append('\\');
                        contenido.Append(ansi.GetString(ansi.GetBytes(new[] { c })));
                    }
                    contenido.Append(") Tj ET\n");
                }
                byte[] flujo = ansi.GetBytes(contenido.ToString());
                objetos.Add(ansi.GetBytes(string.Format(CultureInfo.InvariantCulture,
                    "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0:0.##} {1:0.##}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
                    anchoPt, altoPt, 6 + 2 * p)));
                List<byte> stream = new List<byte>(ansi.GetBytes("<< /Length " + flujo.Length + " >>\nstream\n"));
                stream.AddRange(flujo);
                stream.AddRange(ansi.GetBytes("\nendstream"));
                objetos.Add(stream.ToArray());
            }

            MemoryStream salida = new MemoryStream();
            Action<string> escribir = s => { byte[] b = ansi.GetBytes(s); salida.Write(b, 0, b.Length); };
            escribir("%PDF-1.4\n");
            List<long> posiciones = new List<long>();
            for (int i = 0; i < objetos.Count; i++)
            {
                posiciones.Add(salida.Position);
                escribir((i + 1) + " 0 obj\n");
                salida.Write(objetos[i], 0, objetos[i].Length);
                escribir("\nendobj\n");
            }
            long inicioXref = salida.Position;
            escribir("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long posicion in posiciones) escribir(posicion.ToString("0000000000") + " 00000 n \n");
            escribir("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + inicioXref + "\n%%EOF\n");
            return salida.ToArray();
        }
        #endregion

        #region Imagen y EMF
        /// <summary>
        /// Pinta la página en un mapa de bits blanco a 100 ppp.
        /// </summary>
        public Bitmap GenerarImagen(InfoDispositivo info)
        {
            Bitmap imagen = new Bitmap((int)(info.AnchoPagina * PPP_IMAGEN), (int)(info.AltoPagina * PPP_IMAGEN));
            imagen.SetResolution(PPP_IMAGEN, PPP_IMAGEN);
            using (Graphics g = Graphics.FromImage(imagen))
            {
                g.Clear(Color.White);
                // Posiciones en píxeles: el GDI+ de Mono no aplica PageUnit a la posición de DrawString, solo al tamaño.
                g.PageUnit = GraphicsUnit.Pixel;
                foreach (TextoColocado t in Textos)
                    using (Font fuente = Fuente(t.Tamaño, t.Negrita))
                        g.DrawString(t.Texto, fuente, Brushes.Black, (float)(t.X * PPP_IMAGEN / 72), (float)(t.Y * PPP_IMAGEN / 72));
            }
            return imagen;
        }

        /// <summary>
        /// Devuelve la página como metarchivo EMF: los puntos oscuros de la imagen se agrupan en
        /// rectángulos (tramos de una fila que se alargan hacia abajo) dibujados con EMR_POLYPOLYGON16
        /// y pincel negro.
        /// </summary>
        public byte[] GenerarEmf(InfoDispositivo info)
        {
            using (Bitmap imagen = GenerarImagen(info))
            {
                int ancho = imagen.Width, alto = imagen.Height;
                BitmapData datos = imagen.LockBits(new Rectangle(0, 0, ancho, alto), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] pixeles = new int[datos.Stride / 4 * alto];
                Marshal.Copy(datos.Scan0, pixeles, 0, pixeles.Length);
                imagen.UnlockBits(datos);
                int porFila = datos.Stride / 4;

                List<int[]> rectangulos = new List<int[]>();
                Dictionary<long, int[]> abiertos = new Dictionary<long, int[]>();
                for (int y = 0; y < alto; y++)
                {
                    Dictionary<long, int[]> siguientes = new Dictionary<long, int[]>();
                    int x = 0;
                    while (x < ancho)
                    {
                        if (!Oscuro(pixeles[y * porFila + x])) { x++; continue; }
                        int x0 = x;
                        while (x < ancho && Oscuro(pixeles[y * porFila + x])) x++;
                        long clave = ((long)x0 << 32) | (uint)x;
                        int[] r;
                        if (abiertos.TryGetValue(clave, out r)) r[3]++;
                        else { r = new[] { x0, y, x - x0, 1 }; rectangulos.Add(r); }
                        siguientes[clave] = r;
                    }
                    abiertos = siguientes;
                }

                MemoryStream cuerpo = new MemoryStream();
                BinaryWriter w = new BinaryWriter(cuerpo);
                int registros = 0;
                Escribir(w, 39, 24, 1, 0, 0, 0); registros++;                      // EMR_CREATEBRUSHINDIRECT: negro sólido
                Escribir(w, 37, 12, 1); registros++;                               // EMR_SELECTOBJECT: el pincel
                Escribir(w, 37, 12, unchecked((int)0x80000008)); registros++;      // EMR_SELECTOBJECT: NULL_PEN
                for (int i = 0; i < rectangulos.Count; i += 1000)
                {
                    int n = Math.Min(1000, rectangulos.Count - i);
                    Escribir(w, 91, 32 + 4 * n + 16 * n, 0, 0, ancho - 1, alto - 1, n, 4 * n);   // EMR_POLYPOLYGON16
                    for (int j = 0; j < n; j++) w.Write(4);
                    for (int j = 0; j < n; j++)
                    {
                        int[] r = rectangulos[i + j];
                        short x0 = (short)r[0], y0 = (short)r[1], x1 = (short)(r[0] + r[2]), y1 = (short)(r[1] + r[3]);
                        w.Write(x0); w.Write(y0); w.Write(x1); w.Write(y0); w.Write(x1); w.Write(y1); w.Write(x0); w.Write(y1);
                    }
                    registros++;
                }
                Escribir(w, 14, 20, 0, 16, 20); registros++;                       // EMR_EOF
                w.Flush();

                MemoryStream salida = new MemoryStream();
                BinaryWriter h = new BinaryWriter(salida);
                int mmAncho = (int)Math.Round(info.AnchoPagina * 25.4), mmAlto = (int)Math.Round(info.AltoPagina * 25.4);
                Escribir(h, 1, 88, 0, 0, ancho - 1, alto - 1, 0, 0, mmAncho * 100, mmAlto * 100,
                         0x464D4520, 0x10000, (int)(88 + cuerpo.Length), registros + 1);  // EMR_HEADER
                h.Write((short)2); h.Write((short)0);
                Escribir(h, 0, 0, 0, ancho, alto, mmAncho, mmAlto);
                h.Write(cuerpo.ToArray());
                h.Flush();
                return salida.ToArray();
            }
        }

        private static bool Oscuro(int argb)
        {
            int r = (argb >> 16) & 0xFF, g = (argb >> 8) & 0xFF, b = argb & 0xFF;
            return r + g + b < 384;
        }

        private static void Escribir(BinaryWriter w, params int[] valores)
        {
            foreach (int v in valores) w.Write(v);
        }
        #endregion
    }
}
