/*
 * NOCHE          : Esta clase sale "deprecated" (obsoleta) h029 16/07/21
 * 
 * DESCRIPCIÓN    : Esta clase recoge datos del cliente que lo conoce el Hospital/Clínica o Instalación sanitaria 
    * ya sea el IDCliente - será una clave única por esta instalación, el DNI del Cliente y el Nombre del Cliente.
 * 
 * h010 13/01/2011 Tema relacionado con las facturas - es decir estos datos se tienen que imprimir en la factura electronica,
 *      por tanto permite tener estos datos.
 * eRGeneral 3.8  B012 13/06/2014
 * eRGeneral 6.8   B116 15/02/2017
 * eRGeneral 8.3   h029 16/07/21 Nueva DLL Minetra.eRGenCommons.dll, esta clase se marcará deprecated (obsoleta) en caso de eliminación en versiones futuras de 
   * eRGenClases.dll usar en su lugar la versión de la dll Minetra.eRGenCommons  
 * 
 */

namespace valsaVia
{
    using System;
    using Minetra.eRGenCommons;

    /// <summary>
    /// Obsolete wrapper for the billed client data. The fields are stored only in the wrapped
    /// CConfigClienteBase, with no case change and no events.
    /// </summary>
    [Obsolete("Esta clase está obsoleta, usar en su lugar Minetra.eRGenCommons.CConfigClienteBase")]
    public class CConfigCliente
    {
        /// <summary>
        /// Set in the constructor and replaced by the conversion from CConfigClienteBase; every
        /// member depends on it being non-null.
        /// </summary>
        private CConfigClienteBase _confCliente = null;

        public string IDCliente
        {
            get { return _confCliente.IDCliente; }
            set { _confCliente.IDCliente = value; }
        }

        public string Nombre        
        {
            get { return _confCliente.Nombre; }
            set { _confCliente.Nombre = value; }
        }

        public string Dni
        {
            get { return _confCliente.Dni; }
            set { _confCliente.Dni = value; }
        }

        public CConfigCliente()
        {
           
            _confCliente = new CConfigClienteBase();
        }

        /// <summary>
        /// Loading goes to the wrapped base object, so any other wrapper or base reference sharing
        /// it sees the loaded values.
        /// </summary>
        public void LoadFromXML(string ptRutaXML)
        {
            _confCliente.LoadFromXML(ptRutaXML);
        }

        public void ClearData()
        {
            _confCliente.ClearData();
        }

        /// <summary>
        /// Returns the wrapped instance itself, and a null wrapper throws NullReferenceException.
        /// </summary>
        public static implicit operator CConfigClienteBase(CConfigCliente Value)
        {
            return Value._confCliente;
        }

        /// <summary>
        /// The object built by the constructor is thrown away for the given instance; no copy is
        /// made, and null is not checked.
        /// </summary>
        public static implicit operator CConfigCliente(CConfigClienteBase Value)
        {
            CConfigCliente _return = new CConfigCliente();
            _return._confCliente = Value;
            return _return;
        }


    }
}
