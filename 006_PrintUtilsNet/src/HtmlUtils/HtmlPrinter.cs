using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PrintUtilsNet.winspool;

namespace PrintUtilsNet.HtmlUtils
{
    /// <summary>
    /// Imprime documentos HTML en la impresora predeterminada. El HTML se compone como PDF con
    /// weasyprint y el PDF se envía a la cola de CUPS con lp.
    /// </summary>
    public class HtmlPrinter
    {
        /// <summary>
        /// Imprime el documento HTML. Lanza una excepción si no se pudo componer o enviar.
        /// </summary>
        /// <param name="Html">Texto completo del documento</param>
        /// <param name="MostrarDialogo">Muestra el diálogo de impresión para elegir la impresora</param>
        public void PrintHtml(string Html, bool MostrarDialogo)
        {
            string Impresora = PrinterTools.GetDefaultPrinter();
            if (MostrarDialogo)
            {
                using (PrintDialog Dialogo = new PrintDialog())
                {
                    Dialogo.PrinterSettings.PrinterName = Impresora;
                    if (Dialogo.ShowDialog() != DialogResult.OK)
                        return;
                    Impresora = Dialogo.PrinterSettings.PrinterName;
                }
            }

            string Temporal = Path.GetTempFileName();
            string ArchivoHtml = Temporal + ".html";
            string ArchivoPdf = Temporal + ".pdf";
            string Salida;
            try
            {
                File.WriteAllText(ArchivoHtml, Html, Encoding.UTF8);
                if (PrinterTools.EjecutarOrden("weasyprint", "-e utf-8 \"" + ArchivoHtml + "\" \"" + ArchivoPdf + "\"", out Salida) != 0)
                    throw new Exception("No se pudo componer el documento HTML para imprimirlo.");
                string Destino = String.IsNullOrEmpty(Impresora) ? "" : "-d \"" + Impresora + "\" ";
                if (PrinterTools.EjecutarOrden("lp", Destino + "\"" + ArchivoPdf + "\"", out Salida) != 0)
                    throw new Exception("La impresora '" + Impresora + "' no aceptó el documento HTML.");
            }
            finally
            {
                File.Delete(Temporal);
                File.Delete(ArchivoHtml);
                File.Delete(ArchivoPdf);
            }
        }
    }
}
