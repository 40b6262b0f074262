/*
 * Holds seven text values identifying the sale's farmacia, usuario, clave, codigogrupo,
 * cippaciente, farmaceutico and provincia behind ICVentaIdentificacion. No field has an
 * initializer, so each property reads null until set, and values come back exactly as stored.
 * cippaciente also exists in the patient object, and nothing keeps the two in step.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
	public class CVentaIdentificacion : ICVentaIdentificacion
	{
        private string _farmacia;
        private string _usuario;
        private string _clave;
        private string _codigogrupo;
        private string _cippaciente;
        private string _farmaceutico;
        private string _provincia;

		public CVentaIdentificacion()
		{
        }

        public string farmacia
		{
			get
			{
				return _farmacia;
			}
			set
			{
				_farmacia = value;
			}
		}

		public string usuario
		{
			get
			{
				return _usuario;
			}
			set
			{
				_usuario = value;
			}
		}

		public string clave
		{
			get
			{
				return _clave;
			}
			set
			{
				_clave = value;
			}
		}

		public string codigogrupo
		{
			get
			{
				return _codigogrupo;
			}
			set
			{
				_codigogrupo = value;
			}
		}

        public string cippaciente
        {
            get { return _cippaciente; }
            set { _cippaciente = value; }
        }

        public string farmaceutico
        {
            get { return _farmaceutico; }
            set { _farmaceutico = value; }
        }

        public string provincia
        {
            get { return _provincia; }
            set { _provincia = value; }
        }
	}
}
