/*
 * Holds one dispensation entry as mutable properties: a tipoDispensacionFirmante object, its id,
 * date, code, description and container text. There is no validation or logic beyond the null-safe
 * object getter.
 */
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Model
{
    public class DispensacionAnulable
    {
        private tipoDispensacionFirmante _dispensacionObj;
        /// <summary>
        /// String fields start as empty strings rather than null.
        /// </summary>
        private string _idDispensacion = string.Empty;
        /// <summary>
        /// When no object has been set, the getter never returns null; it returns a fresh empty
        /// instance on each call. That instance is not stored, so changes made to it are not kept.
        /// </summary>
        public tipoDispensacionFirmante DispensacionOj
        {
            get
            {
                if (_dispensacionObj == null)
                {
                    return new tipoDispensacionFirmante();
                }
                return _dispensacionObj;
            }
            set { _dispensacionObj = value; }
        }

        public string IdDispensacion
        {
            get
            {
                return _idDispensacion;
            }
            set
            {
                _idDispensacion = value;
            }
        }

        /// <summary>
        /// Stays DateTime.MinValue until assigned.
        /// </summary>
        private System.DateTime _fecha;

        public System.DateTime Fecha
        {
            get
            {
                return _fecha;
            }
            set
            {
                _fecha = value;
            }
        }

        private string _codigo = string.Empty;

        public string Codigo
        {
            get
            {
                return _codigo;
            }
            set
            {
                _codigo = value;
            }
        }
        
        private string _descripcion = string.Empty;

        public string Descripcion
        {
            get
            {
                return _descripcion;
            }
            set
            {
                _descripcion = value;
            }
        }


        private string _envases = string.Empty;

        public string Envases
        {
            get
            {
                return _envases;
            }
            set
            {
                _envases = value;
            }
        }
    }
}
