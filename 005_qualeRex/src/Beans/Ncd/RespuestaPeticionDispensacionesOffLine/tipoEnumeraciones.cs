namespace qualeRex.Beans.Ncd.RespuestaPeticionDispensacionesOffLine {

    /// <summary>
    /// Régimen (color) de la receta del e-ticket.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoEticketTipoReceta {
        BLANCA,
        ROJA,
        VERDE,
    }

    /// <summary>
    /// Código de respuesta de la operación: 0 correcta, 1 con error.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoRespuestaOperacionNCDCodigoRespuesta {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }
}
