using System;

namespace eRGenFunctions.GestionTSI
{
    /// <summary>
    /// Parses the national health card stripe. Offsets are counted from the start sentinel, or from
    /// before the first character when the stripe has none; see ObtenerPosicionCentinelaInicial.
    /// </summary>
    public static class TSI_Nacional
    {
        #region CITES
        /// <summary>
        /// A long CITE is this prefix followed by three digits built from the two-digit regional
        /// code. Example: Madrid, code "16", gives "80724000163".
        /// </summary>
        public const string NewCiteFijo = "80724000";

        public const string CiteCatalunya = "80724000015";
        public const string CitePaisVasco = "80724000023";
        public const string CiteGalicia = "80724000031";
        public const string CiteAndalucia = "80724000049";
        public const string CiteAsturias = "80724000056";
        public const string CiteCantabria = "80724000064";
        public const string CiteLaRioja = "80724000072";
        public const string CiteMurcia = "80724000080";
        public const string CiteComValenc = "80724000098";
        public const string CiteAragon = "80724000106";
        public const string CiteCastMacha = "80724000114";
        public const string CiteCanarias = "80724000122";
        public const string CiteExtremadu = "80724000130";
        public const string CiteIlBalears = "80724000148";
        public const string CiteNavarra = "80724000155";
        public const string CiteMadrid = "80724000163";
        public const string CiteCastiLeon = "80724000171";
        public const string CiteCeuta = "80724000189";
        public const string CiteMelilla = "80724000197";
        public const string CiteIngesa = "80724000205";
        #endregion

        #region CITES OBSOLETOS
        /// <summary>
        /// The older CITE format is this prefix followed by the two-digit regional code. Example:
        /// "8034" + "16" gives "803416".
        /// </summary>
        public const string OldCiteFijo = "8034";

        public const string CeCatalunya = "01";
        public const string CePaisVasco = "02";
        public const string CeGalicia = "03";
        public const string CeAndalucia = "04";
        public const string CeAsturias = "05";
        public const string CeCantabria = "06";
        public const string CeLaRioja = "07";
        public const string CeMurcia = "08";
        public const string CeComValenc = "09";
        public const string CeAragon = "10";
        public const string CeCastMacha = "11";
        public const string CeCanarias = "12";
        public const string CeExtremadu = "13";
        public const string CeIlBalears = "14";
        public const string CeNavarra = "15";
        public const string CeMadrid = "16";
        public const string CeCastiLeon = "17";
        public const string CeCeuta = "18";
        public const string CeMelilla = "19";
        public const string CeIngesa = "20";
        #endregion

        #region METHODS DECLARATIONS

        
        
        /// <summary>
        /// Devuelve la posición de la Centinela Inicial si existe. Si no existe, devuelve -1.
        /// </summary>
        /// <param name="banda">cadena</param>
        /// <returns>entero con la posición de la Centinela Inicial</returns>
        public static int ObtenerPosicionCentinelaInicial(string banda)
        {
            // Returns 0 when the first character is not alphanumeric, which is taken as a
            // sentinel; otherwise -1. Callers add 1 to this value, so field offsets line up in
            // both cases. Throws on an empty string, which EsValida rules out first.
            int pos = -1;
            if (!CValidaciones.IsAlfanumericString(banda.Substring(0, 1)))
            {
                pos = 0; // la centinela seria el 1º caracter
            }
            else
            {
                pos = -1;
            }
            return pos;
        }

        #endregion

        #region PUBLIC METHODS
        /// <summary>
        /// Obtiene el codigo de usuario del profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string Cip(string banda)
        {

            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                // Example with a sentinel: the first character is at 0, so the code is read from 1
                // to 16; without one, it is read from 0 to 15.
                string cip = Banda.Substring(posIni_centinela + 1, 16).Trim(); // cogemos 16 caracteres tras la centinela
                return cip;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Obtiene el codigo sns
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string CodigoSns(string banda)
        {

            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                // Reads 16 characters starting 18 after the sentinel position.
                string CodSns = Banda.Substring(posIni_centinela + 18, 16).Trim(); // cogemos 16 caracteres a partir de la posicion 18 tras la centinela
                return CodSns;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }
        
        /// <summary>
        /// Obtiene el primer caracter separador de la cadena.
        /// </summary>
        /// <param name="cadena">string</param>
        /// <param name="permitirNumeros">bool</param>
        /// <returns>char</returns>
        public static char ObtenerSeparador(string cadena, bool permitirNumeros)
        {
            // Accents are removed first so that accented letters are not mistaken for separators.
            cadena = CVarias.EliminarAcentos(cadena);
            for (int i = 0; i < cadena.Length; i++)
            {
                if (permitirNumeros)
                {
                    // The Ñ substitute '$' is never treated as a separator, so a name that
                    // contains Ñ is not split at it.
                    if (!CValidaciones.IsAlfanumericString(cadena[i].ToString(), true) && cadena[i] != TSI_Nacional.EnyeSubstitute)
                    {
                        return cadena[i];
                    }
                }
                else
                {
                    if (!CValidaciones.IsAlfabeticString(cadena[i].ToString(), true) && cadena[i] != TSI_Nacional.EnyeSubstitute)
                    {
                        return cadena[i];
                    }
                }

            }
            // Falls back to '/' when every character is a letter or digit.
            return TSI_Nacional.SeparadorNombre;
        }

        /// <summary>
        /// Obtiene el nombre del paciente/profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string Nombre(string banda)
        {
            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                // The name block is 39 characters starting 38 after the sentinel position; with a
                // sentinel this ends at index 77, which is why the minimum length is 78.
                string nombre = Banda.Substring(posIni_centinela + 38, 39); //cogemos los 39 caracteres de la posicion 38 

                char separador = ObtenerSeparador(nombre, true); // el separador puede ser / o - 

                string[] nombrepartido = null;
                if (nombre.IndexOf(separador) != -1)
                {
                    nombrepartido = nombre.Split(separador); //el nombre lo consideramos que es el 3er campo de la cadena que hemos dividido            
                }
                else if (nombre.IndexOf(TSI_Nacional.SeparadorNombre) != -1)
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre);
                }
                else
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre2);
                }



                // The given name is the third field. A block that splits into exactly two parts
                // makes this index throw, and the catch returns empty.
                if (nombrepartido.Length > 1)
                {
                    nombre = nombrepartido[2]; //el nombre lo consideramos que es el 3er campo de la cadena que hemos dividido
                }
                else
                {
                    nombre = string.Empty;
                }

                if (!string.IsNullOrEmpty(nombre))
                {
                    nombre = nombre.ToUpper().Replace(TSI_Nacional.EnyeSubstitute, 'Ñ'); // Si hay apellido lo guardamos y hacemos que todo vaya en mayusculas
                    // Cuts at the first non-letter, to drop trailing padding or filler in the
                    // field; a separator at position 0 is left in place.
                    separador = ObtenerSeparador(nombre, false);
                    int res = nombre.IndexOf(separador.ToString());
                    if (res > 0) // si no aparece ninguno dara -1, si aparece en la posición 0 dara 0, y siempre podrá contar el apellido con alguno de estos 2 casos 
                    {
                        //then hemos de recortar el nombre                    
                        nombre = nombre.Substring(0, res);
                    }
                }
                return nombre.Trim();
            }
            catch (Exception)
            {

                return string.Empty;
            }
        }

        /// <summary>
        /// Obtiene los apellidos del paciente/profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string Apellidos(string banda)
        {
            try
            {

                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                string nombre = Banda.Substring(posIni_centinela + 38, 39); //cogemos los 39 caracteres de la posicion 38
                char separador = ObtenerSeparador(nombre, true); // el separador puede ser / o - 
                string[] nombrepartido = null;
                if (nombre.IndexOf(separador) != -1)
                {
                    nombrepartido = nombre.Split(separador); //el nombre lo consideramos que es el 3er campo de la cadena que hemos dividido            
                }
                else if (nombre.IndexOf(TSI_Nacional.SeparadorNombre) != -1)
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre);
                }
                else
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre2);
                }
                if (nombrepartido.Length > 0)
                {
                    // The surnames are fields 0 and 1 joined by a space. If there is only one
                    // field, this throws and the result is empty.
                    nombre = nombrepartido[0] + Constantes.Espacio + nombrepartido[1];// el apellido lo consideramos que es el 1er campo de la cadena que hemos dividido
                }
                else
                {
                    nombre = string.Empty;
                }
                if (!string.IsNullOrEmpty(nombre))
                {
                    nombre = nombre.ToUpper().Replace(TSI_Nacional.EnyeSubstitute, 'Ñ'); // Si hay apellido lo guardamos y hacemos que todo vaya en mayusculas
                    separador = ObtenerSeparador(nombre, true);
                    // The space that was just inserted is not a cut point; otherwise only the
                    // first surname would be kept.
                    if (separador != Constantes.Espacio)
                    {
                        int res = nombre.IndexOf(separador.ToString());
                        if (res > 0) // si no aparece ninguno dará -1, si aparece en la posición 0 dara 0, y siempre podrá contar el apellido con alguno de estos 2 casos 
                        {
                            //then hemos de recortar el apellido                    
                            nombre = nombre.Substring(0, res);
                        }
                    }

                }
                return nombre.Trim();
            }
            catch (Exception)
            {

                return string.Empty;
            }
        }

        /// <summary>
        /// Obtiene el apellido1 del paciente/profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string ApellidoPrimero(string banda)
        {
            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                string nombre = Banda.Substring(posIni_centinela + 38, 39); //cogemos los 39 caracteres de la posicion 38
                string[] nombrepartido = null;
                // Unlike Nombre, only '/' and '-' are used as separators here, with no detection
                // from the data.
                if (nombre.IndexOf(TSI_Nacional.SeparadorNombre) != -1)
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre); //el nombre lo consideramos que es el 3er campo de la cadena que hemos dividido            
                }
                else
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre2);
                }

                if (nombrepartido.Length > 0)
                {
                    nombre = nombrepartido[0]; // el apellido primero lo consideramos que es el 1er campo de la cadena que hemos dividido            
                }
                else
                {
                    nombre = string.Empty;
                }
                if (!string.IsNullOrEmpty(nombre))
                {
                    nombre = nombre.Replace(TSI_Nacional.EnyeSubstitute, 'Ñ'); // Si hay apellido1 lo guardamos y hacemos que todo vaya en mayusculas
                }
                return nombre.ToUpper().Trim();
            }
            catch (Exception)
            {

                return string.Empty;
            }
        }
        /// <summary>
        /// Obtiene el apellido2 del paciente/profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string ApellidoSegundo(string banda)
        {
            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(banda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                string nombre = Banda.Substring(posIni_centinela + 38, 39); //cogemos los 39 caracteres de la posicion 38
                string[] nombrepartido = null;
                if (nombre.IndexOf(TSI_Nacional.SeparadorNombre) != -1)
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre); //el nombre lo consideramos que es el 3er campo de la cadena que hemos dividido            
                }
                else
                {
                    nombrepartido = nombre.Split(TSI_Nacional.SeparadorNombre2);
                }
                if (nombrepartido.Length > 0)
                {
                    nombre = nombrepartido[1];// el apellido lo consideramos que es el 2o campo de la cadena que hemos dividido            
                }
                else
                {
                    nombre = string.Empty;
                }
                if (!string.IsNullOrEmpty(nombre))
                {
                    nombre = nombre.Replace(TSI_Nacional.EnyeSubstitute, 'Ñ'); // Si hay apellido lo guardamos y hacemos que todo vaya en mayusculas
                }
                return nombre.ToUpper().Trim();
            }
            catch (Exception)
            {

                return string.Empty;
            }
        }

        /// <summary>
        /// Obtiene el nombre y apellidos del paciente/profesional.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string NombreYApellidos(string banda)
        {
            // Each called method normalises the stripe again, so this first replacement only
            // matters if doing it twice gives the same result.
            string Banda = CVarias.RemplazarFusionadosTSI(banda);
            return (Nombre(Banda) + " " + Apellidos(Banda));
        }

        /// <summary>
        /// Compara si coinciden el CITE de la banda con el enviado
        /// </summary>
        /// <param name="banda">string</param>
        /// <param name="cite">string</param>
        /// <returns>boolean</returns>
        public static bool CompararCite(string banda, string cite)
        {
            try
            {
                string citecorto = CiteCorto(banda);
                // Compares against the old format only; a long CITE passed in never matches.
                return cite.Equals(OldCiteFijo + citecorto);              

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Obtiene el codigo CITE antiguo completo.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string Cite(string banda)
        {
            try
            {
                string citecorto = CiteCorto(banda);
                return (OldCiteFijo + citecorto);
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Obtiene el codigo del cite
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>string</returns>
        public static string CiteCorto(string pBanda)
        {
            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(pBanda);
                if (!EsValida(Banda))
                {
                    return string.Empty; //la banda enviada es null
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                // The two-digit regional code sits 35 after the sentinel position, just before the
                // name block.
                string citecorto = Banda.Substring(posIni_centinela + 35, 2).Trim();
                return citecorto;

            }
            catch
            {
                return string.Empty;
            }
        }

        public static string CiteLargo(string pBanda)
        {
            string citeLargo = string.Empty;
            try
            {
                string citecorto = CiteCorto(pBanda);
                citeLargo = CITECortoACITELargo(citecorto);              
            }
            catch
            {                
            }
            return citeLargo;
        }

        public static string CITELargoACITECorto(string pCITELargo)
        { 
            string citecorto = string.Empty;
            try
            {
                // Characters 8 and 9 of the long form: "80724000163" gives "16". Returns empty
                // when the input is shorter than 10 characters.
                citecorto = pCITELargo.Substring(8, 2);
            }
            catch
            { 
            }
            return citecorto;
        }

        public static string CITECortoACITELargo(string pCITECorto)
        {
            string citeLargo = string.Empty;
            try
            {
                // Left-padding to two digits lets a one-digit code such as "5" match "05".
                pCITECorto = CVarias.AñadirCharAIzquierda(pCITECorto, '0', 2);
                for (int i = 0; i < RELACION_CITES.GetLength(0); i++)
                {
                    if (pCITECorto == RELACION_CITES[i, (int)EIndiceRelacionCite.CiteCorto])
                    {
                        citeLargo = RELACION_CITES[i, (int)EIndiceRelacionCite.CiteLargo];
                        break;
                    }
                }
            }
            catch
            {
            }
            return citeLargo;
        }

        /// <summary>
        /// Comprueba si la banda es una banda valida.
        /// </summary>
        /// <param name="banda">string</param>
        /// <returns>bool</returns>
        private static bool EsValida(string banda)
        {
            // With a sentinel (position 0) the > 0 test is never true, so only the 76-character
            // minimum is enforced; offsets reaching index 77 can still go past the end, and
            // callers catch that and return empty.
            if (string.IsNullOrEmpty(banda) || 
                (ObtenerPosicionCentinelaInicial(banda) > 0 && banda.Length < LongitudMinimaConCentinela) ||
                banda.Length < LongitudMinimaSinCentinela)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Determina si la banda es de tipo SNS.
        /// </summary>
        /// <param name="pt_Banda">string</param>
        /// <returns>bool</returns>
        public static bool EsBandaSNS(string pt_Banda)
        {
            try
            {
                string Banda = CVarias.RemplazarFusionadosTSI(pt_Banda);
                if (!EsValida(Banda))
                {
                    return false; //la banda enviada es null  
                }
                int posIni_centinela = ObtenerPosicionCentinelaInicial(Banda); // posicion de la centinela inicial
                // The stripe counts as SNS when its regional-code field is numeric.
                string a = Banda.Substring(posIni_centinela + 35, 2).Trim();
                if (CValidaciones.IsNumericString(a))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Comprueba si la CIP tiene formato SNS
        /// </summary>
        /// <param name="pt_CIP">string</param>
        /// <returns>bool</returns>
        public static bool EsCIPSNS(string pt_CIP)
        {
            try
            {
                // The SNS format is 10 letters followed by 6 digits, 16 characters in total.
                if (!string.IsNullOrEmpty(pt_CIP) && pt_CIP.Length == 16)
                {
                    string a = pt_CIP.Substring(0, 10);
                    string b = pt_CIP.Substring(10, 6);
                    if (CValidaciones.IsAlfabeticString(a) && CValidaciones.IsNumericString(b))
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region CONSTANTES
        private const int LongitudMinimaConCentinela = 78;
        private const int LongitudMinimaSinCentinela = 76;
        private const char CentinelaInicial = '%';
        private const char CentinelaFinal = '?';
        private const char SeparadorNombre = '/';
        private const char SeparadorNombre2 = '-';

        private const char EnyeSubstitute = '$';
        #endregion

        #region RELACION CITES
        /// <summary>
        /// Maps the two-digit regional codes to the long CITEs; CITECortoACITELargo looks up the
        /// first column and returns the second. Row order does not matter.
        /// </summary>
        private static string[,] RELACION_CITES = new string[20, 2]
        {  
            {CeCatalunya, CiteCatalunya},
            {CePaisVasco, CitePaisVasco},
            {CeGalicia, CiteGalicia},
            {CeAndalucia, CiteAndalucia},
            {CeAsturias, CiteAsturias},
            {CeCantabria, CiteCantabria},
            {CeLaRioja, CiteLaRioja},
            {CeMurcia, CiteMurcia},
            {CeComValenc, CiteComValenc},
            {CeAragon, CiteAragon},
            {CeCastMacha, CiteCastMacha},
            {CeCanarias, CiteCanarias},
            {CeExtremadu, CiteExtremadu},
            {CeIlBalears, CiteIlBalears},
            {CeNavarra, CiteNavarra},
            {CeMadrid, CiteMadrid},
            {CeCastiLeon, CiteCastiLeon},
            {CeCeuta, CiteCeuta},
            {CeMelilla, CiteMelilla},
            {CeIngesa, CiteIngesa}
        };
        #endregion
    }
}
