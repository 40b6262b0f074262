/*
 * Wraps a doctor-configuration object from the referenced common library and forwards the
 * registration number, name, clearing and XML loading to it, keeping no other state. The two
 * implicit conversions let either type stand in for the other while sharing one inner object
 * instead of copying it.
 */
using System;
using Minetra.eRGenCommons;

namespace valsaVia
{
    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigMedicoBase")]
    public class CConfigMedico
    {
        private CConfigMedicoBase _confMedico = null;

        public CConfigMedico()
        {
            _confMedico =  new CConfigMedicoBase();
        }

        public virtual string NumColegiado
        {
            get
            {
                return _confMedico.NumColegiado;
            }
            set
            {
                _confMedico.NumColegiado = value;
            }
        }
        public virtual string Nombre
        {
            get
            {
                return _confMedico.Nombre;
            }
            set
            {
                _confMedico.Nombre = value;
            }
        }

        public virtual void ClearData()
        {
            _confMedico.ClearData();
        }

        public virtual void LoadFromXML(string RutaXML)
        {
            _confMedico.LoadFromXML(RutaXML);
        }

        public static implicit operator CConfigMedicoBase(CConfigMedico Value)
        {
            return Value._confMedico;
        }

        /// <summary>
        /// The inner object built by the constructor is replaced by Value, so this wrapper and the
        /// original see each other's changes; a null Value makes later member calls throw.
        /// </summary>
        public static implicit operator CConfigMedico(CConfigMedicoBase Value)
        {
            CConfigMedico confmedico = new CConfigMedico();

            confmedico._confMedico = Value;

            return confmedico;  
        }
    }
}
