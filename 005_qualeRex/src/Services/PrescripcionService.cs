using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using qualeRex.Classes;
using qualeRex.Beans;
using qualeRex.Beans.Ncd;

using eRGenFunctions;

using qualeRex.Beans.Ncd.API_NCD_C;

using qualeRex.Beans.Ncd.API_NCD_ComunV3;

using tipoResultadoDispensacion = qualeRex.Beans.Ncd.API_NCD_C.tipoResultadoDispensacion;
using qualeRex.Services.CustomException;
using eRGenFunctions.Formularios;
using qualeRex.Model;
using System.Windows.Forms;

using API_NCD_C = qualeRex.Beans.Ncd.API_NCD_C;
using API_NCD_Comun_2 = qualeRex.Beans.Ncd.API_NCD_Comun_2;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using RespuestaConsultaTratamientoActivo = qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivo;
using RespuestaConsultaTratamientoActivoV2 = qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivoV2;
using RespuestaConsultaTratamientoActivoV3 = qualeRex.Beans.Ncd.RespuestaConsultaTratamientoActivoV3;
using RespuestaCopagoPacienteInfo = qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo;
using RespuestaInfoDispensacionesPrescripcion = qualeRex.Beans.Ncd.RespuestaInfoDispensacionesPrescripcion;
using PeticionInfoDispensacionesPrescripcion = qualeRex.Beans.Ncd.PeticionInfoDispensacionesPrescripcion;
using PeticionConsultaInformacionAdicionalPrescripcion = qualeRex.Beans.Ncd.PeticionConsultaInformacionAdicionalPrescripcion;
using PeticionConsultaHojaTratamientoActivo = qualeRex.Beans.Ncd.PeticionConsultaHojaTratamientoActivo;
using RespuestaConsultaHojaTratamientoActivo = qualeRex.Beans.Ncd.RespuestaConsultaHojaTratamientoActivo;
using PeticionRegistroDispensacionSinFirma = qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma;
using PeticionRegistroDispensacionSinFirmaV2 = qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV2;
using PeticionRegistroDispensacionSinFirmaV3 = qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3;
using RespuestaRegistroDispensacionSinFirma = qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirma;
using RespuestaRegistroDispensacionSinFirmaV2 = qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV2;
using RespuestaRegistroDispensacionSinFirmaV3 = qualeRex.Beans.Ncd.RespuestaRegistroDispensacionSinFirmaV3;
using PeticionTablasDiligencias = qualeRex.Beans.Ncd.PeticionTablasDiligencias;

namespace qualeRex.Services
{
    /// <summary>
    /// Implements IPrescripcionService and IDisposable over one SessionContext and one main form.
    /// Besides returning values, most public methods change the context (prescription list,
    /// patient, copayment data, sales) and write status-bar labels on the form directly. WinForms
    /// controls may only be touched from the thread that created them, so these methods belong on
    /// the UI thread. Each remote call opens the wait dialog with FEsperaShow and closes it with
    /// FEsperaClose in a finally block.
    /// </summary>
    public class PrescripcionService : IPrescripcionService, IDisposable
    {
        /// <summary>
        /// Guard for Dispose(bool). It is set on the first call, so disposal through reflection
        /// runs at most once, whether Dispose() or the finalizer gets there first.
        /// </summary>
        private bool disposing;
        /// <summary>
        /// Main window whose status-bar labels this service writes: the patient name and residence
        /// labels when prescriptions load, the copayment TSI label in LoadInfoPaciente, and
        /// STR_NOINFO_TEXT when a query fails.
        /// </summary>
        private Frm_Principal mainForm;

        // Este atributo recoge el contexto de la sesión activa con el usuario
        private SessionContext context;

        // Este atributo almacenará la lista de Prescripciones que no hayan podido
        // dispensarse por causa de algún error.
        private List<ErrorDispensacion> listaErroresDispensacion = new List<ErrorDispensacion>();

        // Aportación teórica restante
        // (A medida que vayan saliendo prescripciones se irá recalculando)
        private Nullable<decimal> saldoRestante; // Saldo que queda pendiente

        #region CONSTRUCTOR

        /// <summary>
        /// Only stores the two references; no list access or remote call happens here. On an
        /// explicit Dispose, these same form and context objects are handed to DisposeField, so
        /// they must outlive every other use of this service.
        /// </summary>
        public PrescripcionService(Frm_Principal form, SessionContext context)
        {
            mainForm = form;
            this.context = context;
        }

        #endregion CONSTRUCTOR

        #region DESTRUCTOR

        /// <summary>
        /// Calls Dispose(false). That path only marks the instance as disposed and suppresses
        /// finalization, so the form and the context are not touched from the finalizer thread.
        /// </summary>
        ~PrescripcionService()
        {
            Dispose(false);
        }

        #endregion DESTRUCTOR

        #region INTERFAZ IPrescripcionService

        /// <summary>
        /// Recupera todas las prescripciones que tenemos en la lista y las devuelve en un array
        /// de prescripciones tipo crédito.
        /// </summary>
        /// <returns></returns>
        public List<CreditoPrescripcion> GetPrescripciones()
        {
            // Copies the binding list into a new List, so callers can filter or sort it without
            // changing the binding; the entries themselves are the same objects. If the binding
            // list is not an IList<CreditoPrescripcion>, GetPrescripcionesInterface returns null
            // and the List constructor throws ArgumentNullException.
            return new List<CreditoPrescripcion>(GetPrescripcionesInterface());
        }

        /// <summary>
        /// Recupera todas las prescripciones preparadas de la lista y las devuelve en un array
        /// de prescripciones tipo crédito.
        /// </summary>
        /// <returns></returns>
        public List<CreditoPrescripcion> GetPrescripcionesPreparadas()
        {
            List<CreditoPrescripcion> listaPrescripciones = this.GetPrescripciones();
            // FindAll returns a new list, in binding order, of the entries the
            // Prescripcion_Preparadas predicate accepts. This subset is what Dispensar sends to
            // DispensarEnBloque or to DispensarPrescripcion.
            return listaPrescripciones.FindAll(qualeRex.Classes.Predicates.Prescripcion_Preparadas);
        }

        /// <summary>
        /// Devuelve el número de prescripciones que hay preparadas pendientes de ser dispensadas
        /// </summary>
        /// <returns></returns>
        public int GetNumPrescripcionesPreparadas()
        {
            // Builds two fresh lists on each call just to count them, so the cost grows with the
            // size of the binding list.
            return this.GetPrescripcionesPreparadas().Count;
        }

        /// <summary>
        /// The return type varies with the situation. Before any sale it returns a List of
        /// API_NCD_C or of ComunV3 tipoPrescripcion taken from the local binding. After sales exist
        /// it returns the prescriptions from a fresh treatment query, filtered by the SinCredito
        /// predicates. It returns null when there is nothing to give. Callers must test the runtime
        /// type before using the result.
        /// </summary>
        public Object ObtenerUltimasPrescripciones()
        {
            try
            {
                // Primero vemos si todavía no hay ventas registradas
                if (context.Ventas.Count <= 0)
                {
                    // Si hay prescripciones en la lista las devolvemos
                    if (context.Binding.Prescripciones.Count > 0)
                    {

                        // The list is taken through the PrescripcionService registered in the
                        // context rather than through this instance, so it reads whichever binding
                        // that service uses.
                        List<CreditoPrescripcion> Prescripciones = context.Service.PrescripcionService.GetPrescripciones();
                        List<API_NCD_C.tipoPrescripcion> PrescripcionesV1 = new List<API_NCD_C.tipoPrescripcion>();
                        List<API_NCD_ComunV3.tipoPrescripcion> PrescripcionesV2 = new List<API_NCD_ComunV3.tipoPrescripcion>();
                        // Each entry carries either a V1 object (PrescripcionObj) or a newer one
                        // (PrescripcionObjV2). The V1 object wins when both are set, and an entry
                        // with neither is skipped.
                        foreach (CreditoPrescripcion Prescripcion in Prescripciones)
                        {
                            if (Prescripcion.PrescripcionObj != null)
                            {
                                PrescripcionesV1.Add(Prescripcion.PrescripcionObj);
                            }
                            else if(Prescripcion.PrescripcionObjV2 != null)
                            {
                                PrescripcionesV2.Add(Prescripcion.PrescripcionObjV2);
                            }
                        }

                        // Only one list comes back. If any V1 entry exists, the V2 entries
                        // gathered alongside are dropped. When neither kind exists, the empty V2
                        // list is returned, not null.
                        if (PrescripcionesV1.Count > 0)
                        {
                            return PrescripcionesV1;
                        }
                        else
                        {
                            return PrescripcionesV2;
                        }
                    }
                    return null;
                }

                // Si ya hay ventas volvemos a llamar al ws para recargar las prescripciones
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");
                // With no patient read, nothing is queried and the method falls through to return
                // null.
                if (context.Paciente.IsReaded())
                {
                    if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                    {
                        RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo respuesta = this.ObtenerTratamientoActivoPaciente_3(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                        if (respuesta != null && respuesta.resultado != null && respuesta.resultado.prescripcion != null)
                        {
                            context.FEsperaClose();
                            // The V2 predicate serves both the V3 and the V2 response, because
                            // both carry ComunV3 prescriptions; only the V1 response uses
                            // PrescripcionAPI_SinCredito.
                            return respuesta.resultado.prescripcion.FindAll(qualeRex.Classes.Predicates.PrescripcionV2_API_SinCredito);
                        }
                    }
                    else if (context.UtilizarCopagoYRegistroBloque != null && (bool)context.UtilizarCopagoYRegistroBloque)
                    {
                        RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo respuesta = this.ObtenerTratamientoActivoPaciente_2(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                        if (respuesta != null && respuesta.resultado != null && respuesta.resultado.prescripcion != null)
                        {
                            context.FEsperaClose();
                            return respuesta.resultado.prescripcion.FindAll(qualeRex.Classes.Predicates.PrescripcionV2_API_SinCredito);
                        }
                    }
                    else
                    {
                        RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo respuesta = this.ObtenerTratamientoActivoPaciente(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                        if (respuesta != null && respuesta.resultado != null && respuesta.resultado.prescripcion != null)
                        {
                            context.FEsperaClose();
                            return respuesta.resultado.prescripcion.FindAll(qualeRex.Classes.Predicates.PrescripcionAPI_SinCredito);
                        }
                    }
                }

                // A response with no resultado or no prescriptions also ends here with null.
                context.FEsperaClose();
                return null;
            }
            catch (ProcessingException ex)
            {
                this.Log("ObtenerUltimasPrescripciones", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                // Both handlers log under this method's name and rethrow the caught object. The
                // finally block closes the wait dialog on every path, so the earlier FEsperaClose
                // calls only close it a little sooner before a return.
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerUltimasPrescripciones", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
            finally
            {
                context.FEsperaClose();
            }
        }

        /// <summary>
        /// Obtiene las prescripciones pendientes del paciente pasado por parámetro.
        /// </summary>
        /// <param name="tis">TSI del paciente del que se quiere obtener las prescripciones.</param>
        /// <returns>Cadena con las alertas obtenidas de las prescripciones, si no existen
        /// retornará una cadena vacía.</returns>
        public string ObtenerPrescripcionesPendientes(
                    string tis,
            API_NCD_ComunV3.tipoModoIdentificacion modoIdent,
            ref eRGenComponents.Robot.FarmaRobot robot)
        {
            // Returns the alert text built from the response notice and from per-prescription
            // pharmacist warnings, or an empty string. As side effects it replaces the binding
            // prescription list, the patient data, the copayment data and several labels. The
            // robot is passed by reference to the conversion routine. The query itself uses
            // context.Paciente.TIS and TipoIdPaciente, while tis is only used for texts, the
            // configured patient and the copayment check; modoIdent is not read.
            string ret = String.Empty;
            RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo respuestaV2 = null;
            RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo respuestaV1 = null;

            // Paso previo: Limpiar lista de prescripciones
            context.Binding.Prescripciones.Clear();

            RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo respuestaV3 = null;
            try
            {
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

                // Diligence tables are loaded only when the binding holds none, which in practice
                // means once per session. A failure there propagates and aborts the whole query
                // before any prescription is requested.
                if (context.Binding.Diligencias.List.Count <= 0)
                    ObtenerDiligencias();

                // Exactly one of respuestaV3, respuestaV2 or respuestaV1 gets set, chosen by the
                // same flag order used everywhere in this class. The second stage below tests the
                // flags again, so they must not change between the two stages.
                if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                {
                    respuestaV3 = ObtenerTratamientoActivoPaciente_3(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                }
                else if (context.UtilizarCopagoYRegistroBloque != null && (bool)context.UtilizarCopagoYRegistroBloque)
                {
                    respuestaV2 = ObtenerTratamientoActivoPaciente_2(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                }
                else
                {
                    respuestaV1 = ObtenerTratamientoActivoPaciente(context.Paciente.TIS, context.Paciente.TipoIdPaciente);
                }
            }
            catch (Exception ex)
            {
                // The fetch stage only logs and rethrows. By this point the list is already empty
                // and the finally block closes the wait dialog.
                this.Log("ObtenerPrescripcionesPendientes", "Ha ocurrido un error inesperado al intentar obtener las prescripciones pendientes.", ex);
                throw ex;
            }
            finally
            {
                context.FEsperaClose();
            }

            try
            {
                API_NCD_ComunV3.tipoAviso aviso = null;
                List<API_NCD_C.tipoPrescripcion> prescripcion = null;
                List<API_NCD_ComunV3.tipoPrescripcion> prescripcionV2 = null;

                // Takes the notice and the prescription list from whichever response exists. V3
                // and V2 both put ComunV3 prescriptions into prescripcionV2, and V1 puts API_NCD_C
                // prescriptions into prescripcion, so at most one of the two lists is non-null.
                if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                {
                    if (respuestaV3 != null)
                    {
                        aviso = respuestaV3.aviso;
                        if (respuestaV3.resultado != null)
                        {
                            prescripcionV2 = respuestaV3.resultado.prescripcion;
                        }
                    }
                }
                else if (context.UtilizarCopagoYRegistroBloque != null && (bool)context.UtilizarCopagoYRegistroBloque)
                {
                    if (respuestaV2 != null)
                    {
                        aviso = respuestaV2.aviso;
                        if (respuestaV2.resultado != null)
                        {
                            prescripcionV2 = respuestaV2.resultado.prescripcion;
                        }
                    }
                }
                else if (respuestaV1 != null)
                {
                    aviso = respuestaV1.aviso;
                    if (respuestaV1.resultado != null)
                    {
                        prescripcion = respuestaV1.resultado.prescripcion;
                    }
                }
                // Si la respuesta devuelve aviso y lista de prescripciones se deberá mostrar un AlertMessage con las prescripciones con advertencia.
                if (aviso != null)
                {
                    // En caso de que exista aviso pero sea de tipo ERROR, muestra el aviso como error en un ErrorMessage
                    if (aviso.categoria == API_NCD_ComunV3.tipoCategoriaAviso.ERROR)
                    {
                        // An ERROR notice whose code equals "ESER01" also replaces the session
                        // patient with a new CPaciente and blanks the patient label before the
                        // throw. Later calls then see a patient that has not been read.
                        if (aviso.codigo == "ESER01")
                        {
                            context.Paciente = new CPaciente();
                            this.mainForm.toolStripLabelTSIDesc.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                        }

                        // Genera excepción señalando que se ha producido un error al obtener las prescripciones
                        throw new PrescripcionException(ExtMessageBox.MessageType.Error, "Error obteniendo prescripciones", aviso.descripcionCorta, aviso.descripcionLarga);
                    }
                    else
                    {
                        // En caso de que el aviso contenga un código de información o un código de advertencia mostrará los datos en un InfoMessage
                        StringBuilder alertaString = new StringBuilder();

                        // Only the ADVERTENCIA category adds a header and text. The replacements
                        // put a line break after every colon and full stop, so "Dato: falta.
                        // Revise" becomes "Dato:\n falta.\n Revise".
                        if (aviso.categoria == API_NCD_ComunV3.tipoCategoriaAviso.ADVERTENCIA)
                        {
                            alertaString.AppendLine("<b>Advertencia al Solicitar Prescripciones Pendientes.</b>");
                            alertaString.AppendLine(aviso.descripcionLarga.Replace(":", ":\n").Replace(".", ".\n"));
                        }

                        //Añadimos las alertas que nos llegan de las prescripciones segun su tipo
                        if (prescripcion != null && prescripcion.Count > 0)
                        {
                            // Find only decides whether the header line is needed. The loop then
                            // writes one line per prescription that has pharmacist warnings, laid
                            // out as "code - description: <tab>warning".
                            if (prescripcion.Find(tP => !string.IsNullOrEmpty(tP.advertenciasFarmaceutico)) != null)
                            {
                                alertaString.AppendLine("<b>El Paciente: " + tis + " tiene Alerta/s.</b>");
                                foreach (qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion tP in prescripcion)
                                {
                                    if (!string.IsNullOrEmpty(tP.advertenciasFarmaceutico))
                                    {
                                        alertaString.AppendLine(tP.elementoPrescrito.codigoNacional + " - " + tP.elementoPrescrito.descripcion
                                        + ": \t" + tP.advertenciasFarmaceutico);
                                    }
                                }
                            }
                        }
                        else if (prescripcionV2 != null && prescripcionV2.Count > 0)
                        {
                            // Same layout for ComunV3 prescriptions. The V1 and V2 branches
                            // exclude each other because only one response variant is ever set.
                            if (prescripcionV2.Find(tP => !string.IsNullOrEmpty(tP.advertenciasFarmaceutico)) != null)
                            {
                                alertaString.AppendLine("<b>El Paciente: " + tis + " tiene Alerta/s.</b>");
                                foreach (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion tP in prescripcionV2)
                                {
                                    if (!string.IsNullOrEmpty(tP.advertenciasFarmaceutico))
                                    {
                                        alertaString.AppendLine(tP.elementoPrescrito.codigoNacional + " - " + tP.elementoPrescrito.descripcion
                                        + ": \t" + tP.advertenciasFarmaceutico);
                                    }
                                }
                            }
                        }

                        // The returned text holds only the alerts. With a notice that is neither
                        // ERROR nor ADVERTENCIA and with no pharmacist warnings, it is an empty
                        // string.
                        ret = alertaString.ToString();

                        // Separadas las versiones V1 y V2 (Necesario que sean 3 foreach y no se han podido optimizar en 2 por los tipo API).                                         
                        if (prescripcion != null && prescripcion.Count > 0)
                        {
                            // Conversion and filling of the binding list happen inside this
                            // branch, that is, only when the response carries a notice and that
                            // notice is not an ERROR. The robot reference goes on to the
                            // conversion, which builds the CreditoPrescripcion entries added here
                            // one by one.
                            List<CreditoPrescripcion> aniadidasPrescripigones = ObjectConversion.TipoPrescripcionCollectionToCreditoPrescripcion(context, prescripcion, ref robot);
                            foreach (CreditoPrescripcion presAniadir in aniadidasPrescripigones)
                            {
                                context.Binding.Prescripciones.Add(presAniadir);
                            }
                        }
                        else if (prescripcionV2 != null && prescripcionV2.Count > 0)
                        {
                            List<CreditoPrescripcion> aniadidasPrescripigones = ObjectConversion.TipoPrescripcionCollectionToCreditoPrescripcion(context, prescripcionV2, ref robot);
                            foreach (CreditoPrescripcion presAniadir in aniadidasPrescripigones)
                            {
                                context.Binding.Prescripciones.Add(presAniadir);
                            }
                        }
                    }
                }


                // The LoadInfoPaciente overload is picked by the static type of each response's
                // paciente field. resultado is read here without a null check, so a response with
                // a null resultado throws NullReferenceException, and the general handler below
                // logs it and clears the list.
                if (respuestaV3 != null)
                {
                    LoadInfoPaciente(respuestaV3.resultado.paciente);
                }
                else if (respuestaV2 != null)
                {
                    LoadInfoPaciente(respuestaV2.resultado.paciente);
                }
                else if (respuestaV1 != null)
                {
                    LoadInfoPaciente(respuestaV1.resultado.paciente);
                }

                // The tis goes into both CIP and TSI of the configured patient. The name joins
                // nombre, apellido1 and apellido2 with spaces, so a missing second surname leaves
                // a trailing space, for example "Ana Ruiz ".
                if (!String.IsNullOrEmpty(tis))
                {
                    // Rellenamos la configuración del paciente
                    context.Configuracion.Paciente.CIP = tis;
                    context.Configuracion.Paciente.TSI = tis;
                    if (context.Paciente.PacienteAPI != null)
                    {
                        context.Configuracion.Paciente.Nombre = context.Paciente.PacienteAPI.nombre + " " +
                            context.Paciente.PacienteAPI.apellido1 + " " + context.Paciente.PacienteAPI.apellido2;
                    }
                }

                if (context.Paciente.PacienteAPI != null)
                {
                    this.mainForm.tSLblDesc02.Text = context.Paciente.PacienteAPI.nombre + " " +
                        context.Paciente.PacienteAPI.apellido1 + " " + context.Paciente.PacienteAPI.apellido2;

                    // The residence label is visible only when PacienteResidenciado is set and
                    // true; a null flag hides it.
                    this.mainForm.tSLblDesc04.Visible = context.Paciente != null &&
                        context.Paciente.PacienteResidenciado != null &&
                        context.Paciente.PacienteResidenciado != null ? (bool)context.Paciente.PacienteResidenciado : false;
                }

                // Comprobamos que recibimos los datos de copago cuando la respuesta de la operación anterior 
                // es exitosa y tenemos versión que soporta copago.
                if (respuestaV1 != null && context.Service.CopagoService.ComprobarVersion(context.ApiVersion) &&
                    context.Service.CopagoService.ObtenerDatosPaciente(tis) == null)
                {
                    // V2 and V3 fill context.DatosCopago from the patient record in
                    // LoadInfoPaciente, so only the V1 path asks CopagoService. It does so only
                    // when ComprobarVersion accepts the API version, and treats a null from
                    // ObtenerDatosPaciente(tis) as a failed load.
                    throw new CopagoException(ExtMessageBox.MessageType.Error, "Error carga datos Copago", "Ha ocurrido un error al obtener los datos de Copago del paciente");
                }
            }
            catch (ProcessingException ex)
            {
                // A ProcessingException passes through without extra work. Any other exception is
                // logged with the TIS, clears the list, blanks the copayment label and is
                // rethrown. That includes the PrescripcionException raised for an ERROR notice and
                // the CopagoException above, unless their types derive from ProcessingException.
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerPrescripcionesPendientes", "Error inesperado al solicitar las Prescripcionesdel Paciente.",
                        new string[] { "TIS:" + tis }, ex);
                context.Binding.Prescripciones.Clear();
                this.mainForm.tSLblDesc03.Text = eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
                throw ex;
            }
            // Reached only when both stages completed without an exception.
            return ret;
        }

        /// <summary>
        /// Carga la información sobre el paciente tras obtener las prescripciones.
        /// </summary>
        /// <param name="paciente"></param>
        /// <returns></returns>
        private bool LoadInfoPaciente(API_NCD_C.tipoPaciente paciente)
        {
            // Stores the V1 patient as it is and shows the copayment TSI when copayment data
            // exist. A missing farmaciaPaciente throws after PacienteAPI has already been
            // assigned. The error is logged and false is returned, and
            // ObtenerPrescripcionesPendientes does not look at the result.
            try
            {
                context.Paciente.PacienteAPI = paciente;
                this.mainForm.tSLblDesc03.Text = context.DatosCopago != null ? context.DatosCopago.TSI : eRGenForms.GlobalProperties.STR_NOINFO_TEXT;

                //Configuracion paciente
                context.Configuracion.Paciente.Regimen = context.Paciente.PacienteAPI.farmaciaPaciente.tipo.ToString();
            }
            catch (Exception ex)
            {
                this.Log("LoadInfoPaciente", "Ha ocurrido un error al cargar la información del paciente.", ex);
                return false;
            }
            return true;
        }

        private bool LoadInfoPaciente(API_NCD_Comun_2.tipoPaciente paciente)
        {
            // Converts the newer patient record into the V1 tipoPaciente that the rest of the
            // session reads, and builds fresh copayment data from its copago block. The document
            // type and sex enums are cast by numeric value, so source and target enums must keep
            // matching members at the same values.
            RespuestaCopagoPacienteInfo.RespuestaPacienteInfoDatos information = null;
            try
            {
                context.Paciente.PacienteAPI = new API_NCD_C.tipoPaciente();

                context.Paciente.PacienteAPI.apellido1 = paciente.apellido1;
                context.Paciente.PacienteAPI.apellido2 = paciente.apellido2;

                if (paciente.documentoIdentificacion != null)
                {
                    context.Paciente.PacienteAPI.documentoIdentificacion = new API_NCD_ComunV3.tipoDocumentoIdentificacion();
                    context.Paciente.PacienteAPI.documentoIdentificacion.id = paciente.documentoIdentificacion.id;
                    context.Paciente.PacienteAPI.documentoIdentificacion.tipo = (API_NCD_ComunV3.tipoClaseDocumentoIdentificacion)paciente.documentoIdentificacion.tipo;
                }
                context.Paciente.PacienteAPI.fechaNacimiento = paciente.fechaNacimiento;
                context.Paciente.PacienteAPI.nass = paciente.nass;
                context.Paciente.PacienteAPI.nombre = paciente.nombre;
                context.Paciente.PacienteAPI.sexo = (API_NCD_ComunV3.tipoSexo)paciente.sexo;

                information = new RespuestaCopagoPacienteInfo.RespuestaPacienteInfoDatos();
                // The new copayment object goes into the context before any copago field is read.
                // A null copago block therefore leaves an empty object in context.DatosCopago
                // while the method logs and returns false.
                context.DatosCopago = information;
                decimal aux;
                // Each amount is copied only when its Specified flag is set. The trip through
                // ToString and decimal.TryParse uses the current culture both ways, so 12.5 comes
                // back as 12.5. Porcentaje has no Specified flag on the target, so when the source
                // has none it keeps the value a new object starts with.
                if (paciente.copago.porcentajeTsiSpecified)
                {
                    if (decimal.TryParse(paciente.copago.porcentajeTsi.ToString(), out aux))
                    {
                        information.Porcentaje = aux;
                    }
                }
                information.SaldoSpecified = paciente.copago.saldoMensualSpecified;
                if (paciente.copago.saldoMensualSpecified)
                {
                    if (decimal.TryParse(paciente.copago.saldoMensual.ToString(), out aux))
                    {
                        information.Saldo = aux;
                    }
                }
                information.TopeSpecified = paciente.copago.topeSpecified;
                if (paciente.copago.topeSpecified)
                {
                    if (decimal.TryParse(paciente.copago.tope.ToString(), out aux))
                    {
                        information.Tope = aux;
                    }
                }
                // TSI is copied even when empty. Because DatosCopago is non-null at this point,
                // the label then shows that value rather than STR_NOINFO_TEXT.
                information.TSI = paciente.copago.tsi;
                this.mainForm.tSLblDesc03.Text = context.DatosCopago != null ? context.DatosCopago.TSI : eRGenForms.GlobalProperties.STR_NOINFO_TEXT;
            }
            catch (Exception ex)
            {
                this.Log("LoadInfoPaciente", "Ha ocurrido un error al cargar la información del paciente.", ex);
                return false;
            }
            return true;
        }

        private bool LoadInfoPaciente(API_NCD_ComunV3.tipoPaciente pPaciente)
        {
            // Reuses the Comun_2 loader through a cast, so a V3 patient must convert to the
            // Comun_2 type. The residence flag is stored only when that shared part loaded without
            // error.
            bool lCargadoSinErrores = false;
            try
            {
                lCargadoSinErrores = this.LoadInfoPaciente((API_NCD_Comun_2.tipoPaciente)pPaciente);
                if (lCargadoSinErrores)
                {
                    context.Paciente.PacienteResidenciado = pPaciente.pacienteResidenciado;
                }
            }
            catch (Exception excepcion)
            {
                Log("LoadInfoPaciente", "Ha ocurrido un error al cargar la información del paciente.", excepcion);
                lCargadoSinErrores = false;
            }
            return lCargadoSinErrores;
        }

        /// <summary>
        /// Recupera las dispensaciones realizadas sobre la prescripción pasada por parámetro.
        /// en forma de lista de Dispensaciones.
        /// </summary>
        /// <param name="idPrescripcion"></param>
        /// <returns></returns>
        public List<API_NCD_C.TipoDispensacion> ObtenerDispensacionesPrescripcion(string idPrescripcion)
        {
            // Fetches the dispensations already made on one prescription. Online, it calls
            // PerformCall without the authentication guard and without reading its return code; an
            // empty reply is what counts as failure.
            RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion respuesta = null;

            string inXml = string.Empty;
            string outXml = string.Empty;

            PeticionInfoDispensacionesPrescripcion.PeticionInfoDispensacionesPrescripcion peticion = null;

            try
            {
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

                peticion = new PeticionInfoDispensacionesPrescripcion.PeticionInfoDispensacionesPrescripcion();
                peticion.agf = context.AGF;
                peticion.idPrescripcion = idPrescripcion;

                inXml = Serializer.Serializar(peticion);

                this.Log(RegisterType.Informacion, "ObtenerDispensacionesPrescripcion", "Se van a solicitar las dispensaciones de la prescripción al servidor.");

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

                if (context.Offline == true)
                {
                    // The offline loader returns 0 on success. Any other value becomes an
                    // exception that the outer handler turns into a PrescripcionException.
                    if (Offline.LoadOfflineResult_DispensacionesPrescripcion(ref outXml, peticion) != 0)
                        throw new Exception("Ha ocurrido un error al obtener las dispensaciones de la prescripción de manera Offline.");
                }
                else
                {
                    APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                if (String.IsNullOrEmpty(outXml))
                {
                    throw new Exception("Mensaje devuelto vacío.");
                }
                // A parse failure is logged with the raw reply and returns null instead of
                // raising. Callers therefore get null both for an unreadable reply and for one
                // that parsed to null. The finally block still closes the wait dialog on that
                // return.
                try
                {
                    respuesta = Serializer.Deserializar(outXml, typeof(RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion)) as RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion;
                }
                catch (Exception ex)
                {
                    this.Log("ObtenerDispensacionesPrescripcion", "Ha ocurrido un error al deserializar la cadena del servidor.", new String[] { "Recibido: " + outXml }, ex);
                    return null;
                }

                if (respuesta != null)
                {
                    return respuesta.Dispensacion;
                }
                else
                {
                    this.Log(RegisterType.ErrorGeneral, "ObtenerDispensacionesPrescripcion", string.Format("Los datos recibidos no contienen ninguna dispensación.\nDatos recibidos: '{0}'.", outXml));
                }
            }
            catch (Exception ex)
            {
                // Every exception that reaches here is logged with its original text and replaced
                // by a generic PrescripcionException naming the prescription. That includes the
                // empty-reply and offline failures thrown above.
                this.Log("ObtenerDispensacionesPrescripcion", string.Format("Ha ocurrido un error al obtener las dispensaciones realizadas de la prescripción {0}.", idPrescripcion), ex);

                throw new PrescripcionException(
                    ExtMessageBox.MessageType.Error,
                    "Error obteniendo dispensaciones",
                    string.Format("Ha ocurrido un error inesperado al tratar de obtener las dispensaciones realizadas sobre la prescripción {0}.", idPrescripcion));
            }
            finally
            {
                context.FEsperaClose();
            }
            return null;
        }

        /// <summary>
        /// Solicita el número de hojas de plantilla cupones precinto indicado, obtiene el PDF de plantilla cupones precinto
        /// devolviendo un array de bytes con el documento.
        /// </summary>
        /// <param name="numHojasPedir">Número de hojas a solicitar</param>
        /// <returns>PDF de plantilla cupones precinto</returns>
        public byte[] ImprimirHojaCupones(int numHojasPedir)
        {
            // Requests numHojasPedir coupon sheets and returns the PDF bytes from the reply. rc
            // stays -1 unless the request was actually sent, and any rc other than 0 skips
            // parsing. An unauthenticated or failed call therefore ends in the "datos recibidos
            // son inválidos" PrescripcionException carrying the raw reply.
            string inXml = "";
            string outXml = "";

            int rc = -1;

            try
            {
                this.Log(RegisterType.Informacion, "ImprimirHojaCupones", "Se van a imprimir las Hojas Cupones.");
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");
               
                // The guard below parses as (RealizarPeticiones && AGFAutentificado) ||
                // AutentificacionAGFProcess(). The authentication process runs only when the first
                // pair is not both true, and its result then alone decides whether the request is
                // sent. The same guard appears in the other remote calls of this class.
                qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones peticion = 
                    new qualeRex.Beans.Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones();
                // Rellenamos la petición
                if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    peticion.agf = context.AGF;
                    peticion.Numero = numHojasPedir;
                    // NumeroSpecified must be true, or the XML serializer leaves Numero out of the
                    // request.
                    peticion.NumeroSpecified = true;
                    inXml = Serializer.Serializar(peticion);

                    CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);
                    rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }

                // Registramos la respuesta, y la deserializamos
                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                // processResponse gets the expected reply type and an operation tag. A null
                // result, or any rc other than 0, falls through to the exception below.
                object objetoTratado = rc == 0 ? APIGateway.processResponse(context, typeof(qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones),
                                                                            outXml, APIGateway.tipoDatos.ImpresionPlantillaCupones) : null;

                if (objetoTratado != null)
                {
                    // The as-cast gives null if processResponse returned another type. Reading pdf
                    // then throws NullReferenceException, which the general handler logs and
                    // wraps.
                    return (objetoTratado as qualeRex.Beans.Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones).pdf;
                }

                throw new PrescripcionException(
                                ExtMessageBox.MessageType.Error,
                                "Los datos recibidos son inválidos",
                                "Los datos recibidos no pueden transofarse a un objeto conocido.\nDatos recibidos: '" + outXml + "'");
            }
            catch (ProcessingException ex)
            {
                // ProcessingException and PrescripcionException keep their own messages. Only
                // unexpected exceptions are logged here, with the patient TIS, and wrapped under
                // the coupon title.
                throw ex;
            }
            catch (PrescripcionException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ImprimirHojaCupones", "Error recuperando PDF de plantilla cupones precinto.",
                         new string[] { "TIS:" + context.Paciente.TIS }, ex);

                throw new PrescripcionException(
                    ExtMessageBox.MessageType.Error,
                    eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando PDF de plantilla cupones precinto",
                    "Error recuperando PDF de plantilla cupones precinto:\n" + ex.Message);
            }
            finally
            {
                context.FEsperaClose();
            }
        }

        /// <summary>
        /// Recupera la información adicional de una prescripción para lo que necesita saber cúal es dicha prescripción que va a ser pasada por parámetros.
        /// </summary>
        /// <param name="tis">TSI del paciente que tiene la prescripción</param>
        /// <param name="modoIdent">Tipo de modo de identificación, puede ser B o C</param>
        /// <param name="idPrescripcion">Id de la prescripción seleccionada por el usuario para obtener la información adicional.</param>
        /// <returns></returns>
        public API_NCD_ComunV3.tipoPrescripcionInfoAdicional ObtenerInformacionAdicional(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent, string idPrescripcion)
        {
            // Fetches the extra data of one prescription. Offline mode reads a stored reply
            // without the authentication guard; online uses the same guard as the other calls. It
            // returns the prescription block, or null when the call failed or the reply had no
            // resultado.
            string inXml = string.Empty;
            string outXml = string.Empty;

            int rc = -1;

            // Declaramos la petición obtenida con todos los datos recopilados 
            PeticionConsultaInformacionAdicionalPrescripcion.PeticionConsultaInformacionAdicionalPrescripcion peticion = null;
            try
            {
                this.Log(RegisterType.Informacion, "ObtenerInformacionAdicional", "Se va a solicitar la Información Adicional de la Prescripción.");
                // Mostramos la Espera
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

                // Rellenamos la petición
                peticion = new PeticionConsultaInformacionAdicionalPrescripcion.PeticionConsultaInformacionAdicionalPrescripcion();
                peticion.agf = context.AGF;
                peticion.tis = tis;
                peticion.modoIdentificacion = modoIdent;
                peticion.idPrescripcion = idPrescripcion;
                inXml = Serializer.Serializar(peticion);

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

                if (context.Offline)
                {
                    rc = Offline.LoadOfflineResult_RecuperarDetallePrescripcion(ref outXml);
                }
                else if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }

                // Registramos la respuesta, y la deserializamos
                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                qualeRex.Beans.Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcion respuesta = null;
                // A non-zero rc leaves respuesta null, so the method returns null instead of
                // raising. Callers must handle a null result.
                if (rc == 0)
                    respuesta = APIGateway.processResponse(context,
                        typeof(qualeRex.Beans.Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcion),
                        outXml, APIGateway.tipoDatos.ConsultaInformacionAdicionalPrescripcion) as qualeRex.Beans.Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcion;

                if (respuesta != null && respuesta.resultado != null)
                    return respuesta.resultado.prescripcion;
            }
            catch (ProcessingException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerInformacionAdicional", "Ha ocurrido un error al intentar mostrar la información adicional.",
                    new string[] { "TIS:" + tis, "IdPrescripcion:" + idPrescripcion }, ex);

                throw new PrescripcionException(
                ExtMessageBox.MessageType.Error,
                eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando información adicional de la prescripción",
                "Ha ocurrido un error inesperado al intentar obtener la información adicional de la prescripción:\n\n" + ex.Message);
            }
            finally
            {
                context.FEsperaClose();
            }
            // Reached when rc was not 0, or when the parsed reply or its resultado was null.
            return null;
        }

        /// <summary>
        /// Método que realiza una consulta HTA sobre el TIS que se le está pasando por parámetro y devuelve el resultado en forma de array de Bytes
        /// </summary>
        /// <param name="tis">TIS del paciente sobre el que se irá a realizar la consulta HTA</param>
        /// <param name="modoIdent">Modo de identificación del TIS, puede ser B o C</param>
        /// <param name="tipoIdioma">El idioma con el que será obtenido el documento de HTA</param>
        /// <returns></returns>
        public byte[] ConsultarHTA(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent, API_NCD_ComunV3.tipoIdioma tipoIdioma)
        {
            // Returns, as bytes, the active treatment sheet of the patient in the requested
            // language. The request is built and logged before the wait dialog opens; offline mode
            // reads a stored reply, and online uses the usual authentication guard.
            string inXml = string.Empty;
            string outXml = string.Empty;

            int rc = -1;

            // Declaramos la petición que se va a rellenar
            PeticionConsultaHojaTratamientoActivo.PeticionConsultaHojaTratamientoActivo peticion = null;
            try
            {
                // Rellenamos la petición
                peticion = new PeticionConsultaHojaTratamientoActivo.PeticionConsultaHojaTratamientoActivo();
                peticion.agf = context.AGF;
                peticion.idiomaPaciente = tipoIdioma;
                peticion.modoIdentificacion = modoIdent;
                peticion.tis = tis;
                inXml = Serializer.Serializar(peticion);

                this.Log(RegisterType.Informacion, "ConsultarHTA", string.Format("Se va a realizar la consulta de HTA del paciente {0}.", tis));

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

                // Mostramos la Espera
                context.FEsperaShow("Llamando al Servicio Web", "Comunicación con el Servidor en curso...");

                if (context.Offline)
                {
                    rc = Offline.LoadOfflineResult_ConsultaHojaTratamientoActivo(ref outXml);
                }
                else if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }

                // Registramos la respuesta, y la deserializamos
                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo respuesta = (rc == 0 ?
                    APIGateway.processResponse(context,
                        typeof(RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo),
                        outXml, APIGateway.tipoDatos.ConsultaInformacionAdicionalPrescripcion) : null) as RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo;

                if (respuesta != null)
                {
                    // The notice is shown before resultado is checked. An ERROR notice is
                    // therefore displayed to the user, and the method then returns null when no
                    // resultado came with it.
                    this.ShowAlertHTA(respuesta.aviso);

                    if (respuesta.resultado != null)
                        return respuesta.resultado.hojaTratamientoActivo;
                }
            }
            catch (ProcessingException ex)
            {
                // ProcessingException passes unchanged. Other exceptions are logged with the TIS
                // and wrapped in a PrescripcionException under the HTA title.
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ConsultarHTA", "Ha ocurrido un error al intentar recuperar la Hoja de Tratamiento Activa.",
                    new string[] { "TIS:" + tis }, ex);

                throw new PrescripcionException(
                    ExtMessageBox.MessageType.Error,
                    eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error recuperando la HTA del paciente",
                    "Ha ocurrido un error inesperado al intentar obtener la Hoja de Tratamiento Activa del paciente:\n\n" + ex.Message);
            }
            finally
            {
                context.FEsperaClose();
            }

            return null;
        }

        /// <summary>
        /// Función principal para el proceso de dispensación.
        /// </summary>
        /// <returns></returns>
        public int Dispensar(bool firmar, ref eRGenComponents.Robot.FarmaRobot robot)
        {
            // Returns the number of dispensations whose sale and history record were stored. It
            // returns -1 when there is no list, nothing is prepared, the user declines or firmar
            // is true. It returns 0 after an unexpected error, which has already been shown and
            // logged. The animation created here is reused by the one-by-one path and closed
            // before the block path opens its own.
            valsaVia.Animacion animacion = new valsaVia.Animacion();
            // The whole binding list is used only for the totals in the log. Only the prepared
            // subset is sent to the service.
            IList<CreditoPrescripcion> prescripciones = GetPrescripcionesInterface();

            // 2. Si no hay ninguna prescripción salimos indicando que el proceso acabó de forma anormal
            if (prescripciones == null)
                return -1;

            // 3. Obtenemos las prescripciones que han sido preparadas para su dispensación y
            // desechamos el resto.
            List<CreditoPrescripcion> prescripcionesPreparadas = this.GetPrescripcionesPreparadas();

            // Errors from the previous run are dropped, so UpdateErrorsInPrescripciones sees only
            // this run's results.
            this.listaErroresDispensacion.Clear();

            if (context.DatosCopago != null && context.DatosCopago.SaldoSpecified )
            {
                // The running balance starts from the monthly copayment balance on every
                // dispensing run. If no balance is specified, no running balance is used.
                this.saldoRestante = context.DatosCopago.Saldo;
            }
            else
            {
                // With no copayment data or no specified balance, ManageSaldoCopago charges each
                // prescription its full calculated price.
                this.saldoRestante = null;
            }

            try
            {
                // 4. Comprobamos que hay alguna receta para dispensar ...
                if (!this.ComprobarPrescripcionesPreparadas())
                    return -1;

                // 5. Si la opción firmar de la consulta está a 'true' salimos del proceso.
                if (firmar)
                    return -1;

                // ComprobarPrescripcionesPreparadas runs before the firmar check. The user may
                // therefore be asked to confirm a partial dispensation even when firmar then ends
                // the run with -1.
                int numPrescripcionesDispensadas = 0;

                // 13. COMIENZA LA DISPENSACIÓN

                // Hay que realizar las dispensaciones:
                // 1) De una en una porque así nos aseguramos que cada dispensación identifica su error o advertencia
                // y además SÓLO se ejecuta si no se ha producido ningún error en ninguna de las anteriores
                // 2) de golpe mediante la función dispensarEnBloque() en cuyo caso el registro de cada dispensación
                // no va a identificar de forma diferenciada su error y lo que si se va a realizar es un rollback de
                // todo considerando que si se ha producido algún error en alguna dispensación NADIE se dispensa.

                if ((context.UtilizarCopagoYRegistroBloque != null && (bool)context.UtilizarCopagoYRegistroBloque) ||
                    (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado))
                {
                    // Either flag selects block registration. Only UtilizarCopagoYRegistroBloque
                    // later skips the separate copayment registration, so residence mode without
                    // the block flag still calls RegistrarDispensacionesCopago after the block.
                    if (animacion != null)
                        animacion.Close();

                    numPrescripcionesDispensadas = this.DispensarEnBloque(prescripcionesPreparadas);
                }
                else
                {
                    // Inicio de la animación de la dispensación de recetas.
                    animacion.ShowThreaded(valsaVia.Animacion.TipoAnimacion.LumaDispensando_20000x300_1min, "Llamando al Servicio Web",
                                            (prescripcionesPreparadas.Count <= 1 ? "Comunicación con el Servidor en curso...\n" : "Realizando Dispensación " + "0 de " + prescripcionesPreparadas.Count));
                    foreach (CreditoPrescripcion prescripcion in prescripcionesPreparadas)
                    {
                        // IndexOf builds the progress text: the second of three prepared entries
                        // shows "Realizando Dispensación 2 de 3". If the same entry appears twice,
                        // IndexOf gives its first position.
                        animacion.ActualizarMensaje("Comunicación con el Servidor en curso..." + "\n" + "Realizando Dispensación " + (prescripcionesPreparadas.IndexOf(prescripcion) + 1) + " de " + prescripcionesPreparadas.Count);
                        // DispensarPrescripcion returns how many dispensations of this
                        // prescription were stored. One prescription can add more than one when
                        // the reply lists several dispensations.
                        numPrescripcionesDispensadas += this.DispensarPrescripcion(prescripcion);
                    }
                }

                if (animacion!=null)
                {
                    animacion.Close();
                    animacion = null;
                }
                
                // In one-by-one mode, the patient's copayment registration follows the
                // dispensations. A CopagoException is shown to the user but does not stop the run.
                if ( context.UtilizarCopagoYRegistroBloque == null || !(bool)context.UtilizarCopagoYRegistroBloque)
                {
                    try
                    {
                        context.Service.CopagoService.RegistrarDispensacionesCopago(context.Paciente.TIS);
                    }
                    catch (CopagoException ex)
                    {
                        ex.Show();
                    }
                }
                

                // Rejected is derived, not counted: 5 prepared and 3 stored gives 2 rejected,
                // whatever the reason each of the others failed.
                int numPrescripcionesRechazadas = prescripcionesPreparadas.Count - numPrescripcionesDispensadas;
                // If the list became empty, it is reloaded from the service before the errors are
                // matched to prescriptions by IdPrescripcion.
                if (context.Binding.Prescripciones.Count <= 0)
                    this.ObtenerPrescripcionesPendientes(context.Paciente.TIS, context.Paciente.TipoIdPaciente, ref robot);

                // Writes the alert text of each failed prescription and returns how many of them
                // ended in the ADVERTENCIA state.
                int numPrescripcionesConAdvertencia = this.UpdateErrorsInPrescripciones();

                string[] parametros = { "Prescripciones Totales: " + prescripciones.Count,
                                        "Prescripciones Preparadas para ser dispensadas: " + prescripcionesPreparadas.Count,
                                        "Prescripciones Dispensadas con éxito: " + numPrescripcionesDispensadas,
                                        "Prescripciones Rechazadas por el Servicio:" + numPrescripcionesRechazadas,
                                        "Prescripciones con Advertencias: " + numPrescripcionesConAdvertencia
                                      };

                this.Log(RegisterType.Suceso, "Dispensar", "Dispensación realizada con éxito.", parametros);
                // Shows the summary only when something went wrong; see
                // ShowMessageDispensacionesConErrores.
                this.ShowMessageDispensacionesConErrores(prescripcionesPreparadas.Count, numPrescripcionesDispensadas, numPrescripcionesRechazadas, numPrescripcionesConAdvertencia);

                return numPrescripcionesDispensadas;
            }
            catch (ProcessingException ex)
            {
                // Known exception types propagate to the caller. The finally block closes the
                // animation on those paths too.
                throw ex;
            }
            catch (CopagoException ex)
            {
                throw ex;
            }
            catch (PrescripcionException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                // Any other exception is shown and logged here, and the method then returns 0
                // below.
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de dispensar las Prescripciones preparadas para ello y que estuviesen seleccionadas en la lista.",
                    "Al tratar de dispensar las Prescripciones seleccionadas de la lista ocurrió el siguiente error:\n" + ex.Message,
                    eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error en dispensación");

                this.Log("Dispensar", "Error inesperado al tratar de dispensar las Prescripciones seleccionadas de la lista.", ex);
            }
            finally
            {
                if (animacion!=null)
                {
                    animacion.Close();
                    animacion = null;
                }
            }

            return 0;
        }

        /// <summary>
        /// Función encargada de obtener la información a enviar en la petición de Registro de Dispensación. 
        /// Se obtiene con el siguiente formato:
        /// agf -> Número de Acceso de Gestión Farmacéutica. *
        /// dispensacion
        ///     .NumeroReceta -> Identificador del número de receta que emitió el Servidor anteriormente, ya sea receta electrónica o cupón.
        ///     .NIFRecoge -> Nif de la persona que recoge.
        ///     .CodigoNacionalDispensado -> Código Nacional del medicamento dispensado.
        ///     .CodigoNacionalPrescrito -> Código Nacional Prescrito del medicamento.
        ///     .UnidadesDispensadas -> Unidades que se han vendido via receta electrónica del medicamento.
        ///     .TipoReceta -> Tipo de receta, sea blanca o electrónica.
        ///     .ImporteFarmazilla -> Importe de la dispensación.
        ///     .PVPComerDispensado -> PVP que ha cobrado la farmacia por el producto.
        ///     .PVPCalculado -> Se informará con el aportado por el Paciente.
        ///     .Auxiliar01 -
        ///     .Auxiliar02 -
        /// Copago
        ///     .TSI -> Código identificativo del Paciente.
        /// </summary>
        /// <param name="prescripciones"></param>
        /// <returns></returns>
        private PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma GetPeticionDispensar(List<CreditoPrescripcion> prescripciones)
        {
            // Builds the block request in V2 form: the AGF, the copayment header from
            // context.DatosCopago (null when there is none) and one dispensation entry per
            // prescription, in list order.
            PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma peticionDispensar
                = new PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma();
            peticionDispensar.agf = context.AGF;
            peticionDispensar.Copago = this.GetInfoCopago();

            peticionDispensar.dispensacion = this.GetDispensacionesV2(prescripciones);

            return peticionDispensar;
        }
        private PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma GetPeticionDispensarV3(List<CreditoPrescripcion> prescripciones)
        {
            PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma peticionDispensar
                = new PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma();
            peticionDispensar.agf = context.AGF;
            peticionDispensar.Copago = this.GetInfoCopago();

            peticionDispensar.dispensacion = this.GetDispensacionesV2(prescripciones);

            // The residence flag is written only when the patient's flag is known; otherwise the
            // request keeps the bean's initial value.
            if(context.Paciente.PacienteResidenciado != null)
            {
                peticionDispensar.pacienteResidenciado = (bool)context.Paciente.PacienteResidenciado;
            }
            return peticionDispensar;
        }

        private List<PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> GetDispensacionesV2(List<CreditoPrescripcion> prescripciones)
        {
            List<PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> listDispensacion =
                new List<PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion>();
            foreach (CreditoPrescripcion prescripcion in prescripciones)
            {
                // Conversion is delegated per prescription. Each entry carries the idCredito that
                // ManageVentasFarmaticVX later uses to pair a server result with the entry that
                // was sent.
                listDispensacion.Add(Controller.CtrlCreditoPrescripcion.CreditoPrescripcion2Dispensacion_v2(prescripcion));
            }
            return listDispensacion;
        }

        private PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago GetInfoCopago()
        {
            // Without copayment data the request gets a null header, and that null is also what
            // the history insert receives later.
            if (context.DatosCopago == null)
            {
                return null;
            }

            // Only the TSI and the cap go into the header; the monthly balance is not part of it.
            return new PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago()
            {
                TSI = context.DatosCopago.TSI,
                TopeSpecified = context.DatosCopago.TopeSpecified,
                Tope = context.DatosCopago.Tope
            };
        }

        /// <summary>
        /// Realiza llamada API para el registro de dispensaciones en bloque.
        /// </summary>
        /// <param name="prescripcionesPreparadas">Prescripciones preparadas para realizar el registro</param>
        /// <returns>Número de registros realizados con éxito</returns>
        private int DispensarEnBloque(List<CreditoPrescripcion> prescripcionesPreparadas)
        {
            // Sends all prepared prescriptions in one request and returns how many dispensations
            // were stored as sales. A failed or unreadable reply produces one error per
            // prescription and a result of 0. The animation is closed before result handling,
            // which may itself show message boxes.
            valsaVia.Animacion animacion = null;

            string inXml = string.Empty;
            string outXml = string.Empty;

            int rc = -1;

            object objetoTratado = null;
            PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma peticion = null;
            PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma peticionV3 = null;
            try
            {

                animacion = new valsaVia.Animacion();
                animacion.ShowThreaded(valsaVia.Animacion.TipoAnimacion.LumaDispensando_20000x300_1min, "Llamando al Servicio Web",
                                        "Realizando las dispensaciones en bloque...\n", 0.85, FormStartPosition.CenterScreen);

                // V3 when residence mode is on, otherwise V2. The same flag is tested again for
                // the offline loader and for the reply type, so it must stay unchanged during the
                // call.
                if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                {
                    peticionV3 = this.GetPeticionDispensarV3(prescripcionesPreparadas);
                    inXml = Serializer.Serializar(peticionV3);
                }
                else
                {
                    peticion = this.GetPeticionDispensar(prescripcionesPreparadas);
                    inXml = Serializer.Serializar(peticion);
                }

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

                // Offline mode bypasses the authentication guard. Online, the request is sent only
                // if the guard passes; otherwise rc stays -1 and every prescription ends up with
                // an error.
                if (context.Offline == true)
                {
                    if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                    {
                        rc = Offline.LoadOfflineResult_RegistroDispensacionesV3(inXml, ref outXml);
                    }
                    else
                    {
                        rc = Offline.LoadOfflineResult_RegistroDispensacionesV2(inXml, ref outXml);
                    }
                }
                else
                {
                    if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                    {
                        rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                    }
                }

                // Registramos la respuesta, y la deserializamos
                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                // processResponse runs only for its checks, since its return value is not kept;
                // the reply is then deserialized again into the V3 or V2 type. A
                // ProcessingException from either step is shown to the user and any other
                // exception is ignored. In both cases objetoTratado stays null.
                try
                {
                    if (rc != 0)
                    {
                        objetoTratado = null;
                    }
                    else
                    {
                        Type tipo = null;
                        if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                        {
                            APIGateway.processResponse(context,
                                typeof(RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma),
                                outXml, APIGateway.tipoDatos.RegistroDispensacionSinFirma, peticion);
                            tipo = typeof(RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma);
                        }
                        else
                        {
                            APIGateway.processResponse(context,
                                typeof(RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma),
                                outXml, APIGateway.tipoDatos.RegistroDispensacionSinFirma, peticion);
                            tipo = typeof(RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma);
                        }
                        objetoTratado = Serializer.Deserializar(outXml, tipo);
                    }
                }
                catch (ProcessingException ex)
                {
                    ex.Show();
                }
                catch
                {

                }

                if (animacion != null)
                {
                    animacion.Close();
                    animacion = null;
                }

                // A null result means there is no usable reply. ManageErrorDispensacionV2 replaces
                // the error list with one entry per prescription, all built from the same raw
                // reply.
                if (objetoTratado == null)
                {
                    this.listaErroresDispensacion = this.ManageErrorDispensacionV2(prescripcionesPreparadas, outXml);
                }
                // La Respuesta parece que es correcta así que miramos el aviso que contiene la misma pues en función de
                // lo que esté contenido allí haremos unas u otras cosas
                else if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
                {
                    RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma respuestaDispensacionV3 = objetoTratado as RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma;
                    // The dispensation list and copayment header that were sent are passed along,
                    // so each accepted result can be paired with exactly what went out.
                    return this.ManageResultDispensacionVX(prescripcionesPreparadas, respuestaDispensacionV3.aviso, respuestaDispensacionV3.resultado,
                                                        peticionV3.dispensacion, peticionV3.Copago);
                }
                else if (!(objetoTratado is RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma))
                {
                    // Reached when the parsed object is not the V2 reply type; it is handled like
                    // an unreadable reply.
                    this.listaErroresDispensacion = this.ManageErrorDispensacionV2(prescripcionesPreparadas, outXml);
                }
                else
                {
                    RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma respuestaDispensacionV2 = objetoTratado as RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma;
                    return this.ManageResultDispensacionVX(prescripcionesPreparadas, respuestaDispensacionV2.aviso, respuestaDispensacionV2.resultado,
                                                        peticion.dispensacion, peticion.Copago);
                }
            }
            finally
            {
                if (animacion != null)
                    animacion.Close();
                animacion = null;

                // Desinicializamos los componentes que hemos inicializado localmente
                objetoTratado = null;
            }
            // Error paths end here with no dispensation counted.
            return 0;
        }


        /// <summary>
        /// Recibe la prescripción a dispensar y realiza llamada a Offline/API de registro de dispensación.
        /// </summary>
        /// <param name="prescripcionADispensar">Prescripción a tratar</param>
        /// <returns>Número de registros realizados con éxito</returns>
        private int DispensarPrescripcion(CreditoPrescripcion prescripcionADispensar)
        {
            // Registers one prescription and returns how many of its dispensations were stored.
            // GetPeticionDispensar decides from the API version whether the request is the
            // copayment form or the v_1_3 form.
            int rc = -1;

            // Obtenemos las variables para poder realizar la petición
            string inXml = Serializer.Serializar(this.GetPeticionDispensar(prescripcionADispensar));
            string outXml = string.Empty;

            this.Log(RegisterType.Informacion, "DispensarPrescripcion", string.Format("Se va a intentar dispensar la prescripción con crédito {0}.", prescripcionADispensar.credito.idCredito));

            CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

            // Realizamos la llamada "Offline" o "Normal"
            if (context.Offline == true)
            {
                // The offline loader gets the prescription itself rather than the serialized
                // request.
                rc = Offline.LoadOfflineResult_RegistroDispensaciones(prescripcionADispensar, ref outXml);
            }
            else
            {
                if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }
            }

            // Registramos la respuesta, y la deserializamos
            CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

            object objetoTratado = null;
            try
            {
                // processResponse also gets the prescription. A ProcessingException is shown here
                // and leaves objetoTratado null, so this prescription is recorded as failed and
                // the loop in Dispensar goes on with the rest.
                objetoTratado = rc == 0 ? APIGateway.processResponse(context, typeof(RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma),
                                                                     outXml, APIGateway.tipoDatos.RegistroDispensacionSinFirma, prescripcionADispensar) : null;
            }
            catch (ProcessingException ex)
            {
                ex.Show();
            }

            if (objetoTratado == null || !(objetoTratado is RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma))
            {
                // One error entry per failed prescription is appended, built from whatever the raw
                // reply contains.
                this.listaErroresDispensacion.Add(this.ManageErrorDispensacion(prescripcionADispensar, outXml));
            }
            else
            {
                // La Respuesta parece que es correcta así que miramos el aviso que contiene la misma pues en fuunción de
                // lo que esté contenido allí haremos unas u otras cosas
                RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma respuestaDispensacion = objetoTratado
                                            as RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma;


                // Procesamos el resultado de la dispensación...
                return this.ManageResultDispensacion(prescripcionADispensar, respuestaDispensacion);
            }
            return 0;
        }

        /// <summary>
        /// Crea el mensaje que será mostrado al usuario con el resultado del registro de dispensación/es.
        /// </summary>
        /// <param name="numPrescripcionesPreparadas">Número de prescripciones preparadas para registrar</param>
        /// <param name="numPrescripcionesDispensadas">Número de prescripciones que se han registrado con éxito</param>
        /// <param name="numPrescripcionesRechazadas">Número de prescripciones que se han rechazado</param>
        /// <param name="numPrescripcionesConAdvertencia">Número de prescripciones que han recibido una advertencia</param>
        private void ShowMessageDispensacionesConErrores(int numPrescripcionesPreparadas, int numPrescripcionesDispensadas,
            int numPrescripcionesRechazadas, int numPrescripcionesConAdvertencia)
        {
            // Shows a report only when something went wrong: nothing was dispensed, or some
            // prescriptions were rejected. For example, 3 dispensed and 0 rejected returns without
            // a message, while 0 dispensed shows the report even with 0 rejected.
            StringBuilder message = new StringBuilder();
            if (numPrescripcionesDispensadas > 0)
            {
                if (numPrescripcionesRechazadas > 0)
                {
                    message.AppendLine("Se han producido errores en la dispensación");
                    message.AppendLine("Prescripciones preparadas para ser dispensadas: " + numPrescripcionesPreparadas);
                    message.AppendLine("Prescripciones Dispensadas: " + numPrescripcionesDispensadas);

                    message.AppendLine("<font color='red'>Prescripciones <b>Rechazadas</b> por el servidor de Sanidad: " + numPrescripcionesRechazadas + "</font>");
                    message.AppendLine("<font color='orange'>Prescripciones con Advertencias: " + numPrescripcionesConAdvertencia + "</font>");
                }
                else
                {
                    return;
                }
            }
            else
            {
                message.AppendLine("Se han producido errores en la dispensación");
                message.AppendLine("Prescripciones preparadas para ser dispensadas: " + numPrescripcionesPreparadas);
                message.AppendLine("Prescripciones Dispensadas: " + numPrescripcionesDispensadas);
                message.AppendLine("<font color='red'>Prescripciones <b>Rechazadas</b> por el servidor de Sanidad: " + numPrescripcionesRechazadas + "</font>");
                message.AppendLine("<font color='orange'>Prescripciones con Advertencias: " + numPrescripcionesConAdvertencia + "</font>");
            }
            eRGenFunctions.CMessageFunctions.ShowExtInfoMessage("Informe de la dispensación", message.ToString(), eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Respuesta recibida del servidor de SANIDAD");
        }

        /// <summary>
        /// Comprueba que existan prescripciones preparadas para hacer el proceso de registro de dispensación.
        /// En el caso de que no lo haya mostrará un AlertMessage preguntando si desea seguir con el proceso de dispensación.
        /// </summary>
        /// <returns></returns>
        private bool ComprobarPrescripcionesPreparadas()
        {
            // Both lists are rebuilt from the binding here, separately from the copies Dispensar
            // holds.
            IList<CreditoPrescripcion> prescripciones = GetPrescripcionesInterface();
            List<CreditoPrescripcion> prescripcionesPreparadas = this.GetPrescripcionesPreparadas();

            // 4. Seguimos si encontramos prescripciones preparadas para ser dispensadas
            if (prescripcionesPreparadas == null || prescripcionesPreparadas.Count <= 0)
            {
                // An empty prepared list stops the run after an alert and an ErrorGeneral log
                // entry.
                CMessageFunctions.ShowAlertMessage("No hay Ninguna Prescripción que esté preparada para ser dispensada." +
                        "\n\nPor favor, revise los datos de las distintas Prescripciones y corrija esta situación.",
                        eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "No hay Prescripciones preparadas");

                this.Log(RegisterType.ErrorGeneral, "ComprobarPrescripcionesPreparadas", "Cancelada la dispensación. No hay Prescripciones preparadas para ser dispensadas.");
                return false;
            }

            // 4.1. Comprobamos que no existan Prescripciones que no han sido preparadas y seguimos el flujo
            // del programa según el tipo de Prescripción será preparada (o no).
            if (prescripcionesPreparadas.Count < prescripciones.Count)
            {
                // When only part of the list is prepared, for example 2 of 5, the user must
                // confirm. Declining is logged and stops the run; accepting continues with the 2.
                if (!CMessageFunctions.ShowExtAskingMessage("Entre las Prescripciones existen Prescripciones que no están preparadas para su dispensación.",
                    "De las <b>" + prescripciones.Count.ToString() + "</b> Prescripciones, <b>" + prescripcionesPreparadas.Count.ToString() + "</b> están preparadas para ser dispensadas.\n" +
                    "¿Desea continuar con la dispensación de las que Sí lo están?", eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Existen Prescripciones No preparadas"))
                {
                    this.Log(RegisterType.ErrorGeneral, "ComprobarPrescripcionesPreparadas", "Dispensación cancelada por el Usuario. Habían Prescripciones que no estaban preparadas para ser dispensadas.");
                    return false;
                }
            }
            this.Log(RegisterType.Suceso, "ComprobarPrescripcionesPreparadas",
                     "Se va a tratar de dispensar todas las Prescripciones del Paciente que estén preparadas para ser dispensadas.",
                     new string[] { "Prescripciones totales:" + prescripciones.Count.ToString(), 
                                    "Prescripciones preparadas para ser dispensadas:" + prescripcionesPreparadas.Count.ToString()
                                  });
            return true;
        }

        /// <summary>
        /// Función utilizada para manejar el mensaje recibido de error, cambiando la forma en la que trata el mensaje.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        /// <param name="outXml">Mensaje que recibimos de Offline o de la API, será un AcciónDesconocidaException
        /// o será un mensaje con el error que ha ido dando guardado en el log.</param>
        /// <returns></returns>
        private ErrorDispensacion ManageErrorDispensacion(CreditoPrescripcion prescripcionADispensar, string outXml)
        {
            // Turns the failed reply of one prescription into an ErrorDispensacion with a single
            // ERROR result. If the reply parses as RespuestaAccionType, its code and texts are
            // used. If it parses to null, the code "API-AGF1" is used with a text that embeds the
            // raw reply. If parsing throws, "API-AGF2" is used with the exception message and
            // stack trace.
            List<API_NCD_C.tipoResultadoDispensacion> tipoResultadoDispensacions = new List<tipoResultadoDispensacion>();
            try
            {
                qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType respuesta =
                    Serializer.Deserializar(outXml, typeof(qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)) as qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType;

                // The raw reply is appended after "Cadena recibida". AddErrorToPrescripcion cuts
                // the long description at "Cadena" when it shows an ERROR message.
                tipoResultadoDispensacion resultado = this.CrearMensajeErrorDispensacion((respuesta != null ? respuesta.RespuestaOperacion.CodigoRespuesta : "API-AGF1"),
                                        (respuesta != null ? respuesta.RespuestaOperacion.DescripcionCorta : "Los datos recibidos no son los esperados," +
                                            " ni tampoco de errores conocidos."), (respuesta != null ? respuesta.RespuestaOperacion.Descripcion :
                                            "No se ha conseguido obtener el objeto de error o los datos recibidos están incompletos," +
                                             " este error puede deberse a problemas de comunicación." +
                                            "\n\t\tCadena recibida: '" + outXml + "'"),
                                        prescripcionADispensar.IdCredito);

                tipoResultadoDispensacions.Add(resultado);
            }
            catch (Exception ex)
            {
                // En este caso la información recibida no se puede tratar como un error ni tampoco es un mensaje conocido, aun así
                // registramos lo que nos ha llegado y esperamos que el usuario pueda realizar quejas de lo que le ha llegado y porqué
                // le ha llegado.
                tipoResultadoDispensacion resultado = this.CrearMensajeErrorDispensacion("API-AGF2", ex.Message,
                                                                                            ex.StackTrace + "\n\n" + ex.InnerException,
                                                                                            prescripcionADispensar.IdCredito);
                tipoResultadoDispensacions.Add(resultado);
            }

            return new ErrorDispensacion(prescripcionADispensar, tipoResultadoDispensacions);
        }

        /// <summary>
        /// Función utilizada para manejar el mensaje recibido de error, cambiando la forma en la que trata el mensaje.
        /// </summary>
        /// <param name="prescripciones"></param>
        /// <param name="outXml">Mensaje que recibimos de Offline o de la API, será un AcciónDesconocidaException
        /// o será un mensaje con el error que ha ido dando guardado en el log.</param>
        /// <returns></returns>
        private List<ErrorDispensacion> ManageErrorDispensacionV2(List<CreditoPrescripcion> prescripciones, string outXml)
        {
            // Block variant. The same reply is parsed again for each prescription, so all of them
            // get the same error text, each with its own idCredito. This local list hides the
            // field of the same name, and the caller assigns the result to the field.
            List<ErrorDispensacion> listaErroresDispensacion = new List<ErrorDispensacion>();
            foreach (CreditoPrescripcion prescripcionADispensar in prescripciones)
            {
                List<API_NCD_C.tipoResultadoDispensacion> tipoResultadoDispensacions = new List<tipoResultadoDispensacion>();
                try
                {
                    qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType respuesta =
                        Serializer.Deserializar(outXml, typeof(qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType)) as qualeRex.Beans.Ncd.RespuestaAccion.RespuestaAccionType;

                    tipoResultadoDispensacion resultado = this.CrearMensajeErrorDispensacion((respuesta != null ? respuesta.RespuestaOperacion.CodigoRespuesta : "API-AGF1"),
                                            (respuesta != null ? respuesta.RespuestaOperacion.DescripcionCorta : "Los datos recibidos no son los esperados," +
                                                " ni tampoco de errores conocidos."), (respuesta != null ? respuesta.RespuestaOperacion.Descripcion :
                                                "No se ha conseguido obtener el objeto de error o los datos recibidos están incompletos," +
                                                 " este error puede deberse a problemas de comunicación." +
                                                "\n\t\tCadena recibida: '" + outXml + "'"),
                                            prescripcionADispensar.IdCredito);

                    tipoResultadoDispensacions.Add(resultado);
                }
                catch (Exception ex)
                {
                    // En este caso la información recibida no se puede tratar como un error ni tampoco es un mensaje conocido, aun así
                    // registramos lo que nos ha llegado y esperamos que el usuario pueda realizar quejas de lo que le ha llegado y porqué
                    // le ha llegado.
                    tipoResultadoDispensacion resultado = this.CrearMensajeErrorDispensacion("API-AGF2", ex.Message,
                                                                                                ex.StackTrace + "\n\n" + ex.InnerException,
                                                                                                prescripcionADispensar.IdCredito);
                    tipoResultadoDispensacions.Add(resultado);
                }
                listaErroresDispensacion.Add(new ErrorDispensacion(prescripcionADispensar, tipoResultadoDispensacions));
            }

            return listaErroresDispensacion;
        }

        /// <summary>
        /// Función que actualiza los errores en las prescripciones después de haber realizado el proceso de dispensación, incluyendo
        /// advertencias o errores.
        /// </summary>
        /// <returns></returns>
        private int UpdateErrorsInPrescripciones()
        {
            // Errors are matched to the current list by IdPrescripcion, because after a reload the
            // list may hold new objects. Errors whose prescription is no longer listed are
            // skipped. The sum counts prescriptions that end in ADVERTENCIA, since
            // AddErrorToPrescripcion returns 0 or 1.
            int advertencias = 0;
            List<CreditoPrescripcion> prescripciones = GetPrescripciones();

            foreach (ErrorDispensacion error in this.listaErroresDispensacion)
            {
                CreditoPrescripcion prescripcionConError = prescripciones.Find(pres => error.PrescripcionADispensar.IdPrescripcion == pres.IdPrescripcion);
                if (prescripcionConError != null)
                {
                    advertencias += this.AddErrorToPrescripcion(prescripcionConError, error);
                }
            }
            return advertencias;
        }

        /// <summary>
        /// Método que gestiona el resultado de la dispensación, guarda tanto si está correcta como si no esté el resultado. Si es correcta le enviará 
        /// la prescripción a ManageVentasFarmatic.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        /// <param name="respuestaDispensacion"></param>
        /// <returns></returns>
        private int ManageResultDispensacion(CreditoPrescripcion prescripcionADispensar, RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma respuestaDispensacion)
        {
            // CASO DE ERROR EN LA DISPENSACIÓN
            if (respuestaDispensacion.aviso.categoria != API_NCD_ComunV3.tipoCategoriaAviso.EXITO)
            {
                // Any category other than EXITO counts as a failure of the whole prescription: the
                // server's result list becomes its error entry and no sale is made. On success the
                // steps below run in order. The balance step must come before the sale, because
                // AddVentaToFarmaticWindows copies the PrecioTotalPagar that ManageSaldoCopago
                // sets.
                this.listaErroresDispensacion.Add(new ErrorDispensacion(prescripcionADispensar, respuestaDispensacion.resultado));

                return 0;
            }

            #region Actualización de mensajes de HTA.

            // Actualización del flag de Mensaje HTA.
            if (this.UpdateMensajeHta(prescripcionADispensar))
            {
                // This class only ever sets the flag to true. One prescription whose dispensed
                // medicine changed is therefore enough for the HTA question to be raised.
                context.ShowAskingHta = true;
            }
            #endregion

            // Actualización del saldo del paciente
            this.ManageSaldoCopago(prescripcionADispensar);

            // En el caso de un error que haya llegado, esto se mostrará posteriormente al usuario para que le quede constancia del mismo.
            // Medicamento dispensado con éxito, pasamos a registrar la venta.
            return this.ManageVentasFarmatic(prescripcionADispensar, respuestaDispensacion.resultado);
        }

        private int ManageResultDispensacionVX(List<CreditoPrescripcion> prescripciones, API_NCD_ComunV3.tipoAviso pAviso,
                                    qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoResultadoRegistroDispensacion pResultadoRegistro,
                                    List<PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> pListaDispensacion,
                                    PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago pDatosCopago)
        {
            // Handles a block reply for all prescriptions under one overall notice. With a
            // non-success notice, each prescription gets an error entry built from its own failed
            // results. With success, each gets the HTA check and the balance update. Sales are
            // then created for every result that carries an idDispensacion, whatever the overall
            // notice.
            int ret = 0;
            List<API_NCD_ComunV3.tipoResultadoDispensacion> listaError = null;
            List<API_NCD_ComunV3.tipoResultadoDispensacion> listaErrorAux = null;
            try
            {

                foreach (CreditoPrescripcion prescripcionADispensar in prescripciones)
                {
                    // CASO DE ERROR EN LA DISPENSACIÓN
                    if (pAviso.categoria != API_NCD_ComunV3.tipoCategoriaAviso.EXITO)
                    {
                        // Results with an idDispensacion were accepted and are left out. Of the
                        // rest, only those with validation messages, or with a non-success notice
                        // of their own, are kept as errors.
                        listaError = pResultadoRegistro.registroDispensacion.FindAll(rDisp => rDisp.idCredito == prescripcionADispensar.IdCredito &&
                                                                                     string.IsNullOrEmpty(rDisp.idDispensacion));
                        listaErrorAux = new List<API_NCD_ComunV3.tipoResultadoDispensacion>();
                        foreach (API_NCD_ComunV3.tipoResultadoDispensacion errorFinal in listaError)
                        {
                            if (errorFinal.mensajeValidacion != null && errorFinal.mensajeValidacion.Count > 0)
                            {
                                listaErrorAux.Add(errorFinal);
                            }
                            else if (errorFinal.aviso != null && errorFinal.aviso.categoria != API_NCD_ComunV3.tipoCategoriaAviso.EXITO)
                            {
                                listaErrorAux.Add(errorFinal);
                            }
                        }
                        if (listaErrorAux.Count > 0)
                        {
                            this.listaErroresDispensacion.Add(new ErrorDispensacion(prescripcionADispensar, listaErrorAux));
                        }
                        else
                        {
                            // No failure belongs to this prescription, so any earlier alert text
                            // and state are wiped. Under a non-success overall notice its balance
                            // is not updated either.
                            prescripcionADispensar.AlertasServicio.Clear();
                            prescripcionADispensar.tipoMensajeDispensacion = null;
                        }
                    }
                    else
                    {
                        #region Actualización de mensajes de HTA.

                        // Actualización del flag de Mensaje HTA.
                        if (this.UpdateMensajeHta(prescripcionADispensar))
                        {
                            context.ShowAskingHta = true;
                        }


                        // Actualización del saldo del paciente
                        this.ManageSaldoCopago(prescripcionADispensar);
                        #endregion

                        // Medicamento dispensado con éxito
                    }
                }

                // En el caso de un error que haya llegado, esto se mostrará posteriormente al usuario para que le quede constancia del mismo.
                // Si la dispensación se ha realizado con éxito (total o parcialmente) pasamos a registrar la venta.

                ret += this.ManageVentasFarmaticVX(prescripciones, pResultadoRegistro.registroDispensacion, pListaDispensacion, pDatosCopago);

                // Mensaje informativo indicando que se ha descontado el Copago
                if (ret > 0 && pResultadoRegistro.registroCopago != null)
                {
                    // The copayment summary appears only when at least one sale was stored and the
                    // reply has a copayment record. The patient line needs a specified cap or
                    // balance, or a positive new balance; the pharmacy line needs a positive debt.
                    // With "#,##0.00", 1234.5 shows as 1,234.50 under a culture with comma
                    // grouping and a point decimal.
                    string MensajeCopago = string.Empty;
                    if (context.DatosCopago.TopeSpecified || context.DatosCopago.SaldoSpecified || pResultadoRegistro.registroCopago.nuevoSaldoPaciente > 0.0)
                    {
                        MensajeCopago += string.Format("El saldo restante del paciente {0}  en Copago es de {1} €\n", context.Paciente.TIS, pResultadoRegistro.registroCopago.nuevoSaldoPaciente.ToString("#,##0.00"));
                    }
                    if (pResultadoRegistro.registroCopago.nuevoSaldoFarmacia > 0.0)
                    {
                        MensajeCopago += string.Format("Importe adeudado farmacia: {0} €", pResultadoRegistro.registroCopago.nuevoSaldoFarmacia.ToString("#,##0.00"));
                    }
                    if (!string.IsNullOrEmpty(MensajeCopago))
                    {
                        eRGenFunctions.CMessageFunctions.ShowInfoMessage(MensajeCopago, "Información del Copago");
                    }
                }
                return ret;
            }
            finally
            {
                if (listaError != null)
                {
                    listaError.Clear();
                    listaError = null;
                }

                if (listaErrorAux != null)
                {
                    listaErrorAux.Clear();
                    listaErrorAux = null;
                }
            }
        }

        /// <summary>
        /// Función encargada de manejar al venta de la prescripción, añadiendo todos los campos a la venta y guardándolo 
        /// en el arrayList de ventas.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        /// <param name="resultadoDispensaciones">Resultados de las dispensaciones que nos ha pasado el servidor</param>
        /// <returns></returns>
        private int ManageVentasFarmatic(
                CreditoPrescripcion prescripcionADispensar,
                List<API_NCD_C.tipoResultadoDispensacion> resultadoDispensaciones)
        {
            // Creates a sale and a history record for each dispensation id in the reply. The
            // request is rebuilt with GetPeticionDispensar only to be passed to the history
            // insert. Sales are made only when that rebuilt request is of the copayment type; with
            // the v_1_3 form peticionDispensar stays null and 0 is returned.
            int numPrescripcionesDispensadas = 0;
            try
            {
                PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma peticionDispensar = null;
                object aux = this.GetPeticionDispensar(prescripcionADispensar);
                if (aux is PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma)
                {
                    peticionDispensar = aux as PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma;
                }

                if (resultadoDispensaciones != null && resultadoDispensaciones.Count > 0 && peticionDispensar != null)
                {
                    foreach (API_NCD_C.tipoResultadoDispensacion resultadoDispensacion in resultadoDispensaciones)
                    {
                        // Cantidad de envases (Dispensaciones) realizadas
                        context.ListaCGDDispensadas.Add(resultadoDispensacion.idDispensacion);

                        this.Log(RegisterType.Suceso, "ManageVentasFarmatic", "Dispensación aceptada por el Servicio remoto.",
                                new string[] { "Cred. Prescripción:" + resultadoDispensacion.idCredito, "Iden. Dispensación:" + resultadoDispensacion.idDispensacion });

                        // The id is recorded as dispensed before the sale is attempted, so it
                        // stays in ListaCGDDispensadas even if the sale or the history insert
                        // fails.
                        FarmaticSale venta = this.AddVentaToFarmaticWindows(resultadoDispensacion.idDispensacion, prescripcionADispensar);

                        if (venta != null)
                        {
                            // A failed history insert is logged, but the sale already added to
                            // context.Ventas stays. Only dispensations that completed both steps
                            // are counted.
                            if (!context.Service.HistoricoService.Insertar(prescripcionADispensar, peticionDispensar, resultadoDispensacion.idDispensacion, venta))
                            {
                                this.Log(
                                    RegisterType.ErrorGeneral,
                                    "ManageVentasFarmatic",
                                    string.Format("Ha ocurrido un error al intentar registrar en el histórico la información relativa a la dispensación {0}, "
                                                + " con {1} unidades del producto {2} - {3} cuya prescripción es: {4}.", resultadoDispensacion.idDispensacion, venta.UnidadesDispensado.Value.ToString(),
                                                venta.CodigoNacionalDispensado, venta.DescripcionDispensado, prescripcionADispensar.IdPrescripcion)
                                    );
                            }
                            else
                            {
                                numPrescripcionesDispensadas++;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log("ManageVentasFarmatic", string.Format("Ha ocurrido un error inesperado al gestionar el resultado de la dispensación con crédito {0}.", prescripcionADispensar.credito.idCredito), ex);

                // The wrapped exception reaches Dispensar's general handler, which shows it and
                // returns 0 for the whole run. Sales created before the failure stay in
                // context.Ventas.
                throw new Exception("Error al tratar de gestionar el resultado de la Dispensación:\n" + ex.Message, ex.InnerException);
            }
            return numPrescripcionesDispensadas;
        }

        /// <summary>
        /// Función encargada de manejar al venta de la prescripción, añadiendo todos los campos a la venta y guardándolo 
        /// en el arrayList de ventas.
        /// </summary>
        /// <param name="prescripciones"></param>
        /// <param name="resultadoDispensaciones">Resultados de las dispensaciones que nos ha pasado el servidor</param>
        /// <returns></returns>
        private int ManageVentasFarmaticV2(
                List<CreditoPrescripcion> prescripciones,
                List<API_NCD_ComunV3.tipoResultadoDispensacion> resultadoDispensaciones)
        {
            // Block counterpart that rebuilds the V2 request from the prescriptions, so it can
            // find the entry sent for each idCredito. Results without an idDispensacion are
            // skipped.
            int numPrescripcionesDispensadas = 0;
            try
            {
                PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma peticionDispensar;
                peticionDispensar = this.GetPeticionDispensar(prescripciones);

                if (resultadoDispensaciones != null && resultadoDispensaciones.Count > 0 && peticionDispensar != null)
                {
                    CreditoPrescripcion prescripcion = null;
                    foreach (API_NCD_ComunV3.tipoResultadoDispensacion resultadoDispensacion in resultadoDispensaciones)
                    {
                        if (resultadoDispensacion.idDispensacion != null)
                        {
                            // Cantidad de envases (Dispensaciones) realizadas
                            context.ListaCGDDispensadas.Add(resultadoDispensacion.idDispensacion);

                            this.Log(RegisterType.Suceso, "ManageVentasFarmaticV2", "Dispensación aceptada por el Servicio remoto.",
                                    new string[] { "Cred. Prescripción:" + resultadoDispensacion.idCredito, "Iden. Dispensación:" + resultadoDispensacion.idDispensacion });

                            // Pairing is by idCredito: the first prescription and the first
                            // request entry with that credit are used. A missing prescription
                            // makes AddVentaToFarmaticWindows show an error and return null, so
                            // nothing is counted for it.
                            prescripcion = prescripciones.Find(c => c.IdCredito == resultadoDispensacion.idCredito);
                            PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion dispensacion
                                = peticionDispensar.dispensacion.Find(pDispensacion => pDispensacion.idCredito == resultadoDispensacion.idCredito);

                            FarmaticSale venta = this.AddVentaToFarmaticWindows(resultadoDispensacion.idDispensacion, prescripcion);
                            if (venta != null)
                            {
                                if (!context.Service.HistoricoService.Insertar(prescripcion, peticionDispensar.Copago,
                                    dispensacion, resultadoDispensacion.idDispensacion, venta))
                                {
                                    this.Log(
                                                RegisterType.ErrorGeneral,
                                                "ManageVentasFarmaticV2",
                                                string.Format("Ha ocurrido un error al intentar registrar en el histórico la información relativa a la dispensación {0}, "
                                                            + " con {1} unidades del producto {2} - {3} cuya prescripción es: {4}.", resultadoDispensacion.idDispensacion, venta.UnidadesDispensado.Value.ToString(),
                                                            venta.CodigoNacionalDispensado, venta.DescripcionDispensado, prescripcion.IdPrescripcion)
                                            );
                                }
                                else
                                {
                                    numPrescripcionesDispensadas++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log("ManageVentasFarmaticV2", "Ha ocurrido un error inesperado al gestionar el resultado de la dispensaciones.", ex);

                throw new Exception("Error al tratar de gestionar el resultado de la Dispensación:\n" + ex.Message, ex.InnerException);
            }
            return numPrescripcionesDispensadas;
        }

        private int ManageVentasFarmaticVX(
                List<CreditoPrescripcion> prescripciones,
                List<API_NCD_ComunV3.tipoResultadoDispensacion> resultadoDispensaciones,
                List<PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> pListaDispensacion,
                PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaCopago pDatosCopago)
        {
            // Same pairing as ManageVentasFarmaticV2, but it uses the dispensation list and
            // copayment header that were actually sent, as handed in by
            // ManageResultDispensacionVX.
            int numPrescripcionesDispensadas = 0;
            try
            {
                if (resultadoDispensaciones != null && resultadoDispensaciones.Count > 0)
                {
                    CreditoPrescripcion prescripcion = null;
                    foreach (API_NCD_ComunV3.tipoResultadoDispensacion resultadoDispensacion in resultadoDispensaciones)
                    {
                        // Only results that carry an idDispensacion become sales.
                        if (resultadoDispensacion.idDispensacion != null)
                        {
                            // Cantidad de envases (Dispensaciones) realizadas
                            context.ListaCGDDispensadas.Add(resultadoDispensacion.idDispensacion);

                            this.Log(RegisterType.Suceso, "ManageVentasFarmaticVX", "Dispensación aceptada por el Servicio remoto.",
                                    new string[] { "Cred. Prescripción:" + resultadoDispensacion.idCredito, "Iden. Dispensación:" + resultadoDispensacion.idDispensacion });

                            prescripcion = prescripciones.Find(c => c.IdCredito == resultadoDispensacion.idCredito);
                            PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion dispensacion
                                = pListaDispensacion.Find(pDispensacion => pDispensacion.idCredito == resultadoDispensacion.idCredito);

                            FarmaticSale venta = this.AddVentaToFarmaticWindows(resultadoDispensacion.idDispensacion, prescripcion);
                            if (venta != null)
                            {
                                if (!context.Service.HistoricoService.Insertar(prescripcion, pDatosCopago,
                                    dispensacion, resultadoDispensacion.idDispensacion, venta))
                                {
                                    this.Log(
                                                RegisterType.ErrorGeneral,
                                                "ManageVentasFarmaticVX",
                                                string.Format("Ha ocurrido un error al intentar registrar en el histórico la información relativa a la dispensación {0}, "
                                                            + " con {1} unidades del producto {2} - {3} cuya prescripción es: {4}.", resultadoDispensacion.idDispensacion, venta.UnidadesDispensado.Value.ToString(),
                                                            venta.CodigoNacionalDispensado, venta.DescripcionDispensado, prescripcion.IdPrescripcion)
                                            );
                                }
                                else
                                {
                                    numPrescripcionesDispensadas++;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log("ManageVentasFarmaticVX", "Ha ocurrido un error inesperado al gestionar el resultado de la dispensaciones.", ex);

                throw new Exception("Error al tratar de gestionar el resultado de la Dispensación:\n" + ex.Message, ex.InnerException);
            }
            return numPrescripcionesDispensadas;
        }




        private void ManageSaldoCopago(CreditoPrescripcion prescripcionADispensar)
        {
            // When the API version does not support copayment, PrecioTotalPagar is left as it was
            // and the balance is not touched.
            if (!this.context.Service.CopagoService.ComprobarVersion(this.context.ApiVersion))
            {
                return;
            }

            // Añadimos datos para prescripcionesCopagoFarmacia
            Nullable<decimal> PrecioTotalPrescripcion = null;

            // The total is calculated unit price times dispensed units, for example 4.00 x 3 =
            // 12.00. Without a calculated price there is nothing to charge or deduct.
            if (prescripcionADispensar.PvpCalculadoDispensado != null)
                PrecioTotalPrescripcion = prescripcionADispensar.PvpCalculadoDispensado * prescripcionADispensar.UnidadesDispensado;

            // Registramos un log con los datos importantes para la prescripción.
            this.context.Service.CopagoService.RegistrarLogDatosCopago(prescripcionADispensar, this.saldoRestante, PrecioTotalPrescripcion);



            // With a running balance of 10.00 and a total of 12.00, the patient pays 10.00 and the
            // balance becomes max(0, 10 - 12) = 0; a following 5.00 prescription then pays 0.
            // Prescriptions treated as white prescriptions pay their full total and leave the
            // balance unchanged.
            if (this.saldoRestante != null && PrecioTotalPrescripcion != null)
            {
                // Si el saldo pendiente es menor que la venta marcamos la venta incluyendo solo
                // la cantidad prevista.
                if (this.saldoRestante < PrecioTotalPrescripcion && (!CUtilReceta.EsTratadaComoRecetaBlanca(prescripcionADispensar)))
                {
                    prescripcionADispensar.PrecioTotalPagar = this.saldoRestante;
                }
                else
                {
                    prescripcionADispensar.PrecioTotalPagar = PrecioTotalPrescripcion;
                }

                if (!CUtilReceta.EsTratadaComoRecetaBlanca(prescripcionADispensar))
                {
                    // Se actualiza saldo pendiente
                    this.saldoRestante = Math.Max(0, (decimal)this.saldoRestante - (decimal)PrecioTotalPrescripcion);
                }
            }
            else if (PrecioTotalPrescripcion != null)
            {
                // With no running balance, the full total is charged.
                prescripcionADispensar.PrecioTotalPagar = PrecioTotalPrescripcion;
            }
        }

        private bool UpdateMensajeHta(CreditoPrescripcion prescripcionADispensar)
        {
            // Returns true when the dispensed medicine departs from the prescription under the
            // rules below, which makes the callers set ShowAskingHta. The connection string is
            // used only for the generic-group lookups. It comes from the configuration, or from
            // the last login when the configuration has none.
            string connectionstring = string.Empty;
            if (context != null && !string.IsNullOrEmpty(context.Configuracion.Parametros.CadenaConexionBD))
            {
                connectionstring = context.Configuracion.Parametros.CadenaConexionBD;
            }
            else
            {
                connectionstring = Minetra.eRGenCommons.CBDFarmaticBase.GetLastLoginConnectionString();
            }

            if (prescripcionADispensar == null || (prescripcionADispensar.PrescripcionObj == null && prescripcionADispensar.PrescripcionObjV2 == null))
            {
                return false;
            }

            // Brand-name prescription: the same code means no change. A different code with a
            // different description is a change. A different code with the same description falls
            // through to the last-dispensation check.
            if (prescripcionADispensar.MedicamentoPRESCRITO.MarcaComercial)
            {
                if (prescripcionADispensar.MedicamentoPRESCRITO.Codigo == prescripcionADispensar.MedicamentoDISPENSADO.Codigo)
                {
                    return false;
                }
                else if (prescripcionADispensar.MedicamentoPRESCRITO.Descripcion != prescripcionADispensar.MedicamentoDISPENSADO.Descripcion)
                {
                    return true;
                }
            }
            else
            {
                // Active-ingredient prescription with a different description: it is a change when
                // the generic group or the lowest-price group is non-empty and ConsultarExisteEFG
                // reports false for it.
                if (prescripcionADispensar.MedicamentoPRESCRITO.PrincipioActivo)
                {
                    if (prescripcionADispensar.MedicamentoPRESCRITO.Descripcion != prescripcionADispensar.MedicamentoDISPENSADO.Descripcion)
                    {
                        valsaVia.CMedicineExtendedInfo extendedInfo = prescripcionADispensar.MedicamentoPRESCRITO.ExtendedInfo;

                        if (extendedInfo != null)
                        {
                            if (!string.IsNullOrEmpty(extendedInfo.Grupo_Generico) && !CUtilReceta.ConsultarExisteEFG(connectionstring, extendedInfo.Grupo_Generico))
                            {
                                return true;
                            }

                            if (!string.IsNullOrEmpty(extendedInfo.IdGrupoPrecioMenor) && !CUtilReceta.ConsultarExisteEFG(connectionstring, extendedInfo.IdGrupoPrecioMenor))
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            // Finally compares against the previous dispensation. It is a change when the last
            // dispensed element has a code and a description that both differ from the current
            // medicine: last 111 "A" against now 222 "B" gives true, while 111 "A" against 222 "A"
            // gives false.
            if (prescripcionADispensar.PrescripcionObj != null)
            {
                qualeRex.Beans.Edis.Comu.tipoElementoPrescrito elementoDispensado = (prescripcionADispensar.PrescripcionObj.ultimaDispensacion != null ? prescripcionADispensar.PrescripcionObj.ultimaDispensacion.elementoDispensado : null);
                // 3.3. Comprobamos que el medicamento prescrito y el dispensado sean los mismos...
                if (elementoDispensado != null && !string.IsNullOrEmpty(elementoDispensado.codigoNacional) && elementoDispensado.codigoNacional != prescripcionADispensar.MedicamentoDISPENSADO.Codigo)
                {
                    if (!string.IsNullOrEmpty(elementoDispensado.descripcion) && elementoDispensado.descripcion != prescripcionADispensar.MedicamentoDISPENSADO.Descripcion)
                    {
                        return true;
                    }
                }
            }
            else if (prescripcionADispensar.PrescripcionObjV2 != null)
            {
                qualeRex.Beans.Edis.Comu.tipoElementoPrescrito elementoDispensado = (prescripcionADispensar.PrescripcionObjV2.ultimaDispensacion != null ? prescripcionADispensar.PrescripcionObjV2.ultimaDispensacion.elementoDispensado : null);
                // 3.3. Comprobamos que el medicamento prescrito y el dispensado sean los mismos...
                if (elementoDispensado != null && !string.IsNullOrEmpty(elementoDispensado.codigoNacional) && elementoDispensado.codigoNacional != prescripcionADispensar.MedicamentoDISPENSADO.Codigo)
                {
                    if (!string.IsNullOrEmpty(elementoDispensado.descripcion) && elementoDispensado.descripcion != prescripcionADispensar.MedicamentoDISPENSADO.Descripcion)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Función encargada de rellenar la información a enviar en la petición de Registro de Dispensación. 
        /// Se obtiene con el siguiente formato:
        /// agf -> Número de Acceso de Gestión Farmacéutica. *
        /// dispensacion
        ///     .NumeroReceta -> Identificador del número de receta que emitió el Servidor anteriormente, ya sea receta electrónica o cupón.
        ///     .NIFRecoge -> Nif de la persona que recoge.
        ///     .CodigoNacionalDispensado -> Código Nacional del medicamento dispensado.
        ///     .CodigoNacionalPrescrito -> Código Nacional Prescrito del medicamento.
        ///     .UnidadesDispensadas -> Unidades que se han vendido via receta electrónica del medicamento.
        ///     .TipoReceta -> Tipo de receta, sea blanca o electrónica.
        ///     .ImporteFarmazilla -> Importe de la dispensación.
        ///     .PVPComerDispensado -> PVP que ha cobrado la farmacia por el producto.
        ///     .PVPCalculado -> Se informará con el aportado por el Paciente.
        ///     .Auxiliar01 -
        ///     .Auxiliar02 -
        /// Copago
        ///     .TSI -> Código identificativo del Paciente.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        /// <returns></returns>
        private object GetPeticionDispensar(CreditoPrescripcion prescripcionADispensar)
        {
            // Returns object because the two request forms are different types. The copayment form
            // is used when ComprobarVersion accepts the API version, the v_1_3 form otherwise.
            // Callers either serialize the result directly or test its type.
            if (context.Service.CopagoService.ComprobarVersion(context.ApiVersion))
            {
                return GetPeticionConTopado(prescripcionADispensar);
            }

            return GetPeticionSinTopado(prescripcionADispensar);
        }

        /// <summary>
        /// Función que rellena la información de la dispensación sin el envío del Copago.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        private PeticionRegistroDispensacionSinFirma_v_1_3 GetPeticionSinTopado(CreditoPrescripcion prescripcionADispensar)
        {
            PeticionRegistroDispensacionSinFirma_v_1_3 peticionDispensar = new PeticionRegistroDispensacionSinFirma_v_1_3();

            peticionDispensar.agf = context.AGF;
            // This form carries only the AGF and the dispensation, with no copayment data.
            peticionDispensar.dispensacion = Controller.CtrlCreditoPrescripcion.CreditoPrescripcion2Dispensacion_v_1_3(prescripcionADispensar);

            return peticionDispensar;
        }

        /// <summary>
        /// Función que rellena la información de la dispensación incluyendo los datos del Copago.
        /// </summary>
        /// <param name="prescripcionADispensar"></param>
        private object GetPeticionConTopado(CreditoPrescripcion prescripcionADispensar)
        {
            PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma peticionDispensar = new PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma();
            peticionDispensar.agf = context.AGF;
            peticionDispensar.dispensacion = Controller.CtrlCreditoPrescripcion.CreditoPrescripcion2Dispensacion(prescripcionADispensar);
            // The copayment block comes from CopagoService, not from context.DatosCopago.
            peticionDispensar.dispensacion.Copago = context.Service.CopagoService.ObtenerDatosDispensacionCopago();

            return peticionDispensar;
        }

        /// <summary>
        /// Realiza todo el proceso de añadir una nueva venta, añadiendo todos los datos y comparando medicamento prescrito
        /// con medicamento dispensado.
        /// </summary>
        /// <param name="idDispensacion">Id de la dispensación que nos ha pasado el servidor.</param>
        /// <param name="prescripcionADispensar"></param>
        private FarmaticSale AddVentaToFarmaticWindows(string idDispensacion, CreditoPrescripcion prescripcionADispensar)
        {
            try
            {
                // A null prescription means a server result had no matching prescription. The user
                // is told, and no sale is created.
                if (prescripcionADispensar == null)
                {
                    CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de guardar la venta para pasársela posteriormente a Farmatic Windows.",
                     "No se ha encontrado la prescripción correspondiente a la dispensación procesada.",
                     eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al guardar venta");

                    return null;
                }

                FarmaticSale venta = new FarmaticSale();
                // The dispensable id is the server's dispensation id plus "|D", so "123" becomes
                // "123|D". Without a dispensation id, the prescription id is used.
                venta.idDispensable = string.IsNullOrEmpty(idDispensacion) ? prescripcionADispensar.IdPrescripcion : idDispensacion + "|D";
                venta.Importe = prescripcionADispensar.PvpComerDispensado == null ? string.Empty : prescripcionADispensar.PvpComerDispensado.Value.ToString("#.##0.00");

                // G when the patient's pharmacy data mark the patient as free, N otherwise. A null
                // PacienteAPI or farmaciaPaciente throws here and is handled by the catch below.
                venta.TipoAportacion = context.Paciente.PacienteAPI.farmaciaPaciente.gratuita ? "G" : "N";

                venta.Regimen = CUtilReceta.ObtenerRegimenPrescripcion(prescripcionADispensar);

                venta.Paciente = context.Paciente;
                venta.CodigoNacionalPrescrito = prescripcionADispensar.CodigoPrescrito;

                venta.CodigoNacionalDispensado = prescripcionADispensar.CodigoDispensado;
                venta.DescripcionPrescrito = prescripcionADispensar.DescripcionPrescrito;
                venta.DescripcionDispensado = prescripcionADispensar.DescripcionDispensado;

                venta.UnidadesPrescrito = prescripcionADispensar.UnidadesPrescrito;
                venta.UnidadesDispensado = prescripcionADispensar.UnidadesDispensado;

                venta.Fecha = DateTime.Now;
                venta.Auxiliar01 = string.Empty;
                venta.Auxiliar02 = string.Empty;

                if (prescripcionADispensar.PrescripcionObj != null)
                {
                    // The prescriber's number and full name come from whichever prescription
                    // object exists, V1 first.
                    venta.NumColegiado = prescripcionADispensar.PrescripcionObj.profesionalPrescriptor.numeroColegiado;
                    venta.NombreColegiado = prescripcionADispensar.PrescripcionObj.profesionalPrescriptor.nombre + " " +
                        prescripcionADispensar.PrescripcionObj.profesionalPrescriptor.apellido1 + " " +
                        prescripcionADispensar.PrescripcionObj.profesionalPrescriptor.apellido2;
                }
                else if (prescripcionADispensar.PrescripcionObjV2 != null)
                {
                    venta.NumColegiado = prescripcionADispensar.PrescripcionObjV2.profesionalPrescriptor.numeroColegiado;
                    venta.NombreColegiado = prescripcionADispensar.PrescripcionObjV2.profesionalPrescriptor.nombre + " " +
                        prescripcionADispensar.PrescripcionObjV2.profesionalPrescriptor.apellido1 + " " +
                        prescripcionADispensar.PrescripcionObjV2.profesionalPrescriptor.apellido2;
                }

                venta.ActualizarPVP = prescripcionADispensar.CambiarPVPBD;
                venta.PvpComercial = prescripcionADispensar.MedicamentoDISPENSADO.PvpUsado;
                venta.NIFRecoge = prescripcionADispensar.NIFRecoge;
                venta.IdCredito = string.IsNullOrEmpty(idDispensacion) ? prescripcionADispensar.IdCredito : idDispensacion;

                // Products excluded from social security coverage are sold as BLANCA, whatever
                // financing type the credit has.
                if (prescripcionADispensar.MedicamentoDISPENSADO.ExtendedInfo.ExcluidoSS)
                {
                    venta.TipoReceta = tipoFinanciacionCredito.BLANCA;
                }
                else
                {
                    venta.TipoReceta = prescripcionADispensar.credito.tipoFinanciacion;
                }

                // The theoretical contribution uses the same product as ManageSaldoCopago, for
                // example 4.00 x 3 = 12.00. AportRdImporte takes the possibly capped amount that
                // ManageSaldoCopago stored.
                if (prescripcionADispensar.PvpCalculadoDispensado != null)
                    venta.AportacionTeorica = prescripcionADispensar.PvpCalculadoDispensado.Value * prescripcionADispensar.UnidadesDispensado;

                venta.AportRdImporte = prescripcionADispensar.PrecioTotalPagar;
                venta.IdSpool = prescripcionADispensar.IdSpool;

                // Adding to context.Ventas is what makes ObtenerUltimasPrescripciones query the
                // service again instead of returning the local list.
                context.Ventas.Add(venta);

                return venta;
            }
            catch (Exception ex)
            {
                // Failures are shown and then logged with the prescription, credit and
                // dispensation ids, and null is returned so the caller counts nothing for this
                // result.
                CMessageFunctions.ShowExtErrorMessage("Ocurrió un error al tratar de guardar la venta para pasársela posteriormente a Farmatic Windows.",
                    "Al tratar de guardar la venta para pasársela posteriormente a Farmatic Windows ocurrió el siguiente error:\n" + ex.Message,
                    eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Error al guardar venta");

                String[] parametros ={ "Prescripción:" + (prescripcionADispensar == null ? string.Empty : prescripcionADispensar.IdPrescripcion),
                                       "Crédito:" + (prescripcionADispensar == null ? string.Empty : prescripcionADispensar.IdCredito),
                                       "Dispensación:" + (string.IsNullOrEmpty(idDispensacion) ? string.Empty : idDispensacion) };

                this.Log("AddVentaToFarmaticWindows", "Error al tratar de guardar la venta para pasársela posteriormente a Farmatic Windows.", parametros, ex);
            }

            return null;
        }

        /// <summary>
        /// Añade un nuevo mensaje a la prescripción pasada por parámetro.
        /// </summary>
        /// <param name="prescripcion">Prescripcion donde se añadirá el mensaje.</param>
        /// <param name="codigo">Código del mensaje, si no se especifica se añadirá vacío.</param>
        /// <param name="descripcion">Descripción del error, si no se especifica se añadirá vacío.</param>
        /// <param name="observaciones">Observaciones del error, si no se especifica se añadirá vacío.</param>
        private void AddMensajePrescripcion(CreditoPrescripcion prescripcion, string codigo, string descripcion, string observaciones)
        {
            // Writes three header and value pairs (code, description, observations) using
            // localized headers. Null or empty values are written as empty strings, so each header
            // still appears.
            this.AddAlertaToPrescripcion(prescripcion, qualeRex.Localization.StringResources.ElCodigo, true);
            this.AddAlertaToPrescripcion(prescripcion, string.IsNullOrEmpty(codigo) ? string.Empty : codigo, false);

            this.AddAlertaToPrescripcion(prescripcion, qualeRex.Localization.StringResources.ElDescripcion, true);
            this.AddAlertaToPrescripcion(prescripcion, string.IsNullOrEmpty(descripcion) ? string.Empty : descripcion, false);

            this.AddAlertaToPrescripcion(prescripcion, qualeRex.Localization.StringResources.ElObservaciones, true);
            this.AddAlertaToPrescripcion(prescripcion, string.IsNullOrEmpty(observaciones) ? string.Empty : observaciones, false);
        }

        /// <summary>
        /// Añade una advertencia a la prescripción con la que se ha generado.
        /// </summary>
        /// <param name="prescripcionConError">Prescripción a la que añadiremos las advertencias/errores</param>
        /// <param name="error">Error que nos ha llegado</param>
        /// <returns></returns>
        private int AddErrorToPrescripcion(CreditoPrescripcion prescripcionConError, ErrorDispensacion error)
        {
            // Rewrites the alert text of one prescription from an error entry. It returns 1 when
            // the final state is ADVERTENCIA and 0 otherwise. Within this method the state in
            // tipoMensajeDispensacion only rises: an empty state takes the first message's
            // category, INFORMACION can become ADVERTENCIA, and any state can become ERROR.
            Color aviso = Color.DarkOrange;

            try
            {
                string texto = "Se han intentado dispensar " + error.PrescripcionADispensar.UnidadesDispensado + " unidad/es del producto: " +
                                        error.PrescripcionADispensar.CodigoDispensado + " - " + error.PrescripcionADispensar.DescripcionDispensado;

                int errores = 0,
                    advertencias = 0;
                // The earlier alert text is cleared, so repeated runs do not pile up messages.
                prescripcionConError.AlertasServicio.Clear();

                // An entry without results just leaves the cleared text and returns 0.
                if (error.Errores != null)
                {
                    this.AddAlertaToPrescripcion(prescripcionConError, texto + Environment.NewLine, true, Color.Blue);
                    foreach (API_NCD_C.tipoResultadoDispensacion resultado in error.Errores)
                    {
                        // mensajeValidacion is enumerated without a null check. A result with no
                        // validation messages throws, and the catch at the end rewraps the error.
                        foreach (API_NCD_ComunV3.tipoMensajesValidacion mensajeValidacion in resultado.mensajeValidacion)
                        {
                            if (prescripcionConError.tipoMensajeDispensacion != null)
                            {
                                // For example, messages INFORMACION, ADVERTENCIA, INFORMACION
                                // leave ADVERTENCIA, and a later ERROR turns that into ERROR.
                                switch (mensajeValidacion.categoria)
                                {
                                    case tipoCategoriaMensajeValidacion.INFORMACION:
                                        break;
                                    case tipoCategoriaMensajeValidacion.ADVERTENCIA:
                                        prescripcionConError.tipoMensajeDispensacion = prescripcionConError.tipoMensajeDispensacion ==
                                            tipoCategoriaMensajeValidacion.INFORMACION.ToString() ?
                                            tipoCategoriaMensajeValidacion.ADVERTENCIA.ToString() : prescripcionConError.tipoMensajeDispensacion;
                                        break;
                                    case tipoCategoriaMensajeValidacion.ERROR:
                                        prescripcionConError.tipoMensajeDispensacion = tipoCategoriaMensajeValidacion.ERROR.ToString();
                                        break;
                                }
                            }
                            else
                            {
                                prescripcionConError.tipoMensajeDispensacion = mensajeValidacion.categoria.ToString();
                            }

                            if (mensajeValidacion.categoria == tipoCategoriaMensajeValidacion.ADVERTENCIA)
                            {
                                this.AddAlertaToPrescripcion(prescripcionConError, string.Format(qualeRex.Localization.StringResources.AlertDispProducto, resultado.idDispensacion), true, aviso);
                                this.AddMensajePrescripcion(prescripcionConError, mensajeValidacion.motivo.codigo, mensajeValidacion.motivo.descripcion,
                                                            mensajeValidacion.observaciones);

                                this.Log(RegisterType.ErrorGeneral, "AddErrorToPrescripcion", "Ha ocurrido una advertencia en la prescripción: " + prescripcionConError.IdPrescripcion + ".\n" +
                                                                    mensajeValidacion.motivo.codigo + ": " + mensajeValidacion.motivo.descripcion + ".\n" +
                                                                    mensajeValidacion.observaciones);
                            }
                            else if (mensajeValidacion.categoria == tipoCategoriaMensajeValidacion.INFORMACION)
                            {
                                this.AddAlertaToPrescripcion(prescripcionConError, string.Format(qualeRex.Localization.StringResources.ElInfoDispProd, resultado.idDispensacion), true, aviso);
                                this.AddMensajePrescripcion(prescripcionConError, mensajeValidacion.motivo.codigo, mensajeValidacion.motivo.descripcion,
                                                            mensajeValidacion.observaciones);

                                this.Log(RegisterType.ErrorGeneral, "ManageDispensationErrorResult", "Ha ocurrido una advertencia en la prescripción: " + prescripcionConError.IdPrescripcion + ".\n" +
                                                                    mensajeValidacion.motivo.codigo + ": " + mensajeValidacion.motivo.descripcion + ".\n" +
                                                                    mensajeValidacion.observaciones);
                            }
                            else if (mensajeValidacion.categoria == tipoCategoriaMensajeValidacion.ERROR)
                            {
                                this.AddAlertaToPrescripcion(prescripcionConError, string.Format("Error en la dispensación del Producto", resultado.idDispensacion), true, aviso);

                                // The long description is cut at the word "Cadena". Without it,
                                // the whole text is kept.
                                int posicion = resultado.aviso.descripcionLarga == null ? -1 : resultado.aviso.descripcionLarga.IndexOf("Cadena");
                                // ManageErrorDispensacion places the raw reply after "Cadena
                                // recibida", so the cut keeps only the readable part: "Sin
                                // respuesta.\n\t\tCadena recibida: '...'" becomes "Sin
                                // respuesta.\n\t\t".
                                string avisoError = posicion >= 0 ? resultado.aviso.descripcionLarga.Substring(0, posicion) : resultado.aviso.descripcionLarga;
                                this.AddMensajePrescripcion(prescripcionConError, mensajeValidacion.motivo.codigo, mensajeValidacion.motivo.descripcion, avisoError);

                                this.Log(RegisterType.ErrorGeneral, "ManageDispensationErrorResult", "Ha ocurrido un error en la prescripción: " + prescripcionConError.IdPrescripcion + ".\n" +
                                                                    mensajeValidacion.motivo.codigo + ": " + mensajeValidacion.motivo.descripcion + ".\n" +
                                                                    mensajeValidacion.observaciones);
                            }
                            // Each validation message ends with a line break in the alert text.
                            prescripcionConError.AlertasServicio.AppendText("\n");
                        }

                        // Guardamos el mensaje de error que nos pueda llegar
                        if ((resultado.aviso.categoria == tipoCategoriaAviso.ERROR && prescripcionConError.tipoMensajeDispensacion == null) || (prescripcionConError.tipoMensajeDispensacion != null && prescripcionConError.tipoMensajeDispensacion == tipoCategoriaMensajeValidacion.INFORMACION.ToString()))
                        {
                            // Reached when the result's notice is ERROR and no message set a
                            // state, or when the state is still only INFORMACION after the
                            // messages. Both cases end as ERROR, with the credit and the notice
                            // text appended.
                            prescripcionConError.tipoMensajeDispensacion = tipoCategoriaMensajeValidacion.ERROR.ToString();
                            this.AddAlertaToPrescripcion(prescripcionConError, "Se ha producido un error en el credito: '" + resultado.idCredito + "'\n" + resultado.aviso.codigo + ":\t" + resultado.aviso.descripcionLarga, true, aviso);

                            this.Log(RegisterType.ErrorGeneral, "ManageDispensationErrorResult", "Ha ocurrido una advertencia en la prescripción: " + prescripcionConError.IdPrescripcion + ".\n" +
                                                                    resultado.aviso.codigo + ": " + resultado.aviso.descripcionLarga);
                        }
                    }

                    // Chequeamos que tipo de mensaje es el que tiene guardado la prescripción en la variable tipoMensajeDispensacion
                    if (prescripcionConError.tipoMensajeDispensacion != null && prescripcionConError.tipoMensajeDispensacion == tipoCategoriaMensajeValidacion.ERROR.ToString())
                    {
                        errores++;
                    }
                    if (prescripcionConError.tipoMensajeDispensacion != null && prescripcionConError.tipoMensajeDispensacion == tipoCategoriaMensajeValidacion.ADVERTENCIA.ToString())
                    {
                        advertencias++;
                    }

                    // The return is 0 or 1 for each prescription, and UpdateErrorsInPrescripciones
                    // sums it.
                    return advertencias;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a result without a notice, is rethrown with the message
                // prefixed. Dispensar's general handler then shows it and returns 0.
                throw new Exception("Error al tratar de gestionar el Resultado con errores y/o advertencias:\n" + ex.Message, ex.InnerException);
            }
        }

        /// <summary>
        /// Añade una nueva alerta a la prescripción, si se envía header añadirá el texto de texto a la prescripción en negrita.
        /// </summary>
        /// <param name="current">Prescripción donde se añadirá la alerta.</param>
        /// <param name="texto">Texto de la alerta que se añadirá.</param>
        /// <param name="header">Si es true, añadirá el texto en negrita y con fuente diferente.</param>
        private void AddAlertaToPrescripcion(CreditoPrescripcion current, string texto, bool header)
        {
            // Keeps whatever colour is currently selected in the alert text.
            this.AddAlertaToPrescripcion(current, texto, header, current.AlertasServicio.SelectionColor);
        }

        /// <summary>
        /// Añade una nueva alerta a la prescripción, si se envía header añadirá el texto de texto a la prescripción en negrita.
        /// </summary>
        /// <param name="current">Prescripción donde se añadirá la alerta.</param>
        /// <param name="texto">Texto de la alerta que se añadirá.</param>
        /// <param name="header">Si es true, añadirá el texto en negrita y con fuente diferente.</param>
        /// <param name="color">Color del texto que se añadirá en la prescripción.</param>
        private void AddAlertaToPrescripcion(CreditoPrescripcion current, string texto, bool header, Color color)
        {
            if (header)
            {
                // The new font copies the family and size of the current selection font and
                // changes only the style, so headers and values differ only in weight.
                current.AlertasServicio.SelectionFont = new Font(
                    new FontFamily(current.AlertasServicio.SelectionFont.FontFamily.Name),
                    current.AlertasServicio.SelectionFont.Size, FontStyle.Bold);
            }
            else
            {
                current.AlertasServicio.SelectionFont = new Font(
                    new FontFamily(current.AlertasServicio.SelectionFont.FontFamily.Name),
                    current.AlertasServicio.SelectionFont.Size, FontStyle.Regular);
            }

            current.AlertasServicio.SelectionColor = color;
            // Headers start on a new line, and values are appended right after their header.
            current.AlertasServicio.AppendText(header ? "\n" + texto : texto);
        }

        /// <summary>
        /// En caso de error en la dispensación monta la información del error en un tipo resultadoDispensacion y le devuelve que es lo que
        /// será añadido a la prescripción.
        /// </summary>
        /// <param name="codigo">Código que será añadido al mensaje de error.</param>
        /// <param name="mensajeCorto">Texto corto con el error producido.</param>
        /// <param name="mensajeLargo">Texto largo con más información.</param>
        /// <param name="idCredito">Crédito en el que se ha producido el error.</param>
        /// <returns></returns>
        private tipoResultadoDispensacion CrearMensajeErrorDispensacion(string codigo, string mensajeCorto, string mensajeLargo, string idCredito)
        {
            // Builds a failure result shaped like a server reply: one ERROR validation message
            // with the code and both texts, a matching ERROR notice, and the credit id. The
            // idDispensacion is left unset, as it is for a rejected dispensation.
            tipoResultadoDispensacion resultado = new tipoResultadoDispensacion();
            tipoMensajesValidacion mensaje = new tipoMensajesValidacion();
            mensaje.categoria = API_NCD_ComunV3.tipoCategoriaMensajeValidacion.ERROR;
            mensaje.motivo = new API_NCD_ComunV3.tipoMotivo();
            mensaje.motivo.codigo = codigo;
            mensaje.motivo.descripcion = mensajeCorto;
            mensaje.observaciones = mensajeLargo;
            resultado.mensajeValidacion = new List<tipoMensajesValidacion>();
            resultado.mensajeValidacion.Add(mensaje);
            resultado.aviso.categoria = tipoCategoriaAviso.ERROR;
            resultado.aviso.codigo = codigo;
            resultado.aviso.descripcionCorta = mensajeCorto;
            resultado.aviso.descripcionLarga = mensajeLargo;
            resultado.idCredito = idCredito;

            return resultado;
        }

        /// <summary>
        /// Devuelve la lista de prescripciones que hay en ese momento.
        /// </summary>
        /// <returns></returns>
        private IList<CreditoPrescripcion> GetPrescripcionesInterface()
        {
            // The as-cast returns null when the binding's List is not an
            // IList<CreditoPrescripcion>. Dispensar returns -1 in that case, while
            // GetPrescripciones throws.
            return context.Binding.Prescripciones.List as IList<CreditoPrescripcion>;
        }

        /// <summary>
        /// Obtiene la petición que se enviará a G.Asistencial para obtener las prescripciones pendientes de un paciente segun la
        /// versión en la que se encuentre.
        /// </summary>
        /// <param name="tis">TSI del paciente sobre el que se irá a obtener las prescripciones.</param>
        /// <param name="modoIdent">Tipo de modo de identificación, puede ser B o C</param>
        /// <returns></returns>
        private string GetPeticionConsulaTratamientoActivo(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent)
        {
            // All three request versions carry the same three fields; only the bean type, and so
            // the serialized form, differs. The flag order matches the one used to pick the
            // response type, so the request and response versions agree.
            if (context.UtilizarPacienteResidenciado != null && (bool)context.UtilizarPacienteResidenciado)
            {
                qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivoV3.PeticionConsultaTratamientoActivo peticion
                    = new qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivoV3.PeticionConsultaTratamientoActivo();
                peticion.agf = context.AGF;
                peticion.modoIdentificacion = modoIdent;
                peticion.tis = tis;
                return Serializer.Serializar(peticion);
            }
            else
            {
                if (context.UtilizarCopagoYRegistroBloque != null && (bool)context.UtilizarCopagoYRegistroBloque)
                {
                    qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivoV2.PeticionConsultaTratamientoActivo peticion
                        = new qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivoV2.PeticionConsultaTratamientoActivo();
                    peticion.agf = context.AGF;
                    peticion.modoIdentificacion = modoIdent;
                    peticion.tis = tis;
                    return Serializer.Serializar(peticion);
                }
                else
                {
                    qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivo.PeticionConsultaTratamientoActivo peticion
                        = new qualeRex.Beans.Ncd.PeticionConsultaTratamientoActivo.PeticionConsultaTratamientoActivo();
                    peticion.agf = context.AGF;
                    peticion.modoIdentificacion = modoIdent;
                    peticion.tis = tis;
                    return Serializer.Serializar(peticion);
                }
            }
        }

        /// <summary>
        /// Solicita al servidor (o de manera Offline) el tratamiento activo del paciente con la versión 2 de la API.
        /// </summary>
        /// <param name="tis">TSI del paciente sobre el que se irá a obtener las prescripciones.</param>
        /// <param name="modoIdent">Tipo de modo de identificación, puede ser B o C</param>
        /// <returns></returns>
        private RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo ObtenerTratamientoActivoPaciente_2(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent)
        {
            try
            {
                // Here the authentication guard wraps both modes. Even offline, a failed guard
                // leaves rc at -1 and raises the call-failure ProcessingException.
                string outXml = string.Empty;
                int rc = -1;

                if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    if (context.Offline)
                    {
                        rc = Offline.LoadOfflineResult_RecuperarPrescripciones_v2(ref outXml);
                    }
                    else
                    {
                        string inXml = GetPeticionConsulaTratamientoActivo(tis, modoIdent);
                        this.Log(RegisterType.Informacion, "ObtenerPrescripcionesPendientes_2", "Se va a realizar la llamada para obtener las Prescripciones.");

                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);
                        rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                        // Only the online branch records the request and reply with
                        // DetailedRegister; the offline branch records nothing.
                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);
                    }
                }

                object objetoTratado = null;
                if (rc == 0)
                {
                    objetoTratado = APIGateway.processResponse(context,
                        typeof(RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo),
                        outXml, APIGateway.tipoDatos.ConsultaTratamientoActivo);
                }
                else
                {
                    // A non-zero rc means the call or the offline load failed. The message sends
                    // the user to the log for details.
                    throw new ProcessingException(ExtMessageBox.MessageType.Error, "Ha ocurrido un error en la gestión de la llamada.",
                        "La solicitud de prescripciones del paciente no ha podido realizarse correctamente, revise el log para obtener más información.");
                }

                if (objetoTratado != null)
                {
                    return objetoTratado as RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo;
                }

                // A null from processResponse becomes a ProcessingException that embeds the raw
                // reply.
                throw new ProcessingException(ExtMessageBox.MessageType.Error, "La información recibida no se corresponde con la esperada.",
                    "Se ha recibido información inválida para la gestión de las prescripciones.\n\n" + outXml);
            }
            catch (ProcessingException ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor_2", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                // Both handlers log under this method's own name and rethrow the caught object to
                // ObtenerPrescripcionesPendientes or ObtenerUltimasPrescripciones.
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor_2", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Solicita al servidor (o de manera Offline) el tratamiento activo del paciente con la versión 3 de la API (paciente residenciado).
        /// </summary>
        /// <param name="tis">TSI del paciente sobre el que se irá a obtener las prescripciones.</param>
        /// <param name="modoIdent">Tipo de modo de identificación, puede ser B o C</param>
        /// <returns></returns>
        private RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo ObtenerTratamientoActivoPaciente_3(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent)
        {
            try
            {
                string outXml = string.Empty;
                int rc = -1;

                if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    if (context.Offline)
                    {
                        // Offline uses the vX stored reply. Otherwise this matches the V2 method
                        // except for the reply type.
                        rc = Offline.LoadOfflineResult_RecuperarPrescripciones_vX(ref outXml);
                    }
                    else
                    {
                        string inXml = GetPeticionConsulaTratamientoActivo(tis, modoIdent);
                        this.Log(RegisterType.Informacion, "ObtenerPrescripcionesPendientes_3", "Se va a realizar la llamada para obtener las Prescripciones.");

                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);
                        rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);
                    }
                }

                object objetoTratado = null;
                if (rc == 0)
                {
                    objetoTratado = APIGateway.processResponse(context,
                        typeof(RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo),
                        outXml, APIGateway.tipoDatos.ConsultaTratamientoActivo);
                }
                else
                {
                    throw new ProcessingException(ExtMessageBox.MessageType.Error, "Ha ocurrido un error en la gestión de la llamada.",
                        "La solicitud de prescripciones del paciente no ha podido realizarse correctamente, revise el log para obtener más información.");
                }

                if (objetoTratado != null)
                {
                    return objetoTratado as RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo;
                }

                throw new ProcessingException(ExtMessageBox.MessageType.Error, "La información recibida no se corresponde con la esperada.",
                    "Se ha recibido información inválida para la gestión de las prescripciones.\n\n" + outXml);
            }
            catch (ProcessingException ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor_3", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor_3", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Solicita al servidor (o de manera Offline) el tratamiento activo del paciente con la versión 1 de la API.
        /// </summary>
        /// <param name="tis">TSI del paciente sobre el que se irá a obtener las prescripciones.</param>
        /// <param name="modoIdent">Tipo de modo de identificación, puede ser B o C</param>
        /// <returns></returns>
        private RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo ObtenerTratamientoActivoPaciente(string tis, API_NCD_ComunV3.tipoModoIdentificacion modoIdent)
        {
            try
            {
                string outXml = string.Empty;
                int rc = -1;

                if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    if (context.Offline)
                    {
                        // V1 stored reply offline. Online, GetPeticionConsulaTratamientoActivo
                        // builds the V1 bean only when neither flag is set, which is the case
                        // whenever this method is reached.
                        rc = Offline.LoadOfflineResult_RecuperarPrescripciones(ref outXml);
                    }
                    else
                    {
                        string inXml = GetPeticionConsulaTratamientoActivo(tis, modoIdent);
                        this.Log(RegisterType.Informacion, "ObtenerPrescripcionesPendientes", "Se va a realizar la llamada para obtener las Prescripciones.");

                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);
                        rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                        CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);
                    }
                }

                object objetoTratado = null;
                if (rc == 0)
                {
                    objetoTratado = APIGateway.processResponse(context,
                        typeof(RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo),
                        outXml, APIGateway.tipoDatos.ConsultaTratamientoActivo);
                }
                else
                {
                    throw new ProcessingException(ExtMessageBox.MessageType.Error, "Ha ocurrido un error en la gestión de la llamada.",
                        "La solicitud de prescripciones del paciente no ha podido realizarse correctamente, revise el log para obtener más información.");
                }

                if (objetoTratado != null)
                {
                    return objetoTratado as RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo;
                }

                throw new ProcessingException(ExtMessageBox.MessageType.Error, "La información recibida no se corresponde con la esperada.",
                    "Se ha recibido información inválida para la gestión de las prescripciones.\n\n" + outXml);
            }
            catch (ProcessingException ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerPrescripcionesPendientesServidor", "Ha ocurrido un error al solicitar las prescripciones del paciente.", ex);
                throw ex;
            }
        }

        /// <summary>
        /// Función que muestra un mensaje en caso de que el aviso no sea null, lo muestra indicándole la categoría, si es aviso es un mensaje de warning, y si
        /// es error lo muestra en un mensaje de error.
        /// </summary>
        /// <param name="tipoAviso"></param>
        private void ShowAlertHTA(API_NCD_ComunV3.tipoAviso tipoAviso)
        {
            if (tipoAviso == null)
            {
                return;
            }

            // Only ADVERTENCIA and ERROR are shown; any other category, such as a success notice,
            // produces no message.
            switch (tipoAviso.categoria)
            {
                case tipoCategoriaAviso.ADVERTENCIA:
                    eRGenFunctions.CMessageFunctions.ShowExtAlertMessage(tipoAviso.descripcionCorta, tipoAviso.descripcionLarga, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Aviso HTA");
                    break;
                case tipoCategoriaAviso.ERROR:
                    eRGenFunctions.CMessageFunctions.ShowExtErrorMessage(tipoAviso.descripcionCorta, tipoAviso.descripcionLarga, eRGenForms.GlobalProperties.STR_MESSAGEBOX_PRETITLE + "Aviso HTA");
                    break;
            }
        }

        /// <summary>
        /// Obtiene de API las diligencias y las guarda en el contexto para ser utilizado posteriormente.
        /// </summary>
        /// <returns>True - Se ha obtenido las diligencias guardándo el resultado en el contexto
        /// False - Ha ocurrido un error al obtener y añadir el resultado en el contexto.</returns>
        private bool ObtenerDiligencias()
        {
            try
            {
                // The stored tables are cleared first. After a failure the binding is empty, so
                // the next ObtenerPrescripcionesPendientes tries again.
                context.Binding.Diligencias.Clear();

                // Preparamos la petición ...
                PeticionTablasDiligencias.PeticionTablasDiligencias peticion = new PeticionTablasDiligencias.PeticionTablasDiligencias();

                string inXml = string.Empty;
                string outXml = string.Empty;

                int rc = -1;

                // Only a new request with no field set is serialized; no AGF is added to it.
                inXml = Serializer.Serializar(peticion);
                this.Log(RegisterType.Informacion, "ObtenerDiligencias", "Se van a obtener la información de diligencias.");

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Enviar, inXml, DateTime.Now);

                if (context.Offline)
                {
                    rc = Offline.LoadOfflineResult_RecuperarDiligencias(ref outXml);
                }
                else if (context.RealizarPeticiones && context.AGFAutentificado || context.Service.LogInService.AutentificacionAGFProcess())
                {
                    rc = APIGateway.PerformCall(inXml, ref outXml, context.Ip, context.Puerto, context);
                }

                CUtilReceta.DetailedRegister(context, CUtilReceta.DetailedRegisterType.Recibir, outXml, DateTime.Now);

                object objetoTratado = rc == 0 ? APIGateway.processResponse(context,
                        typeof(qualeRex.Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias),
                        outXml, APIGateway.tipoDatos.TablasDiligencias) : null;

                if (objetoTratado != null)
                {
                    qualeRex.Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias respuesta = objetoTratado as qualeRex.Beans.Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias;

                    // The cast gives null only if processResponse returned another type, and that
                    // case returns false. A null result from processResponse raises the
                    // PrescripcionException below instead.
                    if (respuesta == null)
                        return false;

                    context.Binding.Diligencias.Add(respuesta);
                    return true;
                }

                throw new PrescripcionException(ExtMessageBox.MessageType.Error, "Tabla Diligencias no cargada", "Ha ocurrido un erro al cargar las diligencias.", "Los datos recibidos son: '" + outXml + "'");
            }
            catch (ProcessingException ex)
            {
                throw ex;
            }
            catch (PrescripcionException ex)
            {
                // PrescripcionException is logged with both of its texts before being rethrown,
                // while ProcessingException passes through unlogged.
                this.Log(RegisterType.ErrorInesperado, "ObtenerDiligencias", ex.Mensaje + "\n" + ex.DetailedMensaje);
                throw ex;
            }
            catch (Exception ex)
            {
                this.Log("ObtenerDiligencias", "Al intentar cargar las diligencias ocurrió el siguiente error:\n", ex);
                throw ex;
            }
        }

        #region LOG FUNCTIONS

        /// <summary>
        /// Overloads without a RegisterType log as ErrorInesperado. Every overload ends in
        /// EventRegister, with this class name as the source.
        /// </summary>
        private void Log(string functionName, string description, string[] parameters, Exception ex)
        {
            this.Log(RegisterType.ErrorInesperado, functionName, description, parameters, ex); 
        }
        private void Log(string functionName, string description, Exception ex)
        {
            this.Log(RegisterType.ErrorInesperado, functionName, description, ex);
        }
        private void Log(RegisterType tipo, string functionName, string description)
        {
            this.Log(tipo, functionName, description, null, null);
        }
        private void Log(RegisterType tipo, string functionName, string description, string[] parameters)
        {
            this.Log(tipo, functionName, description, parameters, null);
        }
        private void Log(RegisterType tipo, string functionName, string description, Exception ex)
        {
            this.Log(tipo, functionName, description, null, ex);
        }
        private void Log(RegisterType tipo, string functionName, string description, string[] parameters, Exception ex)
        {
            CUtilReceta.EventRegister(context, tipo, "PrescripcionService", functionName, description, parameters, ex); 
        }
        #endregion LOG FUNCTIONS

        #endregion INTERFAZ IPrescripcionService

        #region DISPOSE

        public void Dispose()
        {
            // Does not call GC.SuppressFinalize itself; Dispose(bool) does that on its first run.
            this.Dispose(true);
        }
        /// <summary>
        /// The parameter hides the field of the same name. The parameter says whether the call is
        /// explicit, and this.disposing records that disposal has already run, so later calls do
        /// nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.disposing == false)
            {
                this.disposing = true;
                // On an explicit Dispose, not from the finalizer, every field that has a public
                // Dispose method is disposed through reflection, including the main form and the
                // context, so this service must be the last to use them.
                if (disposing)
                    this.DisposeObject(this);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="instance"></param>
        private void DisposeObject(object instance)
        {
            if (instance == null)
            {
                return;
            }
            try
            {
                // Static fields are searched too, but this class declares none. Of its five
                // instance fields, only the form, and the context if its type has a public
                // Dispose, can be disposed; the flag, the balance and the error list have no such
                // method.
                System.Reflection.FieldInfo[] fields =
                instance.GetType().GetFields(System.Reflection.BindingFlags.Instance |
                System.Reflection.BindingFlags.NonPublic |
                System.Reflection.BindingFlags.Public |
                System.Reflection.BindingFlags.Static
                );
                foreach (System.Reflection.FieldInfo field in fields)
                {
                    DisposeField(field.GetValue(instance));
                }
            }
            catch { }
        }

        /// <summary>
        /// DisposeField
        /// </summary>
        /// <param name="o"></param>
        private void DisposeField(object o)
        {
            if (o == null)
            {
                return;
            }
            try
            {
                // GetMethod with only a name searches public methods, so a public Dispose
                // qualifies. If several public overloads share the name, GetMethod throws
                // AmbiguousMatchException, which the empty catch ignores.
                System.Reflection.MethodBase dispose = o.GetType().GetMethod("Dispose");
                if (dispose == null)
                {
                    return;
                }

                // Invoked with no arguments. A Dispose that needs parameters fails and is ignored
                // in the same way.
                dispose.Invoke(o, new Object[] { });
            }
            catch { }
        }
        #endregion DISPOSE
    }
}
