/*
 * Pulls an identifier, holder name, birth date and sex out of a card string that carries the code
 * CITE_CANARIA. GetCIPFromTSI finds the 16-character identifier either just before the code, when
 * the code sits past position 16, or just after it, using LimpiarTSI to cut the string from the
 * code onward. GetFechaNacimientoFromTSI and GetSexoFromTSI both call GetCIPFromTSI and read
 * digits at positions 4 to 9 of its result. The parsing methods catch every exception and return
 * an empty string, or 'E' for sex, instead of throwing.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    public class TSI_Canaria
    {
        //Constantes.
        public const string CITE_CANARIA = "803412";
        public const int LENGTH_CIP_CANARIA = 16;        

        /// <summary>
        /// Recupera el CIP de la TSI Canaria.
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static string GetCIPFromTSI(string TSI)
        {            
            string strTSILimpia = string.Empty;
            string strCIP = "";

            try
            {
                // IndexOf returns -1 when the code is absent, so that case takes the else branch,
                // where LimpiarTSI yields an empty string, Substring throws and the result is
                // empty.
                if (TSI.IndexOf(TSI_Canaria.CITE_CANARIA) > LENGTH_CIP_CANARIA)
                {                    
                    strTSILimpia = TSI.Substring(0, TSI.IndexOf(TSI_Canaria.CITE_CANARIA));
                    strTSILimpia = strTSILimpia.Trim();
                    // Keeps the last 16 characters of the trimmed text before the code, e.g. a
                    // trimmed prefix of 20 characters gives Substring(4, 16); a prefix shorter
                    // than 16 throws and yields "".
                    strTSILimpia = strTSILimpia.Substring(strTSILimpia.Length - LENGTH_CIP_CANARIA, LENGTH_CIP_CANARIA);
                    strCIP = strTSILimpia;
                }
                else
                {
                    strTSILimpia = LimpiarTSI(TSI);

                    //Dependiendo del lector, la TSI queda reducida en una posicion.
                    string tsi_auxiliar = strTSILimpia.Substring(6, 1);

                    // A space right after the six-character code pushes the identifier to start at
                    // position 7; with no space it starts at position 6.
                    if (tsi_auxiliar == " ")
                    {
                        strCIP = strTSILimpia.Substring(7, TSI_Canaria.LENGTH_CIP_CANARIA);
                    }
                    else
                    {
                        strCIP = strTSILimpia.Substring(6, TSI_Canaria.LENGTH_CIP_CANARIA);
                    }
                }
            }
            catch (Exception)
            {
                strCIP = "";
            }
            
            return strCIP;
        }

        /// <summary>
        /// Recupera el Titular de la TSI Canaria.
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static string GetTitularFromTSI(string TSI)
        {
            string strTSILimpia = "";
            string strTitular = "";
            char[] delimiterChars = { ' ' };

            try
            {
                if (TSI.IndexOf(TSI_Canaria.CITE_CANARIA) > LENGTH_CIP_CANARIA)
                {
                    // Skips the code and one separator character, then takes 29 characters of
                    // name; '$' is turned into 'ñ' before upper-casing.
                    strTSILimpia = TSI.Substring(TSI.IndexOf(TSI_Canaria.CITE_CANARIA) + TSI_Canaria.CITE_CANARIA.Length + 1, 29);
                    strTitular = strTSILimpia.Replace('$', 'ñ').ToUpper().TrimEnd(delimiterChars);
                }
                else
                {
                    strTSILimpia = LimpiarTSI(TSI);

                    //Dependiendo del lector, la TSI queda reducida en una posicion.
                    string tsi_auxiliar = strTSILimpia.Substring(6, 1);

                    if (tsi_auxiliar == " ")
                    {
                        // 24 is 7 + 16 + 1 and 23 is 6 + 16 + 1, so the 30-character name starts
                        // one character after the identifier in either layout.
                        strTitular = strTSILimpia.Substring(24, 30).TrimEnd(delimiterChars);
                    }
                    else
                    {
                        strTitular = strTSILimpia.Substring(23, 30).TrimEnd(delimiterChars);
                    }

                    strTitular = strTitular.Replace('$', 'ñ').ToUpper();
                }
            }
            catch
            {
                strTitular = "";
            }

            return strTitular;
        }

        /// <summary>
        /// Recupera la fecha de nacimiento del TSI
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static string GetFechaNacimientoFromTSI(string TSI)
        {
            string strDay = "";
            string strYear = "";
            string strMonth = "";
            string strFechaNacimiento = "";

            try
            {
                string strCIP = GetCIPFromTSI(TSI);

                // A day value above 40 has 40 subtracted, and the int conversion drops leading
                // zeros, so identifier digits "820345" at positions 4 to 9 give year "82", month
                // "03", day "5" and the result "50382".
                strDay = Convert.ToInt32(strCIP.Substring(8, 2)) > 40 ? (Convert.ToInt32(strCIP.Substring(8, 2)) - 40).ToString() : Convert.ToInt32(strCIP.Substring(8, 2)).ToString();
                strMonth = strCIP.Substring(6, 2);
                strYear = strCIP.Substring(4, 2);

                strFechaNacimiento = strDay + strMonth + strYear;
            }
            catch             
            {
                strFechaNacimiento = "";
            }

            return strFechaNacimiento;
        }
        
        /// <summary>
        /// Recupera el sexo del TSI
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static char GetSexoFromTSI(string TSI)
        {            
            char cSexo = 'E';

            try
            {
                string strCIP = GetCIPFromTSI(TSI);
                // Reads the same day field as the birth date: above 40 gives 'M', otherwise 'H'; a
                // short or non-numeric identifier falls to the catch and gives 'E'.
                cSexo = Convert.ToInt32(strCIP.Substring(8, 2)) > 40 ? 'M' : 'H';
            }
            catch
            {
                cSexo = 'E';
            }

            return cSexo;
        }        

        /// <summary>
        /// Valida el cite.
        /// </summary>
        /// <param name="CITE"></param>
        /// <returns></returns>
        public static bool IsValidCITE(string CITE)
        {
            // Obtener el resultado.
            return (CITE == CITE_CANARIA);
        }

        /// <summary>
        /// Valida el cip.
        /// </summary>
        /// <param name="CIP"></param>
        /// <returns></returns>
        public static bool IsValidCIP(string CIP)
        {
            bool blnOpResultado = false;
            try
            {
                // After trimming, any length up to 16, including an empty string, counts as valid;
                // no character checks are made.
                if (CIP == null)
                {
                    return false;
                }

                CIP = CIP.Trim();

                // Comprobar que el cip no supere los 16 caracteres.
                if (CIP.Length <= TSI_Canaria.LENGTH_CIP_CANARIA)
                {
                    blnOpResultado = true;
                }
            }
            catch
            {
                blnOpResultado = false;
            }

            return blnOpResultado;
        }

        /// <summary>
        /// Limpiar TSI
        /// </summary>
        /// <param name="CadenaTSI"></param>
        /// <returns></returns>
        private static string LimpiarTSI(string CadenaTSI)
        {
            string strCadenaLimpia = "";
            try
            {
                // Returns the text from the first occurrence of the code onward, or "" when the
                // code is absent; a null input throws inside the try and also gives "".
                if(CadenaTSI.IndexOf(TSI_Canaria.CITE_CANARIA) >=0)
                {
                    strCadenaLimpia = CadenaTSI.Substring(CadenaTSI.IndexOf(TSI_Canaria.CITE_CANARIA));
                }
            }
            catch
            {
                strCadenaLimpia = "";
            }
            return strCadenaLimpia;
        }
    }
}
