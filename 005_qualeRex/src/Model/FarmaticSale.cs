/*
 * Holds one dispensed sale line as a plain mutable record: dispensing identifiers, the prescribed
 * and the dispensed product with codes, descriptions and units, price and patient-contribution
 * figures, prescriber and pickup data, auxiliary texts, flags and the patient. It has no methods
 * and no validation; each property only reads and writes its backing field, so callers may fill
 * and read it in any order. Defaults mark what is unset: strings start empty, nullable numbers
 * start null, flags start false, and Fecha takes the creation time.
 */
using System;

namespace qualeRex.Model
{
    public class FarmaticSale
    {
        /// <summary>
        /// Null until assigned, so "no dispensing act yet" stays distinct from an id of 0.
        /// </summary>
        long? _idActoDispensacion = null;
        public long? idActoDispensacion
        {
            get { return _idActoDispensacion; }
            set { _idActoDispensacion = value; }
        }

        /// <summary>
        /// Starts empty rather than null, but the setter accepts null, so readers cannot rely on a
        /// non-null value.
        /// </summary>
        string _idDispensable = string.Empty;
        public string idDispensable
        {
            get
            {
                return _idDispensable;
            }
            set
            {
                _idDispensable= value;
            }
        }

        long? _idDispensacionEnvase = null;
        public long? idDispensacionEnvase
        {
            get { return _idDispensacionEnvase; }
            set { _idDispensacionEnvase = value; }
        }

        /// <summary>
        /// Captured once, when the object is constructed, in local time; it is not refreshed later,
        /// so a sale built long before it is saved keeps the older time unless Fecha is set.
        /// </summary>
        DateTime _fecha = DateTime.Now;
        public DateTime Fecha
        {
            get { return _fecha; }
            set { _fecha = value; }
        }
 
        string _codigoNacionalPrescrito = string.Empty;
        public string CodigoNacionalPrescrito
        {
            get { return _codigoNacionalPrescrito; }
            set { _codigoNacionalPrescrito = value; }
        }

        string _descripcionPrescrito = string.Empty;
        public string DescripcionPrescrito
        {
            get { return _descripcionPrescrito; }
            set { _descripcionPrescrito = value; }
        }

        /// <summary>
        /// Null means the prescribed units were never given, which differs from an explicit 0.
        /// </summary>
        int? _unidadesPrescrito = null;
        public int? UnidadesPrescrito
        {
            get { return _unidadesPrescrito; }
            set { _unidadesPrescrito = value; }
        }

        string _codigoNacionalDispensado = string.Empty;
        public string CodigoNacionalDispensado
        {
            get { return _codigoNacionalDispensado; }
            set { _codigoNacionalDispensado = value; }
        }

        string _descripcionDispensado = string.Empty;
        public string DescripcionDispensado
        {
            get { return _descripcionDispensado; }
            set { _descripcionDispensado = value; }
        }

        int? _unidadesDispensado = null;
        public int? UnidadesDispensado
        {
            get { return _unidadesDispensado; }
            set { _unidadesDispensado = value; }
        }

        /// <summary>
        /// Both prices are nullable and unrelated in code, so either can be set without the other;
        /// nothing here keeps them consistent.
        /// </summary>
        decimal? _pvpComercial = null;
        /// <summary>
        /// Precio de venta al público comercial, es decir el pvp de la tabla MAPVP3
        /// </summary>
        public decimal? PvpComercial
        {
            get { return _pvpComercial; }
            set { _pvpComercial = value; }
        }

        decimal? _pvpCalculado = null;
        /// <summary>
        /// Precio de venta al público calculado del fármaco dispensado (PMREAL)
        /// </summary>
        public decimal? PvpCalculado
        {
            get { return _pvpCalculado; }
            set { _pvpCalculado = value; }
        }

        /// <summary>
        /// Nullable, unlike AportacionTeorica, so "not applied" can be told apart from a
        /// contribution of 0.
        /// </summary>
        decimal? _aportacionAplicada = null;
        /// <summary>
        /// Aportacion teorica que se ha aplicado al paciente (si la diligencia no ha provocado cambios).
        /// En caso de ser 100& de aportación, la aportación la aplicará el punto de dispensación
        /// </summary>
        public decimal? AportacionAplicada
        {
            get { return _aportacionAplicada; }
            set { _aportacionAplicada = value; }
        }


        /// <summary>
        /// Only a flag; setting it changes no price here, the code that reads the sale must act on
        /// it.
        /// </summary>
        bool _actualizarPVP = false;
        /// <summary>
        /// Indica que se deberá actualizar el PVP
        /// </summary>
        public bool ActualizarPVP
        {
            get { return _actualizarPVP; }
            set { _actualizarPVP = value; }
        }

        bool _esDevolucion = false;
        /// <summary>
        /// Indica si es una devolución
        /// </summary>
        public bool EsDevolucion
        {
            get { return _esDevolucion; }
            set { _esDevolucion = value; }
        }

        string _numColegiado = string.Empty;
        public string NumColegiado
        {
            get { return _numColegiado; }
            set { _numColegiado = value; }
        }

        string _nombreColegiado = string.Empty;
        public string NombreColegiado
        {
            get { return _nombreColegiado; }
            set { _nombreColegiado = value; }
        }

        string _regimen = string.Empty;
        public string Regimen
        {
            get { return _regimen; }
            set { _regimen = value; }
        }

        private string _NIFRecoge = string.Empty;
        public string NIFRecoge
        {
            get { return _NIFRecoge; }
            set { _NIFRecoge = value; }
        }

        string _auxiliar01 = string.Empty;
        public string Auxiliar01
        {
            get { return _auxiliar01; }
            set { _auxiliar01 = value; }
        }

        string _auxiliar02 = string.Empty;
        public string Auxiliar02
        {
            get { return _auxiliar02; }
            set { _auxiliar02 = value; }
        }

        string _auxiliar03 = string.Empty;
        public string Auxiliar03
        {
            get { return _auxiliar03; }
            set { _auxiliar03 = value; }
        }

        string _auxiliar04 = string.Empty;
        public string Auxiliar04
        {
            get { return _auxiliar04; }
            set { _auxiliar04 = value; }
        }

        string _idSpool = string.Empty;
        public string IdSpool
        {
            get { return _idSpool; }
            set { _idSpool = value; }
        }

        private string _tipoAportacion = string.Empty;
        public string TipoAportacion
        {
            get { return _tipoAportacion; }
            set { _tipoAportacion = value; }
        }

        /// <summary>
        /// Held as text, not as a decimal like the other amounts; nothing here checks that it is
        /// numeric, so any parsing is left to callers.
        /// </summary>
        private string _importe = string.Empty;
        public string Importe
        {
            get { return _importe; }
            set { _importe = value; }
        }

        private string _IdCredito = string.Empty;

        public string IdCredito
        {
            get { return _IdCredito; }
            set { _IdCredito = value; }
        }

        /// <summary>
        /// Null until assigned, so a missing amount is distinct from 0.
        /// </summary>
        decimal? _aportRD_importe = null;
        public decimal? AportRdImporte
        {
            get { return _aportRD_importe; }
            set { _aportRD_importe = value; }
        }

        /// <summary>
        /// new decimal() is 0, and the field cannot be null, so a value never computed reads the
        /// same as a real zero contribution.
        /// </summary>
        decimal _aportacionTeorica = new decimal();
        /// <summary>
        /// Aportacion que se habría aplicado calculada por NCD
        /// </summary>
        public decimal AportacionTeorica
        {
            get { return _aportacionTeorica; }
            set { _aportacionTeorica = value; }
        }

        /// <summary>
        /// Not initialized here, so it holds its type's default until a caller assigns it.
        /// </summary>
        private qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito _tipoReceta;

        public qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoFinanciacionCredito TipoReceta
        {
            get { return _tipoReceta; }
            set { _tipoReceta = value; }
        }

        bool _gestionadoCopago = false;
        public bool GestionadoCopago
        {
            get
            {
                return _gestionadoCopago;
            }
            set
            {
                _gestionadoCopago = value;
            }
        }

        /// <summary>
        /// The class never creates a patient; it keeps whatever the caller assigns, and its default
        /// until then.
        /// </summary>
        CPaciente _paciente;

        public CPaciente Paciente
        {
            get { return _paciente; }
            set { _paciente = value; }
        }
    }
}
