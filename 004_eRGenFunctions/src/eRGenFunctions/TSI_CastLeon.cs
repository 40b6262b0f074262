/*
 * Extracts and validates identifiers (CIP, CIPA, SNS, CITE, first track) from a TSI card string
 * for the CITE_LEON card. GetCIPAFromTSI chains the lookups in order: a CIPA at a fixed position,
 * then a CIP found after the CITE_LEON text, then GetCIPFromTSIBaseOnCite. That last step defers
 * to TSI_Nacional or rebuilds a merged read with LimpiarYReMontarTSI, and finally scans for
 * SEPARADORES. Public methods catch every exception and return empty or false, and no state is
 * kept.
 */
using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Funciones para el manejo y análisis de las Tarjetas TSI de Castilla y León
    /// </summary>
    public static class TSI_CastLeon
    {
        /// <summary>
        /// Cite de la tarjeta en su versión corta
        /// </summary>
        public const string CITE_LEON = "803417";

        /// <summary>
        /// CITE con el formato corto usado en la tarjeta de texto (TSI)
        /// </summary>
        public const string CITE_CA_LEON = "17";

        /// <summary>
        /// GetCITEFromTSI puts this in front of the two characters at offset 35 of the cleaned
        /// string, so "17" there gives "8034" + "17" = CITE_LEON.
        /// </summary>
        public const string CITE_PREFIJO = "8034";

        /// <summary>
        /// Longitud válida del CIP de Castilla y León
        /// </summary>
        public const int LENGTH_CIP_LEON = 16;

        /// <summary>
        /// Longitud válida del CIPA de Castilla y León
        /// </summary>
        public const int LENGTH_CIPA_LEON = 13;

        /// <summary>
        /// Longitud válida del SNS de Castilla y León
        /// </summary>
        public const int LENGTH_SNS_LEON = 16;

        public const int FIRST_TRACK_LENGTH = 20;

        /// <summary>
        /// Long. real de la 1ª pista cuando es correcta.
        /// </summary>
        public const int FIRST_TRACK_REAL_LENGTH = 78;

        /// <summary>
        /// Separadores de CIP Ans. Los caracteres que pueden haber entre el CIP y el Nombre.
        /// </summary>
        public const string SEPARADORES = "^&*";

        /// <summary>
        /// Skips the first CITE_LEON and the one character after it, then takes 16 characters: with
        /// the CITE at index 1 the CIP spans indexes 8 to 23. A string without the CITE gives
        /// empty, and a string too short after it, or null, throws and also gives empty.
        /// </summary>
        public static string GetCIPFromTSI(string TSI)
        {
            try
            {
                return (TSI.IndexOf(CITE_LEON) == -1) ? string.Empty : TSI.Substring(TSI.IndexOf(CITE_LEON) + CITE_LEON.Length + 1, LENGTH_CIP_LEON);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Needs a trimmed length of 16, with the first four characters alphabetic and the last
        /// twelve numeric as judged by CValidaciones; null gives false.
        /// </summary>
        public static bool IsValidCIP(string CIP)
        {
            try
            {
                return CIP.Trim().Length == LENGTH_CIP_LEON &&
                       CValidaciones.IsAlfabeticString(CIP.Trim().Substring(0, 4)) &&
                       CValidaciones.IsNumericString(CIP.Trim().Substring(4));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The first read, 13 characters after the leading one, is kept if it is a CIPA. Otherwise
        /// the CITE-based read is kept if it passes either check. Only when both fail is
        /// GetCIPFromTSIBaseOnCite used, and its result is returned without checking. A TSI under
        /// 14 characters gives empty.
        /// </summary>
        public static string GetCIPAFromTSI(string TSI)
        {
            try
            {
                string CIPA = TSI.Substring(1, LENGTH_CIPA_LEON);

                if (IsValidCIPA(CIPA))
                    return CIPA;

                string CIP = GetCIPFromTSI(TSI);

                if (!IsValidCIP(CIP) && !IsValidCIPA(CIP))
                    return GetCIPFromTSIBaseOnCite(TSI);

                return CIP;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Needs a trimmed length of 13, the exact upper-case prefix "CYL", then ten characters
        /// that CValidaciones counts as numeric.
        /// </summary>
        public static bool IsValidCIPA(string CIPA)
        {
            try
            {
                return CIPA.Trim().Length == LENGTH_CIPA_LEON &&
                       CIPA.Trim().Substring(0, 3).Equals("CYL") &&
                       CValidaciones.IsNumericString(CIPA.Trim().Substring(3));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Stops at the first strategy that yields a valid CIP or CIPA. The separator scan returns
        /// its slice without validation. If no separator is present, the last candidate is returned
        /// even if it is empty or invalid. Any exception, including one from LimpiarYReMontarTSI,
        /// resets the result to empty.
        /// </summary>
        public static string GetCIPFromTSIBaseOnCite(string TSI)
        {
            string CIP = string.Empty;
            string CadenaReMontada;

            try
            {
                // When TSI_Nacional recognises the CITE, the national parser reads the CIP;
                // otherwise the string is treated as a merged read, rebuilt, and searched by
                // position with GetCIPFromTSI.
                if (TSI_Nacional.CompararCite(TSI, CITE_LEON))
                {
                    CIP = TSI_Nacional.Cip(TSI);

                    if (IsValidCIP(CIP) || IsValidCIPA(CIP))
                        return CIP;
                }
                else
                {
                    CadenaReMontada = LimpiarYReMontarTSI(TSI);

                    if (!string.IsNullOrEmpty(CadenaReMontada))
                        CIP = GetCIPFromTSI(CadenaReMontada);

                    if (IsValidCIP(CIP) || IsValidCIPA(CIP))
                        return CIP;
                }

                // Separators are tried in the order '^', '&', '*' and only the first one present
                // is used; fewer than 16 characters after it throws, giving empty.
                foreach (char c in SEPARADORES)
                {
                    if (TSI.IndexOf(c) >= 0)
                        return TSI.Substring(TSI.IndexOf(c) + 1, LENGTH_CIP_LEON).Trim();
                }
            }
            catch
            {
                CIP = string.Empty;
            }
            return CIP;
        }

        /// <summary>
        /// Este método remonta una TSI que viene fusionada debido la tarjeta "cojida" o descolocada en el lector. Le quita los caracteres
        /// centinela finales y del CIP
        /// </summary>
        /// <param name="TSI"></param>
        /// <returns></returns>
        private static string LimpiarYReMontarTSI(string TSI)
        {
            // Stays empty unless every step below succeeds. Exceptions are not caught here and
            // reach the caller's try.
            string CadRet = string.Empty;

            if (TSI.Length > 38)  // Longitud mínima de CIP (16), CADENA (16) y ocho separadores (3) y dos delimitadores de inicio (1) y fin de pista (1)
            {
                string Cadena = TSI;

                // Eliminamos los símbolos de fusión por si los tiene
                Cadena = CVarias.RemplazarFusionadosTSI(Cadena);

                // Eliminamos el primer delimitador de pista si hubiera, pues habitualmente no viene y metería un carácter de más.
                // En ese caso, el segundo delimitador haciendo de primero de la segunda pista no debe eliminarse.
                int PosCentinela = TSI_Nacional.ObtenerPosicionCentinelaInicial(Cadena);

                if (PosCentinela == 0)
                    Cadena = Cadena.Substring(1);

                // Obtenemos el separador
                char Separador = TSI_Nacional.ObtenerSeparador(Cadena, true); // obtenemos el primer caracter y cuidado que las dos pistas estén fusionadas

                // Obtenemos el CIP desde el principio
                string CIP = string.Empty;
                int Pos = Cadena.IndexOf(Separador);

                if (Pos != -1)
                    CIP = Cadena.Substring(0, Pos);

                // Ahora quitamos el CIP y el primer separador de la cadena y nos queda el CIP
                string Cadena2 = Cadena.Replace(CIP + Separador, "");

                // Una vez ya tenemos el CIP quitado de la cadena, volvemos a obtener el separador del sistema en el siguiente campo de CIP
                PosCentinela = Cadena2.IndexOf(Separador);
                string CipSegundaPista = string.Empty;

                if (PosCentinela != -1)
                    CipSegundaPista = Cadena2.Substring(0, PosCentinela);

                CIP = CIP.Trim();

                // The string is rebuilt as first field, separator, second field padded to 16, and
                // the original tail. With a 16-character CIP and a 4-character second field, the
                // tail starts at 1 + 16 + 4 = 21, the separator after that field. The result is
                // then padded to 78.
                if ((IsValidCIP(CIP) || IsValidCIPA(CIP)) && (!string.IsNullOrEmpty(CipSegundaPista.Trim()) && CipSegundaPista.Length <= LENGTH_CIP_LEON))
                {
                    // Ahora remontamos la TSI uniendo la primera pista con la segunda
                    Cadena = CIP + Separador + CVarias.AñadirCharAIzquierda(CipSegundaPista, ' ', LENGTH_CIP_LEON) + Cadena.Substring(1 + LENGTH_CIP_LEON + CipSegundaPista.Length);

                    // Rellenamos los espacios libres de la primera pista que estuvieran vacíos.
                    CadRet = CVarias.AñadirCharADerecha(Cadena, ' ', FIRST_TRACK_REAL_LENGTH);
                }
            }

            return CadRet;
        }

        public static string GetSNSFromTSI(string TSI)
        {
            try
            {
                return TSI_Nacional.CodigoSns(TSI);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses LENGTH_CIP_LEON, which holds the same 16 as LENGTH_SNS_LEON, and requires all 16
        /// trimmed characters to be alphanumeric.
        /// </summary>
        public static bool IsValidSNS(string SNS)
        {
            try
            {
                return SNS.Trim().Length == LENGTH_CIP_LEON &&
                        CValidaciones.IsAlfanumericString(SNS.Trim().Substring(0, LENGTH_CIP_LEON));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Longer reads are cut to 78 without cleaning; shorter or null ones give empty.
        /// </summary>
        public static string GetFirstTrackFromTSI(string TSI)
        {
            try
            {
                return TSI.Substring(0, FIRST_TRACK_REAL_LENGTH);
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetCITEFromTSI(string TSI)
        {
            try
            {
                // Offset 35 is in the 76-character layout that LimpiarTSI produces.
                string CadRet = LimpiarTSI(TSI).Substring(35, 2);
                return CITE_PREFIJO + CadRet;
            }
            catch
            {
                return string.Empty;
            }
        }

        public static bool IsValidCITE(string CITE)
        {
            return CITE == CITE_LEON;
        }

        private static string LimpiarTSI(string CadenaTSI)
        {
            try
            {
                // Lengths 82, 78, 117 and 123 drop the first character and keep 76, and exactly 76
                // is kept. Other lengths above 76 keep their first 76, so a 77-character read
                // keeps its first character. Shorter strings are returned unchanged, and null
                // falls through the catch and is returned as null.
                int Tam = CadenaTSI.Length;
                /*                        Comprobación a nivel de tamaño
                 * de la cadena leída en los tres sistemas */
                if (Tam == 82 || Tam == 78 || Tam == 117 || Tam == 123)
                {           /* SISTEMA TIPO 1 => elimino el primer caracter */
                    return CadenaTSI.Substring(1, 76);
                }
                if (Tam == 76)
                {      /* CADENA TOTALMENTE LEÍDA */
                    /* la cadena ya es correcta la devuelvo tal cual */
                    return CadenaTSI;
                }
                /* SISTEMA TIPO 2 => nos quedamos los 76 primeros caracteres */
                if (CadenaTSI.Length > 76)
                {
                    return CadenaTSI.Substring(0, 76);
                }
            }
            catch
            {
            }

            return CadenaTSI;
        }
    }
}
