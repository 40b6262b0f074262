namespace eRGenFunctions
{
    /// <summary>
    /// Constantes compartidas por las funciones de lectura de la TSI.
    /// </summary>
    public static class Constantes
    {
        /// <summary>
        /// Carácter espacio, con el que se unen los apellidos leídos de la banda.
        /// </summary>
        public const char Espacio = ' ';
    }

    /// <summary>
    /// Columnas de la tabla de relación entre los CITES cortos (código de comunidad) y los CITES largos.
    /// </summary>
    public enum EIndiceRelacionCite
    {
        CiteCorto = 0,
        CiteLargo = 1
    }
}
