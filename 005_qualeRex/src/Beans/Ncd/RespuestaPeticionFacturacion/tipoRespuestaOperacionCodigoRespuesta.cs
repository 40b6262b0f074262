namespace qualeRex.Beans.Ncd.RespuestaPeticionFacturacion {

    /// <summary>
    /// Código de respuesta de la operación: 0 correcta, 1 con error.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoRespuestaOperacionCodigoRespuesta {
        [System.Xml.Serialization.XmlEnumAttribute("0")]
        Item0,
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1,
    }
}
