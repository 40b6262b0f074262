using System;
using System.Linq;
using qualeRex.Classes;
using eRGenFunctions.Formularios;
using qualeRex.Services.CustomException;
using qualeRex.Model;
using eRGenFunctions;
using System.Windows.Forms;
using valsaVia;
using qualeRex.Beans.Ncd;
using System.Reflection;
using eRGenForms;
using RespuestaCopagoPacienteInfo = qualeRex.Beans.Ncd.RespuestaCopagoPacienteInfo;
using RespuestaCopagoRegistro = qualeRex.Beans.Ncd.RespuestaCopagoRegistro;
using PeticionCopagoRegistro = qualeRex.Beans.Ncd.PeticionCopagoRegistro;
namespace qualeRex.Services
{
    /// <summary>
    /// Clase que implementa los servicios de Copago
    /// </summary>
    public class CopagoService : ICopagoService, IDisposable
    {
        /// <summary>
        /// Indica si ya esta se realizó la limpieza del objeto
        /// </summary>
        private bool _disposing = false;

       
        private Frm_Principal _mainForm = null;
        private SessionContext _context; 


        /// <summary>
        /// The context is held, not copied. Every call reads and writes DatosCopago, Configuracion
        /// and Ventas on this shared session object.
        /// </summary>
        public CopagoService(SessionContext ptInContext)
        {
            _context = ptInContext;
        }


        /// <summary>
        /// Comprueba si la versión del API es superior a la requerida
        /// </summary>
        /// <param name="version">Versión a comprobar</param>
        /// <returns>true si la versión es superior o igual se devuelve si no false</returns>
        public bool ComprobarVersion(string version)
        {
            decimal versionObtenida = 0;
            decimal versionARecibir = 0;

            // The && chain stops early, so a version that fails to parse never reaches the
            // comparison.
            return decimal.TryParse("1.4", out versionObtenida) && decimal.TryParse(version, out versionARecibir) && versionObtenida <= versionARecibir;
        }


        /// <summary>
        /// Metodo que obtiene los datos de copago de un paciente realizando la peticion correspondiente al API y securizando y deserializando los datos recibidos del API.
        /// </summary>
        /// <param name="pTisPaciente">Tarjeta individual sanitaria del paciente</param>
        /// <exception cref="ArgumentException">Se devuelve si la tis del paciente no es válida o el contexto no es correcto</exception>
        /// <exception cref="CopagoException">Si el api devuelve un resultado distinto de 0000 (Se recoge el mensaje del API), si se produce un error al serializar la respuesta del API o si la respuesta deserializada es nula.</exception>
        /// <returns>Respuesta del API con los datos de copago deserializados convertidos en un objeto RespuestaCopagoPacienteInfo.RespuestaPacienteInfo</returns>
        public RespuestaCopagoPacienteInfo.RespuestaPacienteInfo ObtenerDatosPaciente(String pTisPaciente)
        {
            String vJsonResult = null;
            RespuestaCopagoPacienteInfo.RespuestaPacienteInfo respuestaCopago = null;

            if (String.IsNullOrEmpty(pTisPaciente))
                throw new ArgumentException("No se ha indicado una Tis válida de paciente.", "pTisPaciente");

            // Checked before any request, because every later step writes to the event log through
            // this context.
            if (_context == null || _context.LogRtf == null)
                throw new ArgumentException("El registro de eventos no se podrá realizar debido a que no se ha inicializado correctamente.", "pContext");
            
            //Se intenta esquivar algunos errores puntuales de obtención de datos tratando de realizar la petición 2 veces
            for (int i = 0; respuestaCopago == null && i < 2; i++)
            {
                // Se conecta con el API y realiza la petición y obtiene la respuesta en un json securizado 
                vJsonResult = ObtenerInfoCopagoPaciente(pTisPaciente);
                CUtilReceta.EventRegister(_context, RegisterType.Informacion, "Copago", "obtenerDatosPaciente", "La consulta de los datos de Copago se ha realizado con éxito.", null, null);
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Recibir, vJsonResult, DateTime.Now);

                //Desecurizar y Deserializar la respuesta Json y la convierte en un objeto de respuesta de copago 
                respuestaCopago = APIGateway.processResponse(_context, typeof(RespuestaCopagoPacienteInfo.RespuestaPacienteInfo), vJsonResult, APIGateway.tipoDatos.solicitarInfoCopagoPaciente) as RespuestaCopagoPacienteInfo.RespuestaPacienteInfo;
            }

            //Comprueba si la respuesta es nula y si lo es lanza la excepción correspondiente
            if (respuestaCopago == null)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "obtenerDatosPaciente", "Ha ocurrido un error al intentar deserializar el objeto devuelto por el API.", new String[] { "Objecto:" + vJsonResult}, Serializer.GetLastException());
                throw new CopagoException(ExtMessageBox.MessageType.Error, "Error al crear objeto", "No se ha podido obtener la información de copago del paciente.");
            }
            else if (respuestaCopago.Resultado != null && respuestaCopago.Resultado.Codigo == "0000") // Sin Errores
            {
                //Si la respuesta es correcta guarda los datos de copago en el contexto del usuario.
                CUtilReceta.EventRegister(_context, RegisterType.Informacion, "Copago", "obtenerDatosPaciente", "La consulta de los datos de Copago se ha realizado con éxito.", null, null);
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Recibir, vJsonResult, DateTime.Now);

                //Si la respuesta no tiene error asigna los datos del paciente al contexto
                if (respuestaCopago.Resultado != null && respuestaCopago.Resultado.Codigo == "0000")
                {
                    // A response without TSI leaves DatosCopago null, which later makes
                    // RegistrarDispensacionesCopago return null and ObtenerDatosDispensacionCopago
                    // send "SIN_TSI".
                    _context.DatosCopago = (respuestaCopago.Datos != null && !String.IsNullOrEmpty(respuestaCopago.Datos.TSI)) ? respuestaCopago.Datos as Beans.Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfoDatos : null;
                    //Establecer el regimen del paciente en la config
                    _context.Configuracion.Paciente.Regimen = (respuestaCopago.Datos != null && !String.IsNullOrEmpty(respuestaCopago.Datos.TSI)) ? respuestaCopago.Datos.TSI : "SIN TSI";
                }
            }
            else
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "obtenerDatosPaciente", "Ha ocurrido un error al realizar la consulta de información de Copago por el API.", new String[] { "Código:" + respuestaCopago.Resultado.Codigo, "Descripción:" + respuestaCopago.Resultado.Descripcion }, null);
                throw new CopagoException(ExtMessageBox.MessageType.Error, "Error devuelto por el API", "Ha ocurrido un error al realizar la consulta de información de Copago por el API.\n\n" + respuestaCopago.Resultado.Descripcion);
            }

            // Retorna la respuesta con los datos deserializados en un Objeto
            return respuestaCopago;

        }


        /// <summary>
        /// Metodo que realiza una peticion al API y le pasa los datos necesarios
        /// </summary>
        /// <param name="tis">Tarjeta sanitaria del paciente</param>
        /// <returns>Un objeto json securizado</returns>
        public String ObtenerInfoCopagoPaciente(String tis) 
        {
            int vPetResult = -1;
            string vResult = null;
            string vRequestSeguro = null;
            try
            {
                //Generar la petición
                Beans.Ncd.PeticionCopagoPacienteInfo.PacienteInfo pacienteInfo = new Beans.Ncd.PeticionCopagoPacienteInfo.PacienteInfo();
                pacienteInfo.Paciente = new Beans.Ncd.PeticionCopagoPacienteInfo.PacienteInfoPaciente();
                //La tis debe estar completa con ceros
                pacienteInfo.Paciente.TIS = CVarias.AñadirCharAIzquierda(tis, '0', 8);

                //securizamos la petición
                vRequestSeguro = Serializer.Serializar(pacienteInfo);

                if (String.IsNullOrEmpty(vRequestSeguro))
                { 
                    CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "obtenerDatosPaciente", "Ha ocurrido un error al intentar serializar el objeto.", new String[] { "Objecto:" + pacienteInfo.ToString() }, Serializer.GetLastException());
                    throw new CopagoException(ExtMessageBox.MessageType.Error, "Error al crear objeto paciente", "Ha ocurrido un error al intentar crear el objeto para realizar la petición de los datos del paciente.");
                }
                CUtilReceta.EventRegister(_context, RegisterType.Informacion, "Copago", "obtenerDatosPaciente", String.Format("Se van a consultar los datos de Copago para el paciente {0}.", tis), null, null);
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Enviar, vRequestSeguro, DateTime.Now);

                // The wait form opened here is always closed in the finally block, even when the
                // call fails.
                _context.FEsperaShow("Comunicación con el Servidor en curso...", "Obteniendo datos del paciente: " + tis );
                
                //realizamos la petición y la recibimos
                if (_context.Offline)
                {
                    vPetResult = qualeRex.Model.Offline.LoadOfflineResult_RecuperarDatosCopago(ref vResult);
                }
                else
                {
                    vPetResult = APIGateway.PerformCall(vRequestSeguro, ref vResult, _context.Ip, _context.Puerto, _context);
                }
                
                //guardamos la respuesta
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Recibir, vResult, DateTime.Now);

            }
            catch (Exception exp)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "obtenerDatosPaciente", "Ha ocurrido un error al realizar la petición al API.", new String[] { "Petición:" + vRequestSeguro }, exp);
            }
            finally
            {
                _context.FEsperaClose();
            }
            // Any non-zero result, including the initial -1 left when an exception occurred before
            // the call finished, is reported as an empty string.
            if (vPetResult != 0)
            {
                return string.Empty;
            }
            else
            {
                return vResult;
            }
        }

        /// <summary>
        /// Metodo que registra las dispensaciones pendientes de consumir o consumidas en el módulo Copago 
        /// </summary>
        /// <exception cref="ArgumentException">Se devuelve si la tis del paciente no es válida o el contexto no es correcto</exception>
        /// <exception cref="CopagoException">Se devuelve si ocurre una excepción con la serialización devuelta por el API</exception>
        /// <param name="pTisPaciente">Tarjeta sanitaria del paciente</param>
        /// <returns>Respuesta de servicio con resultado informado</returns>
        public RespuestaCopagoRegistro.RespuestaRegistro RegistrarDispensacionesCopago(String pTisPaciente)
        {
            String vMessage = null;
            String vJsonResult = null;
            String vJsonResponse = null;
            int vPetResult = -1;
            int vUnits = 0;
            RespuestaCopagoRegistro.RespuestaRegistro retorno = null;
            PeticionCopagoRegistro.Registro registro = null;

            if (_context == null || _context.LogRtf == null )
                throw new ArgumentException("El registro de eventos no se podrá realizar debido a que no se ha inicializado correctamente.", "pContext");

            // Without a specified balance there is nothing to debit, so the sales are left
            // untouched.
            if (this._context.DatosCopago == null || !this._context.DatosCopago.SaldoSpecified)
                return null;

            if (this._context.Ventas.Count <= 0)
                return null;

            try
            { 
                registro = new PeticionCopagoRegistro.Registro();
                registro.Datos = new PeticionCopagoRegistro.RegistroDatos();

                registro.Datos.TIS = CVarias.AñadirCharAIzquierda(pTisPaciente, '0', 8);

                //Por cada venta realizada mientras el paciente tenga saldo se registrará en el módulo de Copago.
                foreach (FarmaticSale vPvp in this._context.Ventas)
                {
                    if (vPvp.GestionadoCopago || Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito.BLANCA.Equals(vPvp.TipoReceta))//Si ya se resolvió el copago de la venta no se vuelve a dar paja con la misma receta.
                    {
                        if (vPvp.GestionadoCopago)
                            CUtilReceta.EventRegister(_context, RegisterType.Suceso, "Copago", "registrarDispensacionesCopago", String.Format("No se ha enviado la línea con producto prescrito {0} y producto dispensado {1} debido a que ya se realizó el registro del copago para esta línea.", vPvp.CodigoNacionalPrescrito, vPvp.CodigoNacionalDispensado), null, null); ;
                        if (Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito.BLANCA.Equals(vPvp.TipoReceta))
                            CUtilReceta.EventRegister(_context, RegisterType.Suceso, "Copago", "registrarDispensacionesCopago", String.Format("No se ha enviado la linea con producto prescrito {0} y producto dispensado {1} debido a que la receta es Blanca.", vPvp.CodigoNacionalPrescrito, vPvp.CodigoNacionalDispensado), null, null);
                    }
                    else
                    {
                        // The real amount takes AportRdImporte when present and the theoretical
                        // contribution otherwise. For example, lines with theoretical 4.24 and
                        // 2.00, the first with AportRdImporte 3.00, give ImporteTeorico 6.24 and
                        // ImporteReal 5.00.
                        registro.Datos.ImporteTeorico += vPvp.AportacionTeorica;
                        if (vPvp.AportRdImporte.HasValue)
                            registro.Datos.ImporteReal += vPvp.AportRdImporte.Value;
                        else
                            registro.Datos.ImporteReal += vPvp.AportacionTeorica;

                        // A line without dispensed units still adds its amounts but contributes no
                        // units.
                        if (vPvp.UnidadesDispensado.HasValue)
                            vUnits += vPvp.UnidadesDispensado.Value;
                        else
                            CUtilReceta.EventRegister(_context, RegisterType.Suceso, "Copago", "registrarDispensacionesCopago", String.Format("No se han detectado unidades dispensadas para la línea con producto prescrito {0} y producto dispensado {1}.", vPvp.CodigoNacionalPrescrito, vPvp.CodigoNacionalDispensado), null, null);
                    }
                }

                // If every eligible line lacks units, nothing is sent, even though amounts were
                // accumulated.
                if (vUnits <= 0)
                    return null;
                else
                    registro.Datos.NumeroEnvases = vUnits.ToString();

                vJsonResult = Serializer.Serializar(registro);

                if (String.IsNullOrEmpty(vJsonResult))
                {
                    CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "Ha ocurrido un error al intentar serializar el objeto.", new String[] { "Objecto:" + registro.ToString() }, Serializer.GetLastException());
                    throw new CopagoException(ExtMessageBox.MessageType.Error, "Error al crear objeto registro", "Ha ocurrido un error al intentar crear el objeto para realizar el registro de los datos del paciente.");
                }
                
                CUtilReceta.EventRegister(_context, RegisterType.Informacion, "Copago", "registrarDispensacionesCopago", String.Format("Se van a registrar los datos de Copago para el paciente {0}.", pTisPaciente), null, null);
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Enviar, vJsonResult, DateTime.Now);
            }
            catch (Exception exp)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "Ha ocurrido un error al intentar crear el objeto para realizar el registro de los datos del paciente.", new String[] { "Petición:" + vJsonResult }, exp);
                return new RespuestaCopagoRegistro.RespuestaRegistro() { Resultado = new RespuestaCopagoRegistro.RespuestaRegistroResultado() { Codigo = "CopErr", Descripcion = "Ha ocurrido un error al gestionar las ventas para realizar el registro de las dispensaciones en el módulo de Copago" } };
            }
                        
            // Exceptions from the call are only logged here. vPetResult then stays non-zero, so
            // vRes is null and the deserialization error below is thrown.
            try
            {
                _context.FEsperaShow("Comunicación con el Servidor en curso...", "Obteniendo datos del paciente: " + pTisPaciente);

                //realizamos la petición y la recibimos
                if (_context.Offline)
                {
                    vPetResult = qualeRex.Model.Offline.LoadOfflineResult_RegistrarDatosCopago(ref vJsonResponse, registro);
                }
                else
                {
                    vPetResult = qualeRex.Classes.APIGateway.PerformCall(vJsonResult, ref vJsonResponse, _context.Ip, _context.Puerto, _context);
                }
                
                //guardamos la respuesta
                CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Recibir, vJsonResponse, DateTime.Now);

            }
            catch (Exception exp)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "Ha ocurrido un error al realizar la petición al API.", new String[] { "Petición:" + vJsonResult }, exp);
            }
            finally
            {
                _context.FEsperaClose();
            }

            // A response is deserialized only when the call returned 0.
            Object vRes = (vPetResult == 0)
                    ? APIGateway.processResponse(_context, typeof(RespuestaCopagoRegistro.RespuestaRegistro), vJsonResponse, APIGateway.tipoDatos.registrarInfoCopagoPaciente)
                    : null;

            if (vRes != null && vRes is RespuestaCopagoRegistro.RespuestaRegistro)
            {
                retorno = vRes as RespuestaCopagoRegistro.RespuestaRegistro;
                if (((RespuestaCopagoRegistro.RespuestaRegistro)vRes).Resultado.Codigo == "0000")
                {
                    // Every sale in the session is marked as handled, including those skipped
                    // above, so a repeated call sends none of them again.
                    foreach (FarmaticSale lSale in _context.Ventas)
                    {
                        lSale.GestionadoCopago = true;
                    }

                    CUtilReceta.EventRegister(_context, RegisterType.Informacion, "Copago", "registrarDispensacionesCopago", "Registro datos Copago realizados con éxito.", null, null);
                    CUtilReceta.DetailedRegister(_context, CUtilReceta.DetailedRegisterType.Recibir, vJsonResponse, DateTime.Now);
                }
                
                // Success is reported to the user through an informational CopagoException, so the
                // return below is reached only on the paths that neither throw nor return earlier.
                if (retorno != null && retorno.Resultado != null && retorno.Resultado.Codigo == "0000")
                {
                    vMessage = String.Format("El saldo restante del paciente {0}  en Copago es de {1} €\n", pTisPaciente, retorno.Datos.Saldo.ToString("#,##0.00"));
                    // The pharmacy's owed amount is appended only when it is positive.
                    if (retorno.Datos.AdeudadoFarmacia > 0)
                        vMessage += String.Format("Importe adeudado farmacia: {0} €", retorno.Datos.AdeudadoFarmacia.ToString("#,##0.00"));

                    throw new CopagoException(ExtMessageBox.MessageType.Info, "Datos registro actualizado", vMessage);                    
                }
                else if (retorno != null && retorno.Resultado != null && !"0000".Equals(retorno.Resultado.Codigo))
                {
                    String[] vParametros = new String[] { "Código:" + retorno.Resultado.Codigo, "Descripción:" + retorno.Resultado.Descripcion };
                    CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "EL API ha devuelto un error.", vParametros, null);
                    throw new CopagoException(ExtMessageBox.MessageType.Error, "Error devuelto por el API", "El servidor ha detectado un error.\n\n" + retorno.Resultado.Descripcion);
                }
                else if (retorno == null)
                {
                    CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "Ha ocurrido un error inesperado al tratar de obtener la respuesta del registro del Copago, el objeto resultante es nulo.", null, null);
                }
            }
            
            if (vRes == null)
            {
                CUtilReceta.EventRegister(_context, RegisterType.ErrorInesperado, "Copago", "registrarDispensacionesCopago", "Ha ocurrido un error al intentar deserializar el objeto devuelto por el API.", new String[] { "Objecto:" + vJsonResponse }, Serializer.GetLastException());
                throw new CopagoException(ExtMessageBox.MessageType.Error, "Error al crear objeto", "Ha ocurrido un error al intentar crear el objeto que contiene los datos de copago del paciente.");
            }
            return retorno;
        }


        /// <summary>
        /// Metodo que registra los datos Copago tanto si tiene o no saldo disponible.       
        /// </summary>  
        /// <param name="prescripcionADispensar">Prescripción a dispensar.</param>
        /// <param name="saldoRestante">Saldo restante del paciente una vez realizadas las dispensaciones de la misma venta.</param>
        /// <param name="aportacionPaciente">Importe que deberá de pagar el paciente por la prescripción/dispensación para poder completarla.</param>
        public void RegistrarLogDatosCopago(qualeRex.Model.CreditoPrescripcion prescripcionADispensar, decimal? saldoRestante, decimal? aportacionPaciente)
        {
            // The API version is checked first, so older APIs log a single notice and skip every
            // other check.
            if (!_context.Service.CopagoService.ComprobarVersion(_context.ApiVersion))
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("La prescripcion {0} no se ha utilizado para calcular el saldo restante debido a que la versión del API {1} no es compatible con Copago.", prescripcionADispensar.IdPrescripcion, _context.ApiVersion), null, null);
                return;
            }

            if (_context.DatosCopago == null || !_context.DatosCopago.SaldoSpecified)
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("La prescripcion {0} no se ha utilizado para calcular el saldo restante debido a que los datos del paciente {1} indican que no tiene saldo asociado o es SIN_TSI.", prescripcionADispensar.IdPrescripcion, _context.Paciente.TIS), null, null);
                return;
            }

            if (Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito.BLANCA.Equals(prescripcionADispensar.credito.tipoFinanciacion))
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("La prescripcion {0} no se ha utilizado para calcular el saldo restante debido a que la financiación de la receta es Blanca.", prescripcionADispensar.IdPrescripcion), null, null);
                return;
            }     
            
            // Both nulls are rejected before the comparison, so the comparison always works on two
            // values.
            if (aportacionPaciente == null)
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("No se podrá obtener el importe a pagar por la prescripción debido a que el Pvp Calculado del producto dispensado es nulo."), null, null);
                return;
            }

            if (saldoRestante == null)
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("No se podrá obtener el importe a pagar por la prescripción debido a que el Saldo Restante es nulo."), null, null);
                return;
            }
            
            // The patient pays at most the remaining balance. For example, a balance of 3.00
            // against a contribution of 4.50 is logged as paying 3.00 in total.
            if (saldoRestante < aportacionPaciente && saldoRestante != null && aportacionPaciente != null)
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("Se ha limitado el precio total a pagar para las {0} unidades del producto {1} con precio unitario de {2} €, solo se pagará {3} € por el total de unidades.", prescripcionADispensar.UnidadesDispensado.ToString(), prescripcionADispensar.CodigoDispensado, prescripcionADispensar.PvpCalculadoDispensado != null ? prescripcionADispensar.PvpCalculadoDispensado.Value.ToString("#,##0.00") : "---", saldoRestante.Value.ToString("#,##0.00")), null, null);
                return;
            }
            else if (prescripcionADispensar.SelloCampaniaSanitaria || prescripcionADispensar.EsAportacionReducida)
            {
                CUtilReceta.EventRegister(_context, RegisterType.Suceso, "CopagoService", "RegistrarLogDatosCopago", String.Format("Se enviará a Galleno la cantidad {0} € como total a pagar por la prescripción {1} por {2} unidades del producto {3} : {4}, debido a que esta está prescrita como campaña sanitaria o aportación reducida.", aportacionPaciente.Value.ToString("#,##0.00"), prescripcionADispensar.IdPrescripcion, prescripcionADispensar.UnidadesDispensado.ToString(), prescripcionADispensar.CodigoDispensado, prescripcionADispensar.DescripcionDispensado), null, null);
                return;
            }
        }

        /// <summary>
        /// Crea un objeto con los datos del copago sobre el paciente en plano para poder incorporar sobre el objeto de la dispensación sin serializar
        /// </summary>
        /// <returns>
        /// Devuelve un objeto en plano con los campos del copago que se puede asignar a la propiedad de copago pero sin serializar.
        /// </returns>
        public Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacionCopago ObtenerDatosDispensacionCopago()
        {
            qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacionCopago vReturn = null;
            try
            {
                vReturn = new Beans.Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirmaDispensacionCopago();
                //Si ya se consumio todo el saldo, ya no se volverá a consultar el copago del paciente por lo tanto no habrá datos para este.
                if (_context.DatosCopago == null)
                {
                    vReturn.TSI = "SIN TSI".Replace(" ", "_");
                }
                else
                {
                    vReturn.TSI = _context.DatosCopago.TSI;
                    vReturn.TopeSpecified = _context.DatosCopago.TopeSpecified;
                    vReturn.Tope = _context.DatosCopago.Tope;
                }                
            }
            catch (Exception exp)
            {
                //Registrar el evento en el LOG
                qualeRex.Classes.CUtilReceta.EventRegister(_context, qualeRex.Classes.RegisterType.ErrorInesperado, "Copago", "obtenerDatosPaciente", "Ha ocurrido un error al intentar generar los datos de copago a la dispensación.", null, exp);
                //Lanzar excepción.
                throw new CopagoException(ExtMessageBox.MessageType.Error, "Error al crear objeto Copago-Dispensación", "Ha ocurrido un error al intentar generar los datos de copago a la dispensación.");
            }
            return vReturn;
        }

        #region IDisposable
        /// <summary> Libera todos las referencias del objeto. </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary> Libera los recursos no administrados que usa el objeto y, adicionalmente, libera los recursos administrados cuando así se le indique. </summary>
        /// <param name="disposing"> true para liberar los recursos administrados y no administrados; false para liberar solo los recursos no administrados.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated calls, including the one from the finalizer, dispose only
            // once.
            if (!_disposing)
            {
                _disposing = true;
                // On an explicit Dispose, not from the finalizer, every field holding a public
                // parameterless Dispose method gets that method called, including the shared
                // session context and static fields, so objects that outlive this service are
                // disposed too.
                if (disposing)
                    DisposeObject(this);
                GC.SuppressFinalize(this);
            }
        }
        /// <summary> Libera los campos de una clase obteniendo los Fields con Reflection </summary>
        /// <param name="instance"> Objeto que se quire limpiar de referencias </param>
        private void DisposeObject(Object instance)
        {
            try
            {
                //Se comprueban los campos de todo tipo de visibilidad
                FieldInfo[] objFields = instance.GetType().GetFields(BindingFlags.Instance | BindingFlags.Static |
                                                                     BindingFlags.Public | BindingFlags.NonPublic);
                // Errors while reading fields are swallowed, so a single failing field stops the
                // rest of the loop silently.
                foreach (FieldInfo objField in objFields)
                {
                    DisposeField(objField.GetValue(instance));
                }
            }
            catch { }
        }

        /// <summary> Libera el campo dado, u el campo lo implementa Dispose(). </summary>
        /// <param name="o"> Objeto que se quire limpiar de referencias </param>
        private void DisposeField(Object o)
        {
            try
            {
                if (o == null) return;
                // GetMethod finds only a public method named Dispose. Overload ambiguity or an
                // exception thrown by Dispose is swallowed by the empty catch.
                MethodBase objDisposeMethod = o.GetType().GetMethod("Dispose");
                if (objDisposeMethod == null) return;
                objDisposeMethod.Invoke(o, new Object[0]);
            }
            catch { }
        }

        /// <summary> Destructor de la clase (no se sabe si se ejecuta o no finalmente). </summary>
        ~CopagoService() { Dispose(false); }
        #endregion
    }
}
