/*
 * Builds and submits print jobs through the PrintUtilsNet component. Text files go to the
 * component's asynchronous pool, with font and margins chosen by ticket or general format, while
 * HTML files are printed at once by a static call. Construction first makes sure the shared
 * printer file path lies under the common application data folder and that its directory exists. A
 * lock-guarded job counter keeps one completion handler attached while any pooled job is
 * outstanding. That handler reports each result to the user and the event log, then deletes the
 * printed file. The session context supplies the configured printers and is passed to every log
 * entry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing.Printing;
using eRGenForms;

using NetPrintUtils = PrintUtilsNet;

namespace qualeRex.Classes
{
    /// <summary>
    /// Each instance owns its own print component, counter and subscription, so pending jobs are
    /// tracked per Printer object.
    /// </summary>
    public class Printer
    {
        private enum ModoImpresion
        { 
            Todas,
	        Seleccionadas
        }
        public enum ModoImpresionExt
        { 
            Todas,
	        Seleccionadas,
            Preparadas,
            NoPreparadas,
            Resguardo,
            TodasConUnidades,
            SinCredito,
            PendientesDisp
        }
        public enum TipoTicket
        { 
            Prescripciones,
            PrescripcionesPosteriores,
            Dispensaciones,
            Anulaciones,
            AnulacionCautelar,
            Resguardo,
            PrescripcionesSinCredito 
        }
        /// <summary>
        /// Selects which of the context's two printers SetAppropiatePrinter copies into the
        /// configuration.
        /// </summary>
        private enum PrinterFormat
        {
            Ticket,
            General
        }

        #region " ---[METODOS Y FUNCIONES PRIVADAS]--- "

        private const int MAXLENGTH_TICKET_DESCRIPTION = 18;
        private SessionContext _Context;
        public SessionContext Context
        {
            get { return this._Context; }
            set { this._Context = value; }
        }

        /// <summary>
        /// Set only by the second constructor; with the first constructor it stays null.
        /// </summary>
        private string _idHohaTratamiento;
        public string IDHojaTratamiento
        {
            get { return this._idHohaTratamiento; }
            set { this._idHohaTratamiento = value; } 
        }

        /// <summary>
        /// Each Printer has its own component instance, so the JobCompleted subscription below
        /// affects only this object's pool.
        /// </summary>
        private NetPrintUtils.Printing _PrintUtils = new NetPrintUtils.Printing();
        private readonly object _JobLock = new object();
        /// <summary>
        /// Counts jobs added to the pool whose completion has not yet been handled. It is read and
        /// changed only under _JobLock, so submission and completion never see a half-updated
        /// value.
        /// </summary>
        private int _PendingJobs = 0;

        #endregion

        #region " ---[CONSTRUCTOR]--- "

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="CurrentContext"></param>
        public Printer(SessionContext CurrentContext)
        {
            this.Context = CurrentContext;
            // Context is assigned first because CheckPrinterFolder logs any failure through it.
            this.CheckPrinterFolder();
        }

        /// <summary>
        /// Constructor funciones con idoHohaTratamiento
        /// </summary>
        /// <param name="CurrentContext"></param>
        public Printer(SessionContext CurrentContext, string idHojaTratamiento)
        {
            this.Context = CurrentContext;
            this.CheckPrinterFolder();
            this.IDHojaTratamiento = idHojaTratamiento;
        }

        /// <summary>
        /// Procedimiento que comprueba que exista el directorio global de impresiones.
        /// </summary>
        private void CheckPrinterFolder()
        {
            try
            {
                // The path is reset only when it does not already contain the common application
                // data folder. Otherwise it is rebuilt as a fixed file under a subfolder there,
                // and the directory is created; CreateDirectory does nothing if it already exists.
                // The property is global, so later Printer instances keep the new path and skip
                // this branch.
                if (!GlobalProperties.PATH_DEFAULT_PRINTER_FILE.Contains(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData)))
                {
                    GlobalProperties.PATH_DEFAULT_PRINTER_FILE = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "Galleno", "eRecetaGallania", "eRPrinter.txt");
                    Directory.CreateDirectory(Path.GetDirectoryName(GlobalProperties.PATH_DEFAULT_PRINTER_FILE));
                }
            }
            catch (System.Exception Ex)
            {
                // Failures, including a null path making Contains throw, are logged rather than
                // rethrown, so the constructor always completes.
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "Printer", 
                    "Ha ocurrido un error al tratar de establecer el directorio para imprimir", new string[] {"Directorio de impresión:" + GlobalProperties.PATH_DEFAULT_PRINTER_FILE}, Ex);
            }
        }

        /// <summary>
        /// Procedimiento que establece la impresora apropiada dependiendo del formato que se le haya indicado.
        /// </summary>
        /// <param name="p_PrinterFormat">Formato de impresión seleccionado</param>
        /// <param name="p_ForceChange"> Forzar el cambio de impresora </param>
        private void SetAppropiatePrinter(PrinterFormat p_PrinterFormat, bool p_ForceChange)
        {
            try
            {
                    // Writes the chosen printer into the shared configuration, so later code that
                    // reads Parametros.Impresora uses it.
                    if (p_PrinterFormat.Equals(PrinterFormat.General))
                    {
                        this.Context.Configuracion.Parametros.Impresora = this.Context.ImpresoraGenerica;
                    }
                    else if (p_PrinterFormat.Equals(PrinterFormat.Ticket))
                    {
                        this.Context.Configuracion.Parametros.Impresora = this.Context.ImpresoraTickets;
                    }        
            }
            catch (System.Exception Ex)
            {
                CUtilReceta.EventRegister(this.Context, RegisterType.ErrorInesperado, string.Empty, "SetAppropiatePrinter", 
                    "Ha ocurrido un error al tratar de establecer la impresora apropiada para la impresión indicada.", new string[] { "Formato de impresión:" + p_PrinterFormat.ToString(),
                    "Forzar el cambio:" + p_ForceChange.ToString()}, Ex);
            }
        }

        /// <summary>
        /// Procedimiento que envia a imprimir el documento TXT indicado mediante el componente PrintUtil y estableciedno las propiedades para la impresión.
        /// </summary>
        /// <param name="p_TXTFilePath">Ruta completa del archivo TXT</param>
        /// <param name="p_Printer">Impresora donde se imprimirá el documento</param>
        /// <param name="p_IsTicket">Define si el documento es de tipo ticket o genérico</param>
        public void PrintTXTDocument(string p_TXTFilePath, string p_Printer, bool p_IsTicket)
        {
            NetPrintUtils.OpImpresion objOpImpresion = null;

            try
            {
                try
                {
                    // Tickets switch the job to plain text mode with every margin set to 0.
                    // General documents keep the default job type with 10 on each side. Both use a
                    // monospaced font at size 10 with bold and italic off.
                    objOpImpresion = new NetPrintUtils.OpImpresion(p_TXTFilePath, p_Printer);
                    objOpImpresion.ManageDefaultPrinter = false;
                    if (p_IsTicket) objOpImpresion.TipoImpresion = NetPrintUtils.ETipoImpresion.TEXTO;
                    objOpImpresion.PropiedadesDiseño.MostrarEncabezado = false;
                    objOpImpresion.PropiedadesDiseño.MostrarPieDePagina = false;
                    objOpImpresion.PropiedadesDiseño.Fuente.Default = false;
                    objOpImpresion.PropiedadesDiseño.Fuente.Cursiva = false;
                    objOpImpresion.PropiedadesDiseño.Fuente.Negrita = false;
                    objOpImpresion.PropiedadesDiseño.Fuente.Nombre = "Lucida Console";
                    objOpImpresion.PropiedadesDiseño.Fuente.Tamaño = 10;
                    objOpImpresion.PropiedadesDiseño.Margenes.Derecha = p_IsTicket ? 0 : 10;
                    objOpImpresion.PropiedadesDiseño.Margenes.Izquierda = p_IsTicket ? 0 : 10;
                    objOpImpresion.PropiedadesDiseño.Margenes.Superior = p_IsTicket ? 0 : 10;
                    objOpImpresion.PropiedadesDiseño.Margenes.Inferior = p_IsTicket ? 0 : 10;

                    // A single handler is attached while jobs are pending and detached when the
                    // last pending job completes, so each completion is reported once.
                    lock (_JobLock)
                    {
                        // The post-increment tests the old value, so the handler is attached only
                        // when the count goes from 0 to 1. With two jobs queued the count reaches
                        // 2, and the second call adds nothing.
                        if (_PendingJobs++ == 0)
                            _PrintUtils.JobCompleted += new NetPrintUtils.JobCompletedEventHandler(this._PrintUtils_JobCompleted);
                    }
                    // The job is queued only after the handler is in place, so its completion
                    // event has a listener.
                    _PrintUtils.AddToPool(objOpImpresion);
                }
                catch (System.Exception Ex)
                {
                    // Errors while building or queueing the job are shown to the user in a message
                    // box and are not rethrown to the caller.
                    eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error inesperado al tratar de imprimir el documento.",
                        "Ha ocurrido un error inesperado al tratar de crear la operación de impresión del documento '" + p_TXTFilePath + "' en la impresora '" + p_Printer + "':\n" + Ex.Message
                        , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
                }
            }
            finally
            {
                objOpImpresion = null;
            }
        }

        /// <summary>
        /// Delegate para controlar el resultado de la impresión y eliminar el fichero temporal.
        /// </summary>
        /// <param name="e">JobCompletedEventArgs</param>
        private void _PrintUtils_JobCompleted(NetPrintUtils.JobCompletedEventArgs e)
        {
            try
            {
                lock (_JobLock)
                {
                    // The pre-decrement mirrors the attach: the handler is removed when the count
                    // drops back to 0. A new delegate for the same method and target equals the
                    // attached one, so -= unsubscribes it.
                    if (--_PendingJobs == 0)
                        _PrintUtils.JobCompleted -= new NetPrintUtils.JobCompletedEventHandler(this._PrintUtils_JobCompleted);
                }

                string error = string.Empty;
                // Result 0 means success. Codes 1, 2 and 3 get specific messages for a missing
                // file, no associated program and an internal error. Any other code is shown with
                // its numeric value.
                switch (e.Result)
                {
                    case 0:
                        //OK
                        break;
                    case 1:
                        //FILENOTFOUND
                        error = "No se pudo imprimir el documento especificado, no se encontró el archivo '" + e.Job.FileName + "'.";
                        eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error al tratar de lanzar impresión del documento"
                            , error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
                        break;
                    case 2:
                        //NODEFPROGRAMASSOC
                        error = "No se pudo imprimir el documento '" + e.Job.FileName + "'.\nNo se encontró ningún programa asociado que pueda imprimir el archivo.";
                        eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error al tratar de lanzar impresión del documento"
                            , error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
                        break;
                    case 3:
                        //INTERNALERROR
                        error = "No se pudo imprimir el documento '" + e.Job.FileName + "'.\nOcurrió un error interno en el componente de impresión.";
                        eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error al tratar de lanzar impresión del documento"
                            , error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
                        break;
                    default:
                        error = "No se pudo imprimir el documento '" + e.Job.FileName + "'.\nSe recibió un código de error desconocido del componente de impresión. Código: '" + e.Result.ToString() + "'";
                        eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error al tratar de lanzar impresión del documento"
                            , error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
                        break;
                }

                // Every job produces exactly one log entry, a success event for 0 or an error
                // event otherwise, written after any message box has been dismissed.
                if (e.Result == 0)
                {
                    CUtilReceta.EventRegister(this.Context
                            , RegisterType.Suceso, string.Empty, "_PrintUtils_JobCompleted", "Impresión del documento realizada satisfactoriamente.", null, null);  
                }
                else
                {
                    CUtilReceta.EventRegister(this.Context
                        , RegisterType.ErrorInesperado, string.Empty, "_PrintUtils_JobCompleted", "Error en la impresión del documento", null, null);
                }

                // The printed file is deleted whatever the result, so callers should pass a
                // temporary file. Any exception in this handler, including one from deleting, is
                // swallowed.
                if (File.Exists(e.Job.FileName))
                {
                    File.Delete(e.Job.FileName);
                }              
            }
            catch
            {
            }
        }

        /// <summary>
        /// Puts a space before the platform line break, so every line built with it ends in a space
        /// followed by the newline.
        /// </summary>
        public static string NEWLINE()
        {
            return " " + Environment.NewLine;
        }

        /// <summary>
        /// Procedimiento que envia a imprimir el documento HTML indicado mediante el componente PrintUtil.
        /// </summary>
        /// <param name="pt_HTMLFilePath">Ruta completa del archivo tmp</param>
        /// <param name="pt_printer">Impresora por defecto en la que imprimir</param>
        public void PrintHTMLDocument(string pt_HTMLFilePath, string pt_printer)
        {
            NetPrintUtils.OpImpresion objOpImpresion = null;

            try
            {
                        // Unlike PrintTXTDocument, this path calls the static PrintHtml rather
                        // than the pool. No pending count or completion handler is involved, and
                        // the file is not deleted here. Margins are 0 and the font name is
                        // cleared.
                        objOpImpresion = new NetPrintUtils.OpImpresion(pt_HTMLFilePath, pt_printer);
                        objOpImpresion.PropiedadesDiseño.MostrarEncabezado = false;
                        objOpImpresion.PropiedadesDiseño.MostrarPieDePagina = false;
                        objOpImpresion.PropiedadesDiseño.Fuente.Nombre = string.Empty;
                        objOpImpresion.PropiedadesDiseño.Margenes.Derecha = 0;
                        objOpImpresion.PropiedadesDiseño.Margenes.Izquierda = 0;
                        objOpImpresion.PropiedadesDiseño.Margenes.Superior = 0;
                        objOpImpresion.PropiedadesDiseño.Margenes.Inferior = 0;
                        objOpImpresion.PropiedadesDiseño.RestaurarAlFinalizar = false;

                        NetPrintUtils.Printing.PrintHtml(objOpImpresion);
            }
            catch (System.Exception Ex)
            {
                eRGenFunctions.CMessageFunctions.ShowExtErrorMessage("Error inesperado al tratar de imprimir el documento.",
                    "Ha ocurrido un error inesperado al tratar de crear la operación de impresión del documento '" + pt_HTMLFilePath + "' en la impresora '" + pt_printer + "':\n" + Ex.Message
                    , GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en impresión");
            }
            finally
            {
                objOpImpresion = null;
            }
        }

        /// <summary>
        /// Eliminacion de acentos
        /// </summary>
        /// <param name="p_Description"></param>
        /// <returns></returns>
        private string RemoveAccents(string p_Description)
        {
            try
            {
                // Lower-case vowels with grave, acute, circumflex or diaeresis are replaced by
                // plain vowels, so "canción" becomes "cancion". Upper-case accented letters and ñ
                // are left unchanged because the patterns are case-sensitive.
                Regex A = new Regex("[á|à|ä|â]", RegexOptions.Compiled);
                Regex E = new Regex("[é|è|ë|ê]", RegexOptions.Compiled);
                Regex I = new Regex("[í|ì|ï|î]", RegexOptions.Compiled);
                Regex O = new Regex("[ó|ò|ö|ô]", RegexOptions.Compiled);
                Regex U = new Regex("[ú|ù|ü|û]", RegexOptions.Compiled);
                p_Description = A.Replace(p_Description, "a");
                p_Description = E.Replace(p_Description, "e");
                p_Description = I.Replace(p_Description, "i");
                p_Description = O.Replace(p_Description, "o");
                p_Description = U.Replace(p_Description, "u");
            }
            catch { }
            // On any exception the text as processed so far is returned. Null input makes Replace
            // throw, so null comes back.
            return p_Description;
        }
        #endregion 
    }
}
