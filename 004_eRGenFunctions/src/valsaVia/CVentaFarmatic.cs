/*
 * Groups one sale: identification, patient, doctor and auxiliary sub-objects, a list of extra
 * fields, a list of lines and an Encargos text. Each part is created at construction, so a new
 * sale has no null parts unless a setter assigns null. ExtraFields has no setter, so callers add
 * to the one list the sale owns, while LineasVenta can be replaced as a whole.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
    public class CVentaFarmatic : ICVentaGalleno
    {
        private ICVentaIdentificacion _identificacion = new CVentaIdentificacion();
        private ICVentaPaciente _paciente = new CVentaPaciente();
        private ICVentaMedico _medico = new CVentaMedico();
        private ICVentaAux _auxiliar = new CVentaAux();
        private List<ICVentaExtra> _extraFields = new List<ICVentaExtra>();
        private List<IClineaVentaGalleno> _lineasVenta = new List<IClineaVentaGalleno>();
        private string _encargos = string.Empty;

        public CVentaFarmatic()
        {
        }

        public ICVentaIdentificacion Identificacion
        {
            get { return _identificacion; }
            set { _identificacion = value; }
        }

        public ICVentaPaciente paciente
        {
            get { return _paciente; }
            set { _paciente = value; }
        }

        public ICVentaMedico Medico
        {
            get { return _medico; }
            set { _medico = value; }
        }

        public ICVentaAux Auxiliar
        {
            get { return _auxiliar; }
            set { _auxiliar = value; }
        }

        public List<ICVentaExtra> ExtraFields
        {
            get { return _extraFields; }
        }

        public List<IClineaVentaGalleno> LineasVenta
        {
            get
            {
                return _lineasVenta;
            }
            // Stores the caller's list reference, so later changes to that list show through this
            // property.
            set
            {
                _lineasVenta = value;
            }
        }

        public string Encargos
        {
            get { return _encargos; }
            set { _encargos = value; }
        }

    }
}
