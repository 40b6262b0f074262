using valsaVia;

namespace qualeRex.Classes
{
    /// <summary>
    /// Artículo vendido que el cotejo no ha podido asignar a ninguna dispensación: su código y su
    /// descripción en la base de datos.
    /// </summary>
    public class ArticuloSinAsignar
    {
        public ArticuloSinAsignar(string cadenaConexion, string codigo)
        {
            Codigo = codigo;
            CMedicineBasicInfo articulo = new CMedicineBasicInfo(cadenaConexion, codigo);
            Descripcion = articulo.Descripcion;
        }

        public string Codigo { get; private set; }

        public string Descripcion { get; private set; }
    }
}
