using eRGenFunctions;

namespace qualeRex.Classes
{
    /// <summary>
    /// Validaciones de los datos de identificación.
    /// </summary>
    public static class CValidations
    {
        /// <summary>
        /// Un código de farmacia válido tiene letras o cifras y ningún espacio ni otro carácter.
        /// </summary>
        public static bool IdFarmacia(string idFarmacia)
        {
            return !string.IsNullOrEmpty(idFarmacia) && CValidaciones.IsAlfanumericString(idFarmacia, false);
        }
    }
}
