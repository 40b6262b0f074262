namespace qualeRex.Beans.Ncd.PeticionFacturacion {

    /// <summary>
    /// Origen de los datos de facturación.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoOrigen {
        FARMACIA,
        SERVIDOR,
    }

    /// <summary>
    /// Formato del documento de facturación.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoFormato {
        PDF,
        XML,
    }
}
