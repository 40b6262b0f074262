using System;

namespace eRGenFunctions.GestionTSI
{    
    /// <summary>
    /// Parses the swipe text of a card whose issuer code is CITE_CACERES; every getter returns an
    /// empty string instead of throwing.
    /// </summary>
    public class TSI_Extremadura
    {
        //Constantes.
        public const string CITE_CACERES = "803413";
        public const int LENGTH_CIP_EXTREMADURA = 16;
        
        
        /// <summary>
        /// Recupera el cite.
        /// </summary>
        /// <param name="CadenaTSI"></param>
        /// <returns></returns>
        public static string GetCITE(string CadenaTSI)
        {            
            // Position comes from the first '8' anywhere in the text, so an '8' before the issuer
            // code shifts the whole slice.
            string strCITE;

            try
            {
                // Buscar el inicio del Cite.
                int snInicioCite = CadenaTSI.IndexOf('8');

                // Extraer el CITE
                strCITE = CadenaTSI.Substring(snInicioCite, 6); 

            }
            catch (Exception)
            {
                // Also reached when the text has no '8': IndexOf gives -1 and Substring throws, as
                // it does when fewer than six characters follow.
                strCITE = "";
            }

            // Devolver el resultado.
            return strCITE;
        }

        /// <summary>
        /// Recupera el CIP.
        /// </summary>
        /// <param name="CadenaTSI"></param>
        /// <returns></returns>
        public static string GetCIP(string CadenaTSI)
        {
            string strCIP;
            // Three layouts are told apart by length and by comparing two separator positions; the
            // first match wins.
            try
            {
                // Comprobar si la tsi tiene el formato
                // anterior (104 posiciones).
                if (CadenaTSI.Length == 104)
                {
                    // Formato sin RRSS.
                    strCIP = CadenaTSI.Substring(1, TSI_Extremadura.LENGTH_CIP_EXTREMADURA);
                }
                else if (CadenaTSI.Length < 104 && CadenaTSI[17] == CadenaTSI[34])
                {
                    // Formato con RRSS.
                    strCIP = CadenaTSI.Substring(18, TSI_Extremadura.LENGTH_CIP_EXTREMADURA);
                }
                else
                {
                    // Buscar el inicio del Cite.
                    int snInicioCite = CadenaTSI.IndexOf('8');

                    // Extraer el cip.
                    strCIP = CadenaTSI.Substring(snInicioCite + 7, TSI_Extremadura.LENGTH_CIP_EXTREMADURA);
                }
            }
            catch (Exception)
            {
                // Also covers null input and texts shorter than 35 characters, where CadenaTSI[34]
                // throws.
                strCIP = "";
            }
            // Devolver el resultado.
            return strCIP;
        }

        /// <summary>
        /// Recupera el Titular.
        /// </summary>
        /// <param name="CadenaTSI"></param>
        /// <returns></returns>
        public static string GetTitular(string CadenaTSI)
        {
            string strTitular;
            try
            {
                // Comprobar si la tsi tiene el formato
                // anterior (104 posiciones).
                if (CadenaTSI.Length == 104)
                {
                    // Formato sin RRSS.
                    strTitular = CadenaTSI.Substring(38, 39);
                }
                else if (CadenaTSI.Length < 104 && CadenaTSI.Length > 77 && CadenaTSI[37] == CadenaTSI[77])
                {
                    // Formato con RRSS.
                    strTitular = CadenaTSI.Substring(38, 39);
                }
                else
                {
                    // Buscar el inicio del Cite.
                    int snInicioCite = CadenaTSI.IndexOf('8');

                    // Extraer el titular.
                    strTitular = CadenaTSI.Substring(snInicioCite + 24, 30);
                }
            }
            catch (Exception)
            {
                // An empty string tells the caller the holder could not be read, not that the name
                // is blank.
                strTitular = "";
            }
            // Devolver el resultado.
            return strTitular;
        }

        /// <summary>
        /// Valida el cite.
        /// </summary>
        /// <param name="CITE"></param>
        /// <returns></returns>
        public static bool IsValidCITE(string CITE)
        {
            // Obtener el resultado.
            return (CITE == CITE_CACERES);
        }

        /// <summary>
        /// Valida el cip.
        /// </summary>
        /// <param name="CIP"></param>
        /// <returns></returns>
        public static bool IsValidCIP(string CIP)
        {
            // Obtener el resultado.
            return true;            
        }       
    }
}
