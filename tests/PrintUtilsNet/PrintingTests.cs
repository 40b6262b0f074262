using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PrintUtilsNet;
using Xunit;

namespace Tests.PrintUtilsNet
{
    /// <summary>
    /// Prepara cupsd y la cola de cups-pdf de las pruebas (cups-setup.sh) y busca los PDF que deja.
    /// </summary>
    public class ColaPdf
    {
        public const string Cola = "PDF_Pruebas";

        public ColaPdf()
        {
            string Script = Path.Combine(Path.GetDirectoryName(new Uri(typeof(ColaPdf).Assembly.CodeBase).LocalPath), "../../PrintUtilsNet/cups-setup.sh");
            Process p = Process.Start(new ProcessStartInfo("bash", "\"" + Script + "\" " + Cola) { UseShellExecute = false });
            p.WaitForExit();
        }

        /// <summary>Carpeta Out de cups-pdf.conf (por defecto ${HOME}/PDF).</summary>
        static string Carpeta()
        {
            string Out = File.ReadAllLines("/etc/cups/cups-pdf.conf").Select(l => l.Trim())
                .LastOrDefault(l => l.StartsWith("Out ")) ?? "Out ${HOME}/PDF";
            return Out.Substring(4).Trim().Replace("${HOME}", Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        }

        /// <summary>
        /// Espera al PDF completo escrito desde Desde cuyo texto (pdftotext) contiene Esperado y devuelve
        /// ese texto, o null si no llega en un minuto.
        /// </summary>
        public static string Esperar(DateTime Desde, string Esperado)
        {
            return Esperar(Desde, Texto => Texto.Contains(Esperado));
        }

        /// <summary>Como Esperar(Desde, Esperado), con el PDF cuyo texto cumple Vale.</summary>
        public static string Esperar(DateTime Desde, Func<string, bool> Vale)
        {
            for (int i = 0; i < 240; i++)
            {
                foreach (FileInfo Pdf in Directory.Exists(Carpeta()) ? new DirectoryInfo(Carpeta()).GetFiles("*.pdf") : new FileInfo[0])
                {
                    try
                    {
                        // cups-pdf puede estar escribiendo el archivo.
                        if (Pdf.LastWriteTime < Desde || !File.ReadAllText(Pdf.FullName).TrimEnd().EndsWith("%%EOF"))
                            continue;
                    }
                    catch (IOException)
                    {
                        continue;
                    }
                    Process p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + Pdf.FullName + "\" -") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
                    string Texto = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    if (Vale(Texto))
                        return Texto;
                }
                // Las colas de impresión del programa avanzan con temporizadores de formularios: se procesan mensajes.
                Application.DoEvents();
                Thread.Sleep(250);
            }
            return null;
        }
    }

    public class PrintingTests : IClassFixture<ColaPdf>
    {
        static readonly List<JobCompletedEventArgs> Resultados = new List<JobCompletedEventArgs>();

        /// <summary>
        /// Encola las operaciones en un Printing del hilo de la prueba, que procesa sus mensajes como el
        /// programa, y devuelve los JobCompleted de esas operaciones.
        /// </summary>
        static List<JobCompletedEventArgs> Encolar(params OpImpresion[] Operaciones)
        {
            Printing Impresion = new Printing();
            Impresion.JobCompleted += e => { lock (Resultados) Resultados.Add(e); };
            foreach (OpImpresion Op in Operaciones) Impresion.AddToPool(Op);
            DateTime Limite = DateTime.Now.AddSeconds(90);
            while (DateTime.Now < Limite)
            {
                lock (Resultados)
                    if (Operaciones.All(o => Resultados.Any(r => r.Job == o))) break;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            lock (Resultados)
                return Resultados.Where(r => Operaciones.Contains(r.Job)).ToList();
        }

        static string Archivo(string Extension, string Contenido)
        {
            string Ruta = Path.Combine(Path.GetTempPath(), "PrintUtilsNet_" + Guid.NewGuid().ToString("N") + Extension);
            File.WriteAllText(Ruta, Contenido);
            return Ruta;
        }

        /// <summary>Imprime una operación por la cola y comprueba resultado 0 y el PDF con el texto.</summary>
        static string ImprimirEnPdf(OpImpresion Op, string Esperado)
        {
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            List<JobCompletedEventArgs> Resultados = Encolar(Op);
            Assert.Single(Resultados);
            Assert.Same(Op, Resultados[0].Job);
            Assert.Equal(PrintErrors.Success, Resultados[0].Result);
            string Texto = ColaPdf.Esperar(Desde, Esperado);
            Assert.NotNull(Texto);
            return Texto;
        }

        [Fact]
        public void ImprimeTextoConElProgramaAsociado()
        {
            OpImpresion Op = new OpImpresion(Archivo(".txt", "Receta dispensada 1234\n"), ColaPdf.Cola);
            ImprimirEnPdf(Op, "Receta dispensada 1234");
        }

        [Fact]
        public void ImprimeEnCrudoDirectToPrinter()
        {
            OpImpresion Op = new OpImpresion(Archivo(".ps", "%!PS\n/Helvetica findfont 20 scalefont setfont\n72 700 moveto (Trabajo RAW 42) show\nshowpage\n"), ColaPdf.Cola);
            Op.TipoImpresion = ETipoImpresion.DirectToPrinter;
            ImprimirEnPdf(Op, "Trabajo RAW 42");
        }

        [Fact]
        public void ImprimeHtmlCompuestoCustom()
        {
            OpImpresion Op = new OpImpresion(Archivo(".html", "<html><body><h1>Hoja de <b>dispensación</b></h1></body></html>"), ColaPdf.Cola);
            Op.TipoImpresion = ETipoImpresion.Custom;
            Assert.DoesNotContain("<b>", ImprimirEnPdf(Op, "Hoja de dispensación"));
        }

        [Fact]
        public void ImprimeHtmlDirectamentePrintHtml()
        {
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            Printing.PrintHtml(new OpImpresion(Archivo(".html", "<p>Receta <i>electrónica</i></p>"), ColaPdf.Cola));
            Assert.NotNull(ColaPdf.Esperar(Desde, "Receta electrónica"));
        }

        [Fact]
        public void ImprimeTicketGraficoRawPlus()
        {
            OpImpresion Op = new OpImpresion(Archivo(".txt", "[FS,Arial,12,Negrita,Subrayado,#FF000000,C,30,1fs]FARMACIA|[FS,Arial,9,Normal,,#FF000000,R,20,0fs]Total 9,99\n"), ColaPdf.Cola);
            Op.TipoImpresion = ETipoImpresion.RawPlus;
            Assert.Contains("Total 9,99", ImprimirEnPdf(Op, "FARMACIA"));
        }

        [Fact]
        public void ImprimeTicketGraficoConColorDeSeisCifras()
        {
            OpImpresion Op = new OpImpresion(Archivo(".txt", "[FS,Arial,10,Negrita,Subrayado,#000000,C,12,1fs]TOTAL 12,34\n"), ColaPdf.Cola);
            Op.TipoImpresion = ETipoImpresion.RawPlus;
            ImprimirEnPdf(Op, "TOTAL 12,34");
        }

        [Fact]
        public void ImprimeTicketDeTextoEnVariasPaginas()
        {
            // La marca distingue este trabajo de los de otras ejecuciones en la misma cola; en mayúsculas, porque
            // pdftotext da "ff" como la ligadura "ﬀ".
            string Marca = Guid.NewGuid().ToString("N").ToUpper();
            List<string> Lineas = Enumerable.Range(1, 122).Select(i => "Linea " + i).ToList();
            Lineas.Insert(0, Marca);
            OpImpresion Op = new OpImpresion(Archivo(".txt", string.Join("\n", Lineas)), ColaPdf.Cola);
            Op.TipoImpresion = ETipoImpresion.TEXTO;
            string Texto = ImprimirEnPdf(Op, Marca);
            // Todas las líneas, en orden, y más de una página: un salto de página antes del final.
            Assert.Equal(Lineas, Texto.Split('\n', '\f').Select(l => l.Trim()).Where(l => l.Length > 0));
            Assert.Contains("\f", Texto.TrimEnd('\f'));
        }

        /// <summary>
        /// Cada trabajo de la tanda busca el programa de impresión entre los procesos: los que terminan mientras
        /// los recorre (los de la impresión anterior y los que arranca aquí otro hilo) no cortan la tanda.
        /// </summary>
        [Fact]
        public void LaTandaSigueAunqueTerminenProcesosEntreTrabajos()
        {
            string Marca = Guid.NewGuid().ToString("N").ToUpper();
            OpImpresion Asociado = new OpImpresion(Archivo(".txt", "Tanda " + Marca + " 1\n"), ColaPdf.Cola);
            OpImpresion Crudo = new OpImpresion(Archivo(".ps", "%!PS\n/Helvetica findfont 12 scalefont setfont\n72 700 moveto (Tanda " + Marca + " 2) show\nshowpage\n"), ColaPdf.Cola);
            Crudo.TipoImpresion = ETipoImpresion.DirectToPrinter;
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            bool Fin = false;
            Thread Procesos = new Thread(() => { while (!Fin) Process.Start(new ProcessStartInfo("true") { UseShellExecute = false }).WaitForExit(); });
            Procesos.Start();
            List<JobCompletedEventArgs> Resultados;
            try
            {
                Resultados = Encolar(Asociado, Crudo);
            }
            finally
            {
                Fin = true;
                Procesos.Join();
            }
            Assert.Equal(2, Resultados.Count);
            Assert.All(Resultados, r => Assert.Equal(PrintErrors.Success, r.Result));
            Assert.NotNull(ColaPdf.Esperar(Desde, "Tanda " + Marca + " 2"));
        }

        [Fact]
        public void InformaArchivoInexistenteYSinProgramaAsociado()
        {
            OpImpresion NoExiste = new OpImpresion(Path.Combine(Path.GetTempPath(), "no_existe_" + Guid.NewGuid().ToString("N") + ".txt"), ColaPdf.Cola);
            OpImpresion SinPrograma = new OpImpresion(Archivo(".sinasociar", "x"), ColaPdf.Cola);
            List<JobCompletedEventArgs> Resultados = Encolar(NoExiste, SinPrograma);
            Assert.Equal(PrintErrors.NotFoundPrintFile, Resultados.Single(r => r.Job == NoExiste).Result);
            Assert.Equal(PrintErrors.NotAssociatedProgram, Resultados.Single(r => r.Job == SinPrograma).Result);
        }

        /// <summary>Un trabajo que falla (sin nombre de archivo) da su error y la tanda sigue con el siguiente.</summary>
        [Fact]
        public void LaTandaSigueTrasUnTrabajoQueFalla()
        {
            string Marca = Guid.NewGuid().ToString("N").ToUpper();
            OpImpresion Falla = new OpImpresion("", ColaPdf.Cola);
            OpImpresion Bueno = new OpImpresion(Archivo(".txt", "Tras el error " + Marca + "\n"), ColaPdf.Cola);
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            List<JobCompletedEventArgs> Resultados = Encolar(Falla, Bueno);
            Assert.Equal(PrintErrors.ShellExecuteError, Resultados.Single(r => r.Job == Falla).Result);
            Assert.Equal(PrintErrors.Success, Resultados.Single(r => r.Job == Bueno).Result);
            Assert.NotNull(ColaPdf.Esperar(Desde, "Tras el error " + Marca));
        }

        [Fact]
        public void ImprimeTicket()
        {
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            Ticket MiTicket = new Ticket();
                        MiTicket.AddItem("2", "IBUPROFENO", "3,50");
            MiTicket.AddTotal("TOTAL", "7,00");
            MiTicket.PrintTicket(ColaPdf.Cola);
            Assert.NotNull(ColaPdf.Esperar(Desde, "IBUPROFENO"));
        }

        /// <summary>La copia de un ticket largo sale como el original, desde arriba y con el total.</summary>
        [Fact]
        public void ImprimeCopiaDelTicket()
        {
            string Marca = Guid.NewGuid().ToString("N").ToUpper();
            Ticket MiTicket = new Ticket();
            MiTicket.AddHeaderLine(Marca);
            for (int i = 1; i < 50; i++)
                MiTicket.AddHeaderLine("Linea " + i);
            MiTicket.AddItem("1", "PARACETAMOL", "2,50");
            MiTicket.AddTotal("TOTAL", "2,50");
            DateTime Desde = DateTime.Now.AddSeconds(-1);
            MiTicket.PrintTicket(ColaPdf.Cola);
            Assert.Contains("TOTAL", ColaPdf.Esperar(Desde, Marca));
            Desde = DateTime.Now;
            MiTicket.PrintTicket(ColaPdf.Cola);
            Assert.Contains("TOTAL", ColaPdf.Esperar(Desde, Marca));
        }
    }
}
