/*
 * Carries one sale line for the IClineaVentaGalleno contract as text: prescription and dispensing
 * ids, prescribed and dispensed product, units, amounts, and prescriber and patient identifiers.
 * Every text field starts as string.Empty, so readers get empty text rather than null until a
 * value is set. The only logic sits in unidades: its getter derives the sign at read time from
 * EsDevolucion instead of storing it.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
    public class CLineaVentaFarmatic : IClineaVentaGalleno
    {
        private string _idprescripcion = string.Empty;
        private string _idSpool = string.Empty;
        private string _numeroreceta = string.Empty;
        private string _codigoprescrito = string.Empty;
        private string _descriptionprescrito = string.Empty;
        private string _descdispensado = string.Empty;
        private string _codigoproducto = string.Empty;
        private string _unidades = string.Empty;
        /// <summary>
        /// Both flags start false, so a new line is not a return until EsDevolucion is set.
        /// </summary>
        private bool _esdevolucion;
        private bool _actualizarPVP;
        private string _importe = string.Empty;
        private string _aportacion = string.Empty;
        private string _regimen = string.Empty;
        private string _fechaHora = string.Empty;
        private string _aux1 = string.Empty;
        private string _aux2 = string.Empty;
        private string _pvp = string.Empty;
        private string _numcolegiado = string.Empty;
        private string _nombrecolegiado = string.Empty;
        private string _cip = string.Empty;
        private string _nifrecoge = string.Empty;
        private string _IdDispensacion = string.Empty;
        private string _aportRD_importe = string.Empty;
        private string _tsi = string.Empty;
        private string _foraneo = string.Empty;
        private string _NumHojaPrecintos = string.Empty;
        private string _CITE = string.Empty;

        /// <summary>
        /// Leaves every field at its initial value; callers fill the line through the setters.
        /// </summary>
        public CLineaVentaFarmatic()
        {
        }

        /// <summary>
        /// Identifiers are stored as given; the class checks neither presence nor uniqueness.
        /// </summary>
        public string idprescripcion
        {
            get
            {
                return _idprescripcion;
            }
            set
            {
                _idprescripcion = value;
            }
        }

        public string IdSpool
        {
            get { return _idSpool; }
            set { _idSpool = value; }
        }

        public string numeroreceta
        {
            get
            {
                return _numeroreceta;
            }
            set
            {
                _numeroreceta = value;
            }
        }

        public string codigoprescrito
        {
            get
            {
                return _codigoprescrito;
            }
            set
            {
                _codigoprescrito = value;
            }
        }

        public string descripcionprescrito
        {
            get
            {
                return _descriptionprescrito;
            }
            set
            {
                _descriptionprescrito = value;
            }
        }

        public string descdispensado
        {
            get
            {
                return _descdispensado;
            }
            set
            {
                _descdispensado = value;
            }
        }

        public string codigoproducto
        {
            get
            {
                return _codigoproducto;
            }
            set
            {
                _codigoproducto = value;
            }
        }

        /// <summary>
        /// The stored count never changes; the minus sign is added on each read. Set "2" with
        /// EsDevolucion true and the getter returns "-2"; clear the flag and it returns "2" again.
        /// An empty count reads as "-" on a return.
        /// </summary>
        public string unidades
        {
            get
            {
                if (!this.EsDevolucion) return _unidades;
                else return "-" + _unidades;
            }
            // Expects the unsigned count, because the getter adds the sign itself. Storing "-2" on
            // a return reads back as "--2".
            set
            {
                _unidades = value;
            }
        }

        /// <summary>
        /// Amounts stay as text exactly as set, as do aportacion, pvp and aportRD_importe. Nothing
        /// is parsed or rounded here, so decimal separators are whatever the caller wrote.
        /// </summary>
        public string importe
        {
            get
            {
                return _importe;
            }
            set
            {
                _importe = value;
            }
        }

        public string aportacion
        {
            get
            {
                return _aportacion;
            }
            set
            {
                _aportacion = value;
            }
        }

        public string regimen
        {
            get
            {
                return _regimen;
            }
            set
            {
                _regimen = value;
            }
        }

        /// <summary>
        /// Kept as free text; no date format is enforced.
        /// </summary>
        public string FechaHora
        {
            get
            {
                return _fechaHora;
            }
            set
            {
                _fechaHora = value;
            }
        }
        /// <summary>
        /// Generic extra slots with no meaning given by this class; they are stored and returned as
        /// given.
        /// </summary>
        public string Aux1
        {
            get
            {
                return _aux1;
            }
            set
            {
                _aux1 = value;
            }
        }
        public string Aux2
        {
            get
            {
                return _aux2;
            }
            set
            {
                _aux2 = value;
            }
        }
        public string pvp
        {
            get
            {
                return _pvp;
            }
            set
            {
                _pvp = value;
            }
        }

        public string numcolegiado
        {
            get
            {
                return _numcolegiado;
            }
            set
            {
                _numcolegiado = value;
            }
        }

        public string nombrecolegiado
        {
            get
            {
                return _nombrecolegiado;
            }
            set
            {
                _nombrecolegiado = value;
            }
        }

        /// <summary>
        /// Held per line, separately from any patient object of the sale; nothing here keeps the
        /// two in step.
        /// </summary>
        public string cip
        {
            get
            {
                return _cip;
            }
            set
            {
                _cip = value;
            }
        }

        public string nifrecoge
        {
            get
            {
                return _nifrecoge;
            }
            set
            {
                _nifrecoge = value;
            }
        }
        /// <summary>
        /// Changing this flag changes what unidades returns without touching the stored count, so
        /// unidades and EsDevolucion can be set in either order.
        /// </summary>
        public bool EsDevolucion
        {
            get
            {
                return _esdevolucion;
            }
            set
            {
                if (_esdevolucion != value)
                {
                    _esdevolucion = value;
                }
            }
        }


        public string IdDispensacion
        {
            get { return _IdDispensacion; }
            set { _IdDispensacion = value; }
        }


        /// <summary>
        /// Only stored. Nothing in this class reads it together with pvp.
        /// </summary>
        public bool actualizarPVP
        {
            get
            {
                return _actualizarPVP;
            }
            set
            {
                _actualizarPVP = value;
            }
        }

        public string aportRD_importe
        {
            get { return _aportRD_importe; }
            set { _aportRD_importe = value; }
        }

        public string TSI
        {
            get { return _tsi; }
            set { _tsi = value; }
        }

        public string Foraneo
        {
            get { return _foraneo; }
            set { _foraneo = value; }
        }

        public string NumHojaPrecintos
        {
            get { return _NumHojaPrecintos; }
            set { _NumHojaPrecintos = value; }
        }

        /// <summary>
        /// Plain text; nothing here resolves it to a Comunidad_Autonoma entry.
        /// </summary>
        public string CITE
        {
            get { return _CITE; }
            set { _CITE = value; }
        }
    }
}
