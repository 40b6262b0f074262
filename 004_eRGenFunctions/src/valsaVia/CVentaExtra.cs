/*
 * Pairs a field name with a value, so a sale's ExtraFields list can carry extra named data. Both
 * values come through the constructor and can be replaced later, with no null or duplicate checks.
 */
using System.Runtime.CompilerServices;
using Minetra.eRGenCommons;


namespace valsaVia
{
	public class CVentaExtra : ICVentaExtra
	{
        private string _fieldName;
        private string _fieldValue;

		public CVentaExtra(string FieldName, string FieldValue)
		{
            _fieldName = FieldName;
            _fieldValue = FieldValue;
        }
        public string FieldName
		{
			get
			{
				return _fieldName;
			}
			set
			{
				_fieldName = value;
			}
		}
        public string FieldValue
		{
			get
			{
				return _fieldValue;
			}
			set
			{
				_fieldValue = value;
			}
		}
	}

}
