/*
 * Holds six free-form auxiliary text slots for a sale behind the ICVentaAux contract. Unlike the
 * line class, none of these fields has an initializer, so each property reads null until it is
 * set. Callers must handle null before using the text.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
	public class CVentaAux : ICVentaAux
    {
        private string _aux1;
        private string _aux2;
        private string _aux3;
        private string _aux4;
        private string _aux5;
		private string _aux6;

		public CVentaAux()
		{
        }

		public string aux1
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

		public string aux2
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

		public string aux3
		{
			get
			{
				return _aux3;
			}
			set
			{
				_aux3 = value;
			}
		}

		public string aux4
		{
			get
			{
				return _aux4;
			}
			set
			{
				_aux4 = value;
			}
		}

		public string aux5
		{
			get
			{
				return _aux5;
			}
			set
			{
				_aux5 = value;
			}
		}

		public string aux6
		{
			get
			{
				return _aux6;
			}
			set
			{
				_aux6 = value;
			}
		}
	}
}
