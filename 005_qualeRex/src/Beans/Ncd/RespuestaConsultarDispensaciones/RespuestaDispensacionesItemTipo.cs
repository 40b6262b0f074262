namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensaciones {

    /// <summary>
    /// Régimen (color) de la receta dispensada.
    /// </summary>
    [System.SerializableAttribute()]
    public enum RespuestaDispensacionesItemTipo {
        BLANCA,
        ROJA,
        VERDE,
    }
}
