/*
 * Holds an IdAportacion and a Descripcion as a plain mutable pair of strings, with no validation
 * or other behaviour.
 */
namespace eRGenForms.Structures
{
    public class AportacionesFarmatic
    {
        private string _IdAportacion;
        private string _Descripcion;

        /// <summary>
        /// Starts both fields as empty strings, so the getters on a default instance return empty
        /// text rather than null.
        /// </summary>
        public AportacionesFarmatic()
        {
            _IdAportacion = "";
            _Descripcion = "";
        }
        /// <summary>
        /// Stores both arguments exactly as given, including null.
        /// </summary>
        public AportacionesFarmatic(string ID, string Desc)
        {
            _IdAportacion = ID;
            _Descripcion = Desc;
        }

        public string IdAportacion
        {
            get { return _IdAportacion; }
            set { _IdAportacion = value; }
        }

        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }


    }
}
