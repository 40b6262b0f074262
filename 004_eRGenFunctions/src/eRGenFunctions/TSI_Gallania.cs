using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Lee la banda de la tarjeta sanitaria del PAÍS VASCO (CITE 803402). La banda sigue las posiciones
    /// de la tarjeta nacional (ver TSI_Nacional); el CIP es numérico y quien lo lee lo completa con ceros
    /// a la izquierda hasta 8 dígitos. Los métodos devuelven "" en lugar de lanzar.
    /// </summary>
    public class TSI_Gallania
    {
        /// <summary>
        /// Recupera el CIP de la TSI: los 16 caracteres que siguen a la centinela inicial, sin espacios.
        /// </summary>
        /// <param name="TSI">Cadena leída de la banda</param>
        /// <returns>El CIP, o cadena vacía si la banda no es válida</returns>
        public static string GetCIPFromTSI(string TSI)
        {
            return TSI_Nacional.Cip(TSI);
        }

        /// <summary>
        /// Recupera el Titular (nombre y apellidos) de la TSI.
        /// </summary>
        /// <param name="TSI">Cadena leída de la banda</param>
        /// <returns>El nombre y apellidos del titular, o cadena vacía si la banda no los trae</returns>
        public static string GetTitularFromTSI(string TSI)
        {
            string strTitular = string.Empty;
            try
            {
                strTitular = TSI_Nacional.NombreYApellidos(TSI).Trim();
            }
            catch
            {
                strTitular = string.Empty;
            }
            return strTitular;
        }
    }
}
