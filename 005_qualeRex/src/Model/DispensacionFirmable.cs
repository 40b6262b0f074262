using qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Model
{
    /// <summary>
    /// Dispensación pendiente de firma, tal como la muestra la pestaña de pendientes de firma.
    /// </summary>
    public class DispensacionFirmable
    {
        private tipoDispensacionFirmable _dispensacionObj;

        /// <summary>
        /// Dispensación con su documento, para firmarla.
        /// </summary>
        public tipoDispensacionFirmable DispensacionOj
        {
            get
            {
                if (_dispensacionObj == null)
                {
                    return new tipoDispensacionFirmable();
                }
                return _dispensacionObj;
            }
            set { _dispensacionObj = value; }
        }

        public string IdDispensacion { get; set; } = string.Empty;

        public System.DateTime Fecha { get; set; }

        /// <summary>
        /// Código de la receta (identificador de la prescripción).
        /// </summary>
        public string Codigo { get; set; } = string.Empty;

        public string Descripcion { get; set; } = string.Empty;

        public string Envases { get; set; } = string.Empty;
    }
}
