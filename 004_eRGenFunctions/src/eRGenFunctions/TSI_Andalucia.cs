/*
 * Extracts and checks the codes carried in an Andalucía TSI string. GetCITE and GetCIP both read
 * from the text that LimpiarTSI returns, which begins at the first occurrence of the short CITE.
 * Any exception in either method turns its result into an empty string. IsValidCITE accepts either
 * CITE constant by exact match, and IsValidCIP requires only a non-empty string.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    public class TSI_Andalucia
    {	
        public const string CITE_LARGEFORMAT    = "00000803404";
        public const string CITE_SHORTFORMAT    = "803404";
        public const int    LENGTH_CIP_ANDALUCIA= 16;

        //---------------------------------------------------------------
        // Dada una TSI Andalucía válida devuelve el CITE que contiene
        //---------------------------------------------------------------
        public static string GetCITE(string CadenaTSI)
        {
            try
            {
                // A string that TSI_Nacional.EsBandaSNS accepts goes to TSI_Nacional.Cite.
                // Otherwise the method takes the first six characters of the cleaned text, which
                // are the short CITE itself because LimpiarTSI starts there. An empty cleaned text
                // makes Substring throw, so the result is "".
                return (TSI_Nacional.EsBandaSNS(CadenaTSI) ? TSI_Nacional.Cite(CadenaTSI) : LimpiarTSI(CadenaTSI).Substring(0, 6));
            }
            catch
            {
                return "";
            }
        }


        //---------------------------------------------------------------
		// Dada una TSI Andalucía válida devuelve el CIP que contiene
        //---------------------------------------------------------------
        public static string GetCIP(string Cadena)
        {
            try
            {
                // The cleaned text starts with the six CITE characters, and index 6 is one more
                // character, so the CIP is read from index 7 for sixteen characters. Text shorter
                // than 23 characters throws, and the result is empty.
                return LimpiarTSI(Cadena).Substring(7, LENGTH_CIP_ANDALUCIA);
            }
            catch
            {
                return "";
            }	
        }


        //---------------------------------------------------------------
        // Verifica si el CITE es el CITE TSI de la CCAA
        //---------------------------------------------------------------
        public static bool IsValidCITE(string CITE)
        {
            // The comparison is exact and case-sensitive, so null matches neither constant.
            return ((CITE == CITE_LARGEFORMAT) || (CITE == CITE_SHORTFORMAT));
        }


        //---------------------------------------------------------------
        // Verifica si el CIP es un CIP válido
        //---------------------------------------------------------------
        public static bool IsValidCIP(string CIP)
        {
            try
            {
                return (! String.IsNullOrEmpty(CIP));
            }
            catch
            {
                return false;
            }
        }


        //---------------------------------------------------------------
        // Limpia la TSI de pfSaCodigo no numérico
        //---------------------------------------------------------------
        private static string LimpiarTSI(string CadenaTSI)
        {            
            string strResult = "";
			try
            {
			    // Null input throws here and is caught as empty. Text without the short CITE also
			    // yields empty, which then makes the Substring calls in GetCITE and GetCIP fail.
			    if (CadenaTSI.IndexOf(CITE_SHORTFORMAT) >= 0)
			    {
				    strResult = CadenaTSI.Substring(CadenaTSI.IndexOf(CITE_SHORTFORMAT));
			    }
			}
			catch
            {
				strResult = "";
			}

		    return strResult;
		}
    }
}
