/*
 * Holds patient values (TSI, CIP, DNI, Nombre, Regimen, FechaNacimiento, TipoAportacion, the user
 * type code and description, two CITE codes and an InterOperabilidad flag) and raises change
 * events when TSI, CIP, Nombre or Regimen take a new value. Each of those four setters compares
 * the incoming value with the stored one, and only a difference stores the value and raises the
 * event, so reassigning the same value is silent. ClearData writes the fields directly, so
 * clearing never raises any event. Unlike the other configuration bases, it has no XML loading;
 * callers fill it through the properties.
 */
using System;

/* ============================================================================
 * UTILIZAR COMO BASE PARA LA QUE CREE CADA APLICACION (AUMENTAR PARAMETROS...)
 * ============================================================================
 */

namespace Minetra.eRGenCommons
{
	public class CConfigPacienteBase
	{
		/* GETS Y SETS                                                          */
		/* ============================================================         */
		public CConfigPacienteBase() { }

        public bool InterOperabilidad
        {
            get { return vInterOperabilidad; }
            set
            {
                vInterOperabilidad = value;
            }
        }

        public virtual string TSI
        {
            get { return vTSI; }
            set
            {
                // TSI is stored upper-cased and compared after upper-casing, so setting "ab12"
                // while "AB12" is held raises no TSIChanged; a null value throws here on ToUpper.
                if (vTSI != value.ToUpper())
                {
                    vTSI = value.ToUpper();
                    // The event fires after the new value is stored, so handlers that read TSI see
                    // the upper-cased value.
                    OnTSIChanged(EventArgs.Empty);
                }
            }
        }

        public virtual string CIP
        {
            get { return vCIP; }
            set
            {
                // CIP is compared and stored exactly as given, including null, with no change of
                // case.
                if (vCIP != value)
                {
                    vCIP = value;
                    OnCIPChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Upper-cases on both set and get, while null or empty is stored and returned unchanged,
        /// so DNI never throws on null.
        /// </summary>
        public string DNI
        {
            get
            {
                if (string.IsNullOrEmpty(vDNI))
                    return vDNI;
                else
                    return vDNI.ToUpper();
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                    vDNI = value;
                else
                    vDNI = value.ToUpper();
            }
        }

        public virtual string Nombre
        {
            get { return vNombre; }
            set
            {
                // The comparison is ordinal, so a change only in case, such as "ana" to "Ana",
                // still stores the value and raises NombreChanged.
                if (vNombre != value)
                {
                    vNombre = value;
                    OnNombreChanged(EventArgs.Empty);
                }
            }
        }

        public virtual DateTime? FechaNacimiento
        {
            get { return vFechaNacimiento; }
            set
            {
                vFechaNacimiento = value;
            }
        }

        public virtual string Regimen
        {
            get { return vRegimen; }
            set
            {
                // Same compare-then-raise rule as Nombre: identical strings raise no
                // RegimenChanged.
                if (vRegimen != value)
                {
                    vRegimen = value;
                    OnRegimenChanged(EventArgs.Empty);
                }
                
            }
        }

		public virtual string TipoAportacion
		{
			get { return vTipoAportacion; }
			set
			{
				vTipoAportacion = value;
			}
		}

		public virtual string CodTipoUsuario
		{
			get { return vCodTipoUsuario; }
			set
			{
				vCodTipoUsuario = value;
			}
		}

		public virtual string DescTipoUsuario
		{
			get { return vDescTipoUsuario; }
			set
			{
				vDescTipoUsuario = value;
			}
		}

        public virtual string CITEPaciente
        {
            get { return vCITEPaciente; }
            set
            {
                vCITEPaciente = value;
            }
        }

		public virtual string CITEPrescriptora
		{
			get { return vCITEPrescriptora; }
			set
			{
				vCITEPrescriptora = value;
			}
		}

		/* METODOS PUBLICOS                                                     */
		/* ============================================================         */
        public virtual void ClearData()
        {
            // Fields are written directly, so no change event fires here even when values go from
            // non-empty to empty; InterOperabilidad is left as it was.
            vTSI = "";
            vCIP = "";
            vDNI = "";
            vNombre = "";
            vRegimen = "";
			vTipoAportacion = "";
			vCodTipoUsuario = "";
			vDescTipoUsuario = "";
			vCITEPaciente = "";
			vCITEPrescriptora = "";
            vFechaNacimiento = null;
        }


        /* EVENTOS                                                              */
        /* ============================================================         */
        // TSI
        public event System.EventHandler TSIChanged;
        /// <summary>
        /// Each raise helper is protected virtual so a subclass can add work around the
        /// notification; it checks for subscribers before invoking, since an event with none is
        /// null.
        /// </summary>
        protected virtual void OnTSIChanged(EventArgs e)
        {
            if (TSIChanged != null)
                this.TSIChanged(this, e);
        }

        // CIP
        public event System.EventHandler CIPChanged;
        protected virtual void OnCIPChanged(EventArgs e)
        {
            if (this.CIPChanged != null)
                this.CIPChanged(this, e);
        }

        // DNI
        public event System.EventHandler DNIChanged;
        protected virtual void OnDNIChanged(EventArgs e)
        {
            if (this.DNIChanged != null)
                this.DNIChanged(this, e);
        }

        // Nombre
        public event System.EventHandler NombreChanged;
        protected virtual void OnNombreChanged(EventArgs e)
        {
            if (this.NombreChanged != null)
                this.NombreChanged(this, e);
        }

        // Regimen
        public event System.EventHandler RegimenChanged;
        protected virtual void OnRegimenChanged(EventArgs e)
        {
            if (this.RegimenChanged != null)
                this.RegimenChanged(this, e);
        }


        /* VARIABLES PRIVADAS DE LA CLASE                                       */
        /* ============================================================         */
        private const string CONST_PARAMETERS_LIST = "cip | nombre | regimen";
        private bool vInterOperabilidad;
        private string vTSI = "";
        private string vCIP = "";
        private string vDNI = "";
        private string vNombre = "";
        private string vRegimen = "";
        private string vTipoAportacion = "";
        private string vCodTipoUsuario = "";
        private string vDescTipoUsuario = "";
        private string vCITEPaciente = "";
        private string vCITEPrescriptora = "";
        /// <summary>
        /// A new instance starts at DateTime.MinValue, while ClearData sets null, so readers of
        /// FechaNacimiento must handle both.
        /// </summary>
        private DateTime? vFechaNacimiento = DateTime.MinValue;
	}
}
