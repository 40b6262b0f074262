/*
 * Reads identity fields out of an Asturias health card strip (TSI) and checks the codes it holds.
 * Most getters first call LimpiarTSI, so their fixed offsets count from the first CITE_ASTURIAS in
 * the strip; when tipoTarjetaNueva finds ASTU near the start, GetCIPAutonomicoFromTSI and
 * GetTitularFromTSI read the raw strip instead. Birth date and sex decode the same two CIP digits
 * from GetCIPFromTSI. GetControlDigit builds the ASTU code's check digits and IsValidCIPA verifies
 * them. Failures are caught and returned as an empty string, false or 'E'.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    public class TSI_Asturias
    {
        public const string CITE_ASTURIAS = "803405";
        public const int LENGTH_CIP_ASTURIAS = 16;
        /// <summary>
        /// Tried in this order; the first separator that splits the strip decides the result.
        /// </summary>
        public const String SEPARADORES = "&^*";

        /// <summary>
        /// Returns 16 characters starting 7 after the CITE code; empty when the code is missing or
        /// the strip is too short.
        /// </summary>
        public static string GetCIPFromTSI(string TSI)
        {
            string sReturn = "";

            try
            {
                string sAux = LimpiarTSI(TSI);
                sReturn = sAux.Substring(7, LENGTH_CIP_ASTURIAS);
            }
            catch (Exception)
            {
                sReturn = "";
            }

            return sReturn;
        }

        /// <summary>
        /// A length above 17 keeps Substring(1, 16) in range; a null TSI throws to the caller's
        /// catch.
        /// </summary>
        private static bool tipoTarjetaNueva(string TSI)
        {
            bool bResult = false;

            if (TSI.Length > 17)
            {
                string sCip = TSI.Substring(1, LENGTH_CIP_ASTURIAS);
                bResult = sCip.ToUpper().Contains("ASTU");
            }

            return bResult;
        }

        /// <summary>
        /// New cards: raw positions 1–16. Otherwise ASTU, ten characters from position 10 after the
        /// last separator, and GetControlDigit's two digits, 16 characters in all. Empty when no
        /// separator occurs, the tail is too short or the check fails.
        /// </summary>
        public static string GetCIPAutonomicoFromTSI(string TSI)
        {
            string sReturn = "";

            try
            {
                if (tipoTarjetaNueva(TSI))
                {
                    return TSI.Substring(1, LENGTH_CIP_ASTURIAS);
                }
                else
                {
                    string sAux = LimpiarTSI(TSI);
                    string[] arr;

                    for (int i = 0; i < SEPARADORES.Length; i++)
                    {
                        arr = sAux.Split(SEPARADORES[i]);

                        if (arr != null && arr.Length > 1)
                        {
                            string aux = arr[arr.Length - 1];
                            aux = aux.Substring(10, 10);
                            string sDigitoControl = GetControlDigit(aux);

                            if (string.IsNullOrEmpty(sDigitoControl))
                            {
                                return string.Empty;
                            }

                            sReturn = "ASTU" + aux + sDigitoControl;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                sReturn = "";
            }

            return sReturn;
        }

        /// <summary>
        /// Walks the input from its last character, putting alternate characters into chaux (last,
        /// third-from-last, …) and the rest into saux. chaux is parsed as one number and doubled,
        /// its digits are appended to saux, all digit characters are summed, 823 is added, and 99
        /// minus the sum mod 97 is returned as two digits, 03–99. Example: 0123456789 gives chaux
        /// 97531, doubled 195062, saux 86420195062 summing 43; 866 mod 97 is 90, so 09. Null, empty
        /// or non-numeric chaux yields empty.
        /// </summary>
        private static string GetControlDigit(string ptIn_cadena)
        {
            Boolean sw = true;
            String res = String.Empty, ret = String.Empty;
            String chaux = String.Empty, saux = String.Empty;
            int iaux = 0;
            int total = 0;

            try
            {
                while (!String.IsNullOrEmpty(ptIn_cadena))
                {
                    if (sw)
                    {
                        chaux += ptIn_cadena.Substring(ptIn_cadena.Length - 1, 1);
                        sw = false;
                    }
                    else
                    {
                        saux += ptIn_cadena.Substring(ptIn_cadena.Length - 1, 1);
                        sw = true;
                    }

                    ptIn_cadena = ptIn_cadena.Substring(0, ptIn_cadena.Length - 1);
                }

                // duplica el número formado por los caracteres en posición impar.
                if (Int32.TryParse(chaux, out iaux))
                    iaux *= 2;
                else
                    return String.Empty;

                saux += iaux.ToString();

                if (String.IsNullOrEmpty(saux))
                    return String.Empty;

                // suma todos los caracteres.
                int piaux;

                for (int i = 0; i < saux.Length; i++)
                {
                    // Non-digit characters are skipped rather than failing the check.
                    if (Int32.TryParse(saux[i].ToString(), out piaux))
                        total += piaux;
                }

                // suma el valor del código ASTU.
                total += 823;                

                res = ((99 - (total % 97))).ToString("00");

            }
            catch (Exception)
            {
                res = String.Empty;
            }

            return res;
        }

        /// <summary>
        /// New cards: 39 raw characters from position 38, left empty if the strip has 77 characters
        /// or fewer. Old cards: 30 characters from position 24 after the CITE code, trailing spaces
        /// trimmed. '$' then becomes 'ñ' and upper-casing turns it into 'Ñ'.
        /// </summary>
        public static string GetTitularFromTSI(string TSI)
        {
            string sReturn = "";

            try
            {
                string sAux = String.Empty;

                if (tipoTarjetaNueva(TSI))
                {
                    if (TSI.Length > 77)
                    {
                        sAux = TSI.Substring(38, 39);
                    }
                }
                else
                {
                    char[] chTrimAux;
                    string sTSIAux = LimpiarTSI(TSI);

                    chTrimAux = new[] { ' ' };
                    sAux = sTSIAux.Substring(24, 30).TrimEnd(chTrimAux);
                }

                sReturn = sAux.Replace('$', 'ñ').ToUpper();
            }
            catch (Exception)
            {
                sReturn = "";
            }

            return sReturn;
        }

        /// <summary>
        /// Returns six digits: the day from CIP positions 8–9 (minus 40 when above 40), then
        /// positions 6–7, then 4–5. Example: a CIP with 85, 03 and 47 there gives 070385. Empty on
        /// a missing CIP or non-numeric digits.
        /// </summary>
        public static string GetFechaNacimientoFromTSI(string TSI)
        {
            string sReturn = "";

            try
            {
                string sCIP = GetCIPFromTSI(TSI);

                int iDayMen = System.Convert.ToInt32(sCIP.Substring(8, 2));
                int iDay = (iDayMen > 40) ? (iDayMen - 40) : iDayMen;

                sReturn = string.Format("{0}{1}{2}", iDay.ToString("00"), sCIP.Substring(6, 2), sCIP.Substring(4, 2));
            }
            catch (Exception)
            {
                sReturn = "";
            }

            return sReturn;
        }

        public static char GetSexoFromTSI(string TSI)
        {
            char cReturn = 'E';

            try
            {
                string sAux = GetCIPFromTSI(TSI);
                // Offset 8 here is relative to the CIP, as in
                // GetFechaNacimientoFromTSI. 'E' is returned on any parse failure.
                int iDayMen = System.Convert.ToInt32(sAux.Substring(8, 2));
                // Same over-40 rule as GetFechaNacimientoFromTSI; exactly 40 counts as 'H'.
                cReturn = (iDayMen > 40) ? 'M' : 'H';
            }
            catch (Exception)
            {
                cReturn = 'E';
            }

            return cReturn;
        }

        /// <summary>
        /// Devuelve el valor del tipo de usuario contenido en la tira de TS-I que se le pasa como parámetro
        /// <para>
        /// En caso de error, devuelve una cadena vacía.
        /// </para>
        /// </summary>
        /// <param name="Cadena">Tira de la tarjeta sanitaria.</param>
        /// <returns>Devuelve el string con el valor del tipo de usuario, o una cadena vacía en caso de error.</returns>
        public static string GetTipoUsuario(string Cadena)
        {
            string sAux = string.Empty;

            try
            {
                sAux = LimpiarTSI(Cadena);
                // The offset counts from the start of the CITE code, not of the raw strip.
                return sAux.Substring(56, 2);                
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Devuelve la fecha de caducidad en la tira de la tarjeta sanitaria con formato MMYY o String.Empty en caso de error.
        /// </summary>
        /// <param name="Cadena">Tira de la tarjeta sanitaria.</param>
        /// <returns>Formato devuelto MMYY</returns>
        public static string GetFechaCaducidad(string Cadena)
        {
            string sAux = string.Empty;

            try
            {
                sAux = LimpiarTSI(Cadena);
                // Swaps the two 2-character fields at 61 and 63: cleaned characters 2612 there
                // come back as 1226.
                return sAux.Substring(63, 2) + sAux.Substring(61, 2);
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        
        public static Boolean IsValidCITE(String CITE)
        {
            // Exact, case-sensitive match; null or surrounding spaces give false.
            return CITE == CITE_ASTURIAS ? true : false;
        }

        /// <summary>
        /// Needs 16 characters after trimming, a four-character alphabetic prefix that is not ASTU
        /// in any case, then a numeric rest, so any ASTU code is rejected here. Null gives false.
        /// </summary>
        public static Boolean IsValidCIP(String CIP)
        {
            Boolean bResult = false;

            try
            {
                CIP = CIP.Trim();

                if (CIP.Length == LENGTH_CIP_ASTURIAS)
                {
                    bResult = ("ASTU".Equals(CIP.Substring(0, 4).ToUpper()) == false)
                              && CValidaciones.IsAlfabeticString(CIP.Substring(0, 4))
                              && CValidaciones.IsNumericString(CIP.Substring(4));
                }
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Counterpart of GetCIPAutonomicoFromTSI: requires ASTU in any case, a numeric rest, and
        /// GetControlDigit of positions 4–13 equal to positions 14–15. For ASTU012345678909 the
        /// final 09 matches GetControlDigit of 0123456789.
        /// </summary>
        public static Boolean IsValidCIPA(String CIPA)
        {
            Boolean bResult = false;

            try
            {
                CIPA = CIPA.Trim();

                if (CIPA.Length == LENGTH_CIP_ASTURIAS)
                {
                    bResult = (CValidaciones.IsAlfabeticString(CIPA.Substring(0, 4))
                               && "ASTU".Equals(CIPA.Substring(0, 4).ToUpper()))
                              && CValidaciones.IsNumericString(CIPA.Substring(4))
                              && GetControlDigit(CIPA.Substring(4, 10)).Equals(CIPA.Substring(14));
                }
            }
            catch (Exception)
            {
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Cuts the strip at the first CITE_ASTURIAS so later offsets are relative to it; returns
        /// empty when the code is absent or the strip is null.
        /// </summary>
        private static String LimpiarTSI(String CadenaTSI)
        {
            string sReturn = "";

            try
            {
                if (CadenaTSI.IndexOf(CITE_ASTURIAS) >= 0)
                {
                    sReturn = CadenaTSI.Substring(CadenaTSI.IndexOf(CITE_ASTURIAS));                    
                }
            }
            catch (Exception)
            {
                sReturn = "";
            }

            return sReturn;
        }
    }
}
