using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Clase con los parametros correspondientes a la region de Baleares.
    /// </summary>
    public class TSI_Baleares
    {
        //Constantes.
        public const string CITE_BALEARES = "803414";
        public const int LENGTH_CIP_BALEARES = 16;        

        /// <summary>
        /// Recupera el CIP de la TSI.
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static string GetCIPFromTSI(string TSI)
        {                                        
            // Any failure, including text without the issuer code, gives an empty string.
            string strCIP = "";

            try
            {                
                // The cleaned text starts at the issuer code, so the offsets below count from it.
                string strTSILimpia = LimpiarTSI(TSI);

                //Dependiendo del lector, la TSI queda reducida en una posicion.
                string tsi_auxiliar = strTSILimpia.Substring(6, 1);

                // A space at position 6 means the reader kept the separator after the code,
                // shifting fields by one.
                if (tsi_auxiliar == " ")
                {
                    strCIP = strTSILimpia.Substring(7, TSI_Baleares.LENGTH_CIP_BALEARES);                    
                }
                else
                {
                    strCIP = strTSILimpia.Substring(6, TSI_Baleares.LENGTH_CIP_BALEARES);                    
                }                
                
            }
            catch (Exception)
            {
                strCIP = "";
            }
            
            return strCIP;
        }

        /// <summary>
        /// Recupera el Titular del TSI.
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        public static string GetTitularFromTSI(string TSI)
        {
            string strTitular = "";            

            try
            {
                string strTSILimpia = LimpiarTSI(TSI);

                //Dependiendo del lector, la TSI queda reducida en una posicion.
                string tsi_auxiliar = strTSILimpia.Substring(6, 1);

                if (tsi_auxiliar == " ")
                {                    
                    // The name is 30 characters, trailing spaces trimmed, from 24 or 23 depending
                    // on the separator.
                    strTitular = strTSILimpia.Substring(24, 30).TrimEnd(' ');                    
                }
                else
                {
                    strTitular = strTSILimpia.Substring(23, 30).TrimEnd(' ');
                }

                // '$' is read as 'ñ', and the name is upper-cased after that swap.
                strTitular = strTitular.Replace('$', 'ñ').ToUpper();
            }
            catch
            {
                strTitular = "";
            }

            return strTitular;
        }

        /// <summary>
        /// Recupera la Fecha de Nacimiento del TSI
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

                // Day is characters 8 and 9 of the identifier, minus 40 when above 40. Example
                // "52" gives day 12.
                strDay = Convert.ToInt32(strCIP.Substring(8, 2)) > 40 ? (Convert.ToInt32(strCIP.Substring(8, 2)) - 40).ToString() : Convert.ToInt32(strCIP.Substring(8, 2)).ToString();
                strMonth = strCIP.Substring(6, 2);
                strYear = strCIP.Substring(4, 2);

                // Day, month and two-digit year joined with no separator; a single-digit day is
                // not padded.
                strFechaNacimiento = strDay + strMonth + strYear;
            }
            catch             
            {
                strFechaNacimiento = "";
            }

            return strFechaNacimiento;
        }
        
        /// <summary>
        /// Recupera el Sexo del TSI
        /// </summary>
        /// <param name="TSI">Codigo de validacion</param>
        /// <returns></returns>
        public static char GetSexoFromTSI(string TSI)
        {
            string strTSILimpia = "";
            char cSexo = 'E';

            try
            {
                strTSILimpia = GetCIPFromTSI(TSI);
                // Reads positions 8 and 9 of the identifier, the same day field the birth date uses.
                cSexo = Convert.ToInt32(strTSILimpia.Substring(8, 2)) > 40 ? 'M' : 'H';
            }
            catch
            {
                cSexo = 'E';
            }

            return cSexo;
        }        

        /// <summary>
        /// Recupera el Cip del Codigo de Validacion.
        /// </summary>
        /// <param name="Cadena">Codigo de validacion</param>
        /// <returns></returns>
        public static string GetCIP(string Cadena)
        {            
            string strNumeroTSI = string.Empty;
            
            try
            {
                // Takes the identifier after the code and its separator; a reader that drops the
                // separator leaves the identifier's first letter right after the code.
                string strTSILimpia = LimpiarTSI(Cadena);
                strNumeroTSI = strTSILimpia.Substring(Char.IsLetter(strTSILimpia, 6) ? 6 : 7, TSI_Baleares.LENGTH_CIP_BALEARES).Trim();
            }
            catch
            {
                strNumeroTSI = string.Empty;
            }

            return strNumeroTSI;
        }        

        /// <summary>
        /// Valida el cite.
        /// </summary>
        /// <param name="CITE"></param>
        /// <returns></returns>
        public static bool IsValidCITE(string CITE)
        {
            // Obtener el resultado.
            return (CITE == CITE_BALEARES);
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
                // Null throws here and is caught, giving false.
                CIP = CIP.Trim();

                // Comprobar que el cip tenga 16 caracteres.
                if (CIP.Length == TSI_Baleares.LENGTH_CIP_BALEARES)
                {
                    // Valid means exactly 16 characters: four consonants followed by twelve
                    // digits.
                    blnOpResultado = CValidaciones.IsConsonanteString(CIP.Substring(0, 4)) &&
                                     CValidaciones.IsNumericString(CIP.Substring(4));
                }
            }
            catch
            {
                blnOpResultado = false;
            }

            return blnOpResultado;
        }

        /// <summary>
        /// Indica si es un CIP Valido
        /// </summary>
        /// <param name="CIP">CIP</param>
        /// <returns></returns>
        public static bool EsCIPValido(string CIP)
        {
            bool blnOpResultado;
            try
            {
                // Only checks for a non-empty value, unlike IsValidCIP.
                blnOpResultado = !string.IsNullOrEmpty(CIP);
            }
            catch
            {
                blnOpResultado = false;
            }
            return blnOpResultado;
        }

        /// <summary>
        /// Limpia el codigo de validacion.
        /// </summary>
        /// <param name="CadenaTSI"></param>
        /// <returns></returns>
        private static string LimpiarTSI(string CadenaTSI)
        {
            string strCadenaLimpia = string.Empty;

            try
            {
                if (CadenaTSI.IndexOf(TSI_Baleares.CITE_BALEARES) >= 0)
                {
                    // Returns the text from the first issuer code onward, or "" when it is absent.
                    strCadenaLimpia = CadenaTSI.Substring(CadenaTSI.IndexOf(TSI_Baleares.CITE_BALEARES));
                }
            }
            catch
            {
                strCadenaLimpia = string.Empty;
            }

            return strCadenaLimpia;
        }
    }
}
