/*
 * Runs print jobs in the background and reports each one. Callers either queue operations with
 * AddToPool, which a 100 ms timer hands to the worker when it is idle, or call Print directly. For
 * each job the worker checks the file and its print verb, may swap the system default printer, and
 * runs the job by print type. It then restores the printer and any customized program settings and
 * raises JobCompleted with the job's result. PrintHtml is a separate, synchronous path for HTML.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using PrintUtilsNet.Utils;
using System.Drawing.Printing;
using System.Management;
using PrintUtilsNet.winspool;
using Microsoft.Win32;

namespace PrintUtilsNet
{
    public delegate void JobCompletedEventHandler(JobCompletedEventArgs e);
    /// <summary>
    /// Result is 0 on success, 1 when the file is missing, 2 when its type has no print or
    /// printto verb and 3 when the job fails with an error. Other print types report whatever
    /// FuncionesImpresion returns.
    /// </summary>
    public class JobCompletedEventArgs : EventArgs
    {
        //Se puede cambiar por una clase conteniendo mas información
        private OpImpresion _job;

        public OpImpresion Job
        {
            get { return _job; }
            private set { _job = value; }
        }
        private int _result;

        public int Result
        {
            get { return _result; }
            private set { _result = value; }
        }

        public JobCompletedEventArgs(OpImpresion Job, int Result)
        {
            this.Job = Job;
            this.Result = Result;
        }


    }

    public class Printing
    {

        /// <summary>
        /// A Windows Forms timer, so ticks run through the message loop of the thread that created
        /// this object, not on the worker.
        /// </summary>
        private readonly Timer _poolTimmer = new Timer();
        private readonly List<OpImpresion> _printingPool = new List<OpImpresion>();

        private readonly BackgroundWorker MyWorker = new BackgroundWorker();

        public Printing()
        {
            MyWorker.DoWork += new DoWorkEventHandler(MyWorker_DoWork);
            MyWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(MyWorker_RunWorkerCompleted);
            _poolTimmer.Interval = 100;
            _poolTimmer.Tick += new EventHandler(_poolTimmer_Tick);
            _poolTimmer.Start();
        }

        /// <summary>
        /// The list is copied before Clear so the worker keeps its own batch while new jobs
        /// collect. Jobs added while the worker is busy wait for a later tick.
        /// </summary>
        private void _poolTimmer_Tick(object sender, EventArgs e)
        {
            if (!MyWorker.IsBusy && _printingPool.Count > 0)
            {
                Print(new List<OpImpresion>(_printingPool));
                _printingPool.Clear();
            }
        }

        public void AddToPool(List<OpImpresion> NewOperationList)
        {
            _printingPool.AddRange(NewOperationList);
        }

        public void AddToPool(OpImpresion NewOperation)
        {
            List<OpImpresion> l = new List<OpImpresion>();
            l.Add(NewOperation);
            AddToPool(l);
        }

        /// <summary>
        /// Raised from inside DoWork, so handlers run on the worker thread, once per job, in list
        /// order.
        /// </summary>
        JobCompletedEventHandler _jobCompleted;
        public event JobCompletedEventHandler JobCompleted
        {
            add { _jobCompleted += value; }
            remove { _jobCompleted -= value; }
        }

        public int Print(string FileName , string PrinterName, bool CustomClose)
        {
            return Print(new OpImpresion(FileName, PrinterName, CustomClose));
        }

        public int Print(OpImpresion Operacion)
        {
            List<OpImpresion> l = new List<OpImpresion>();
            l.Add(Operacion);
            return Print(l);
        }

        /// <summary>
        /// RunWorkerAsync throws while the worker is busy, so a second Print before the first batch
        /// ends returns 3 and its jobs are not queued. A return of 0 only means the batch started;
        /// per-job results come through JobCompleted.
        /// </summary>
        public int Print(List<OpImpresion> Operaciones)
        {
            try
            {
                MyWorker.RunWorkerAsync(Operaciones);
                return 0;
            }
            catch
            {
                // Si no se ha empezado a ejecutar el worker es que ha ocurrido un error externo
                return 3;
            }
        }

        /// <summary>
        /// e.Result is the status slot of the current job: null means every check passed. It is
        /// reset to null after each job is reported.
        /// </summary>
        private void MyWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            List<OpImpresion> Operaciones = e.Argument as List<OpImpresion>;

            // Recorrer todas las operaciones de la lista
            foreach (OpImpresion MyOperation in Operaciones)
            {
                try
                {
                    FileInfo fi = new FileInfo(MyOperation.FileName);
                    if (!fi.Exists)
                        e.Result = 1;
                    // This check runs even when the file is missing, so a missing file of a type
                    // with no print verb is reported as 2, not 1.
                    if (!PrintUtilsNet.Utils.PrintTools.ExistPrintCommand(fi.Extension))
                        e.Result = 2;
                    if (e.Result == null)
                    {
                        bool ExistedPrintProcess = PrintUtilsNet.Utils.PrintTools.ExistPrintingProcess(fi.Extension);
                        string PrinterNameAux = MyOperation.PrinterName;

                        //Comprobamos si es necesario eliminar la impresora predeterminada
                        if (MyOperation.ManageDefaultPrinter)
                        {
                            // If the requested printer is not the default, it becomes the default
                            // and PrinterName is cleared, so the plain print verb is used. If
                            // SetDefaultPrinter fails, the name stays and printto is used instead.
                            if (!PrinterTools.GetDefaultPrinter().Equals(MyOperation.PrinterName))
                            {
                                MyOperation.DefaultPrinter = PrinterTools.GetDefaultPrinter();
                                if (PrinterTools.SetDefaultPrinter(MyOperation.PrinterName))
                                {
                                    MyOperation.PrinterName = "";
                                }
                            }
                            else
                            {
                                MyOperation.PrinterName = "";
                            }

                        }
                        // Graphic and RawPlus share one value, as do Texto, TEXTO and
                        // preview_printDocument. Any other value leaves e.Result null, which
                        // Convert.ToInt32 reports as 0.
                        switch (MyOperation.TipoImpresion)
                        {
                            case ETipoImpresion.WindowsApi:
                                if (MyOperation.LaunchCustomizeProgram)
                                    PrintUtilsNet.Utils.PrintTools.CustomPreProgram(fi.Extension, MyOperation.PropiedadesDiseño);
                                // Usa el proceso de impresión asociado para imprimir el archivo
                                Process MyPrintingProcess = new Process();
                                MyPrintingProcess.StartInfo.FileName = MyOperation.FileName;
                                // Example: printer P1 gives the verb printto with P1 in quotes as
                                // the argument, and an empty name gives print with no arguments.
                                // ResolverVerbo then swaps the verb for the program's own command
                                // line when one exists.
                                MyPrintingProcess.StartInfo.Verb = string.IsNullOrEmpty(MyOperation.PrinterName) ? "print": "printto";
                                MyPrintingProcess.StartInfo.Arguments = string.IsNullOrEmpty(MyOperation.PrinterName) ? "" : "\"" + MyOperation.PrinterName + "\"";
                                MyPrintingProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                MyPrintingProcess.StartInfo.CreateNoWindow = true;
                                PrintUtilsNet.Utils.PrintTools.ResolverVerbo(MyPrintingProcess.StartInfo, fi.Extension);
                                bool Iniciado = MyPrintingProcess.Start();

                                try
                                {
                                    // PrintingWaitTime is in milliseconds, as WaitForExit(int)
                                    // takes. Without CustomClose the worker waits until the
                                    // program exits.
                                    if (MyOperation.CustomClose)
                                        MyPrintingProcess.WaitForExit(PrintUtilsNet.Properties.Settings.Default.PrintingWaitTime);
                                    else
                                        MyPrintingProcess.WaitForExit();
                                }
                                catch
                                {
                                }
                                // Closing is tried only when no matching program ran before the
                                // job, CustomClose is set, Start reported a new process and it is
                                // still alive. Iniciado is tested before HasExited, so the exit
                                // check never runs on a process that was not started.
                                if (!ExistedPrintProcess && MyOperation.CustomClose && Iniciado && !MyPrintingProcess.HasExited)
                                {
                                    int myId = MyPrintingProcess.Id;
                                    ProcessModuleCollection modules = MyPrintingProcess.Modules;
                                    if (modules.Count > 0)
                                    {
                                        // Example: an open command whose program path ends in
                                        // viewer.exe, with BaseProgramExtension .exe, gives name
                                        // viewer.exe for the module comparison and name2 viewer
                                        // for matching process names.
                                        string name = PrintUtilsNet.Utils.PrintTools.GetAsociatedProcess(fi.Extension, true);
                                        string name2 = PrintUtilsNet.Utils.PrintTools.GetAsociatedProcess(fi.Extension, false);
                                        foreach (ProcessModule module in modules)
                                        {
                                            string str = module.ModuleName;
                                            if (str.Equals(name))
                                            {
                                                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses())
                                                {
                                                    // Kills the first running process whose name equals
                                                    // name2 and stops searching.
                                                    if (name2.Equals(PrintUtilsNet.Utils.PrintTools.NombreProceso(p)))
                                                    {
                                                        PrintUtilsNet.Utils.PrintTools.KillProcess(p);
                                                        break;
                                                    }
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }

                                MyPrintingProcess.Dispose();
                                // This path reports 0 once the program was launched and waited
                                // for, whatever the program itself did.
                                e.Result = 0;
                                break;
                            case ETipoImpresion.DirectToPrinter:
                                e.Result = FuncionesImpresion.DirectToPrinter(MyOperation);
                                break;
                            case ETipoImpresion.Custom:
                                e.Result = FuncionesImpresion.CustomPrinting(MyOperation);
                                break;
                            case ETipoImpresion.Graphic:
                                e.Result = FuncionesImpresion.GraphicPrinter(MyOperation);
                                break;
                            case ETipoImpresion.Texto:
                                e.Result = FuncionesImpresion.TextPrinter(MyOperation);
                                break;
                        }


                        // A job stopped at the file checks never reaches this restore.
                        if (MyOperation.ManageDefaultPrinter)
                        {
                            PrinterTools.SetDefaultPrinter(MyOperation.DefaultPrinter);
                            MyOperation.PrinterName = PrinterNameAux;
                        }
                        // With RestaurarAlFinalizar false, the customizing flag stays set, so
                        // later jobs of that type keep the first job's settings.
                        if (MyOperation.LaunchCustomizeProgram && MyOperation.PropiedadesDiseño.RestaurarAlFinalizar)
                            PrintUtilsNet.Utils.PrintTools.DefaultPostProgram(fi.Extension, MyOperation.PropiedadesDiseño);
                    }
                }
                catch
                {
                    // Any error of the job, such as its program failing to launch, gives it result 3
                    // (internal error) and the batch goes on with the next job.
                    e.Result = 3;
                }

                if (_jobCompleted != null)
                    _jobCompleted(new JobCompletedEventArgs(MyOperation, Convert.ToInt32(e.Result)));

                e.Result = null;
            }
            // The batch as a whole ends with 0; only the per-job events carry failures.
            e.Result = 0;
        }

        private void MyWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ((BackgroundWorker)sender).Dispose();
        }

        /// <summary>
        /// Prints one HTML job synchronously on the caller's thread, bypassing the worker and the
        /// pool. It uses the same default-printer swap as DoWork and applies the page setup around
        /// PrintCustomHTML. Every exception is swallowed, and no result or event is produced.
        /// </summary>
        static public void PrintHtml(OpImpresion MyOperation)
        {
            try
            {
                string PrinterNameAux = MyOperation.PrinterName;
                //Comprobamos si es necesario eliminar la impresora predeterminada
                if (MyOperation.ManageDefaultPrinter)
                {
                    if (!PrinterTools.GetDefaultPrinter().Equals(MyOperation.PrinterName))
                    {
                        MyOperation.DefaultPrinter = PrinterTools.GetDefaultPrinter();
                        if (PrinterTools.SetDefaultPrinter(MyOperation.PrinterName))
                        {
                            MyOperation.PrinterName = "";
                        }
                    }
                    else
                    {
                        MyOperation.PrinterName = "";
                    }
                }

                CustomizeProgram.HTMLFILE(false, MyOperation.PropiedadesDiseño);
                PrintUtilsNet.Utils.FuncionesImpresion.PrintCustomHTML(MyOperation);
                // If this restore is skipped, HTMLFileIsModified stays set and later calls keep
                // this job's settings.
                if(MyOperation.PropiedadesDiseño.RestaurarAlFinalizar)
                    CustomizeProgram.HTMLFILE(true, MyOperation.PropiedadesDiseño);

                if (MyOperation.ManageDefaultPrinter)
                {
                    PrinterTools.SetDefaultPrinter(MyOperation.DefaultPrinter);
                    MyOperation.PrinterName = PrinterNameAux;
                }
            }
            catch { }
        }


    }
}
