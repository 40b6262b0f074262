using Minetra.eRGenCommons;

namespace eRGenForms.Busquedas
{
    /// <summary>
    /// Principio activo escogido en SearchFrm_Principio: código, nombre, cantidad y unidad de la
    /// composición (Consejo..compos / Consejo..ACTI).
    /// </summary>
    public class CPrincipioActivo
    {
        #region VARIABLES PRIVADAS
        private string CadenaConexion;
        private string vCodigo;
        private string vNombre;
        private string vCantidad;
        private string vUnidad;
        #endregion

        #region CONSTRUCTORES
        /// <summary>
        /// Una cadena de conexión nula o vacía toma la del último inicio de sesión.
        /// </summary>
        public CPrincipioActivo(string CadenaConexion)
        {
            if (string.IsNullOrEmpty(CadenaConexion))
            {
                this.CadenaConexion = CBDFarmaticBase.GetLastLoginConnectionString();
            }
            else
            {
                this.CadenaConexion = CadenaConexion;
            }
            ClearData();
        }
        #endregion

        #region PROPERTIES DEL OBJETO
        public string Codigo
        {
            get { return vCodigo; }
            set { vCodigo = value; }
        }

        public string Nombre
        {
            get { return vNombre; }
            set { vNombre = value; }
        }

        public string Cantidad
        {
            get { return vCantidad; }
            set { vCantidad = value; }
        }

        public string Unidad
        {
            get { return vUnidad; }
            set { vUnidad = value; }
        }
        #endregion

        #region MÉTODOS PÚBLICOS
        /// <summary>
        /// Vacía los datos del principio activo (todos quedan como cadena vacía).
        /// </summary>
        public void ClearData()
        {
            vCodigo = string.Empty;
            vNombre = string.Empty;
            vCantidad = string.Empty;
            vUnidad = string.Empty;
        }
        #endregion
    }
}
