/*
 * Holds one group's integer id, description and three float price values as a plain mutable
 * object. The setters store values without checks. Reset puts every field back to the state a new
 * instance starts in.
 */
namespace eRGenFunctions.GestionConjuntos.Classes
{
    public class GrupoNacional
    {
        private int _idGrupoGen;
        /// <summary>
        /// Starts as empty rather than null, and Reset restores that. The setter can still store
        /// null.
        /// </summary>
        private string _descripcion = string.Empty;
        private float _precioRef;
        private float _precioMenor;
        private float _tipoPrecio;

        public GrupoNacional()
        { }
        public int IdGrupoGen
        {
            get { return _idGrupoGen; }
            set { _idGrupoGen = value; }
        }
        public string Descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
        public float PrecioRef
        {
            get
            { return _precioRef; }
            set
            { _precioRef = value; }
        }
        public float PrecioMenor
        {
            get { return _precioMenor; }
            set
            {
                _precioMenor = value;
            }
        }
        public float TipoPrecio
        {
            get { return _tipoPrecio; }
            set
            {
                _tipoPrecio = value;
            }
        }
        /// <summary>
        /// Lets one instance be reused between loads: the floats go back to 0f, the id to 0 and the
        /// description to empty text.
        /// </summary>
        public void Reset()
        {
            try
            {
                _idGrupoGen = 0;
                _descripcion = string.Empty;
                _precioRef = 0f;
                _precioMenor = 0f;
                _tipoPrecio = 0f;
            }
            catch { }
        }
    }
}
