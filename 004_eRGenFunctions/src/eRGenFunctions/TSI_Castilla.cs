/*
 * Reads fields from a TSI card string for CITE_SHORTFORMAT cards by fixed offsets into a
 * 76-character layout. Every TSI getter first normalises the input with LimpiarTSI, then slices
 * out the format letter, CITE, CIP, birth date, control digit, name or expiry date. The birth date
 * and control digit lie inside the CIP, so the FromCIP methods read the same data from a CIP
 * string after checking it with IsValidCIP. Name splitting treats everything up to the second
 * space as the surname. No state is kept, and exceptions become empty strings or fixed defaults.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Holds only static members, so instances carry nothing.
    /// </summary>
    public class TSI_Castilla
    {
        /// <summary>
        /// IsValidCITE accepts both forms; GetCITE_LargeFormat returns the long one only when the
        /// six characters read match the short one.
        /// </summary>
        public const string CITE_LARGEFORMAT = "00000803411";
        public const string CITE_SHORTFORMAT = "803411";

        public const int LENGTH_CIP_CASTILLA = 16;

        /// <summary>
        /// Obtener el formato, en nuestro caso "C".
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetFormato(string Cadena)
        {
            // Returns the first character of the cleaned string; null or empty input cleans to
            // empty, Substring throws and the result is empty.
            string ret = string.Empty;
            try
            {
                ret = LimpiarTSI(Cadena).Substring(0, 1);
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devolverá CITE_LARGEFORMAT si es una tarjeta de Castilla y León.
        /// </summary>
        /// <param name="Cadena"></param>
        /// <returns></returns>
        public static string GetCITE_LargeFormat(string Cadena)
        {
            // Returns the long form only when the short CITE read from the card equals
            // CITE_SHORTFORMAT; any other CITE or a failed read gives empty, never the raw value.
            string ret = string.Empty;
            try
            {
                string cite = GetCITE_ShortFormat(Cadena);
                if (!string.IsNullOrEmpty(cite))
                {
                    if (cite == CITE_SHORTFORMAT)
                    {
                        ret = CITE_LARGEFORMAT;
                    }
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devolverá CITE_SHORTFORMAT si es una tarjeta de Castilla y León.
        /// </summary>
        /// <param name="Cadena"></param>
        /// <returns></returns>
        public static string GetCITE_ShortFormat(string Cadena)
        {
            // Reads six characters from index 1 of the cleaned string. LimpiarTSI may already have
            // dropped a leading non-letter, which brings the CITE to index 1. Input shorter than
            // seven characters gives empty.
            string ret = string.Empty;
            try
            {
                // no es necesario limpiar para obtener el código CITE, pero por seguridad lo hago
                ret = LimpiarTSI(Cadena).Substring(1, 6);
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener el CIP, podrá ser 16
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetCIP(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                // The CIP fills indexes 8 to 23 of the cleaned layout. The birth date at 12 and
                // the control digit at 23, read by other getters, fall inside it and match offsets
                // 4 and 15 in the FromCIP methods.
                ret = LimpiarTSI(Cadena).Substring(8, LENGTH_CIP_CASTILLA);
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener la fecha de nacimiento.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetFechaNacimiento(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                // The birth date is YYMMDD at 12 to 17. A day above 31 has 40 subtracted, the same
                // rule GetSex uses to return "M". For example, "850752" gives day 12, then
                // "850712", output "12/07/85"; day 45 gives 5, padded to "05". A non-numeric day
                // throws and gives empty.
                string FechaNac = LimpiarTSI(Cadena).Substring(12, 6); // AAMMDD
                if (int.Parse(FechaNac.Substring(4)) > 31)
                {
                    int dia = int.Parse(FechaNac.Substring(4)) - 40;
                    string diaStr = dia.ToString(); // DD
                    if (diaStr.Length < 2)
                    {
                        diaStr = "0" + diaStr;
                    }
                    FechaNac = FechaNac.Substring(0, 4) + diaStr;
                }
                ret = FechaNac.Substring(4, 2) + "/" + FechaNac.Substring(2, 2) + "/" + FechaNac.Substring(0, 2);
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }


        /// <summary>
        /// Obtener nombre completo del TSI.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetFullName(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                // Takes the 30 characters at 25 to 54 and trims them. '$' becomes 'ñ' before
                // ToUpper, so it ends as 'Ñ'.
                ret = LimpiarTSI(Cadena).Substring(25, 30).Trim().Replace('$', 'ñ').ToUpper();
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devuelve el nombre del TSI.
        /// </summary>
        /// <param name="Cadena">TSI.</param>
        /// <returns></returns>
        public static string GetName(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                // Removes every occurrence of the surname followed by a space: "GARCIA LOPEZ ANA"
                // minus "GARCIA LOPEZ " gives "ANA". When GetLastName returns empty, the pattern
                // is a single space and every space in the name is removed.
                string fullName = GetFullName(Cadena);
                ret = fullName.Replace(GetLastName(Cadena) + " ", "");
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devuelve el APELLIDO del TSI.
        /// </summary>
        /// <param name="Cadena">TSI.</param>
        /// <returns></returns>
        public static string GetLastName(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                string fullName = GetFullName(Cadena);
                // Cuts at the second space by searching from one past the first: "GARCIA LOPEZ
                // ANA" gives "GARCIA LOPEZ". With fewer than two spaces, IndexOf returns -1,
                // Substring throws and the result is empty.
                ret = fullName.Substring(0, fullName.IndexOf(" ", (fullName.IndexOf(" ") + 1)));
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener el sexo, se basa en el rango que contienen los anyos.
        /// En nuestro caso de H(Hombre) y M(Mujer).
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetSex(string Cadena)
        {
            // Starts as "H", so any failure (null, short or non-numeric input) also returns "H"
            // rather than empty. A day above 31 gives "M": day 52 gives "M" and day 12 gives "H".
            string ret = "H";
            try
            {
                string tsi = LimpiarTSI(Cadena);
                string FechaNac = tsi.Substring(12, 6); // 6 AAMMDD

                ret = (int.Parse(FechaNac.Substring(4)) > 31) ? "M" : "H";
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// Obtener la fecha de emisión. Basado en la fecha de caducidad restando 4 años.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetFechaEmision(string Cadena)
        {
            string ret = string.Empty;

            try
            {
                // Works on the "MM/YY" text from GetFechaCaducidad. YY at 3-4 has 4 subtracted,
                // adding 100 when the result drops below zero, and is zero-padded: "06/13" gives
                // "06/09", and "06/02" gives -2 + 100 = "06/98". An empty expiry makes Substring
                // throw and returns empty.
                string fechaCaducidad = GetFechaCaducidad(Cadena);
                int yy = int.Parse(fechaCaducidad.Substring(3, 2)); // MMYY
                yy = (yy - 4 >= 0) ? yy - 4 : yy - 4 + 100;
                string mmStr = fechaCaducidad.Substring(0, 2) + "/"; // MM
                ret = (yy.ToString().Length < 2) ? mmStr + "0" + yy.ToString() : mmStr + yy.ToString();
            }
            catch
            {
                ret = string.Empty;
            }

            return ret;
        }

        /// <summary>
        /// Obtener la fecha de caducidad.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetFechaCaducidad(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                string tsi = LimpiarTSI(Cadena);
                // The card stores the year at 61-62 and the month at 63-64, and the output swaps
                // them into MM/YY, so "1308" there gives "08/13".
                ret = tsi.Substring(63, 2) + "/" + tsi.Substring(61, 2); // MMYY
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener DC.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        public static string GetDC(string Cadena)
        {
            string ret = string.Empty;
            try
            {
                // Reads the last character of the CIP, index 23. On failure it returns the
                // two-character "00", not empty. Null input reaches that default because
                // LimpiarTSI turns it into an empty string.
                ret = LimpiarTSI(Cadena).Substring(23, 1);
            }
            catch
            {
                ret = "00";
            }
            return ret;
        }

        #region Metodos usando el CIP

        /// <summary>
        /// Devolver la fecha de nacimiento obteniendosela del CIP.
        /// </summary>
        /// <param name="CIP">CIP.</param>
        /// <returns></returns>
        public static string GetFechaNacimientoFromCIP(string CIP)
        {
            string ret = string.Empty;
            try
            {
                // Only a CIP that IsValidCIP accepts is parsed; anything else gives empty. The
                // date is read at CIP offsets 4 to 9 with the same day-minus-40 rule and DD/MM/YY
                // output as GetFechaNacimiento.
                if (!string.IsNullOrEmpty(CIP) && IsValidCIP(CIP))
                {
                    string FechaNac = CIP.Substring(4, 6); // AAMMDD
                    if (int.Parse(FechaNac.Substring(4)) > 31)
                    {
                        int dia = int.Parse(FechaNac.Substring(4)) - 40;
                        string diaStr = dia.ToString(); // DD
                        if (diaStr.Length < 2)
                        {
                            diaStr = "0" + diaStr;
                        }
                        FechaNac = FechaNac.Substring(0, 4) + diaStr;
                    }
                    ret = FechaNac.Substring(4, 2) + "/" + FechaNac.Substring(2, 2) + "/" + FechaNac.Substring(0, 2);
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devolver el sexo obteniendolo del CIP.
        /// </summary>
        /// <param name="CIP">CIP.</param>
        /// <returns></returns>
        public static string GetSexFromCIP(string CIP)
        {
            string ret = string.Empty;
            try
            {
                // Returns empty for an invalid CIP, unlike GetSex, which defaults to "H".
                if (!string.IsNullOrEmpty(CIP) && IsValidCIP(CIP))
                {
                    string FechaNac = CIP.Substring(4, 6); // AAMMDD

                    ret = (int.Parse(FechaNac.Substring(4)) > 31) ? "M" : "H";
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener el código de la comunidad de emisión de la tarjeta.
        /// </summary>
        /// <param name="CIP">CIP.</param>
        /// <returns></returns>
        public static string GetComunidadFromCIP(string CIP)
        {
            string ret = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(CIP) && IsValidCIP(CIP))
                {
                    // Reads three characters at 10 to 12, right after the six-digit date at 4 to
                    // 9.
                    ret = CIP.Substring(10, 3);
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Obtener el Dígito de Control del CIP.
        /// </summary>
        /// <param name="CIP">CIP.</param>
        /// <returns></returns>
        public static string GetDigitoControlFromCIP(string CIP)
        {
            string ret = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(CIP) && IsValidCIP(CIP))
                {
                    // Returns the sixteenth and last character.
                    ret = CIP.Substring(15, 1);
                }
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        #endregion

        #region Metodos varios

        /// <summary>
        /// Devuelve el nombre de la cadena pasada o FullName.
        /// </summary>
        /// <param name="FullName">Cadena de la que se quiere obtener el nombre.</param>
        /// <returns></returns>
        public static string GetNameFromFullName(string FullName)
        {
            string ret = string.Empty;
            try
            {
                // Uses the same split as GetName, but on a string the caller supplies; null throws
                // and gives empty.
                ret = FullName.Replace(GetLastNameFromFullName(FullName) + " ", "");
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        /// <summary>
        /// Devuelve el apellido de la cadena pasada o FullName.
        /// </summary>
        /// <param name="FullName">Cadena de la que se quiere obtener el apellido.</param>
        /// <returns></returns>
        public static string GetLastNameFromFullName(string FullName)
        {
            string ret = string.Empty;
            try
            {
                // Uses the same second-space rule as GetLastName.
                ret = FullName.Substring(0, FullName.IndexOf(" ", (FullName.IndexOf(" ") + 1)));
            }
            catch
            {
                ret = string.Empty;
            }
            return ret;
        }

        #region Metodos de Validacion

        public static bool IsValidCITE(string CITE)
        {
            bool bRet = false;

            // Requires an exact ordinal match against either form; null gives false.
            bRet = (CITE == CITE_LARGEFORMAT) || (CITE == CITE_SHORTFORMAT);

            return bRet;
        }

        /// <summary>
        /// Determinar si el cip pasado es válido.
        /// </summary>
        /// <param name="CIP">CIP.</param>
        /// <returns></returns>
        public static bool IsValidCIP(string CIP)
        {
            bool ret = false;
            try
            {
                if (string.IsNullOrEmpty(CIP))
                {
                    return false;
                }
                // The CIP is trimmed before checking, so surrounding spaces are accepted. It then
                // needs 16 characters: four alphabetic and twelve numeric as judged by
                // CValidaciones.
                CIP = CIP.Trim();
                if (CIP.Length == LENGTH_CIP_CASTILLA)
                {
                    ret = (CValidaciones.IsAlfabeticString(CIP.Substring(0, 4))
                        && CValidaciones.IsNumericString(CIP.Substring(4)));
                }
            }
            catch
            {
                ret = false;
            }
            return ret;
        }

        #endregion

        #region Metodos privados

        /// <summary>
        /// Método para limpiar la cadena leída en la TSI, según la TSI leída, tiene dos posiblidades
        /// por el tamaño de la cadena tipo 1 y tipo 2, son los tamaños de las cadenas.
        /// </summary>
        /// <param name="Cadena">TSI</param>
        /// <returns></returns>
        private static string LimpiarTSI(string Cadena)
        {
            string ret = Cadena;
            try
            {
                // Lengths 82, 78, 117 and 123 drop the first character and keep 76, and exactly 76
                // is kept. Unlike TSI_CastLeon, other lengths are not cut to 76. Their first
                // character is dropped only when it is not a letter and CITE_SHORTFORMAT appears
                // at index 2 or later. For example, a 77-character "%C803411..." becomes
                // "C803411...", which puts the CITE at index 1, where GetCITE_ShortFormat reads
                // it.
                int tam = Cadena.Length;
                // Comprobación a nivel de tamaño de la cadena leída en los tres sistemas
                if (tam == 82 || tam == 78 || tam == 117 || tam == 123)
                {           // SISTEMA TIPO 1 => elimino el primer caracter
                    ret = Cadena.Substring(1, 76);
                }
                else if (tam == 76)
                {      // CADENA TOTALMENTE LEÍDA
                    // la cadena ya es correcta la devuelvo tal cual
                    ret = Cadena;
                }
                else
                {                                   // SISTEMA TIPO 2 => quito el primer caracter que no sea letra si está el cite
                    if (!string.IsNullOrEmpty(Cadena) && Cadena.IndexOf(CITE_SHORTFORMAT) > 1 && !char.IsLetter(Cadena[0]))
                    {
                        ret = Cadena.Substring(1);
                    }
                }
            }
            catch
            {
                // Null input lands here and becomes an empty string, so the callers' Substring
                // calls throw and their own catch returns their default.
                ret = string.Empty;
            }

            return ret;
        }

        #endregion

        #endregion
    }
}
