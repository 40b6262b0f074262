/*
 * Authenticates the host application against a remote service at startup and checks the local
 * environment first. AutentificacionAGFProcess serializes a version request and logs it. When the
 * session is offline it fakes a success; otherwise, once SystemMonitor confirms a process named
 * API is running, it sends the request through APIGateway and parses the reply. The session
 * context and main form are shared state: success fills context.AGF and sets AGFAutentificado,
 * while failure switches off RealizarPeticiones and marks the form to close without asking.
 * SystemMonitor also reads the API's version and parameter files into the context and log.
 */
using eRGenFunctions.Formularios;
using qualeRex.Services.CustomException;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;
using qualeRex.Beans.Ncd.RespuestaAccion;
using qualeRex.Beans.Ncd.PeticionVersionesAGF;
using qualeRex.Classes;
using System.Diagnostics;
using System.IO;
using System;
using System.Reflection;
using System.Windows.Forms;
using eRGenFunctions;
using eRGenForms;

namespace qualeRex.Services
{
    /// <summary>
    /// Agrupa utilidades para la autenticación e inicialización bajo la plataforma eRezeta de forma general.
    /// </summary>
    public class LoginService : ILoginService, IDisposable
    {

        #region "Atributos y Parámetros"

        /// <summary>
        /// Sentinel for an API version that could not be read; SystemMonitor compares against it
        /// before overwriting context.ApiVersion.
        /// </summary>
        private const string NoEncontrada = "No encontrada";

        /// <summary>
        /// Static, so the computed version is shared by every instance and worked out only once per
        /// process.
        /// </summary>
        private static string sendedVersion;

        /// <summary>
        /// Set on the first Dispose call so that later calls, including the finalizer's, do
        /// nothing.
        /// </summary>
        private bool disposing;

        private Frm_Principal mainForm;

        private SessionContext context;

        #endregion

        #region "Propiedades"

        /// <summary>
        /// Obtiene la versión de la aplicación en el formato package.subversion.level que se utilizará siempre para las peticiones en la que
        /// se envíe una versión del programa eReceta Gallania.
        /// </summary>
        public static string SendedVersion
        {
            get
            {
                if (string.IsNullOrEmpty(sendedVersion))
                {

                    FileVersionInfo vi = FileVersionInfo.GetVersionInfo(
                        Assembly.GetExecutingAssembly().GetName().Name + ".dll");
                    if (vi != null)
                    {
                        sendedVersion = vi.FileMajorPart + "." + vi.FileMinorPart + "." + vi.FileBuildPart;
                    }
                }

                return sendedVersion;
            }
        }

        #endregion

        #region "Constructores"

        /// <summary>
        /// @param ptIn_Form Inicializar.
        /// @param ptIn_Context Inicializar.
        /// </summary>
        public LoginService(Frm_Principal ptIn_Form, SessionContext ptIn_Context)
        {
            mainForm = ptIn_Form;
            context = ptIn_Context;
        }

        #endregion

        #region "Métodos Públicos"

        /// <summary>
        /// Obtiene la autorización y la nueva versión de la API de eReceta para autentificar al programa Farmatic frente a
        /// la aplicación eRezeta. Envía a su vez, la versión del programa que realiza la petición.
        /// Puede realizar operaciones de comprobación adicionales si el parámetro Offline está activo para permitir el trabajo
        /// sin conexión en modo demo.
        /// </summary>
        /// <param name="ptInVersion">La versión del agf. En el caso de Farmatic siempre se da en el formato MAJOR.SUBVERSION.LEVEL</param>
        /// <returns>true, si la Aplicación ha sido autenticada correctamente por el API.</returns>
        /// <exception cref="ProcessingException">En el caso de que no se permita al usuario continuar utilizando la aplicación.</exception>
        public bool AutentificacionAGFProcess(string ptInVersion)
        {
            PeticionVersionesAGF peticionVersionesAGF;
            string XMLPeticion, OutXML;
            int Resultado;
            object respuesta;
            string[] data;

            try
            {
                peticionVersionesAGF = new PeticionVersionesAGF();
                peticionVersionesAGF.NombreAGF = "Farmatic";
                peticionVersionesAGF.VersionAGF = ptInVersion;

                XMLPeticion = string.Empty;
                OutXML = string.Empty;
                Resultado = -1;
                respuesta = string.Empty;

                // The request is serialized before the offline check so that it is logged in both
                // modes.
                XMLPeticion = qualeRex.Model.Serializer.Serializar(peticionVersionesAGF);

                // The connection log shows "localhost" when no IP is set.
                CUtilReceta.EventRegister(context, RegisterType.Informacion, "LogInService", string.Empty, "Parámetros de comunicación utilizados en todas las llamadas.",
                    new string[] { "Ip: " + (string.IsNullOrEmpty(context.Ip) ? "localhost" : context.Ip), "Puerto: " + context.Puerto }, null);

                CUtilReceta.EventRegister(context, RegisterType.Informacion, "LogInService", "Load _ Autorizar AGF", string.Empty, null, null);
                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, XMLPeticion, DateTime.Now);

                // In offline mode the result of SystemMonitor is ignored. AutenticateSWOffline
                // fills OutXML with a fabricated success that is never parsed, and the method
                // reports success with the software name and the given version.
                if (context.Offline)
                {
                    this.SystemMonitor();
                    Resultado = this.AutenticateSWOffline(ref OutXML);
                    context.AGF.software = new tipoSoftwareAgf();
                    context.AGF.software.nombre = "Farmatic";
                    context.AGF.software.version = ptInVersion;
                    context.AGFAutentificado = true;
                    return true;
                }

                // SystemMonitor runs only when requests are not already enabled. If it returns
                // false, nothing is sent and the method falls through to return false.
                if (context.RealizarPeticiones || this.SystemMonitor())
                {
                    // Only a result of 0 leads to parsing the reply. Any other value leaves
                    // respuesta null, which takes the failure branch below.
                    Resultado = APIGateway.PerformCall(XMLPeticion, ref OutXML, context.Ip, context.Puerto, context);

                    CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, OutXML, DateTime.Now);
                    respuesta = Resultado == 0 ? APIGateway.processBasicResponse(context, OutXML, APIGateway.tipoDatos.AutorizarFarmatic) : null;

                    if (respuesta != null && (respuesta is RespuestaAccionType))
                    {
                        // Response code "0" means the version was accepted; context.AGF.software
                        // is replaced with a new object rather than changed in place.
                        if (((RespuestaAccionType)respuesta).RespuestaOperacion.CodigoRespuesta == "0")
                        {
                            context.AGF.software = new tipoSoftwareAgf();
                            context.AGF.software.nombre = "Farmatic";
                            context.AGF.software.version = ptInVersion;
                            context.AGFAutentificado = true;
                            return true;
                        }
                        else
                        {
                            // On a rejected version, requests stop and the main form closes at
                            // once without a confirmation prompt; the method then returns false.
                            context.RealizarPeticiones = false;
                            mainForm.CERRAR_SIN_PREGUNTAR = true;
                            mainForm.Close();
                        }
                    }
                    else
                    {
                        // When there is no usable reply, the user is alerted and EvitarCierre is
                        // cleared so that nothing blocks closing. The form is only marked to close
                        // without asking; it is not closed here.
                        context.RealizarPeticiones = false;
                        CMessageFunctions.ShowAlertMessage("A continuación se cerrará el módulo de receta electrónica.", GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en el proceso de autorización de Farmatic", mainForm);
                        if (context.Configuracion.Parametros.EvitarCierre)
                        {
                            context.Configuracion.Parametros.EvitarCierre = false;
                        }
                        mainForm.CERRAR_SIN_PREGUNTAR = true;
                    }
                }
            }
            catch (ProcessingException ex)
            {
                // A ProcessingException applies the same shutdown flags and then reaches the
                // caller.
                context.RealizarPeticiones = false;
                mainForm.CERRAR_SIN_PREGUNTAR = true;
                throw ex;
            }
            catch (System.Exception ex)
            {
                // Any other error is logged with the cached version and swallowed, so the method
                // returns false.
                data = new string[] { "Version Farmatic:" + SendedVersion };
                CUtilReceta.EventRegister(context, RegisterType.ErrorInesperado, "LogInService", "AutentificacionAGFProcess", "Error al tratar de autenticar Farmatic Windows en el sistema eRezeta.", data, ex);
                data = null;
            }

            return false;
        }

        /// <summary>
        /// Autentifica el programa Farmatic con las utilidades de login de la sección de eReceta.
        /// </summary>
        /// <returns>true, si el programa ha sido autenticado correctamente.</returns>
        public bool AutentificacionAGFProcess()
        {
            // Uses the cached assembly version as the version sent in the request.
            return this.AutentificacionAGFProcess(LoginService.SendedVersion);
        }

        #endregion

        #region "Métodos Privados"

        private bool SystemMonitor()
        {
            string[] RegisterDetails = null;
            string sPath = "No lanzada", sApiVersion = NoEncontrada, sParametros = "Inaccesible", sPNucleo = "No iniciado";
            StreamReader Fichero;

            try
            {
                // In offline or remote-desktop sessions no processes are inspected: requests are
                // enabled, the API version is fixed at "1.7", and the method returns true.
                if (context.Offline || System.Windows.Forms.SystemInformation.TerminalServerSession)
                {
                    context.RealizarPeticiones = true;
                    context.ApiVersion = "1.7";
                    return true;
                }

                var ProcessAPI = Process.GetProcessesByName("API");
                var ProcessPNucleo = Process.GetProcessesByName("PNucleo");

                if (ProcessAPI.Length > 0)
                {
                    // Drops the last 11 characters of the executable's full path, so a path like
                    // "C:\A\bin\API.exe" (18 characters) leaves "C:\A\", and the relative file
                    // names below resolve from there.
                    sPath = ProcessAPI[0].MainModule.FileName.Substring(0, ProcessAPI[0].MainModule.FileName.Length - 11);

                    Fichero = null;
                    try
                    {
                        // The whole parameter file is read, with newlines turned into tabs for
                        // logging. On failure the event is logged and sParametros keeps
                        // "Inaccesible".
                        Fichero = File.OpenText(sPath + "tempKeystore\\parametros.txt");
                        sParametros = Fichero.ReadToEnd();
                        sParametros = sParametros.Replace('\n', '\t');
                        Fichero.Dispose();
                    }
                    catch (Exception ex)
                    {
                        CUtilReceta.EventRegister(context, RegisterType.Suceso, "EReceta_Gallania", "SystemMonitor", "No se ha encontrado el fichero que contiene la configuración del API.", null, ex);
                    }

                    try
                    {
                        // If this read fails, sApiVersion keeps the sentinel and
                        // context.ApiVersion keeps its previous value.
                        Fichero = File.OpenText(sPath + "conf\\API_VERSION.txt");
                        sApiVersion = Fichero.ReadToEnd();
                        ProcessAPI[0].Dispose();
                        ProcessAPI = null;
                    }
                    catch (Exception ex)
                    {
                        CUtilReceta.EventRegister(context, RegisterType.Suceso, "EReceta_Gallania", "SystemMonitor", "No se ha encontrado el fichero que contiene la versión del API.", null, ex);
                    }

                    // Requests are enabled once the API process exists, even if neither file could
                    // be read.
                    context.RealizarPeticiones = true;
                }
                else
                {
                    // Without the API process, the wait form is closed before the alert so the
                    // alert can be seen; the method returns false and requests stay disabled.
                    context.FEsperaClose();
                    CMessageFunctions.ShowAlertMessage("El API no está iniciada o no está activa, no podrá comunicarse con el Nodo Colegial.\n\n"
                        + "Por favor, inicie y active el API y vuelva a lanzar el módulo.", "API no iniciada o inactiva", mainForm);
                    context.RealizarPeticiones = false;
                    return false;
                }

                // The version of the process named PNucleo is only logged; it is not required.
                if (ProcessPNucleo.Length > 0)
                {
                    sPNucleo = ProcessPNucleo[0].MainModule.FileVersionInfo.FileVersion;
                    ProcessPNucleo[0].Dispose();
                    ProcessPNucleo = null;
                }
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged, and the method still goes on to the version update
                // and returns true.
                CUtilReceta.EventRegister(context, RegisterType.ErrorInesperado, "EReceta_Gallania", "SystemMonitor", "Ha ocurrido un error inesperado al intentar consultar los procesos del sistema.", null, ex);
            }

            if (!string.IsNullOrEmpty(sApiVersion) && !sApiVersion.Equals(NoEncontrada))
            {
                // The version read from the file is trimmed before it is stored in the context.
                context.ApiVersion = sApiVersion.Trim();
            }
            else
            {
                context.ApiVersion = context.ApiVersion;
            }

            RegisterDetails = new string[] { "Versión API:" + sApiVersion, "Parámetros API:" + sParametros, "Versión Farmatic:" + sPNucleo, "Versión Receta:" + context.ProductVersion };
            CUtilReceta.EventRegister(context, RegisterType.Informacion, "EReceta_Gallania", "SystemMonitor", "Información de las versiones en ejecución.", RegisterDetails, null);

            RegisterDetails = null;

            return true;
        }

        /// <summary>
        /// Realiza la comprobación para el modo de autenticación del programa en modo de no conexión al sistema central eRezeta.
        /// </summary>
        /// <param name="OutXML">Obtiene la respuesta de la llamada a la autentificación.</param>
        /// <returns>Retorna siempre 0.</returns>
        private int AutenticateSWOffline(ref string OutXML)
        {
            // Builds the same success response shape the service would return, with code "0", and
            // always returns 0 as the call result.
            RespuestaAccionType aResp = new RespuestaAccionType();
            aResp.RespuestaOperacion = new Beans.Ncd.RespuestaAccion.tipoRespuestaOperacion();
            aResp.RespuestaOperacion.CodigoRespuesta = "0";
            aResp.RespuestaOperacion.Descripcion = "Operación correcta";
            aResp.RespuestaOperacion.DescripcionCorta = "OK";
            aResp.RespuestaOperacion.FechaHora = DateTime.Now;
            OutXML = qualeRex.Model.Serializer.Serializar(aResp);

            return 0;
        }

        #endregion

        #region "Destructores"

        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// The parameter is not used; every call runs the same release path.
        /// </summary>
        protected virtual void Dispose(bool b)
        {

            if (!this.disposing)
            {
                this.disposing = true;

                // The main form and session context belong to the caller and are only released
                // here, not disposed.
                mainForm = null;
                context = null;

                // Calls Dispose by reflection on every remaining field, static ones included;
                // failures are swallowed so one field cannot stop the rest.
                DisposeObject(this);

                GC.SuppressFinalize(this);
            }
        }

        private void DisposeObject(object instance)
        {
            try
            {
                // Only fields visible on the runtime type are listed. The static string and the
                // bool have no Dispose method and are skipped, and mainForm and context are
                // already null at this point.
                FieldInfo[] fields = instance.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
                foreach (FieldInfo field in fields)
                    DisposeField(field.GetValue(instance));
            }
            catch { }
        }

        private void DisposeField(object o)
        {
            try
            {
                if (o == null)
                    return;

                // Looking up a method by name alone finds only public methods; an ambiguous match
                // throws, and the catch skips that field.
                MethodBase m = o.GetType().GetMethod("Dispose");
                if (m == null)
                    return;

                // Invoke is called with an empty argument array, so only a parameterless Dispose
                // succeeds; a mismatch throws and is swallowed.
                m.Invoke(o, new object[] { });
            }
            catch { }
        }

        /// <summary>
        /// Runs the same release path at finalization. After an explicit Dispose, SuppressFinalize
        /// stops this from running, and the disposing flag would make it do nothing anyway.
        /// </summary>
        ~LoginService()
        {
            this.Dispose(true);
        }

        #endregion

    }
}
