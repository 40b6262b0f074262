/*
 * Holds one record as a mutable set of properties, grouped in fields named for the prescription,
 * the credit, the dispensing itself (units, price, contributions), plus fields for checking read
 * codes and a change marker for a front end. Every property is a plain getter and setter over its
 * backing field, with no validation and no side effects. There are two ways to copy a record: the
 * copy constructor copies each property except ChangeCode, while Clone makes a memberwise copy
 * that includes it. Sorting a list of records with the default comparer orders them by
 * CodigoDispensado.
 */
using System;
using qualeRex.Beans.Ncd;
using API_NCD_ComunV3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Model
{
    // Historico de dispensaciones
    public class Historico : ICloneable, IComparable<Historico>
    {
        public const string SI = "→";
        public const string NO = "";

        /// <summary>
        /// Fecha, Tope and Saldo are nullable, so a record where they were never set reports null
        /// rather than a default date or zero.
        /// </summary>
        private DateTime? fecha;
        private string tsi;
        private float? tope;
        private float? saldo;

        private string idPrescripcion;
        private string codigoPrescrito;
        private string descripcionPrescrito;
        /// <summary>
        /// When unset, both regimen fields hold the enum's zero value, as C# gives every enum
        /// field.
        /// </summary>
        private API_NCD_ComunV3.tipoFinanciacionCredito regimenPrescrito;
        private bool visado;
        private bool campanyaSanitaria;

        private string idCredito;

        private string idDispensacion;
        private string codigoDispensado;
        private string descripcionDispensado;
        private API_NCD_ComunV3.tipoFinanciacionCredito regimenDispensado;
        private string diligenciaTipo;
        private string diligenciaMotivo;
        private string diligenciaObservaciones;
        /// <summary>
        /// Units, price and both contributions are not nullable, so an unset record reads 0 for
        /// them rather than null.
        /// </summary>
        private int unidades;
        private float pvp;
        private float aportacionTeorica;
        private float aportacionReal;
        private string vendedor;
        private string maquina;

        /// <summary>
        /// Selected starts false and is carried over by both copy paths.
        /// </summary>
        private bool selected = false;

        //propiedades para cotejos propios
        private string codigoLeido;
        /// <summary>
        /// These checking fields start unset or false and are independent of the dispensing fields;
        /// nothing in this class keeps them consistent with Unidades or CodigoDispensado.
        /// </summary>
        private string idCotejo;
        private bool cotejada = false;
        private bool faltanUnidades = false;
        private int unidadesCotejadas;

        //propiedades para front.
        private string changeCode = "";

        /// <summary>
        /// Leaves every field at its default or initializer, so all strings are null; CompareTo
        /// throws on such a record until CodigoDispensado is set.
        /// </summary>
        public Historico()
        {
        }

        /// <summary>
        /// Copies value by value through the properties; h must not be null, or the first read
        /// throws NullReferenceException. Strings are shared references, which is harmless because
        /// strings are immutable. ChangeCode is not copied, so the new record keeps its own
        /// initializer value while every other property matches the source. Because setters have no
        /// side effects, the order of the assignments does not matter.
        /// </summary>
        public Historico(Historico h)
        {
            this.AportacionReal = h.AportacionReal;
            this.AportacionTeorica = h.AportacionTeorica;
            this.CampanyaSanitaria = h.CampanyaSanitaria;
            this.CodigoDispensado = h.CodigoDispensado;
            this.CodigoLeido = h.CodigoLeido;
            this.CodigoPrescrito = h.CodigoPrescrito;
            this.DescripcionDispensado = h.DescripcionDispensado;
            this.DescripcionPrescrito = h.DescripcionPrescrito;
            this.DiligenciaMotivo = h.DiligenciaMotivo;
            this.DiligenciaObservaciones = h.DiligenciaObservaciones;
            this.DiligenciaTipo = h.DiligenciaTipo;
            this.Fecha = h.Fecha;
            this.IdCoTejo = h.IdCoTejo;
            this.IdCredito = h.IdCredito;
            this.IdDispensacion = h.IdDispensacion;
            this.IdPrescripcion = h.IdPrescripcion;
            this.Maquina = h.Maquina;
            this.Pvp = h.Pvp;
            this.RegimenDispensado = h.RegimenDispensado;
            this.RegimenPrescrito = h.RegimenPrescrito;
            this.Saldo = h.Saldo;
            this.Selected = h.Selected;
            this.Tope = h.Tope;
            this.Tsi = h.Tsi;
            this.Unidades = h.Unidades;
            this.Vendedor = h.Vendedor;
            this.Visado = h.Visado;
            this.Cotejada = h.Cotejada;
            this.FaltanUnidades = h.FaltanUnidades;
            this.UnidadesCotejadas = h.UnidadesCotejadas;            
        }
        
        /// <summary>
        /// Plain counter; nothing here ties it to Unidades or updates FaltanUnidades when it
        /// changes, so callers must keep those in step themselves.
        /// </summary>
        public int UnidadesCotejadas
        {
            get { return unidadesCotejadas; }
            set { unidadesCotejadas = value; }
        }


        public DateTime? Fecha
        {
            get
            {
                return fecha;
            }
            set
            {
                fecha = value;
            }
        }

        public string Tsi
        {
            get
            {
                return tsi;
            }
            set
            {
                tsi = value;
            }
        }

        public float? Tope
        {
            get
            {
                return tope;
            }
            set
            {
                tope = value;
            }
        }

        public float? Saldo
        {
            get
            {
                return saldo;
            }
            set
            {
                saldo = value;
            }
        }

        public string IdPrescripcion
        {
            get
            {
                return idPrescripcion;
            }
            set
            {
                idPrescripcion = value;
            }
        }

        public string CodigoPrescrito
        {
            get
            {
                return codigoPrescrito;
            }
            set
            {
                codigoPrescrito = value;
            }
        }

        public string DescripcionPrescrito
        {
            get
            {
                return descripcionPrescrito;
            }
            set
            {
                descripcionPrescrito = value;
            }
        }

        public API_NCD_ComunV3.tipoFinanciacionCredito RegimenPrescrito
        {
            get
            {
                return regimenPrescrito;
            }
            set
            {
                regimenPrescrito = value;
            }
        }

        public bool Visado
        {
            get
            {
                return visado;
            }
            set
            {
                visado = value;
            }
        }

        public bool CampanyaSanitaria
        {
            get
            {
                return campanyaSanitaria;
            }
            set
            {
                campanyaSanitaria = value;
            }
        }

        public string IdCredito
        {
            get
            {
                return idCredito;
            }
            set
            {
                idCredito = value;
            }
        }

        public string IdDispensacion
        {
            get
            {
                return idDispensacion;
            }
            set
            {
                idDispensacion = value;
            }
        }

        public string CodigoDispensado
        {
            get
            {
                return codigoDispensado;
            }
            set
            {
                codigoDispensado = value;
            }
        }

        public string DescripcionDispensado
        {
            get
            {
                return descripcionDispensado;
            }
            set
            {
                descripcionDispensado = value;
            }
        }

        public API_NCD_ComunV3.tipoFinanciacionCredito RegimenDispensado
        {
            get
            {
                return regimenDispensado;
            }
            set
            {
                regimenDispensado = value;
            }
        }

        public string DiligenciaTipo
        {
            get
            {
                return diligenciaTipo;
            }
            set
            {
                diligenciaTipo = value;
            }
        }

        public string DiligenciaMotivo
        {
            get
            {
                return diligenciaMotivo;
            }
            set
            {
                diligenciaMotivo = value;
            }
        }

        public string DiligenciaObservaciones
        {
            get
            {
                return diligenciaObservaciones;
            }
            set
            {
                diligenciaObservaciones = value;
            }
        }

        public int Unidades
        {
            get
            {
                return unidades;
            }
            set
            {
                unidades = value;
            }
        }

        public float Pvp
        {
            get
            {
                return pvp;
            }
            set
            {
                pvp = value;
            }
        }

        public float AportacionTeorica
        {
            get
            {
                return aportacionTeorica;
            }
            set
            {
                aportacionTeorica = value;
            }
        }

        public float AportacionReal
        {
            get
            {
                return aportacionReal;
            }
            set
            {
                aportacionReal = value;
            }
        }

        public string Vendedor
        {
            get
            {
                return vendedor;
            }
            set
            {
                vendedor = value;
            }
        }

        public string Maquina
        {
            get
            {
                return maquina;
            }
            set
            {
                maquina = value;
            }
        }

        public string CodigoLeido
        {
            get { return codigoLeido; }
            set { codigoLeido = value; }
        }

        /// <summary>
        /// The property name differs in case from its backing field idCotejo; the copy constructor
        /// uses it under this name.
        /// </summary>
        public string IdCoTejo
        {
            get { return idCotejo; }
            set { idCotejo = value; }
        }

        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }

        public bool Cotejada
        {
            get { return cotejada; }
            set { cotejada = value; }
        }

        public bool FaltanUnidades
        {
            get { return faltanUnidades; }
            set { faltanUnidades = value; }
        }

        /// <summary>
        /// MemberwiseClone copies every field, including changeCode, which the copy constructor
        /// leaves out. All fields are strings, numbers, bools, enums or nullable values, so the
        /// shallow copy shares only immutable string references and changing the clone never
        /// affects the original. The result is typed object, so callers must cast it back to
        /// Historico.
        /// </summary>
        public object Clone()
        {
            Historico h = (Historico)this.MemberwiseClone();
            return h;
        }

        /// <summary>
        /// Orders records only by CodigoDispensado using string.CompareTo, which is
        /// culture-sensitive rather than ordinal. For example, "A100" against "B200" returns a
        /// negative number, so "A100" sorts first. A null argument returns 1, so null entries sort
        /// before real ones. If this record's CodigoDispensado is null, the call throws
        /// NullReferenceException. If only the argument's code is null, string.CompareTo returns a
        /// positive value. Two records with equal codes compare as 0 whatever their other fields
        /// hold.
        /// </summary>
        public int CompareTo(Historico compareHistorico)
        {
            // A null value means that this object is greater.
            if (compareHistorico == null)
            {
                return 1;
            }

            return this.CodigoDispensado.CompareTo(compareHistorico.CodigoDispensado);
        }

        /// <summary>
        /// The copy constructor never copies this value, so a record copied that way starts with
        /// the initializer's value; Clone keeps the source's value.
        /// </summary>
        public string ChangeCode
        {
            get { return changeCode; }
            set { changeCode = value; }
        }
    }
}
