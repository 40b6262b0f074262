namespace qualeRex.Beans.Ncd.DatosDispensaciones {

    /// <summary>
    /// Régimen (color) de la receta.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoDatosDeArchivoRegimenReceta {
        BLANCA,
        ROJA,
        VERDE,
    }

    /// <summary>
    /// Camino por el que se registró la dispensación.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoDatosDeArchivoCamino {
        ONLINE,
        OFFLINE,
    }
}
