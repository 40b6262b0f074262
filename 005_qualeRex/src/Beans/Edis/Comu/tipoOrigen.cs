namespace qualeRex.Beans.Edis.Comu {
    using System.Xml.Serialization;

    /// <summary>
    /// Origen de la operación confirmada.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://EDIS/esquemas/1.0")]
    public enum tipoOrigen {
        FARMACIA,
        SERVIDOR,
    }
}
