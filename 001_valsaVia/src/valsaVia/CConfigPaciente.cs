/*
 * NOCHE          : Esta clase sale "deprecated" (obsoleta) h029 16/07/21
 * 
 * DESCRIPCIÓN    : Esta clase permite recoger los datos de un paciente, CIP, NumSS ,Nombre y Régimen que suelen utilizar los
 * clientes para conectarse con los WebServices.
 * 
 * HISTORIA       : 25/03/2010
 * eRGeneral 2.5  : h010 14/02/2011
 * eRGeneral 2.8  : h014 23/01/2012 
 * eRGeneral 3.5  : h018 02/12/2013
 * eRGeneral 3.8  B012 13/06/2014
 * eRGeneral 6.8   B116 15/02/2017
 * eRGeneral 7.1   D003 13/04/2017 Incluido TSI
 * eRGeneral 7.3   D024 22/12/2017
 * eRGeneral 7.3   D024 11/01/2018 revisado los tipo de datos  = string
 * eRGeneral 8.3   H022 27/05/2021 Implementación identificador paciente CITE
 * eRGeneral 8.3   h029 16/07/21 Nueva DLL Minetra.eRGenCommons.dll, esta clase se marcará deprecated (obsoleta) en caso de eliminación en versiones futuras de 
 * eRGenClases.dll usar en su lugar la versión de la dll Minetra.eRGenCommons 
*/
namespace valsaVia
{
    using System;
    using Minetra.eRGenCommons;

    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigPacienteBase")]
    public class CConfigPaciente
   {
       /// <summary>
       /// Every property reads and writes this inner object, so the wrapper holds no patient data
       /// itself; the change events below belong to the wrapper only, so edits made straight on the
       /// inner object raise none.
       /// </summary>
       private CConfigPacienteBase _configPaciente = null;

       public CConfigPaciente()
       {
           _configPaciente =  new CConfigPacienteBase();
       }

       public bool InterOperabilidad
       {
           get
           {
               return _configPaciente.InterOperabilidad;
           }
           set
           {
               _configPaciente.InterOperabilidad = value;
           }
       }

       #region Identificadores Paciente

       public virtual string TSI
       {
           get
           {
                return _configPaciente.TSI;
           }

           set
           {
               // The stored value is compared with the upper-cased input, so setting "abc" when
               // "ABC" is stored changes nothing and raises no event; a null value throws here,
               // since ToUpper runs before any check.
               if (_configPaciente.TSI != value.ToUpper())
               {
                    _configPaciente.TSI = value.ToUpper();
                   // Raised only after the inner value is updated, so handlers that read TSI see
                   // the new upper-cased code.
                   this.OnTSIChanged(EventArgs.Empty);
               }
           }
       }


       public virtual string CIP
       {
           get
           {
               return _configPaciente.CIP;
           }
           set
           {
               // String inequality here is ordinal and case-sensitive, so "a1" replacing "A1"
               // counts as a change and raises CIPChanged, while setting the same value again
               // raises nothing.
               if (_configPaciente.CIP != value)
               {
                   _configPaciente.CIP = value;
                   this.OnCIPChanged(EventArgs.Empty);
               }
           }
       }

       public string DNI
       {
           get
           {
               // Null and empty come back untouched, so callers can still tell a missing DNI from
               // an empty one; any other value is upper-cased on every read, even if it was stored
               // in lower case directly on the inner object.
               if (string.IsNullOrEmpty(_configPaciente.DNI))
                   return _configPaciente.DNI;
               else
                   return _configPaciente.DNI.ToUpper();
           }
           set 
           {
               // The null check comes first because ToUpper would throw on null; unlike TSI, null
               // and empty are accepted and stored as given.
               if (string.IsNullOrEmpty(value))
               {
                   _configPaciente.DNI = value;
               }
               else
               {
                   _configPaciente.DNI = value.ToUpper();

               }
           }
       }

       public virtual string Nombre
       {
           get
           {
               return _configPaciente.Nombre;
           }
           set
           {
               // Only a real, case-sensitive change writes through and raises NombreChanged.
               if (_configPaciente.Nombre != value)
               {
                   _configPaciente.Nombre = value;
                   this.OnNombreChanged(EventArgs.Empty);
               }
           }
       }

       public virtual DateTime? FechaNacimiento
       {
           get
           {
               return _configPaciente.FechaNacimiento;
           }
           set
           {
               _configPaciente.FechaNacimiento = value;
           }
       }

       public virtual string Regimen
       {
           get
           {
                return _configPaciente.Regimen;
           }

           set
           {
               // Same rule as Nombre: an unchanged value raises no RegimenChanged.
               if (_configPaciente.Regimen != value)
               {
                    _configPaciente.Regimen = value;
                   this.OnRegimenChanged(EventArgs.Empty);
               }
           }
       }

       public virtual string TipoAportacion
       {
           get
           {
                return _configPaciente.TipoAportacion;
           }

           set
           {
               _configPaciente.TipoAportacion = value;
           }
       }

        public virtual string CodTipoUsuario
        {
            get
            {
                return _configPaciente.CodTipoUsuario;
            }

            set
            {
                _configPaciente.CodTipoUsuario = value;
            }

        }


        public virtual string DescTipoUsuario
        {
            get
            {
                return _configPaciente.DescTipoUsuario;
            }

            set
            {
                _configPaciente.DescTipoUsuario = value;
            }

        }
        #endregion

        #region "Identificador Paciente CITE"

       public virtual string CITEPaciente
       {
           get
           {
               return _configPaciente.CITEPaciente;
           }
           set
           {
               _configPaciente.CITEPaciente = value;
           }
       }

       public virtual string CITEPrescriptora
       {
           get
           {
               return _configPaciente.CITEPrescriptora;
           }
           set
           {
               _configPaciente.CITEPrescriptora = value;
           }
       }
        #endregion

        /// <summary>
        /// Delegates entirely to the inner object and raises none of the change events, whatever
        /// fields it resets.
        /// </summary>
        public virtual void ClearData()
        {
            _configPaciente.ClearData();
        }

        #region Eventos
        public event EventHandler TSIChanged;

        public event EventHandler CIPChanged;

        public event EventHandler DNIChanged;

        public event EventHandler NombreChanged;

        public event EventHandler RegimenChanged;

        /// <summary>
        /// Each On method raises its event only when at least one handler is attached; being
        /// protected virtual, a subclass can override it to add behaviour or to hold the event
        /// back.
        /// </summary>
        protected virtual void OnTSIChanged(EventArgs e)
        {
            if (this.TSIChanged != null)
            {
                this.TSIChanged(this, e);
            }
        }
        protected virtual void OnCIPChanged(EventArgs e)
        {
            if (this.CIPChanged != null)
            {
                this.CIPChanged(this, e);
            }
        }

        protected virtual void OnDNIChanged(EventArgs e)
        {
            if (this.DNIChanged != null)
            {
                this.DNIChanged(this, e);
            }
        }

        protected virtual void OnNombreChanged(EventArgs e)
        {
            if (this.NombreChanged != null)
            {
                this.NombreChanged(this, e);
            }
        }

        protected virtual void OnRegimenChanged(EventArgs e)
        {
            if (this.RegimenChanged != null)
            {
                this.RegimenChanged(this, e);
            }
        }


        public static implicit operator CConfigPacienteBase(CConfigPaciente Value)
        {
            // Returns the shared inner object, not a copy, so edits through the result show up in
            // this wrapper; converting a null wrapper throws NullReferenceException here.
            return Value._configPaciente;
        }

        public static implicit operator CConfigPaciente(CConfigPacienteBase Value)
        {
            // The inner object made by the constructor is replaced at once by Value; the new
            // wrapper starts with no event handlers, so handlers attached to another wrapper over
            // the same inner object are not raised by setters called on this one.
            CConfigPaciente _return = new CConfigPaciente();
            _return._configPaciente = Value;
            return _return;
        }
        #endregion
    }
}
