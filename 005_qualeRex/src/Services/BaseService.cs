using eRGenFunctions.Formularios;
using System;
using System.Windows.Forms;
using eRGenForms;
using eRGenFunctions;
using System.IO;

namespace qualeRex.Services
{
    //Servicio base. Todos los servicios son inicializados desde este servicio y tienen acceso a los demás servicios inicializados.
    public class BaseService
    {
        //Clases con los métodos a ejecutar en cada uno de los casos
        public ILoginService LogInService;
        public ICopagoService CopagoService;
        public IPrescripcionService PrescripcionService;
        public IHistoricoService HistoricoService;
        public IConsultarDispensacionesService ConsultarDispService;
        public IFacturarService FacturarService;
        public ICotejoService CotejoService;


        public BaseService(Frm_Principal ptInForm, Classes.SessionContext ptInContext)
        {
            _context = ptInContext;

            // Every service gets the same session context; the form goes only to those that need
            // it.
            LogInService = new LoginService(ptInForm, ptInContext);
            CopagoService = new CopagoService(ptInContext);
            PrescripcionService = new PrescripcionService(ptInForm, ptInContext);
            HistoricoService = new HistoricoService(ptInContext);
            ConsultarDispService = new ConsultarDispensacionesService(ptInContext);
            FacturarService = new FacturarService(ptInForm, ptInContext);
            CotejoService = new CotejoService(ptInContext);
        }

        public bool ImprimirDocumentoPDF(byte[] ptIn_Documento)
        { return ImprimirDocumentoPDF(ptIn_Documento, false); }

        public bool ImprimirDocumentoPDF(byte[] ptIn_Documento, bool ptIn_DeleteAfterClosing)
        {
            DateTime ldt_Now = DateTime.Now;
            String lstr_PdfReporte, lstr_Folder;

            System.Diagnostics.Process myProcess;

            try
            {
                string lstr_Common = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
                // The folder date reads the clock again instead of using ldt_Now, so near midnight
                // the folder date and the file time can come from different days.
                lstr_Folder = lstr_Common + @"\Farmatic\eRecetaGallania\PDF\" + DateTime.Now.ToString("yyyyMMdd");

                // File.Exists is false for a directory, so CreateDirectory always runs; it does
                // nothing when the folder already exists.
                if (!File.Exists(lstr_Folder))
                    Directory.CreateDirectory(lstr_Folder);

                // Name is time of day plus the session hash, e.g. 14:03:07 with hash 123 gives
                // "140307_123.pdf"; a second call in the same second and session overwrites the
                // first file.
                lstr_PdfReporte = lstr_Folder + "\\" + ldt_Now.ToString("HHmmss") + "_" + _context.HashCode.ToString() + ".pdf";
                File.WriteAllBytes(lstr_PdfReporte, ptIn_Documento);

                myProcess = new System.Diagnostics.Process();
                myProcess.StartInfo.FileName = lstr_PdfReporte;
                bool lb_Started = myProcess.Start();

                // When a new process was started, blocks the caller until it exits; the delete below
                // depends on the file no longer being in use.
                if (lb_Started)
                    myProcess.WaitForExit();
                myProcess.Close();

                // A failed delete is only logged; the print still counts as done and true is
                // returned.
                try
                {
                    if (ptIn_DeleteAfterClosing)
                        File.Delete(lstr_PdfReporte);
                }
                catch (Exception Error_Format)
                {
                    Classes.CUtilReceta.EventRegister(_context, Classes.RegisterType.ErrorInesperado, String.Empty, "ImprimirDocumentoPDF", String.Format("Ha ocurrido un error intentando borrar el fichero PDF {0}.", lstr_PdfReporte), null, Error_Format);
                }

                return true;
            }
            catch (Exception Error_Format)
            {
                Classes.CUtilReceta.EventRegister(_context, Classes.RegisterType.ErrorInesperado, String.Empty, "ImprimirDocumentoPDF", "Error recuperando PDF de plantilla cupones precinto.", null, Error_Format);
                throw new CustomException.PdfException(ExtMessageBox.MessageType.Error, GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error", "Ocurrió un error al intentar imprimir el documento.\nNo se imprimirá el documento solicitado.", "Error Ocurrido:\n" + Error_Format.Message);
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool b)
        {
            //Controlada la llamada al dispose para las clases de detalle que poseen el mismo metodo.
            if (!_disposing)
            {
                // The flag is set before fields are disposed, so a field calling back into Dispose
                // cannot start a second pass.
                _disposing = true;
                if (b)
                    DisposeObject(this);
                GC.SuppressFinalize(this);
            }
        }
        /// <summary>
        /// The finalizer passes false, so it disposes no fields: the services would dispose the
        /// main form and the session context from the finalizer thread.
        /// </summary>
        ~BaseService()
        {
            this.Dispose(false);
        }

        //Destructores del objeto
        private void DisposeObject(Object instance)
        {
            try
            {
                //Identificamos el tipo de dato al que se pasará a liberar, para identificar los campos publicos y privados
                System.Reflection.FieldInfo[] fields = instance.GetType().GetFields(
                    System.Reflection.BindingFlags.NonPublic |
                    System.Reflection.BindingFlags.Instance |
                    System.Reflection.BindingFlags.Public |
                    System.Reflection.BindingFlags.Static
                );

                //Recorremos cada uno de los objetos para liberalos
                foreach (System.Reflection.FieldInfo field in fields)
                {
                    // Fields with no Dispose method or with a null value are passed over.
                    this.DisposeField(field.GetValue(instance));
                }
            }
            catch
            {
            }
        }
        private void DisposeField(object o)
        {
            try
            {
                if (o == null) return;
                // Finds only a single public Dispose; with overloads GetMethod throws, and the
                // catch skips that field.
                System.Reflection.MethodBase method = o.GetType().GetMethod("Dispose");
                if (method == null) return;

                //Lanzamos la llamada para desecharla y lo mantenemos dentro de un try.. catch para no causar conflictos al lanzarlo, ya que todos los campos no tienen el método interno de .Dispose()
                method.Invoke(o, new object[0]);
            }
            catch 
            {
            }
        }

        private qualeRex.Classes.SessionContext _context;
        private bool _disposing;
    }
}
