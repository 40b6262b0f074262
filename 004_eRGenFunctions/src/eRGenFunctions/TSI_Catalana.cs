using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Lee la banda de la tarjeta sanitaria de CATALUÑA (CITE 803401). La banda sigue las posiciones
    /// de la tarjeta nacional (ver TSI_Nacional); los métodos devuelven "" o false en lugar de lanzar.
    /// </summary>
    public class TSI_Catalana
    {
        //Constantes.
        public const int LENGTH_CIP_CATALANA = 16;

        /// <summary>
        /// Recupera el CIP de la TSI: los 16 caracteres que siguen a la centinela inicial.
        /// </summary>
        /// <param name="TSI">Cadena leída de la banda</param>
        /// <returns>El CIP, o cadena vacía si la banda no es válida</returns>
        public static string GetCIP(string TSI)
        {
            return TSI_Nacional.Cip(TSI);
        }

        /// <summary>
        /// Valida el cip: no nulo y de 16 caracteres como máximo.
        /// </summary>
        /// <param name="CIP">CIP a validar</param>
        /// <returns>true si el CIP es válido</returns>
        public static bool IsValidCIP(string CIP)
        {
            if (CIP == null)
            {
                return false;
            }
            return CIP.Trim().Length <= LENGTH_CIP_CATALANA;
        }
    }
}
