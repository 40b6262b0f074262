/*
 * Builds a plain-text report of the session's matching results and writes it by hand as a minimal
 * PDF. The constructor does all the selection and formatting: it reads the Historico list bound to
 * context.Binding.DispensacionesCotejo, keeps the rows that pass the chosen filter and turns each
 * one into a fixed-width line. ExportToPdf then splits the lines into pages and writes one text
 * stream per page. It assembles the catalog, page tree, font, page and content objects, and adds a
 * cross-reference table from byte offsets it records while writing. The lines are kept in a field
 * and never changed, so ExportToPdf can be called more than once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using qualeRex.Classes;
using qualeRex.Model;
using qualeRex.Services;

namespace qualeRex.Reports
{
    /// <summary>
    /// Informe del cotejo en curso: las filas del cotejo de la sesión que cumplen el filtro
    /// elegido, con el periodo de las ventas. Se exporta a PDF con la fuente Courier del propio
    /// formato, en páginas A4.
    /// </summary>
    public class ReportCotejo
    {
        #region Constantes
        /// <summary>
        /// At 12 points per line, a page of 60 lines starting at y=800 puts its last baseline at
        /// 800 - 59*12 = 92, still inside the 842-point height.
        /// </summary>
        private const int LineasPorPagina = 60;
        /// <summary>
        /// This is the text leading given to the TL operator, and T* moves down by this much after
        /// each line.
        /// </summary>
        private const double AltoLinea = 12;
        #endregion

        #region Atributos
        /// <summary>
        /// Holds the heading lines and the data lines in output order.
        /// </summary>
        private readonly List<string> _lineas = new List<string>();
        #endregion

        #region Constructor

        /// <summary>
        /// filtro is printed in the heading and also matched against the CotejoService constants,
        /// so the same string serves both purposes.
        /// </summary>
        public ReportCotejo(SessionContext context, string filtro, DateTime desde, DateTime hasta)
        {
            _lineas.Add("Cotejo de dispensaciones de receta electrónica");
            // hasta es el límite exclusivo de la consulta (el día siguiente al último del periodo).
            _lineas.Add("Periodo: " + desde.ToString("dd/MM/yyyy") + " - " + hasta.AddDays(-1).ToString("dd/MM/yyyy") + "    Filas: " + filtro);
            _lineas.Add(string.Empty);
            // The column widths of 11, 14, 9, 32 and 9 characters line up only because the page
            // font is monospaced Courier.
            _lineas.Add(string.Format("{0,-11}{1,-14}{2,-9}{3,-32}{4,-9}{5}", "Fecha", "Prescripción", "Código", "Descripción", "Leído", "Estado"));

            // If the bound list is null or not a List<Historico>, the report keeps just its four
            // heading lines, and ExportToPdf still writes one page.
            List<Historico> filas = context.Binding.DispensacionesCotejo.List as List<Historico>;
            if (filas == null)
                return;

            foreach (Historico h in filas)
            {
                if (!CumpleFiltro(h, filtro))
                    continue;

                // Descriptions are cut to 30 characters so that at least two spaces separate them
                // from the Leído column, so a 45-character name keeps only its first 30.
                string descripcion = h.DescripcionDispensado ?? string.Empty;
                if (descripcion.Length > 30)
                    descripcion = descripcion.Substring(0, 30);
                // Cotejada takes priority: a row that is both matched and short of units prints as
                // Cotejada.
                string estado = h.Cotejada ? "Cotejada" : (h.FaltanUnidades ? "Faltan unidades" : "No cotejada");
                _lineas.Add(string.Format("{0,-11}{1,-14}{2,-9}{3,-32}{4,-9}{5}",
                    h.Fecha.HasValue ? h.Fecha.Value.ToString("dd/MM/yyyy") : string.Empty, h.IdPrescripcion, h.CodigoDispensado, descripcion, h.CodigoLeido, estado));
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Filtros de la pestaña de cotejo (constantes de CotejoService).
        /// </summary>
        private static bool CumpleFiltro(Historico h, string filtro)
        {
            // A null or unknown filter falls to the default case and keeps every row.
            switch (filtro)
            {
                case CotejoService.FiltroCotejadas:
                    return h.Cotejada;
                case CotejoService.FiltroNoCotejadas:
                    return !h.Cotejada;
                case CotejoService.FiltroNoCotejadasUniBd:
                    return !h.Cotejada && h.FaltanUnidades;
                case CotejoService.FiltroNoCotejadasUniDisp:
                    // A null dispensed code is excluded here rather than throwing.
                    return !h.Cotejada && h.CodigoDispensado != null && h.CodigoDispensado.StartsWith(CotejoService.NoDisp);
                default:
                    return true;
            }
        }

        /// <summary>
        /// Escribe el informe en un PDF en la ruta indicada.
        /// </summary>
        public void ExportToPdf(string path)
        {
            // Code page 1252 matches the WinAnsiEncoding declared for the font, so accented
            // letters in the headings map to the right glyphs.
            Encoding ansi = Encoding.GetEncoding(1252);
            List<string> paginas = new List<string>();
            // The paginas.Count == 0 condition forces at least one page even when there are no
            // lines. i steps by 60, so 125 lines give pages starting at 0, 60 and 120, and the
            // last page holds 5 lines.
            for (int i = 0; i < _lineas.Count || paginas.Count == 0; i += LineasPorPagina)
            {
                // Each page opens a text object with font F1 at 9 points, moves to (40, 800) and
                // sets the leading. The invariant culture keeps any fractional leading from
                // getting a comma as its decimal separator.
                StringBuilder contenido = new StringBuilder("BT /F1 9 Tf 40 800 Td " + AltoLinea.ToString(CultureInfo.InvariantCulture) + " TL\n");
                for (int j = i; j < Math.Min(i + LineasPorPagina, _lineas.Count); j++)
                {
                    // The backslash is escaped first and the parentheses after it, so the
                    // backslashes added for the parentheses are not doubled again. Unescaped
                    // parentheses would end the PDF string literal early.
                    string texto = _lineas[j].Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
                    contenido.Append("(" + texto + ") Tj T*\n");
                }
                contenido.Append("ET");
                paginas.Add(contenido.ToString());
            }

            // Objetos: 1 catálogo, 2 páginas, 3 fuente, y por página su objeto y su contenido.
            List<byte[]> objetos = new List<byte[]>();
            // Page p becomes object 4 + 2p and its content becomes object 5 + 2p. For example, two
            // pages give Kids [4 0 R 6 0 R ] with content objects 5 and 7.
            StringBuilder kids = new StringBuilder();
            for (int p = 0; p < paginas.Count; p++)
                kids.Append((4 + p * 2) + " 0 R ");
            objetos.Add(ansi.GetBytes("<< /Type /Catalog /Pages 2 0 R >>"));
            objetos.Add(ansi.GetBytes("<< /Type /Pages /Kids [" + kids + "] /Count " + paginas.Count + " >>"));
            objetos.Add(ansi.GetBytes("<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>"));
            // The page and content objects must be added in this order, because the list index
            // plus one becomes the object number when the file is written.
            for (int p = 0; p < paginas.Count; p++)
            {
                byte[] stream = ansi.GetBytes(paginas[p]);
                objetos.Add(ansi.GetBytes("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + p * 2) + " 0 R >>"));
                // /Length is the byte count of the encoded stream, taken from the bytes rather
                // than from the string, so it matches what is written.
                byte[] cabecera = ansi.GetBytes("<< /Length " + stream.Length + " >>\nstream\n");
                byte[] fin = ansi.GetBytes("\nendstream");
                byte[] objeto = new byte[cabecera.Length + stream.Length + fin.Length];
                cabecera.CopyTo(objeto, 0);
                stream.CopyTo(objeto, cabecera.Length);
                fin.CopyTo(objeto, cabecera.Length + stream.Length);
                objetos.Add(objeto);
            }

            // FileMode.Create overwrites any existing file at the path.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                List<long> posiciones = new List<long>();
                Escribir(fs, ansi.GetBytes("%PDF-1.4\n"));
                for (int o = 0; o < objetos.Count; o++)
                {
                    // Records the byte offset where each object header starts, because the xref
                    // table must list these exact positions.
                    posiciones.Add(fs.Position);
                    Escribir(fs, ansi.GetBytes((o + 1) + " 0 obj\n"));
                    Escribir(fs, objetos[o]);
                    Escribir(fs, ansi.GetBytes("\nendobj\n"));
                }
                // startxref must point at the xref keyword, so its position is taken before the
                // table is written.
                long xref = fs.Position;
                // Entry 0 is the head of the free list. Each offset is padded to 10 digits with
                // generation 00000, and each entry ends in a space and a newline so it is the
                // required 20 bytes.
                StringBuilder tabla = new StringBuilder("xref\n0 " + (objetos.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long posicion in posiciones)
                    tabla.Append(posicion.ToString("0000000000") + " 00000 n \n");
                // Size counts the free entry as well, so it is three fixed objects plus two per
                // page plus one, which is 8 for two pages.
                tabla.Append("trailer\n<< /Size " + (objetos.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                Escribir(fs, ansi.GetBytes(tabla.ToString()));
            }
        }

        /// <summary>
        /// All output goes through this method in sequence, so fs.Position stays the running offset
        /// used for the xref table.
        /// </summary>
        private static void Escribir(Stream s, byte[] datos)
        {
            s.Write(datos, 0, datos.Length);
        }

        #endregion
    }
}
