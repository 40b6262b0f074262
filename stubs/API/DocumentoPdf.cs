// Sustituto del API local de receta electrónica: los documentos PDF que da el servidor (hoja de tratamiento activo,
// plantilla de cupones) se escriben aquí como PDF de texto simple: un título y líneas en Helvetica, en A4.
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace API
{
    /// <summary>
    /// Escritor mínimo de PDF de texto.
    /// </summary>
    public static class DocumentoPdf
    {
        #region Constantes
        private const int LINEAS_POR_PAGINA = 60;
        #endregion

        #region Métodos
        /// <summary>
        /// PDF con el título en cada página y las líneas de cada página dada (las que no caben pasan a otra).
        /// </summary>
        public static byte[] Crear(string titulo, List<List<string>> paginas)
        {
            List<List<string>> partidas = new List<List<string>>();
            foreach (List<string> pagina in paginas)
            {
                for (int i = 0; i == 0 || i < pagina.Count; i += LINEAS_POR_PAGINA)
                {
                    partidas.Add(pagina.GetRange(i, System.Math.Min(LINEAS_POR_PAGINA, pagina.Count - i)));
                }
            }

            Encoding latin1 = Encoding.GetEncoding("iso-8859-1");
            MemoryStream salida = new MemoryStream();
            List<long> posiciones = new List<long>();
            System.Action<string> escribir = texto => { byte[] b = latin1.GetBytes(texto); salida.Write(b, 0, b.Length); };
            System.Action<string> objeto = cuerpo => { posiciones.Add(salida.Length); escribir((posiciones.Count) + " 0 obj\n" + cuerpo + "\nendobj\n"); };

            escribir("%PDF-1.4\n");
            objeto("<< /Type /Catalog /Pages 2 0 R >>");
            StringBuilder hijos = new StringBuilder();
            for (int i = 0; i < partidas.Count; i++)
            {
                hijos.Append(4 + 2 * i).Append(" 0 R ");
            }
            objeto("<< /Type /Pages /Kids [" + hijos + "] /Count " + partidas.Count + " >>");
            objeto("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < partidas.Count; i++)
            {
                StringBuilder contenido = new StringBuilder("BT /F1 14 Tf 14 TL 50 800 Td (" + Escapar(titulo) + ") Tj T* T* /F1 10 Tf 12 TL\n");
                foreach (string linea in partidas[i])
                {
                    contenido.Append("(").Append(Escapar(linea)).Append(") Tj T*\n");
                }
                contenido.Append("ET");
                objeto("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                objeto("<< /Length " + latin1.GetByteCount(contenido.ToString()) + " >>\nstream\n" + contenido + "\nendstream");
            }

            long inicioXref = salida.Length;
            StringBuilder xref = new StringBuilder("xref\n0 " + (posiciones.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long posicion in posiciones)
            {
                xref.Append(posicion.ToString("0000000000")).Append(" 00000 n \n");
            }
            xref.Append("trailer\n<< /Size " + (posiciones.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + inicioXref + "\n%%EOF\n");
            escribir(xref.ToString());
            return salida.ToArray();
        }

        private static string Escapar(string texto)
        {
            return (texto ?? string.Empty).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
        }
        #endregion
    }
}
