namespace qualeRex.Beans.Ncd.API_NCD_ComunV3 {
    using System.Xml.Serialization;

    // Enumerados del esquema común del API, con los valores que usa el programa. Los comparten los
    // tipos comunes de las tres versiones (API_NCD_C, API_NCD_Comun_2 y API_NCD_ComunV3) y los de EDIS.

    /// <summary>
    /// Categoría de un aviso. CORRECTO es otro nombre de EXITO, que es el valor por defecto
    /// cuando la respuesta no trae aviso.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoCategoriaAviso {
        EXITO,
        CORRECTO = EXITO,
        ADVERTENCIA,
        ERROR,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoCategoriaMensajeValidacion {
        INFORMACION,
        ADVERTENCIA,
        ERROR,
    }

    /// <summary>
    /// Modo de identificación del paciente. TIS_MANUAL es otro nombre de MANUAL (código TIS tecleado).
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoModoIdentificacion {
        BANDA_LECTURA,
        CHIP_LECTURA,
        MANUAL,
        TIS_MANUAL = MANUAL,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoIdioma {
        ES,
        EU,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoSexo {
        HOMBRE,
        HEMBRA,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClaseDocumentoIdentificacion {
        NIF,
        NIE,
        PASAPORTE,
        /// <summary>Otro documento, que no sirve para el libro recetario (se pide el NIF de los psicótropos).</summary>
        OTRO,
    }

    /// <summary>
    /// Régimen de financiación del crédito (color de la receta).
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoFinanciacionCredito {
        BLANCA,
        ROJA,
        VERDE,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClaseDispensabilidad {
        VERDE,
        AMARILLO,
        ROJO,
        GRIS,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoEsfera {
        VERDE,
        AMARILLA,
        ROJO,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoEstadoVisado {
        PENDIENTE,
        AUTORIZADO,
        DENEGADO,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClaseProducto {
        MEDICAMENTO,
        FORMULA,
        DIETOTERAPICO,
        EFECTO_Y_ACCESORIOS,
    }

    /// <summary>
    /// Tratamiento agudo o crónico de la prescripción.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClasePrescripcion {
        AGUDO,
        CRONICO,
    }

    /// <summary>
    /// Tratamiento agudo o crónico del crédito.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClaseCredito {
        AGUDO,
        CRONICO,
    }

    /// <summary>
    /// Régimen del paciente en farmacia; se muestra por su nombre.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoClaseFarmacia {
        ACTIVO,
        PENSIONISTA,
    }

    /// <summary>
    /// Papel del profesional de la farmacia.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoRole {
        FARMACEUTICO,
        AUXILIAR,
    }

    /// <summary>
    /// Dosis de la toma que se imprime para el paciente.
    /// </summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoImprimiblePaciente {
        PRINCIPAL,
        POSOLOGICA,
        SOLUCION,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://NCD/eRezeta/request/API_NCD_Comun_3.0")]
    public enum tipoAlgoritmoEncriptacion {
        AES,
    }
}
