namespace qualeRex.Beans.Ncd.ProfesionalesFarmacia {

    /// <summary>
    /// Papel del profesional en la farmacia.
    /// </summary>
    [System.SerializableAttribute()]
    public enum tipoListaProfesionalesFarmaciaRol {
        FARMACEUTICO,
        AUXILIAR,
    }
}
