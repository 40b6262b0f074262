namespace qualeRex.Beans.Ncd.RespuestaConsultarDispensacionesV2 {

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
