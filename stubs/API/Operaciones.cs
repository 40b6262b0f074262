// Sustituto del API local de receta electrónica: operaciones de sesión y de consulta (autorización del programa,
// tablas de diligencias, tratamiento activo en sus tres versiones, información adicional, hoja de tratamiento,
// dispensaciones de una prescripción, plantilla de cupones, auxiliares y fin de sesión). Cada respuesta sale del
// estado del servidor (EstadoApi); los errores van como los lee el complemento: un aviso de categoría ERROR o una
// RespuestaAccion con código distinto de "0".
using System;
using System.Collections.Generic;
using System.Linq;
using qualeRex.Beans.Ncd.RespuestaAccion;
using Edis = qualeRex.Beans.Edis.Comu;
using Ncd = qualeRex.Beans.Ncd;
using V3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace API
{
    /// <summary>
    /// Operaciones que atiende el API, sobre el estado del servidor.
    /// </summary>
    public partial class Operaciones
    {
        #region Constantes
        /// <summary>Códigos de RespuestaAccion: "0" es correcto.</summary>
        public const string CORRECTO = "0";
        public const string ERROR_PETICION = "10";
        public const string ERROR_PACIENTE = "20";
        public const string ERROR_SESION = "21";
        public const string ERROR_AUXILIARES = "22";
        public const string ERROR_DISPENSACION = "30";
        public const string ERROR_OPERACION = "90";
        public const string ERROR_INTERNO = "99";

        /// <summary>Códigos de aviso.</summary>
        public const string AVISO_EXITO = "NE0000";
        public const string AVISO_PACIENTE = "ESER01";
        public const string AVISO_PETICION = "ESER02";
        public const string AVISO_PRESCRIPCION = "ESER03";
        #endregion

        #region Atributos
        private readonly EstadoApi _estado;
        #endregion

        #region Constructor
        public Operaciones(EstadoApi estado)
        {
            _estado = estado;
        }
        #endregion

        #region Registro de operaciones
        /// <summary>
        /// Da de alta en el servidor cada operación con su clase de petición.
        /// </summary>
        public void Registrar(ServidorApi servidor)
        {
            servidor.Registrar<Ncd.PeticionVersionesAGF.PeticionVersionesAGF>(AutorizarAgf);
            servidor.Registrar<Ncd.PeticionTablasDiligencias.PeticionTablasDiligencias>(TablasDiligencias);
            servidor.Registrar<Ncd.PeticionConsultaTratamientoActivoV3.PeticionConsultaTratamientoActivo>(TratamientoActivoV3);
            servidor.Registrar<Ncd.PeticionConsultaTratamientoActivoV2.PeticionConsultaTratamientoActivo>(TratamientoActivoV2);
            servidor.Registrar<Ncd.PeticionConsultaTratamientoActivo.PeticionConsultaTratamientoActivo>(TratamientoActivoV1);
            servidor.Registrar<Ncd.PeticionConsultaInformacionAdicionalPrescripcion.PeticionConsultaInformacionAdicionalPrescripcion>(InformacionAdicional);
            servidor.Registrar<Ncd.PeticionConsultaHojaTratamientoActivo.PeticionConsultaHojaTratamientoActivo>(HojaTratamientoActivo);
            servidor.Registrar<Ncd.PeticionInfoDispensacionesPrescripcion.PeticionInfoDispensacionesPrescripcion>(DispensacionesPrescripcion);
            servidor.Registrar<Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones>(PlantillaCupones);
            servidor.Registrar<Ncd.FinalizarSesionPaciente.FinalizarSesionPaciente>(FinalizarSesion);
            servidor.Registrar<Ncd.PeticionAnulacionRelacionPacienteProfesional.tipoPeticionAnulacionRelacionPacienteProfesional>(AnularRelacionPaciente);
            servidor.Registrar<Ncd.RelacionAuxiliarProfesional.tipoRelacionAuxiliarProfesional>(AutorizarAuxiliares);
            servidor.Registrar<Ncd.DesautorizarAuxiliar.DesautorizarAuxiliar>(DesautorizarAuxiliares);
            RegistrarDispensacion(servidor);
            RegistrarFacturacion(servidor);
        }
        #endregion

        #region Respuestas comunes
        /// <summary>
        /// Respuesta de acción con su código ("0" correcto).
        /// </summary>
        public static RespuestaAccionType Accion(string codigo, string descripcionCorta, string descripcion)
        {
            return new RespuestaAccionType
            {
                RespuestaOperacion = new tipoRespuestaOperacion
                {
                    FechaHora = DateTime.Now,
                    CodigoRespuesta = codigo,
                    DescripcionCorta = descripcionCorta,
                    Descripcion = descripcion
                }
            };
        }

        private static V3.tipoAviso Aviso(V3.tipoCategoriaAviso categoria, string codigo, string descripcionCorta, string descripcionLarga)
        {
            return new V3.tipoAviso { categoria = categoria, codigo = codigo, descripcionCorta = descripcionCorta, descripcionLarga = descripcionLarga };
        }

        private static V3.tipoAviso Exito()
        {
            return Aviso(V3.tipoCategoriaAviso.EXITO, AVISO_EXITO, "Operación realizada correctamente", "Operación realizada correctamente.");
        }

        private static V3.tipoAviso Error(string codigo, string descripcionCorta, string descripcionLarga)
        {
            return Aviso(V3.tipoCategoriaAviso.ERROR, codigo, descripcionCorta, descripcionLarga);
        }

        private static V3.tipoAviso PacienteNoEncontrado(string tis)
        {
            return Error(AVISO_PACIENTE, "Paciente no encontrado", "No existe ningún paciente con la TIS '" + tis + "'.");
        }
        #endregion

        #region Sesión
        /// <summary>
        /// Autoriza al programa que hace las peticiones si se identifica con nombre y versión.
        /// </summary>
        private object AutorizarAgf(Ncd.PeticionVersionesAGF.PeticionVersionesAGF peticion)
        {
            if (string.IsNullOrEmpty(peticion.NombreAGF) || string.IsNullOrEmpty(peticion.VersionAGF))
            {
                return Accion(ERROR_PETICION, "Programa no autorizado", "La petición no indica el nombre y la versión del programa.");
            }
            return Accion(CORRECTO, "Programa autorizado", peticion.NombreAGF + " " + peticion.VersionAGF + " autorizado.");
        }

        private object FinalizarSesion(Ncd.FinalizarSesionPaciente.FinalizarSesionPaciente peticion)
        {
            PacienteApi paciente = _estado.BuscarPaciente(peticion.tis);
            if (paciente == null || !paciente.SesionAbierta)
            {
                return Accion(ERROR_SESION, "Sin sesión", "No hay ninguna sesión abierta del paciente '" + peticion.tis + "'.");
            }
            paciente.SesionAbierta = false;
            return Accion(CORRECTO, "Sesión finalizada", "Sesión del paciente '" + paciente.Tis + "' finalizada.");
        }

        /// <summary>
        /// Anula la relación del profesional con el paciente: cierra su sesión si la tenía.
        /// </summary>
        private object AnularRelacionPaciente(Ncd.PeticionAnulacionRelacionPacienteProfesional.tipoPeticionAnulacionRelacionPacienteProfesional peticion)
        {
            PacienteApi paciente = _estado.BuscarPaciente(peticion.IdentificacionPaciente);
            if (paciente == null)
            {
                return Accion(ERROR_PACIENTE, "Paciente no encontrado", "No existe ningún paciente con la TIS '" + peticion.IdentificacionPaciente + "'.");
            }
            paciente.SesionAbierta = false;
            return new Ncd.RespuestaAnulacionRelacionPacienteProfesional.tipoRespuestaAnulacionRelacionPacienteProfesional
            {
                RespuestaOperacion = Accion(CORRECTO, "Relación anulada", "Anulada la relación con el paciente '" + paciente.Tis + "'.").RespuestaOperacion
            };
        }

        private object AutorizarAuxiliares(Ncd.RelacionAuxiliarProfesional.tipoRelacionAuxiliarProfesional peticion)
        {
            _estado.AuxiliaresAutorizados = true;
            return Accion(CORRECTO, "Auxiliares autorizados", "Los auxiliares de la farmacia quedan autorizados.");
        }

        private object DesautorizarAuxiliares(Ncd.DesautorizarAuxiliar.DesautorizarAuxiliar peticion)
        {
            if (!_estado.AuxiliaresAutorizados)
            {
                return Accion(ERROR_AUXILIARES, "Sin auxiliares autorizados", "No hay auxiliares autorizados que desautorizar.");
            }
            _estado.AuxiliaresAutorizados = false;
            return Accion(CORRECTO, "Auxiliares desautorizados", "Los auxiliares de la farmacia quedan desautorizados.");
        }
        #endregion

        #region Consultas
        private object TablasDiligencias(Ncd.PeticionTablasDiligencias.PeticionTablasDiligencias peticion)
        {
            Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias respuesta = new Ncd.RespuestaTablasDiligencias.RespuestaTablasDiligencias();
            respuesta.tablaTipos = _estado.Datos.TiposDiligencia.Select(t => new Ncd.RespuestaTablasDiligencias.tipoTablaTipos { idTipo = t.Id, descTipo = t.Descripcion }).ToList();
            respuesta.tablaMotivos = _estado.Datos.MotivosDiligencia.Select(m => new Ncd.RespuestaTablasDiligencias.tipoTablaMotivos { idMotivo = m.Id, descMotivo = m.Descripcion }).ToList();
            return respuesta;
        }

        /// <summary>
        /// Busca al paciente de la consulta y le abre sesión.
        /// </summary>
        private PacienteApi AbrirSesion(string tis)
        {
            PacienteApi paciente = _estado.BuscarPaciente(tis);
            if (paciente != null)
            {
                paciente.SesionAbierta = true;
            }
            return paciente;
        }

        private object TratamientoActivoV3(Ncd.PeticionConsultaTratamientoActivoV3.PeticionConsultaTratamientoActivo peticion)
        {
            Ncd.RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo respuesta = new Ncd.RespuestaConsultaTratamientoActivoV3.RespuestaConsultaTratamientoActivo();
            PacienteApi paciente = AbrirSesion(peticion.tis);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
                return respuesta;
            }
            respuesta.aviso = Exito();
            respuesta.resultado.paciente = paciente.Datos;
            respuesta.resultado.prescripcion = paciente.Prescripciones;
            return respuesta;
        }

        /// <summary>
        /// Como la versión 3, sin el dato de paciente residenciado.
        /// </summary>
        private object TratamientoActivoV2(Ncd.PeticionConsultaTratamientoActivoV2.PeticionConsultaTratamientoActivo peticion)
        {
            Ncd.RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo respuesta = new Ncd.RespuestaConsultaTratamientoActivoV2.RespuestaConsultaTratamientoActivo();
            PacienteApi paciente = AbrirSesion(peticion.tis);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
                return respuesta;
            }
            respuesta.aviso = Exito();
            respuesta.resultado.paciente = ServidorApi.Convertir<Ncd.API_NCD_Comun_2.tipoPaciente>(paciente.Datos);
            respuesta.resultado.prescripcion = paciente.Prescripciones;
            return respuesta;
        }

        /// <summary>
        /// Primera versión: el paciente lleva su régimen en farmacia en lugar del copago.
        /// </summary>
        private object TratamientoActivoV1(Ncd.PeticionConsultaTratamientoActivo.PeticionConsultaTratamientoActivo peticion)
        {
            Ncd.RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo respuesta = new Ncd.RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivo();
            PacienteApi paciente = AbrirSesion(peticion.tis);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
                return respuesta;
            }
            Ncd.API_NCD_C.tipoPaciente datos = ServidorApi.Convertir<Ncd.API_NCD_C.tipoPaciente>(paciente.Datos);
            datos.farmaciaPaciente.tipo = paciente.Regimen;
            datos.farmaciaPaciente.gratuita = paciente.Gratuita;
            respuesta.aviso = Exito();
            respuesta.resultado = new Ncd.RespuestaConsultaTratamientoActivo.RespuestaConsultaTratamientoActivoResultado();
            respuesta.resultado.paciente = datos;
            respuesta.resultado.prescripcion = paciente.Prescripciones.Select(p => ServidorApi.Convertir<Ncd.API_NCD_C.tipoPrescripcion>(p)).ToList();
            return respuesta;
        }

        private object InformacionAdicional(Ncd.PeticionConsultaInformacionAdicionalPrescripcion.PeticionConsultaInformacionAdicionalPrescripcion peticion)
        {
            Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcion respuesta = new Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcion();
            PacienteApi paciente = _estado.BuscarPaciente(peticion.tis);
            InfoAdicionalApi info = paciente == null ? null : paciente.InfoAdicional.Find(i => i.IdPrescripcion == peticion.idPrescripcion);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
            }
            else if (!paciente.Prescripciones.Exists(p => p.id == peticion.idPrescripcion))
            {
                respuesta.aviso = Error(AVISO_PRESCRIPCION, "Prescripción no encontrada", "El paciente no tiene la prescripción '" + peticion.idPrescripcion + "' en su tratamiento activo.");
            }
            else if (info == null)
            {
                respuesta.aviso = Aviso(V3.tipoCategoriaAviso.ADVERTENCIA, AVISO_PRESCRIPCION, "Sin información adicional", "La prescripción '" + peticion.idPrescripcion + "' no tiene información adicional.");
            }
            else
            {
                respuesta.aviso = Exito();
                respuesta.resultado = new Ncd.RespuestaConsultaInformacionAdicionalPrescripcion.RespuestaConsultaInformacionAdicionalPrescripcionResultado { prescripcion = info.Datos };
            }
            return respuesta;
        }

        /// <summary>
        /// Hoja de tratamiento activo del paciente, en PDF, con sus prescripciones y créditos pendientes.
        /// </summary>
        private object HojaTratamientoActivo(Ncd.PeticionConsultaHojaTratamientoActivo.PeticionConsultaHojaTratamientoActivo peticion)
        {
            Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo respuesta = new Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivo();
            PacienteApi paciente = _estado.BuscarPaciente(peticion.tis);
            if (paciente == null)
            {
                respuesta.aviso = PacienteNoEncontrado(peticion.tis);
                return respuesta;
            }
            List<string> lineas = new List<string>
            {
                "Paciente: " + paciente.Datos.nombre + " " + paciente.Datos.apellido1 + " " + paciente.Datos.apellido2,
                "TIS: " + paciente.Tis + "    Fecha: " + DateTime.Today.ToString("dd/MM/yyyy"),
                string.Empty
            };
            foreach (V3.tipoPrescripcion p in paciente.Prescripciones)
            {
                lineas.Add(p.elementoPrescrito.codigoNacional + "  " + p.elementoPrescrito.descripcion + "  (" + p.tipo + ")");
                lineas.Add("    Prescriptor: " + p.profesionalPrescriptor.nombre + " " + p.profesionalPrescriptor.apellido1 + "    Fin: " +
                    (p.fechaFinalizacionSpecified ? p.fechaFinalizacion.ToString("dd/MM/yyyy") : "-"));
                foreach (Edis.tipoCredito c in p.credito)
                {
                    lineas.Add("    Crédito " + c.idCredito + ": " + c.numeroEnvases + " envase(s) a partir del " + c.fechaDispensacionPrevista.ToString("dd/MM/yyyy"));
                }
            }
            respuesta.aviso = Exito();
            respuesta.resultado = new Ncd.RespuestaConsultaHojaTratamientoActivo.RespuestaConsultaHojaTratamientoActivoResultado();
            respuesta.resultado.hojaTratamientoActivo = DocumentoPdf.Crear("Hoja de tratamiento activo", new List<List<string>> { lineas });
            return respuesta;
        }

        /// <summary>
        /// Dispensaciones vigentes (no anuladas) de una prescripción.
        /// </summary>
        private object DispensacionesPrescripcion(Ncd.PeticionInfoDispensacionesPrescripcion.PeticionInfoDispensacionesPrescripcion peticion)
        {
            Ncd.RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion respuesta = new Ncd.RespuestaInfoDispensacionesPrescripcion.RespuestaInfoDispensacionesPrescripcion();
            respuesta.Dispensacion = _estado.Dispensaciones
                .Where(d => !d.Anulada && d.Prescripcion.id == peticion.idPrescripcion)
                .Select(d => new Ncd.API_NCD_C.TipoDispensacion
                {
                    Codigo = d.Id,
                    Fecha = d.Fecha,
                    CN = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.codigoNacional : null,
                    Descripcion = d.Documento.elementoDispensado != null ? d.Documento.elementoDispensado.descripcion : null,
                    Unidades = EstadoApi.ParsearEntero(d.Documento.numeroEnvasesDispensados),
                    CNPrescrito = d.Prescripcion.elementoPrescrito.codigoNacional,
                    DOE = d.Prescripcion.elementoPrescrito.tipoElemento != null && d.Prescripcion.elementoPrescrito.tipoElemento.esCi
                }).ToList();
            return respuesta;
        }

        /// <summary>
        /// Plantilla para pegar los cupones precinto: tantas hojas como se pidan (una si no se indica).
        /// </summary>
        private object PlantillaCupones(Ncd.PeticionImpresionPlantillaCupones.PeticionImpresionPlantillaCupones peticion)
        {
            int hojas = peticion.NumeroSpecified ? peticion.Numero : 1;
            if (hojas < 1 || hojas > 50)
            {
                return Accion(ERROR_PETICION, "Número de hojas no válido", "Se pueden pedir de 1 a 50 hojas de cupones; se han pedido " + hojas + ".");
            }
            List<List<string>> paginas = new List<List<string>>();
            for (int i = 1; i <= hojas; i++)
            {
                List<string> lineas = new List<string> { "Hoja " + i + " de " + hojas + "    " + DateTime.Today.ToString("dd/MM/yyyy"), string.Empty };
                for (int casilla = 1; casilla <= 10; casilla++)
                {
                    lineas.Add("[ Cupón " + casilla.ToString("00") + " ]  ________________________________________");
                }
                paginas.Add(lineas);
            }
            return new Ncd.RespuestaImpresionPlantillaCuponesNumHojas.RespuestaImpresionPlantillaCupones { pdf = DocumentoPdf.Crear("Plantilla de cupones precinto", paginas) };
        }
        #endregion
    }
}
