namespace qualeRex.Model
{
    /// <summary>
    /// Perfil del usuario identificado. Los valores más bajos tienen más privilegios
    /// (Frm_Principal.CheckRequirements compara por valor numérico).
    /// </summary>
    public enum enPerfilUsuario
    {
        Farmaceutico = 0,
        Auxiliar = 1
    }

    /// <summary>
    /// Certificado con el que se identifica la sesión.
    /// </summary>
    public enum TipoCertificado
    {
        Usuario
    }
}
