// Sustituto del API local de receta electrónica: operaciones de dispensación (registro sin firma en bloque, versiones
// 3 y 2, y de una en una, versión 1, con su copago), firma de las dispensaciones pendientes, anulación y descarga de
// las dispensaciones hechas (e-tickets). Cada dispensación aceptada consume su crédito del tratamiento del paciente.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using Ncd = qualeRex.Beans.Ncd;
using V3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;
using Edis = qualeRex.Beans.Edis.Comu;

namespace API
{
    public partial class Operaciones
    {
        #region Constantes
        public const string AVISO_REGISTRO = "AREG01";
        public const string AVISO_CREDITO = "EREG01";
        public const string AVISO_CREDITO_PACIENTE = "EREG02";
        public const string AVISO_DOCUMENTO = "EREG03";
        public const string AVISO_FIRMA = "EFIR01";
        public const string AVISO_ANULACION = "EANU01";
        public const string AVISO_VALIDADOR = "EANU02";
        private const string CODIGO_COPAGO_CORRECTO = "0000";
        private const string CODIGO_COPAGO_PACIENTE = "0001";
        #endregion

        #region Registro de operaciones
        private void RegistrarDispensacion(ServidorApi servidor)
        {
            servidor.Registrar<Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma>(RegistrarBloqueV3);
            servidor.Registrar<Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma>(RegistrarBloqueV2);
            servidor.Registrar<Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma>(RegistrarV1);
            servidor.Registrar<Ncd.PeticionCopagoPacienteInfo.PacienteInfo>(InfoCopago);
            servidor.Registrar<Ncd.PeticionCopagoRegistro.Registro>(RegistrarCopago);
            servidor.Registrar<Ncd.PeticionConsultaDispensacionesPendientesDeFirma.PeticionConsultaDispensacionesPendientesDeFirma>(PendientesDeFirma);
            servidor.Registrar<Ncd.PeticionRegistroFirmaDispensacionBloque.PeticionRegistroFirmaDispensacionBloque>(FirmarBloque);
            servidor.Registrar<Ncd.PeticionConsultaDispensacionesAnulables.PeticionConsultaDispensacionesAnulables>(Anulables);
            servidor.Registrar<Ncd.PeticionRegistroAnulacionDispensacion.PeticionRegistroAnulacionDispensacion>(AnularDispensacion);
            servidor.Registrar<Ncd.PeticionDispensacionesOffLine.tipoPeticionDescargaEtickets>(Etickets);
        }
        #endregion

        #region Registro sin firma
        /// <summary>
        /// Registra la dispensación de un crédito. Se rechaza (sin idDispensacion y con un aviso de error) si el crédito
        /// no está pendiente o si el documento es de otro paciente o de otra prescripción.
        /// </summary>
        private V3.tipoResultadoDispensacion RegistrarCredito(string idCredito, V3.tipoDocumentoDispensacion documento, bool conCopago)
        {
            V3.tipoResultadoDispensacion resultado = new V3.tipoResultadoDispensacion { idCredito = idCredito };
            PacienteApi paciente;
            V3.tipoPrescripcion prescripcion;
            Edis.tipoCredito credito;
            if (!_estado.BuscarCredito(idCredito, out paciente, out prescripcion, out credito))
            {
                resultado.aviso = Error(AVISO_CREDITO, "Crédito no dispensable", "El crédito '" + idCredito + "' no existe o ya está dispensado.");
            }
            else if (documento == null)
            {
                resultado.aviso = Error(AVISO_DOCUMENTO, "Falta el documento de dispensación", "La dispensación del crédito '" + idCredito + "' no trae su documento.");
            }
            else if ((documento.paciente != null && !string.IsNullOrEmpty(documento.paciente.tis) && EstadoApi.NormalizarTis(documento.paciente.tis) != paciente.Tis)
                || (!string.IsNullOrEmpty(documento.idPrescripcion) && documento.idPrescripcion != prescripcion.id))
            {
                resultado.aviso = Error(AVISO_CREDITO_PACIENTE, "Crédito de otra prescripción", "El crédito '" + idCredito + "' no es de la prescripción ni del paciente indicados.");
            }
            else
            {
                resultado.idDispensacion = _estado.Registrar(paciente, prescripcion, credito, documento, conCopago).Id;
                resultado.aviso = Exito();
            }
            return resultado;
        }

        /// <summary>
        /// Aviso general de un registro: éxito si se aceptaron todas; si no, advertencia (el detalle va en cada una).
        /// </summary>
        private static V3.tipoAviso AvisoRegistro(List<V3.tipoResultadoDispensacion> resultados)
        {
            int rechazadas = resultados.Count(r => string.IsNullOrEmpty(r.idDispensacion));
            return rechazadas == 0 ? Exito() : Aviso(V3.tipoCategoriaAviso.ADVERTENCIA, AVISO_REGISTRO, "No se han podido registrar todas las dispensaciones",
                "Rechazadas " + rechazadas + " de " + resultados.Count + ". Verificar el aviso de cada resultado de dispensación.");
        }

        /// <summary>
        /// Registra un bloque de dispensaciones y devuelve el resultado con el copago del paciente tras ellas.
        /// </summary>
        private V3.tipoResultadoRegistroDispensacion RegistrarBloque(List<Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirmaDispensacion> dispensaciones)
        {
            V3.tipoResultadoRegistroDispensacion resultado = new V3.tipoResultadoRegistroDispensacion();
            resultado.registroDispensacion = dispensaciones.Select(d => RegistrarCredito(d.idCredito, d.documentoDispensacion, true)).ToList();
            V3.tipoResultadoDispensacion aceptada = resultado.registroDispensacion.LastOrDefault(r => !string.IsNullOrEmpty(r.idDispensacion));
            if (aceptada != null)
            {
                PacienteApi paciente = _estado.BuscarDispensacion(aceptada.idDispensacion).Paciente;
                resultado.registroCopago = new V3.tipoResultadoRegistroCopago
                {
                    nuevoSaldoPaciente = paciente.Datos.copago != null ? paciente.Datos.copago.saldoMensual : 0,
                    nuevoSaldoFarmacia = paciente.SaldoFarmacia
                };
            }
            return resultado;
        }

        private object RegistrarBloqueV3(Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma peticion)
        {
            Ncd.RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma respuesta = new Ncd.RespuestaRegistroDispensacionSinFirmaV3.RespuestaRegistroDispensacionSinFirma();
            if (peticion.dispensacion == null || peticion.dispensacion.Count == 0)
            {
                respuesta.aviso = Error(AVISO_PETICION, "Petición sin dispensaciones", "La petición de registro no trae ninguna dispensación.");
                return respuesta;
            }
            respuesta.resultado = RegistrarBloque(peticion.dispensacion);
            respuesta.aviso = AvisoRegistro(respuesta.resultado.registroDispensacion);
            return respuesta;
        }

        private object RegistrarBloqueV2(Ncd.PeticionRegistroDispensacionSinFirmaV2.PeticionRegistroDispensacionSinFirma peticion)
        {
            Ncd.RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma respuesta = new Ncd.RespuestaRegistroDispensacionSinFirmaV2.RespuestaRegistroDispensacionSinFirma();
            if (peticion.dispensacion == null || peticion.dispensacion.Count == 0)
            {
                respuesta.aviso = Error(AVISO_PETICION, "Petición sin dispensaciones", "La petición de registro no trae ninguna dispensación.");
                return respuesta;
            }
            respuesta.resultado = RegistrarBloque(peticion.dispensacion);
            respuesta.aviso = AvisoRegistro(respuesta.resultado.registroDispensacion);
            return respuesta;
        }

        /// <summary>
        /// Versión 1: una dispensación por petición; su copago se registra aparte (registrarInfoCopagoPaciente).
        /// Un rechazo lleva aviso general de error, como en la respuesta de ejemplo del modo sin conexión.
        /// </summary>
        private object RegistrarV1(Ncd.PeticionRegistroDispensacionSinFirma.PeticionRegistroDispensacionSinFirma peticion)
        {
            Ncd.RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma respuesta = new Ncd.RespuestaRegistroDispensacionSinFirma.RespuestaRegistroDispensacionSinFirma();
            if (peticion.dispensacion == null)
            {
                respuesta.aviso = Error(AVISO_PETICION, "Petición sin dispensaciones", "La petición de registro no trae ninguna dispensación.");
                return respuesta;
            }
            V3.tipoResultadoDispensacion resultado = RegistrarCredito(peticion.dispensacion.idCredito, peticion.dispensacion.documentoDispensacion, false);
            respuesta.aviso = string.IsNullOrEmpty(resultado.idDispensacion)
                ? Error(AVISO_REGISTRO, "No se han podido registrar todas las dispensaciones", "Verificar los avisos de cada resultado de dispensación.")
                : Exito();
            respuesta.resultado = new List<Ncd.API_NCD_C.tipoResultadoDispensacion> { ServidorApi.Convertir<Ncd.API_NCD_C.tipoResultadoDispensacion>(resultado) };
            return respuesta;
        }
        #endregion

        #region Copago (versión 1)
        private object InfoCopago(Ncd.PeticionCopagoPacienteInfo.PacienteInfo peticion)
        {
            Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo respuesta = new Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfo();
            string tis = peticion.Paciente != null ? peticion.Paciente.TIS : null;
            PacienteApi paciente = _estado.BuscarPaciente(tis);
            if (paciente == null)
            {
                respuesta.Resultado = new Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfoResultado { Codigo = CODIGO_COPAGO_PACIENTE, Descripcion = "No existe ningún paciente con la TIS '" + tis + "'." };
                return respuesta;
            }
            V3.tipoConsultaCopago copago = paciente.Datos.copago ?? new V3.tipoConsultaCopago();
            respuesta.Resultado = new Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfoResultado { Codigo = CODIGO_COPAGO_CORRECTO, Descripcion = "Consulta correcta" };
            respuesta.Datos = new Ncd.RespuestaCopagoPacienteInfo.RespuestaPacienteInfoDatos
            {
                TSI = copago.tsi,
                Porcentaje = (decimal)copago.porcentajeTsi,
                Tope = (decimal)copago.tope,
                TopeSpecified = copago.topeSpecified,
                Saldo = (decimal)copago.saldoMensual,
                SaldoSpecified = copago.saldoMensualSpecified
            };
            return respuesta;
        }

        /// <summary>
        /// Registra lo que pagó el paciente: baja su saldo mensual y anota lo que se debe a la farmacia.
        /// </summary>
        private object RegistrarCopago(Ncd.PeticionCopagoRegistro.Registro peticion)
        {
            Ncd.RespuestaCopagoRegistro.RespuestaRegistro respuesta = new Ncd.RespuestaCopagoRegistro.RespuestaRegistro();
            string tis = peticion.Datos != null ? peticion.Datos.TIS : null;
            PacienteApi paciente = _estado.BuscarPaciente(tis);
            if (paciente == null)
            {
                respuesta.Resultado = new Ncd.RespuestaCopagoRegistro.RespuestaRegistroResultado { Codigo = CODIGO_COPAGO_PACIENTE, Descripcion = "No existe ningún paciente con la TIS '" + tis + "'." };
                return respuesta;
            }
            _estado.CambiarSaldo(paciente, -(double)peticion.Datos.ImporteReal, Math.Max(0, (double)(peticion.Datos.ImporteTeorico - peticion.Datos.ImporteReal)));
            respuesta.Resultado = new Ncd.RespuestaCopagoRegistro.RespuestaRegistroResultado { Codigo = CODIGO_COPAGO_CORRECTO, Descripcion = "Copago registrado" };
            respuesta.Datos = new Ncd.RespuestaCopagoRegistro.RespuestaRegistroDatos
            {
                Saldo = paciente.Datos.copago != null ? (decimal)paciente.Datos.copago.saldoMensual : 0,
                AdeudadoFarmacia = (decimal)paciente.SaldoFarmacia
            };
            return respuesta;
        }
        #endregion

        #region Firma
        /// <summary>
        /// Texto que el servidor da de una dispensación: su dato en Base64 entre etiquetas &lt;dato&gt;.
        /// </summary>
        private static string DatoBase64(string dato)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes("<dato>" + dato + "</dato>"));
        }

        /// <summary>
        /// Contenido XML (los elementos hijos) del documento de una dispensación.
        /// </summary>
        private static string ContenidoDocumento(V3.tipoDocumentoDispensacion documento)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(Encoding.UTF8.GetString(ServidorApi.Serializar(documento)));
            return xml.DocumentElement.InnerXml;
        }

        private object PendientesDeFirma(Ncd.PeticionConsultaDispensacionesPendientesDeFirma.PeticionConsultaDispensacionesPendientesDeFirma peticion)
        {
            Ncd.RespuestaConsultaDispensacionesPendientesDeFirma.RespuestaConsultaDispensacionesPendientesDeFirma respuesta = new Ncd.RespuestaConsultaDispensacionesPendientesDeFirma.RespuestaConsultaDispensacionesPendientesDeFirma();
            respuesta.aviso = Exito();
            respuesta.resultado = _estado.Dispensaciones.Where(d => !d.Firmada && !d.Anulada).Select(d => new V3.tipoDispensacionFirmableConValidacion
            {
                id = d.Id,
                documentoDispensacion = DatoBase64(ContenidoDocumento(d.Documento)),
                validador = d.Validador
            }).ToList();
            return respuesta;
        }

        /// <summary>
        /// Firma las dispensaciones indicadas; cada una lleva su propio aviso en el resultado.
        /// </summary>
        private object FirmarBloque(Ncd.PeticionRegistroFirmaDispensacionBloque.PeticionRegistroFirmaDispensacionBloque peticion)
        {
            Ncd.RespuestaRegistroFirmaDispensacionBloque.RespuestaRegistroFirmaDispensacionBloque respuesta = new Ncd.RespuestaRegistroFirmaDispensacionBloque.RespuestaRegistroFirmaDispensacionBloque();
            if (peticion.dispensacion == null || peticion.dispensacion.Count == 0)
            {
                respuesta.aviso = Error(AVISO_PETICION, "Petición sin dispensaciones", "La petición de firma no trae ninguna dispensación.");
                return respuesta;
            }
            respuesta.resultado = new List<V3.tipoResultadoDispensacionFirma>();
            foreach (V3.tipoDispensacionFirmableConValidacion pedida in peticion.dispensacion)
            {
                DispensacionApi dispensacion = _estado.BuscarDispensacion(pedida.id);
                V3.tipoResultadoDispensacionFirma resultado = new V3.tipoResultadoDispensacionFirma { idDispensacion = pedida.id };
                if (dispensacion == null || dispensacion.Anulada || dispensacion.Firmada)
                {
                    resultado.aviso = Error(AVISO_FIRMA, "Dispensación no firmable", "La dispensación '" + pedida.id + "' no existe, está anulada o ya está firmada.");
                }
                else if (!string.IsNullOrEmpty(pedida.validador) && pedida.validador != dispensacion.Validador)
                {
                    resultado.aviso = Error(AVISO_VALIDADOR, "Validador incorrecto", "El validador no corresponde a la dispensación '" + pedida.id + "'.");
                }
                else
                {
                    dispensacion.Firmada = true;
                    resultado.aviso = Exito();
                }
                respuesta.resultado.Add(resultado);
            }
            respuesta.aviso = respuesta.resultado.All(r => r.aviso.categoria == V3.tipoCategoriaAviso.EXITO) ? Exito()
                : Aviso(V3.tipoCategoriaAviso.ADVERTENCIA, AVISO_FIRMA, "No se han podido firmar todas las dispensaciones", "Verificar el aviso de cada dispensación.");
            return respuesta;
        }
        #endregion

        #region Anulación
        /// <summary>
        /// Dispensaciones del paciente que aún se pueden anular (no anuladas ni facturadas).
        /// </summary>
        private object Anulables(Ncd.PeticionConsultaDispensacionesAnulables.PeticionConsultaDispensacionesAnulables peticion)
        {
            Ncd.RespuestaConsultaDispensacionesAnulables.RespuestaConsultaDispensacionesAnulables respuesta = new Ncd.RespuestaConsultaDispensacionesAnulables.RespuestaConsultaDispensacionesAnulables();
            PacienteApi paciente = _estado.BuscarPaciente(peticion.tis);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
                return respuesta;
            }
            respuesta.aviso = Exito();
            respuesta.resultado = _estado.Dispensaciones.Where(d => d.Paciente == paciente && !d.Anulada && !d.Facturada)
                .Select(d => new Ncd.RespuestaConsultaDispensacionesAnulables.RespuestaConsultaDispensacionesAnulablesDispensacion
                {
                    dispensacionAnulable = DatoBase64(d.Id),
                    validador = d.Validador
                }).ToList();
            return respuesta;
        }

        /// <summary>
        /// Anula la dispensación indicada (su identificador, tal cual o como lo da la consulta de anulables) si el
        /// validador es el suyo.
        /// </summary>
        private object AnularDispensacion(Ncd.PeticionRegistroAnulacionDispensacion.PeticionRegistroAnulacionDispensacion peticion)
        {
            Ncd.RespuestaRegistroAnulacionDispensacion.RespuestaRegistroAnulacionDispensacion respuesta = new Ncd.RespuestaRegistroAnulacionDispensacion.RespuestaRegistroAnulacionDispensacion();
            string id = IdDeDato(peticion.dispensacionAnulable);
            DispensacionApi dispensacion = string.IsNullOrEmpty(id) ? null : _estado.BuscarDispensacion(id);
            if (dispensacion == null || dispensacion.Anulada || dispensacion.Facturada)
            {
                respuesta.aviso = Error(AVISO_ANULACION, "Dispensación no anulable", "La dispensación '" + id + "' no existe, ya está anulada o está facturada.");
            }
            else if (peticion.validador != dispensacion.Validador)
            {
                respuesta.aviso = Error(AVISO_VALIDADOR, "Validador incorrecto", "El validador no corresponde a la dispensación '" + id + "'.");
            }
            else
            {
                _estado.Anular(dispensacion, peticion.observaciones);
                respuesta.aviso = Exito();
            }
            return respuesta;
        }

        /// <summary>
        /// Identificador de una dispensación dado tal cual o en Base64 entre etiquetas &lt;dato&gt;.
        /// </summary>
        private static string IdDeDato(string texto)
        {
            if (string.IsNullOrEmpty(texto))
            {
                return texto;
            }
            try
            {
                string dato = Encoding.UTF8.GetString(Convert.FromBase64String(texto));
                if (dato.StartsWith("<dato>"))
                {
                    return dato.Replace("<dato>", string.Empty).Replace("</dato>", string.Empty);
                }
            }
            catch (FormatException)
            {
            }
            return texto;
        }
        #endregion

        #region E-tickets
        /// <summary>
        /// Dispensaciones hechas entre las fechas pedidas (todas si no se indican), en forma de e-ticket.
        /// </summary>
        private object Etickets(Ncd.PeticionDispensacionesOffLine.tipoPeticionDescargaEtickets peticion)
        {
            DateTime desde = peticion.Fecha_desdeSpecified ? peticion.Fecha_desde.Date : DateTime.MinValue;
            DateTime hasta = peticion.Fecha_hastaSpecified ? peticion.Fecha_hasta.Date.AddDays(1) : DateTime.MaxValue;
            Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine respuesta = new Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaPeticionDispensacionesOffLine();
            respuesta.RespuestaOperacion = new Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaOperacionNCD
            {
                FechaHora = DateTime.Now,
                CodigoRespuesta = Ncd.RespuestaPeticionDispensacionesOffLine.tipoRespuestaOperacionNCDCodigoRespuesta.Item0,
                DescripcionCorta = "Consulta correcta",
                Descripcion = "Dispensaciones del periodo solicitado."
            };
            respuesta.ListaEtickets = _estado.Dispensaciones.Where(d => d.Fecha >= desde && d.Fecha < hasta).Select(d => new Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticket
            {
                CodigoDispensacion = d.Id,
                CodigoReceta = d.Prescripcion.id,
                CodigoProfesional = d.Documento.profesionalDispensador != null ? d.Documento.profesionalDispensador.idProfesional : null,
                ProfesionalFirmador = d.Firmada && d.Documento.profesionalDispensador != null ? d.Documento.profesionalDispensador.idProfesional : null,
                ProfesionalAnulador = d.Anulada && d.Documento.profesionalDispensador != null ? d.Documento.profesionalDispensador.idProfesional : null,
                CodigoFarmacia = d.Documento.farmacia != null ? d.Documento.farmacia.id : null,
                FechaDispensacion = d.Fecha,
                TipoReceta = (Ncd.RespuestaPeticionDispensacionesOffLine.tipoEticketTipoReceta)(int)d.Credito.tipoFinanciacion,
                CampanaSanitaria = d.Documento.selloCampaniaSanitaria,
                CodigoNacionalProductoDispensado = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.codigoNacional : null,
                DescripcionProductoDispensado = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.descripcion : null,
                NumeroEnvasesDispensados = d.Documento.numeroEnvasesDispensados,
                PVPReal = d.Documento.precios != null ? (decimal)d.Documento.precios.importeTotal : 0,
                PVPAportacionPaciente = d.ImportePaciente.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)
            }).ToList();
            return respuesta;
        }
        #endregion
    }
}
