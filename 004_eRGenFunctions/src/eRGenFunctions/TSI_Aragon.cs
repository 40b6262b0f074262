/*
 * Pulls fields out of card-reader strings by fixed character positions. Every getter first runs
 * LimpiarTSI, which strips framing characters and normalises the input to either a 76-character
 * band 1 or a 37-character band 2; the getter then slices that result by its length. GetCIP and
 * GetFullName also accept a delimited form whose first three characters contain "AR" and read
 * fields split by one of the separators in Parameters. Getters return an empty string for unknown
 * lengths or on any exception.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    public class TSI_Aragon
    {
        /// <summary>
        /// The long form is the six-character short code preceded by five zeros; IsValidCITE
        /// accepts either form.
        /// </summary>
        public const string CITE_LARGEFORMAT = "00000803410";
        public const string CITE_SHORTFORMAT = "803410";
        public const int LENGHT_CIP_ARAGON = 16;
        private const int LENGHT_BANDA_1 = 76;
        private const int LENGHT_BANDA_2 = 37;
        /// <summary>
        /// Each character is tried in turn as a field separator; the first one that splits the
        /// input into exactly four fields wins.
        /// </summary>
        private const string Parameters = "^&*";

        public static string GetFormato(string Cadena)
        {
            string Codigo = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena);
                // Only band 1 has this leading character; band 2 returns empty.
                if (Temp.Length == LENGHT_BANDA_1)
                {
                    Codigo = Temp.Substring(0, 1);
                }
            }
            catch { Codigo = string.Empty; }
            return Codigo;
        }

        public static string GetCITE_LargeFormat(string Cadena)
        {
            string Codigo = string.Empty;
            try
            {
                string str_CITE_SHORT = GetCITE_ShortFormat(Cadena);
                // Only the Aragon short code maps to the long form; any other code, or a band that
                // yields none, gives empty.
                if (!string.IsNullOrEmpty(str_CITE_SHORT) && str_CITE_SHORT == CITE_SHORTFORMAT)
                {
                    Codigo = CITE_LARGEFORMAT;
                }
            }
            catch { Codigo = string.Empty; }
            return Codigo;
        }

        public static string GetCITE_ShortFormat(string Cadena)
        {
            string Codigo = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena);
                if (Temp.Length == LENGHT_BANDA_1)
                {
                    // Band 1 carries the code one position later than band 2 because of the
                    // leading character returned by GetFormato.
                    Codigo = Temp.Substring(1, 6);
                }
                else if (Temp.Length == LENGHT_BANDA_2)
                {
                    Codigo = Temp.Substring(0, 6);
                }
            }
            catch { Codigo = string.Empty; }
            return Codigo;
        }

        public static string GetCIP(string Cadena)
        {
            string Codigo = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena.Trim());
                // The "AR" test looks at the raw input and must start at index 0, 1 or 2; the
                // split, however, works on LimpiarTSI's output, so the input still needs one of
                // the lengths LimpiarTSI accepts.
                if (Cadena.ToUpper().IndexOf("AR") >= 0 && Cadena.ToUpper().IndexOf("AR") < 3)
                {
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        string[] sCampos = Temp.Split(Parameters[i]);
                        if (4 == sCampos.Length)
                        {
                            // Field 0 of the four delimited fields is the identifier.
                            Codigo = sCampos[0].ToUpper().Trim();
                            break;
                        }
                    }
                }
                else
                {
                    if (Temp.Length == LENGHT_BANDA_1)
                    {
                        // After the leading character and the six-character code at 1..6, band 1
                        // holds the 16-character value at 8..23; band 2, with no leading
                        // character, holds it at 6..21.
                        Codigo = Temp.Substring(8, LENGHT_CIP_ARAGON);
                    }
                    else if (Temp.Length == LENGHT_BANDA_2)
                    {
                        Codigo = Temp.Substring(6, LENGHT_CIP_ARAGON);
                    }
                }
            }
            catch { Codigo = string.Empty; }
            return Codigo;
        }

        public static string GetFullName(string Cadena)
        {
            string sNombre = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena.Trim());

                if (Cadena.ToUpper().IndexOf("AR") >= 0 && Cadena.ToUpper().IndexOf("AR") < 3)
                {
                    for (int i = 0; i < Parameters.Length; i++)
                    {
                        string[] sCampos = Temp.Split(Parameters[i]);
                        if (4 == sCampos.Length)
                        {
                            // Char 36 is '$', which is replaced by 'ñ'; upper-casing runs before
                            // the replacement here.
                            string sTmp = sCampos[3].ToUpper().Trim().Replace(Convert.ToChar(36), 'ñ');
                            sNombre = String.Empty;
                            for (int j = 0; j < sTmp.Length; j++)
                            {
                                // Characters rejected by CValidaciones.IsAlfabeticString become
                                // spaces, and the final Trim drops any at the ends.
                                if (CValidaciones.IsAlfabeticString(sTmp[j].ToString()))
                                    sNombre += sTmp[j].ToString();
                                else
                                    sNombre += " ";
                            }
                            sNombre = sNombre.Trim();
                            break;
                        }
                    }
                }
                else
                {
                    if (Temp.Length == LENGHT_BANDA_1)
                    {
                        // Band 1 holds a 30-character name at 25..54; ToUpper runs last, so the
                        // substituted ñ becomes Ñ. Band 2 yields no name.
                        sNombre = Temp.Substring(25, 30).Trim().Replace('$', 'ñ').ToUpper();
                    }
                }
            }
            catch { sNombre = string.Empty; }
            return sNombre;
        }

        public static string GetTipoUsuario(string Cadena)
        {
            string codigo = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena);
                if (Temp.Length == LENGHT_BANDA_1)
                {
                    // Two characters taken from band 1 at 56..57 or from band 2 at 25..26.
                    codigo = Temp.Substring(56, 2);
                }
                else if (Temp.Length == LENGHT_BANDA_2)
                {
                    codigo = Temp.Substring(25, 2);
                }
            }
            catch { codigo = string.Empty; }
            return codigo;
        }

        public static string GetFechaCaducidad(string Cadena)
        {
            string codigo = string.Empty;
            try
            {
                string Temp = LimpiarTSI(Cadena);
                if (Temp.Length == LENGHT_BANDA_1)
                {
                    // The two 2-character pairs are swapped: if band 1 holds "ABCD" at 61..64, the
                    // result is "CDAB".
                    codigo = Temp.Substring(63, 2) + Temp.Substring(61, 2);
                }
                else if (Temp.Length == LENGHT_BANDA_2)
                {
                    codigo = Temp.Substring(30, 2) + Temp.Substring(28, 2);
                }
            }
            catch { codigo = string.Empty; }
            return codigo;
        }

        public static bool IsValidCITE(string CITE)
        {
            if ((CITE == CITE_LARGEFORMAT) || (CITE == CITE_SHORTFORMAT))
            {
                return true;
            }
            return false;
        }

        public static bool IsValidCIP(string CIP)
        {
            try
            {
                // Any non-empty string is accepted; no length or format is checked.
                if (string.IsNullOrEmpty(CIP))
                    return false;
            }
            catch { }

            return true;
        }

        private static string LimpiarTSI(string Cadena)
        {
            string sTemp = string.Empty;
            try
            {
                // Cases 78, 82, 117 and 123 keep characters 1..76: for 78 this removes one
                // character from each end, and for the longer ones it also discards everything
                // after position 76.
                switch (Cadena.Length)
                {
                    case 78:
                    case 82:
                    case 117:
                    case 123:
                        {
                            //Eliminar "%" y "?" del principio y el final
                            sTemp = Cadena.Substring(1, LENGHT_BANDA_1);
                            break;
                        }
                    case LENGHT_BANDA_1:
                        {
                            //Algunos lectores pinpad ya eliminan el primer y el último caracter
                            sTemp = Cadena;
                            break;
                        }
                    // 39 characters trimmed to 37 also drops the last character.
                    case 39:
                        {
                            //Eliminar "+" del principio de la banda 2
                            sTemp = Cadena.Substring(1, LENGHT_BANDA_2);
                            break;
                        }
                    case LENGHT_BANDA_2:
                        {
                            sTemp = Cadena;
                            break;
                        }
                    default:
                        {
                            // Any other length above 76, such as 77, keeps the first 76 characters
                            // unchanged; shorter unknown lengths give empty, and null throws into
                            // the catch, which also returns empty.
                            if (Cadena.Length > LENGHT_BANDA_1)
                            {
                                sTemp = Cadena.Substring(0, LENGHT_BANDA_1);
                            }
                            break;
                        }
                }
            }
            catch { }
            return sTemp;
        }
    }
}
