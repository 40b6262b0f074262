/*
 * Mutable record for one price group: an integer group id, a description and three float values,
 * exposed through plain get/set properties.
 */
namespace eRGenFunctions.GestionConjuntos.Classes
{
    public class GrupoPMaximos
    {
        int _idGrupoGen;
        /// <summary>
        /// Starts empty rather than null, and Reset restores empty, so Descripcion is null only if
        /// a caller sets it so.
        /// </summary>
        string _descripcion = string.Empty;
        float _precioRef;
        float _precioMenor;
        float _tipoPrecio;

        public GrupoPMaximos()
        {

        }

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
            get { return _precioRef; }
            set { _precioRef = value; }
        }

        public float PrecioMenor
        {
            get { return _precioMenor; }
            set { _precioMenor = value; }
        }

        public float TipoPrecio
        {
            get { return _tipoPrecio; }
            set { _tipoPrecio = value; }
        }

        /// <summary>
        /// Returns every field to the value a new instance has, so one object can be reused for
        /// another group.
        /// </summary>
        public void Reset()
        {
            try
            {
                _idGrupoGen = 0;
                _descripcion = string.Empty;
                _precioRef = 0;
                _precioMenor = 0;
                _tipoPrecio = 0;
            }
            catch
            {
            }
        }
    }
}
