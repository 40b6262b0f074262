/*
 * Prints the file named in an OpImpresion by one of several routes and returns 0, or 4 where a
 * failure is detected. CustomPrinting sends HTML files to an HTML printer and all other files to
 * WindowsApi. WindowsApi opens the file with its associated program through a shell print verb,
 * waits, and may then kill that program. DirectToPrinter hands the file to CRawPrinterHelper,
 * GraphicPrinter draws it through GraphicToPrinter, and TextPrinter lays out the text lines
 * itself. A null or empty PrinterName selects the default printer on the DirectToPrinter,
 * GraphicPrinter and TextPrinter routes.
 */
using System.Drawing.Printing;
using PrintUtilsNet.HtmlUtils;
using System;
using System.IO;
using PrintUtilsNet.winspool;
using System.Diagnostics;

namespace PrintUtilsNet.Utils
{
    class FuncionesImpresion
    {
        public static int CustomPrinting(OpImpresion MyOperation)
        {
            FileInfo MyFile = new FileInfo(MyOperation.FileName);
            // Extension includes the leading dot; upper-casing it means ".Htm" or ".HTML" also
            // take the HTML path.
            if(MyFile.Extension.ToUpper().Equals(".HTML") || MyFile.Extension.ToUpper().Equals(".HTM"))
            {
                // Returns 0 once PrintCustomHTML returns; any exception it throws reaches the
                // caller.
                PrintCustomHTML(MyOperation);
                return 0;
            }
            else
                return WindowsApi(MyOperation, MyFile);
        }

        public static void PrintCustomHTML(OpImpresion MyOperation)
        {
            FileInfo MyFile = new FileInfo(MyOperation.FileName);
            HtmlPrinter MyPrinter = new HtmlPrinter();
            // The whole file is read as text in the platform's default encoding and passed to
            // HtmlPrinter; the operation's printer name is not used on this path.
            StreamReader objReader = new StreamReader(MyFile.FullName, System.Text.Encoding.Default);
            String Html = objReader.ReadToEnd();
            objReader.Close();
            MyPrinter.PrintHtml(Html, false);
        }

        public static int DirectToPrinter(OpImpresion MyOperation)
        {
            // A null or empty name falls back to the default printer; the send's true or false
            // maps to 0 or 4.
            if (CRawPrinterHelper.SendFileToPrinter(String.IsNullOrEmpty(MyOperation.PrinterName) == true ? PrinterTools.GetDefaultPrinter() : MyOperation.PrinterName, MyOperation.FileName))
                return 0;
            else
                return 4;
        }

        public static int GraphicPrinter(OpImpresion MyOperation)
        {
            int ReturnCode = 0;
            try
            {
                //generate print document
                GraphicToPrinter MyPrintDocument = new GraphicToPrinter();
                MyPrintDocument.PrinterName = String.IsNullOrEmpty(MyOperation.PrinterName) == true ? PrinterTools.GetDefaultPrinter() : MyOperation.PrinterName;
                MyPrintDocument.FontName = MyOperation.PropiedadesDiseño.Fuente.Nombre;
                // The font is one point smaller than the design size. The margins pass through
                // unchanged, and GraphicToPrinter scales them by 0.72, treating them as hundredths
                // of an inch.
                MyPrintDocument.FontSize = MyOperation.PropiedadesDiseño.Fuente.Tamaño - 1;
                MyPrintDocument.LeftMargin = MyOperation.PropiedadesDiseño.Margenes.Izquierda;
                MyPrintDocument.TopMargin = MyOperation.PropiedadesDiseño.Margenes.Superior;
                MyPrintDocument.FileToPrint = MyOperation.FileName;
                MyPrintDocument.bRush = System.Drawing.Brushes.Black;
                MyPrintDocument.FormatFlag = System.Drawing.StringFormatFlags.LineLimit;
                // Any exception thrown during setup or Print, including one from reading the file,
                // yields 4.
                MyPrintDocument.Print();
                //finalize
                MyPrintDocument.Dispose();
            }
            catch (Exception)
            {
                ReturnCode = 4;
            }
            return ReturnCode;
        }

        /// <summary>
        /// Imprime el archivo de texto tal cual, línea a línea y en tantas páginas como haga falta,
        /// con la fuente y los márgenes (en milímetros) de las propiedades de diseño. Devuelve 0 si
        /// se imprimió y 4 si falló.
        /// </summary>
        public static int TextPrinter(OpImpresion MyOperation)
        {
            int ReturnCode = 0;
            try
            {
                // All lines are read before printing starts; the PrintPage handler captures
                // LineaActual, so the position carries across pages.
                string[] Lineas = File.ReadAllLines(MyOperation.FileName, System.Text.Encoding.Default);
                int LineaActual = 0;
                Fuente MiFuente = MyOperation.PropiedadesDiseño.Fuente;
                Margenes MisMargenes = MyOperation.PropiedadesDiseño.Margenes;
                // Bold and italic combine; Regular is zero, so with neither flag the font is
                // regular.
                System.Drawing.FontStyle Estilo = (MiFuente.Negrita ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular)
                    | (MiFuente.Cursiva ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular);
                // Font and document are disposed after Print returns, which happens once every
                // page has been drawn.
                using (System.Drawing.Font Letra = new System.Drawing.Font(MiFuente.Nombre, MiFuente.Tamaño, Estilo))
                using (PrintDocument Documento = new PrintDocument())
                {
                    Documento.PrintController = new StandardPrintController();
                    Documento.PrinterSettings.PrinterName = String.IsNullOrEmpty(MyOperation.PrinterName) == true ? PrinterTools.GetDefaultPrinter() : MyOperation.PrinterName;
                    // El documento mide en centésimas de pulgada.
                    Documento.DefaultPageSettings.Margins = new Margins((int)(MisMargenes.Izquierda / 0.254), (int)(MisMargenes.Derecha / 0.254),
                        (int)(MisMargenes.Superior / 0.254), (int)(MisMargenes.Inferior / 0.254));
                    Documento.PrintPage += delegate (object sender, PrintPageEventArgs e)
                    {
                        // Se imprime en puntos (72 por pulgada), la unidad en que Mono coloca el texto
                        // sea cual sea PageUnit; los márgenes de la página vienen en centésimas de pulgada.
                        e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Point;
                        float Alto = Letra.GetHeight(e.Graphics);
                        // MarginBounds is in hundredths of an inch; × 0.72 turns it into points,
                        // so a top margin of 39 starts the text at 28.08 pt.
                        float Y = e.MarginBounds.Top * 0.72f;
                        // Al menos una línea por página, aunque no quepa entera.
                        do
                        {
                            // With an empty file the loop still runs once, draws nothing and sets
                            // LineaActual to 1, so a single blank page is printed.
                            if (LineaActual < Lineas.Length)
                                e.Graphics.DrawString(Lineas[LineaActual], Letra, System.Drawing.Brushes.Black, e.MarginBounds.Left * 0.72f, Y);
                            LineaActual++;
                            Y += Alto;
                        } while (LineaActual < Lineas.Length && Y + Alto <= e.MarginBounds.Bottom * 0.72f);
                        // While lines remain, PrintPage is raised again and continues from the
                        // captured counter.
                        e.HasMorePages = LineaActual < Lineas.Length;
                    };
                    Documento.Print();
                }
            }
            catch (Exception)
            {
                ReturnCode = 4;
            }
            return ReturnCode;
        }

        public static int WindowsApi(OpImpresion MyOperation, FileInfo InformacionArchivo)
        {
            //Pre-personalizacion del programa
            if (MyOperation.LaunchCustomizeProgram)
                PrintTools.CustomPreProgram(InformacionArchivo.Extension, MyOperation.PropiedadesDiseño);
            //iniciar el proceso
            Process MyProcess = new Process();
            // The customize step above runs when LaunchCustomizeProgram is set, which is its
            // default and the Custom print type's setting.
            MyProcess.StartInfo.FileName = MyOperation.FileName;
            // With no printer name the shell "print" verb is used; otherwise "printto" receives
            // the printer name in double quotes as its only argument.
            MyProcess.StartInfo.Verb = String.IsNullOrEmpty(MyOperation.PrinterName) == true ? "print" : "printto";
            MyProcess.StartInfo.Arguments = String.IsNullOrEmpty(MyOperation.PrinterName) == true ? "" : "\"" + MyOperation.PrinterName + "\"";
            MyProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            MyProcess.StartInfo.CreateNoWindow = true;
            PrintTools.ResolverVerbo(MyProcess.StartInfo, InformacionArchivo.Extension);
            // Start returns false when no new process was started, for example when a running
            // instance was reused; exceptions from Start are not caught and reach the caller.
            Boolean Started = MyProcess.Start();
            //esperar por la impresion
            try
            {
                // With CustomClose the wait is capped by the PrintingWaitTime setting in
                // milliseconds; otherwise it lasts until the program exits. Errors from waiting,
                // such as having no process to wait on, are ignored.
                if (MyOperation.CustomClose)
                    MyProcess.WaitForExit(Properties.Settings.Default.PrintingWaitTime); // Esperar por tiempo dado en milisegundos
                else
                    MyProcess.WaitForExit();
            }
            catch
            {
            }
            //Cerrar los procesos que quedan corriendo
            Boolean FlagClose = PrintTools.ExistPrintingProcess(InformacionArchivo.Extension);
            // Cleanup runs only with CustomClose, only when ExistPrintingProcess returned false
            // and only when Start started a process. If the started process is still running and
            // has the extension's custom module loaded, the first running process named after the
            // associated program is killed, and no others.
            if (!FlagClose && MyOperation.CustomClose && Started)
            {
                if (!MyProcess.HasExited)
                {
                    int id;
                    id = MyProcess.Id;
                    ProcessModuleCollection ChildInfo = MyProcess.Modules;
                    if (ChildInfo.Count > 0)
                    {
                        foreach (ProcessModule MyModule in ChildInfo)
                        {
                            String ModuleName = MyModule.ModuleName;
                            // Both names are looked up for each module; the custom name is
                            // compared with the module name, and the associated name with each
                            // running process's name.
                            string NameCustomProcess = PrintTools.GetAsociatedProcess(InformacionArchivo.Extension, true);
                            string NameAsociatedProcess = PrintTools.GetAsociatedProcess(InformacionArchivo.Extension, false);

                            if (ModuleName.Equals(NameCustomProcess))
                            {
                                foreach (Process MyProcess1 in Process.GetProcesses())
                                {
                                    if (NameAsociatedProcess.Equals(PrintTools.NombreProceso(MyProcess1)))
                                    {
                                        PrintTools.KillProcess(MyProcess1);
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                    }
                }
            }
            MyProcess.Dispose();
            // Returns 0 whether the program printed, is still running or was killed.
            return 0;
        }
    }
}
