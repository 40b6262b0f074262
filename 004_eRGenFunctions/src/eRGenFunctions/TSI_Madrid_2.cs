// ********************************************************************************
// Clase para filiación TSI procedente de Madrid
// ********************************************************************************

using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Parses Madrid TSI strings. GetCipFromTsi, GetCipaFromTsi and IsValidTsi share the same
    /// layout detection. After the Madrid CITE is found and a leading "%" is ensured, the text is
    /// split on '&amp;' when it has the '_Ñ'…'¡'…'_' shape, or on '^' when it has the '?;'…'='…'?'
    /// shape. Field 1 of the split is taken as the CIP and field 2 as the CIPA.
    /// </summary>
    public class TSI_Madrid_2
    {
        /// <summary>
        /// This value is searched for anywhere in longer inputs. Only its presence is checked, not
        /// its position.
        /// </summary>
        public const string CiteMadrid      = "803416";
        /// <summary>
        /// IsValidCip requires a CIP of exactly this length. Inputs of this length or shorter are
        /// treated as a bare CIP rather than a full TSI.
        /// </summary>
        public const int    LengthCipMadrid = 16;

        //---------------------------------------------------------------
        // Dada una TSI Madrid inválida devuelve el CITE que contiene
        //---------------------------------------------------------------
        public static string GetCiteFromTsi(string tsi)
        {
            string res;
            try
            {
                string tsiLimpia = LimpiarTsi(tsi);
                // Skips the first character of the cleaned text and takes six. LimpiarTsi returns
                // empty for null input or for text shorter than 76 characters, and then Substring
                // throws and the result is empty.
                res = tsiLimpia.Substring(1, 6);
            }
            catch { res = string.Empty; }

            return res;
        }



        //---------------------------------------------------------------
        // Dada una TSI Madrid válida devuelve el CIP que contiene
        //---------------------------------------------------------------
        public static string GetCipFromTsi(string tsi)
        {
            string res = string.Empty ;

            // Null or empty input returns empty before any parsing.
            if (string.IsNullOrEmpty(tsi)) return string.Empty;

            try
            {
                // El CIP de Madrid se procesa directamente en este caso
                if (tsi.Length <= LengthCipMadrid)
                {
                    // The whole input is taken, but it must still pass IsValidCip at the end. For
                    // example, "ABCD123456789012" is returned as is, while a 10-character string
                    // ends as empty.
                    res = tsi;
                }
                else
                {
                    // An input longer than 16 characters must contain the Madrid CITE somewhere,
                    // or the method returns empty at once.
                    int inCite = tsi.IndexOf(CiteMadrid, StringComparison.InvariantCulture);
                    if (inCite < 0) return string.Empty;

                    if ((tsi.StartsWith("%B")) || (tsi.StartsWith("B")))
                    {
                        // A track beginning with 'B' is given a leading '%' so both forms go
                        // through the same checks. The '%' stays in field 0 only and does not
                        // affect the CIP field.
                        if (tsi.StartsWith("B"))
                            tsi = tsi.Insert(0, "%");

                        string[] strArr = null;
                        // This is the first layout: the text contains '&', ends with '_', and has
                        // '_Ñ' before the first '¡'. Splitting on '&' puts the CIP in field 1.
                        if ((tsi.Contains("&"))  &&
                            (tsi.Contains("_Ñ")) &&
                            (tsi.EndsWith("_"))  &&
                            (tsi.Contains("¡"))  &&
                            (tsi.IndexOf("_Ñ", StringComparison.InvariantCulture) < tsi.IndexOf("¡", StringComparison.InvariantCulture)))
                        {
                            strArr = tsi.Split('&');
                        }
                        else if ((tsi.Contains("^"))  &&
                                 (tsi.Contains("?;")) &&
                                 (tsi.EndsWith("?"))  &&
                                 (tsi.Contains("="))  &&
                                 (tsi.IndexOf("?;", StringComparison.InvariantCulture) < tsi.IndexOf("=", StringComparison.InvariantCulture)))
                        {
                            // This is the second layout: the text contains '^', ends with '?', and
                            // has '?;' before the first '='. Splitting on '^' puts the CIP in
                            // field 1.
                            strArr = tsi.Split('^');
                        }
                        else
                            res = string.Empty;

                        // If neither layout matched, strArr stays null and res stays empty. A
                        // split that yields a single field also leaves res empty.
                        if ((strArr != null)  &&
                            (strArr.Length > 1))
                        {
                            res = strArr[1];
                        }
                    }
                    else res = String.Empty;
                }
            }
            catch { res = String.Empty; }

            // Every path, including the short bare-CIP path, ends at this check. Only a value
            // whose trimmed form is 16 characters, with four letters followed by digits, is
            // returned. The returned value is the untrimmed field.
            if (!IsValidCip(res)) return string.Empty;

            return res;
        }


        /// <summary>
        /// Uses the same detection as GetCipFromTsi but returns field 2 of the split as the CIPA,
        /// which is then checked only for being numeric.
        /// </summary>
        public static string GetCipaFromTsi(string tsi)
        {
            string res = string.Empty;

            if (string.IsNullOrEmpty(tsi)) return string.Empty;

            try
            {
                // El CIP de Madrid se procesa directamente en este caso
                if (tsi.Length <= LengthCipMadrid)
                {
                    // Short input is returned whole if its trimmed form passes the numeric check,
                    // whatever its length.
                    res = tsi;
                }
                else
                {
                    int inCite = tsi.IndexOf(CiteMadrid, StringComparison.InvariantCulture);
                    if (inCite < 0) return string.Empty;

                    if ((tsi.StartsWith("%B")) || (tsi.StartsWith("B")))
                    {
                        if (tsi.StartsWith("B"))
                            tsi = tsi.Insert(0, "%");

                        string[] strArr = null;
                        if ((tsi.Contains("&"))  &&
                            (tsi.Contains("_Ñ")) &&
                            (tsi.EndsWith("_"))  &&
                            (tsi.Contains("¡"))  &&
                            (tsi.IndexOf("_Ñ", StringComparison.InvariantCulture) < tsi.IndexOf("¡", StringComparison.InvariantCulture)))
                        {
                            strArr = tsi.Split('&');
                        }
                        else if ((tsi.Contains("^"))  &&
                                 (tsi.Contains("?;")) &&
                                 (tsi.EndsWith("?"))  &&
                                 (tsi.Contains("="))  &&
                                 (tsi.IndexOf("?;", StringComparison.InvariantCulture) < tsi.IndexOf("=", StringComparison.InvariantCulture)))
                        {
                            strArr = tsi.Split('^');
                        }
                        else
                            res = string.Empty;

                        // At least three fields are needed, because the CIPA is field 2.
                        if ((strArr != null)  &&
                            (strArr.Length > 2))
                        {
                            res = strArr[2];
                        }
                    }
                    else res = String.Empty;
                }
            }
            catch { res = String.Empty; }

            // Field values that fail the numeric check are replaced by empty.
            if (!IsValidCipa(res)) return string.Empty;

            return res;
        }


        //---------------------------------------------------------------
        // Verifica si el CITE es el CITE TSI de la CCAA
        //---------------------------------------------------------------
        public static bool IsValidCite(string cite)
        {            
            // Only the six-character form of the CITE is accepted, by exact match.
            return (cite == CiteMadrid);
        }



        //---------------------------------------------------------------
        // Verifica si el CIP es un CIP válido
        //---------------------------------------------------------------
        public static bool IsValidCip(string cip)
        {
            try
            {
              // Null input throws here and yields false.
              cip = cip.Trim();
              // Requires 16 characters: the first 4 must pass CValidaciones.IsAlfabeticString and
              // the remaining 12 must pass IsNumericString, as in "ABCD123456789012".
              return ( (cip.Length == LengthCipMadrid)                                && 
                       (CValidaciones.IsAlfabeticString(cip.Substring(0,4)))          &&
                       (CValidaciones.IsNumericString  (cip.Substring(4) ))             );
            }
            catch { return false; }
        }




        public static bool IsValidCipa(string cipa)
        {
            try
            {
                cipa = cipa.Trim();
                // No length rule applies to the CIPA, only the numeric check on the trimmed text.
                return (CValidaciones.IsNumericString(cipa));
            }
            catch { return false; }
        }




        //---------------------------------------------------------------
        // Verifica si la TSI es válida
        //---------------------------------------------------------------
        public static bool IsValidTsi(string pCadena)
        {
            string cip = String.Empty;
            // The extracted CIP is discarded, so only the validity result reaches the caller.
            return IsValidTsi(pCadena, ref cip);
        }




        //---------------------------------------------------------------
        // Verifica si la TSI es válida y devuelve el CIP correspondiente
        //---------------------------------------------------------------
        public static bool IsValidTsi(string pCadena, ref string pCip)
        {
            bool blnResult = false;
            try
            {
                // Trimming happens before the length test, so surrounding spaces do not count
                // toward the length. Null input throws and ends as false.
                pCadena = pCadena.Trim();

                // Here a string of 16 characters or fewer is never a valid TSI, whereas
                // GetCipFromTsi accepts such a string as a bare CIP.
                if (pCadena.Length <=  LengthCipMadrid)             return false;

                int inCite = pCadena.IndexOf(CiteMadrid, StringComparison.InvariantCulture);
                if (inCite < 0)  return false;

                string[] strArr = null;
                if ((pCadena.StartsWith("%B")) ||
                    (pCadena.StartsWith("B")))
                {
                    if (pCadena.StartsWith("B"))
                        pCadena = pCadena.Insert(0, "%");

                    if ((pCadena.Contains("&"))    &&
                        (pCadena.Contains("_Ñ"))   &&
                        (pCadena.EndsWith("_"))    &&
                        (pCadena.Contains("¡"))    &&
                        (pCadena.IndexOf ("_Ñ", StringComparison.InvariantCulture) < pCadena.IndexOf("¡", StringComparison.InvariantCulture)))
                    {
                        strArr = pCadena.Split('&');
                    }
                    else if ((pCadena.Contains("^"))    &&
                             (pCadena.Contains("?;"))   &&
                             (pCadena.EndsWith("?"))    &&
                             (pCadena.Contains("="))    &&
                             (pCadena.IndexOf ("?;", StringComparison.InvariantCulture) < pCadena.IndexOf("=", StringComparison.InvariantCulture)))
                    {
                        strArr = pCadena.Split('^');
                    }
                    else
                    {
                        return false;
                    }

                    // For the '%B' forms, validity is that of field 1. Field 1 is written to pCip
                    // even when it then fails IsValidCip.
                    if (strArr.Length > 1)
                    {
                        pCip = strArr[1];
                        return IsValidCip(pCip);
                    }
                }
                else if ((pCadena.StartsWith("Ñ")) ||
                         (pCadena.StartsWith(";")))
                {
                    // Tracks starting with 'Ñ' or ';' are accepted on shape alone: either
                    // 'Ñ'…'¡'…'_' or ';'…'='…'?'. Because '&&' binds tighter than '||', each group
                    // of three conditions forms one alternative. pCip is left unchanged on this
                    // path.
                    if ((pCadena.StartsWith("Ñ"))     &&
                        (pCadena.EndsWith  ("_"))     &&
                        (pCadena.Contains  ("¡"))       ||
                        (pCadena.StartsWith(";"))     &&
                        (pCadena.EndsWith  ("?"))     &&
                        (pCadena.Contains  ("=")))
                    {
                        blnResult = true;
                    }
                    else return false;
                }
            }
            catch { blnResult = false; }

            // Reached with false when the input starts with none of 'B', '%B', 'Ñ' or ';', or when
            // a '%B' split yields only one field.
            return blnResult;
        }



        //---------------------------------------------------------------
        // Limpia la TSI de pfSaCodigo no numérico
        //---------------------------------------------------------------
        private static string LimpiarTsi (string cadenaTsi)
        {
            string res = string.Empty;
            try
            {
                int len = cadenaTsi.Length;                
                // Lengths 76, 78 and 82 are handled one by one. Other lengths up to 82 keep their
                // first 76 characters when longer than 76, and anything shorter than 76 yields
                // empty.
                if (len <= 82) // TSIs de tarjeta
                {
                    switch (len)
                    {
                        case 76 : res = cadenaTsi;
                                  break;

                        case 78 :
                        case 82 :
                                  // Drops one leading character and keeps 76. For example, a
                                  // 78-character track gives characters 1 to 76 and leaves out the
                                  // last character.
                                  res = cadenaTsi.Substring(1, 76);
                                  break;

                        default :
                                  if (cadenaTsi.Length > 76)
                                  {
                                    res = cadenaTsi.Substring(0, 76);
                                  }
                                  break;
                    }
                }
                else if ((len == 117) || (len == 123)) // TSIs de lector o DNI electrónico
                {
                    // These two lengths also drop the first character and keep the next 76.
                    res = cadenaTsi.Substring(1, 76);
                }
                else
                {
                    // Any other length above 82 keeps its first 76 characters.
                    if (cadenaTsi.Length > 76)
                    {
                        res = cadenaTsi.Substring(0, 76);
                    }
				}
			}
			catch { res = string.Empty; }

            return res;
		}
	}
}
