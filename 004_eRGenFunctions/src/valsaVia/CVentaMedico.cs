/*
 * Holds a doctor's numcolegiado and nombre as text; both start null. Lines carry their own copies,
 * which nothing here keeps in step.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
	public class CVentaMedico : ICVentaMedico
	{
        private string _numcolegiado;
        private string _nombre;

		public CVentaMedico()
		{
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
	}
}
