// Sustituto del API local de receta electrónica: estado del servidor regional que hay detrás del API (pacientes por
// TIS con su tratamiento activo, dispensaciones registradas, anulaciones, saldo de copago y fecha de facturación).
// Se carga de datos.xml (junto al ejecutable) y vive en memoria mientras el proceso corre.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Edis = qualeRex.Beans.Edis.Comu;
using V3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace API
{
    #region Datos de partida (datos.xml)

    /// <summary>
    /// Contenido de datos.xml: tablas de diligencias, fecha de cierre de facturación y pacientes con su tratamiento.
    /// Las fechas de las prescripciones se escriben respecto a fechaReferencia y se trasladan al día de hoy al cargar.
    /// </summary>
    [XmlRoot("DatosApi")]
    public class DatosApi
    {
        [XmlAttribute("fechaReferencia", DataType = "date")]
        public DateTime FechaReferencia { get; set; }

        /// <summary>Días desde hoy hasta el cierre del periodo de facturación en curso.</summary>
        [XmlAttribute("diasCierreFacturacion")]
        public int DiasCierreFacturacion { get; set; }

        [XmlElement("tipoDiligencia")]
        public List<EntradaTabla> TiposDiligencia { get; set; } = new List<EntradaTabla>();

        [XmlElement("motivoDiligencia")]
        public List<EntradaTabla> MotivosDiligencia { get; set; } = new List<EntradaTabla>();

        [XmlElement("paciente")]
        public List<PacienteApi> Pacientes { get; set; } = new List<PacienteApi>();
    }

    /// <summary>
    /// Fila de una tabla de códigos: el código como atributo y la descripción como texto.
    /// </summary>
    public class EntradaTabla
    {
        [XmlAttribute("id")]
        public string Id { get; set; }

        [XmlText]
        public string Descripcion { get; set; }
    }

    /// <summary>
    /// Paciente con su tratamiento activo. Los créditos que se dispensan salen de sus prescripciones y vuelven si se
    /// anula la dispensación.
    /// </summary>
    public class PacienteApi
    {
        [XmlAttribute("tis")]
        public string Tis { get; set; }

        /// <summary>Régimen del paciente en farmacia (respuesta de la versión 1).</summary>
        [XmlAttribute("regimen")]
        public V3.tipoClaseFarmacia Regimen { get; set; }

        [XmlAttribute("gratuita")]
        public bool Gratuita { get; set; }

        [XmlElement("datos")]
        public V3.tipoPaciente Datos { get; set; }

        [XmlElement("prescripcion")]
        public List<V3.tipoPrescripcion> Prescripciones { get; set; } = new List<V3.tipoPrescripcion>();

        [XmlElement("infoAdicional")]
        public List<InfoAdicionalApi> InfoAdicional { get; set; } = new List<InfoAdicionalApi>();

        /// <summary>Importe de aportaciones que el paciente no pagó por llegar al tope y se debe a la farmacia.</summary>
        [XmlIgnore]
        public double SaldoFarmacia { get; set; }

        /// <summary>Sesión abierta al consultar su tratamiento y cerrada al finalizarla.</summary>
        [XmlIgnore]
        public bool SesionAbierta { get; set; }
    }

    /// <summary>
    /// Información adicional (posología, centro, instrucciones) de una prescripción.
    /// </summary>
    public class InfoAdicionalApi
    {
        [XmlAttribute("idPrescripcion")]
        public string IdPrescripcion { get; set; }

        [XmlElement("prescripcion")]
        public V3.tipoPrescripcionInfoAdicional Datos { get; set; }
    }

    #endregion

    #region Dispensaciones registradas

    /// <summary>
    /// Dispensación registrada en el servidor, con el crédito que consumió y su documento.
    /// </summary>
    public class DispensacionApi
    {
        public string Id;
        public string Validador;
        public PacienteApi Paciente;
        public V3.tipoPrescripcion Prescripcion;
        public Edis.tipoCredito Credito;
        public V3.tipoDocumentoDispensacion Documento;
        public DateTime Fecha;
        public bool Firmada;
        public bool Anulada;
        public string ObservacionesAnulacion;
        public bool Facturada;
        public bool Excluida;

        /// <summary>La dispensación movió el saldo del paciente (registro en bloque).</summary>
        public bool ConCopago;

        /// <summary>Lo que paga el paciente por la dispensación.</summary>
        public double ImportePaciente
        {
            get { return Documento.precios != null ? Documento.precios.importePaciente : 0; }
        }

        /// <summary>Lo que el paciente no paga de su aportación (se le debe a la farmacia).</summary>
        public double ImporteFarmacia
        {
            get { return Documento.precios != null ? Math.Max(0, Documento.precios.aportacionTeorica - Documento.precios.importePaciente) : 0; }
        }
    }

    #endregion

    /// <summary>
    /// Estado del servidor. Todos los accesos se hacen con el objeto bloqueado (lock), pues cada conexión se atiende
    /// en su propio hilo.
    /// </summary>
    public class EstadoApi
    {
        #region Atributos
        private long _ultimoId;
        #endregion

        #region Propiedades
        public DatosApi Datos { get; private set; }
        public List<DispensacionApi> Dispensaciones { get; } = new List<DispensacionApi>();
        public DateTime FechaCierreFacturacion { get; set; }
        public bool AuxiliaresAutorizados { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Carga el estado de partida del fichero indicado.
        /// </summary>
        public EstadoApi(string rutaDatos)
        {
            using (StreamReader lector = new StreamReader(rutaDatos))
            {
                Datos = (DatosApi)new XmlSerializer(typeof(DatosApi)).Deserialize(lector);
            }
            // Un elemento en otro espacio de nombres que el de la clase se ignora sin avisar: se comprueba lo esencial.
            if (Datos.Pacientes.SelectMany(p => p.Prescripciones).Any(p => string.IsNullOrEmpty(p.elementoPrescrito.codigoNacional)
                || p.credito.Any(c => string.IsNullOrEmpty(c.idCredito))))
            {
                throw new InvalidDataException(rutaDatos + " no corresponde a las clases de datos: falta el código de un producto o de un crédito.");
            }
            TrasladarFechas((DateTime.Today - Datos.FechaReferencia).Days);
            FechaCierreFacturacion = DateTime.Today.AddDays(Datos.DiasCierreFacturacion);
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Normaliza una TIS como lo hace el complemento: los códigos numéricos se completan con ceros hasta 8 cifras.
        /// </summary>
        public static string NormalizarTis(string tis)
        {
            tis = (tis ?? string.Empty).Trim();
            return tis.Length > 0 && tis.Length < 8 && tis.All(char.IsDigit) ? tis.PadLeft(8, '0') : tis;
        }

        public PacienteApi BuscarPaciente(string tis)
        {
            tis = NormalizarTis(tis);
            return Datos.Pacientes.Find(p => p.Tis == tis);
        }

        /// <summary>
        /// Busca un crédito pendiente por su identificador en el tratamiento de todos los pacientes.
        /// </summary>
        public bool BuscarCredito(string idCredito, out PacienteApi paciente, out V3.tipoPrescripcion prescripcion, out Edis.tipoCredito credito)
        {
            foreach (PacienteApi p in Datos.Pacientes)
            {
                foreach (V3.tipoPrescripcion pr in p.Prescripciones)
                {
                    Edis.tipoCredito c = pr.credito.Find(x => x.idCredito == idCredito);
                    if (c != null)
                    {
                        paciente = p;
                        prescripcion = pr;
                        credito = c;
                        return true;
                    }
                }
            }
            paciente = null;
            prescripcion = null;
            credito = null;
            return false;
        }

        public DispensacionApi BuscarDispensacion(string id)
        {
            return Dispensaciones.Find(d => d.Id == id);
        }

        /// <summary>
        /// Registra la dispensación de un crédito: lo quita del tratamiento, le da un identificador nuevo y, con
        /// conCopago, descuenta la aportación del saldo del paciente (la versión 1 registra el copago aparte).
        /// </summary>
        public DispensacionApi Registrar(PacienteApi paciente, V3.tipoPrescripcion prescripcion, Edis.tipoCredito credito, V3.tipoDocumentoDispensacion documento, bool conCopago)
        {
            DispensacionApi dispensacion = new DispensacionApi
            {
                Id = NuevoId(),
                Validador = Guid.NewGuid().ToString("N"),
                Paciente = paciente,
                Prescripcion = prescripcion,
                Credito = credito,
                Documento = documento,
                Fecha = DateTime.Now,
                ConCopago = conCopago
            };
            prescripcion.credito.Remove(credito);
            prescripcion.marcas.creditoAgotado = prescripcion.credito.Count == 0;
            prescripcion.ultimaDispensacion = new Edis.tipoDispensacionSimple
            {
                elementoDispensado = ElementoDe(documento.elementoDispensado),
                fechaInicioTratamiento = DateTime.Today,
                fechaFinTratamiento = DateTime.Today.AddDays(28 * Math.Max(1, ParsearEntero(documento.numeroEnvasesDispensados)))
            };
            if (conCopago)
            {
                CambiarSaldo(paciente, -dispensacion.ImportePaciente, dispensacion.ImporteFarmacia);
            }
            Dispensaciones.Add(dispensacion);
            return dispensacion;
        }

        /// <summary>
        /// Anula una dispensación: el crédito vuelve al tratamiento y la aportación al saldo del paciente.
        /// </summary>
        public void Anular(DispensacionApi dispensacion, string observaciones)
        {
            dispensacion.Anulada = true;
            dispensacion.ObservacionesAnulacion = observaciones;
            dispensacion.Prescripcion.credito.Add(dispensacion.Credito);
            dispensacion.Prescripcion.credito.Sort((a, b) => a.fechaDispensacionPrevista.CompareTo(b.fechaDispensacionPrevista));
            dispensacion.Prescripcion.marcas.creditoAgotado = false;
            if (dispensacion.ConCopago)
            {
                CambiarSaldo(dispensacion.Paciente, dispensacion.ImportePaciente, -dispensacion.ImporteFarmacia);
            }
        }

        /// <summary>
        /// Mueve el saldo mensual del paciente (sin bajar de cero) y lo adeudado a la farmacia.
        /// </summary>
        public void CambiarSaldo(PacienteApi paciente, double importePaciente, double importeFarmacia)
        {
            V3.tipoConsultaCopago copago = paciente.Datos.copago;
            if (copago != null && copago.saldoMensualSpecified)
            {
                copago.saldoMensual = Math.Round(Math.Max(0, copago.saldoMensual + importePaciente), 2);
            }
            paciente.SaldoFarmacia = Math.Round(Math.Max(0, paciente.SaldoFarmacia + importeFarmacia), 2);
        }

        public static int ParsearEntero(string texto)
        {
            int valor;
            return int.TryParse(texto, out valor) ? valor : 0;
        }

        /// <summary>
        /// Copia los datos de un producto dispensado en la forma de un elemento prescrito.
        /// </summary>
        public static Edis.tipoElementoPrescrito ElementoDe(Edis.tipoElementoSinVDM elemento)
        {
            if (elemento == null)
            {
                return new Edis.tipoElementoPrescrito();
            }
            return new Edis.tipoElementoPrescrito
            {
                codigoNacional = elemento.codigoNacional,
                descripcion = elemento.descripcion,
                tipo = elemento.tipo,
                tipoElemento = elemento.tipoElemento,
                esPsicotropo = elemento.esPsicotropo,
                esEstupefaciente = elemento.esEstupefaciente
            };
        }

        /// <summary>
        /// Identificador nuevo de dispensación: numérico, creciente y distinto entre ejecuciones (milisegundos).
        /// </summary>
        private string NuevoId()
        {
            _ultimoId = Math.Max(_ultimoId + 1, (long)(DateTime.UtcNow - new DateTime(2000, 1, 1)).TotalMilliseconds);
            return _ultimoId.ToString();
        }

        /// <summary>
        /// Traslada las fechas del tratamiento de partida los días indicados, para que sigan siendo actuales.
        /// </summary>
        private void TrasladarFechas(int dias)
        {
            Func<DateTime, DateTime> mover = f => f == default(DateTime) ? f : f.AddDays(dias);
            foreach (V3.tipoPrescripcion p in Datos.Pacientes.SelectMany(x => x.Prescripciones))
            {
                p.fechaRevision = mover(p.fechaRevision);
                p.fechaFinalizacion = mover(p.fechaFinalizacion);
                p.fechaProximaRecogida = mover(p.fechaProximaRecogida);
                foreach (Edis.tipoCredito c in p.credito)
                {
                    c.fechaDispensacionPrevista = mover(c.fechaDispensacionPrevista);
                }
                if (p.ultimaDispensacion != null)
                {
                    p.ultimaDispensacion.fechaInicioTratamiento = mover(p.ultimaDispensacion.fechaInicioTratamiento);
                    p.ultimaDispensacion.fechaFinTratamiento = mover(p.ultimaDispensacion.fechaFinTratamiento);
                }
            }
        }
        #endregion
    }
}
