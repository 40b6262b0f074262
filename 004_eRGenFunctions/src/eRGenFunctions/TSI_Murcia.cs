/*
 * Validates and reads Murcia card strings. A string whose first three characters contain the short
 * code "803408" is sliced by fixed positions; other strings are passed to TSI_Nacional for the
 * name and the 16-character value. IsValidTSI combines the local position checks with
 * TSI_Nacional.CompararCite.
 */
using System;
using System.Text.RegularExpressions;

namespace eRGenFunctions.GestionTSI
{
    public class TSI_Murcia
    {
        public const string CITE_LARGEFORMAT = "00000803408";
        public const string CITE_SHORTFORMAT = "803408";
        public const int LENGTH_CIP_MURCIA = 16;

        public static bool IsValidCITE(string CITE)
        {
            return CITE == CITE_LARGEFORMAT || CITE == CITE_SHORTFORMAT;
        }

        public static bool IsValidCIP (string CIP)
        {
            // Expects non-null input and accepts only an exact length of 16.
            return CIP.Length == LENGTH_CIP_MURCIA;
        }

        public static bool IsValidTSI(string TSI)
        {
            string cip = GetCIPFromTSI(TSI);
            // Because GetCITEFromTSI returns six characters, only the short code can pass
            // IsValidCITE here; TSI_Nacional.CompararCite is the alternative route.
            return ((IsValidCITE(GetCITEFromTSI(TSI)) && IsValidCIP(cip))
                    || TSI_Nacional.CompararCite(TSI, CITE_SHORTFORMAT));
        }

        public static bool IsValidCIPA(string CIPA)
        {
            if (string.IsNullOrEmpty(CIPA))
            {
                return false;
            }

            // After trimming, it needs "CARM" followed by exactly 12 digits and nothing else, e.g.
            // "CARM123456789012".
            return Regex.IsMatch(CIPA.Trim(), @"^CARM\d{12}$");
        }

        public static string GetNombreFromTSI(string TSI)
        {
            // The code must start within the first three characters; elsewhere in the string it is
            // treated as the national format.
            if (TSI.Contains(CITE_SHORTFORMAT) && TSI.IndexOf(CITE_SHORTFORMAT) <= 2) 
            {
                    if(TSI.Length < 57)
                    {
                            return string.Empty;
                    }
                    // Returns 30 characters from 26..55 without trimming, so padding is kept.
                    return TSI.Substring(26, 30);
            }
            return TSI_Nacional.NombreYApellidos(TSI);
        }

        public static String GetCITEFromTSI(String TSI)
        {
            if (TSI.Length < 9)
            {
                return string.Empty;
            }
            // Characters 1..6, matching the position checked in GetNombreFromTSI; a null input
            // throws.
            return TSI.Substring(1, 6);
        }

        public static string GetCIPFromTSI(string TSI)
        {
            if (string.IsNullOrEmpty(TSI))
            {
                return string.Empty;
            }
            if (TSI.Contains(CITE_SHORTFORMAT) && TSI.IndexOf(CITE_SHORTFORMAT) <= 2)
            {
                if (TSI.Length < 26)
                {
                    return string.Empty;
                }
                // The 16-character value sits at 9..24, which is why at least 26 characters are
                // required.
                return TSI.Substring(9, LENGTH_CIP_MURCIA);
            }

            // Strings of 16 characters or fewer without the code are returned as is, treating them
            // as a bare value.
            if (TSI.Length > LENGTH_CIP_MURCIA)
            {
                return TSI_Nacional.Cip(TSI);
            }
            return TSI;
        }

        public static string GetCIPFromSIP(string SIP)
        {
            // Returns the input unchanged, including null.
            return SIP;
        }
    }
}
