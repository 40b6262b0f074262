namespace qualeRex.Classes
{
    /// <summary>
    /// Tipos de evento del registro. Se convierte a valsaVia.Log.Registro.REGISTRYTYPE por valor
    /// numérico, así que los cuatro primeros mantienen su orden.
    /// </summary>
    public enum RegisterType
    {
        Suceso,
        ErrorGeneral,
        ErrorInesperado,
        Informacion,
        /// <summary>
        /// Aportación no recibida en una receta tratada como blanca.
        /// </summary>
        ErrorAportacionRechazo
    }
}
