/*
 * Holds the patient's nombre, tsi, cip and cite as text for ICVentaPaciente. Each field reads null
 * until set. Lines keep separate cip, TSI and CITE values, which nothing here keeps aligned.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
	public class CVentaPaciente : ICVentaPaciente
	{
        private string _nombre;
        private string _tsi;
		private string _cip;
        private string _cite;
			
		public CVentaPaciente()
		{
		}

        public string nombre
		{
			get
			{
				return _nombre;
			}
			set
			{
				_nombre = value;
			}
		}

        public string tsi
        {
            get { return _tsi; }
            set { _tsi = value; }
        }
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

        public string cite
        {
            get { return _cite; }
            set { _cite = value; }
        }
	}
}
