namespace eRGenFunctions
{
    /// <summary>
    /// Comunidad autónoma que emite la cartera de servicios
    /// </summary>
    public class Comunidad_Autonoma
    {
        private string codigo;
        /// <summary>
        /// Codigo de la comunidad autónoma
        /// </summary>
        public string Codigo
        {
            get { return codigo; }
            set { codigo = value; }
        }

        private string nombre;
        /// <summary>
        /// Nombre de la comunidad autónoma
        /// </summary>
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        private string cite;
        /// <summary>
        /// Número de entidad (Implantación de la Tarjeta Sanitaria Individual)
        /// </summary>
        public string Cite
        {
            get { return cite; }
            set { cite = value; }
        }

        private string citeAntiguo;
        /// <summary>
        /// Número de entidad (Implantación de la Tarjeta Sanitaria Individual) en formato antiguo
        /// </summary>
        public string CiteAntiguo
        {
            get { return citeAntiguo; }
            set { citeAntiguo = value; }
        }

        private string codigoOID;
        /// <summary>
        /// Codigo OID de la comunidad autónoma
        /// </summary>
        public string CodigoOID
        {
            get { return codigoOID; }
            set { codigoOID = value; }
        }

        /// <summary>
        /// Constructor del elemento Comunidad Autonoma
        /// </summary>
        public Comunidad_Autonoma(string codigo, string cite, string descripcion)
            : this(codigo, cite, descripcion, string.Empty)
        { }

        /// <summary>
        /// Constructor del elemento Comunidad Autonoma
        /// </summary>
        public Comunidad_Autonoma(string codigo, string cite, string descripcion, string codigoOID)
        {
            this.Codigo = codigo;
            this.Cite = cite;
            // CiteAntiguo is always "8034" followed by the code, so a code of "03" gives "803403".
            // obtenerCITE matches card strings against this value.
            this.CiteAntiguo = "8034" + codigo;
            this.Nombre = descripcion;
            this.CodigoOID = codigoOID;
        }

        #region Método estáticos

        /// <summary>
        /// Obtener el número de entidad (Implantación de la Tarjeta Sanitaria Individual) de la comunidad emisora
        /// </summary>
        /// <param name="pCadenaTSI">Cadena TIS de la que obtener el número de entidad</param>        /// <returns>Número de entidad</returns>
        public static string obtenerCITE(string pCadenaTSI)
        {
            string CiteAEvaluar = string.Empty;
            int LongitudCadenaTIS = 0;
            string CITEReal;

            try
            {
                // Limpiar cadena TSI
                pCadenaTSI = CVarias.RemplazarFusionadosTSI(pCadenaTSI);

                // A null or empty string counts as length 0. Unless it is an SNS band, it skips
                // the position table and leaves the candidate empty.
                LongitudCadenaTIS = string.IsNullOrEmpty(pCadenaTSI) ? 0 : pCadenaTSI.Length;

                // CASO ESPECIAL TSI NACIONAL  
                if (GestionTSI.TSI_Nacional.EsBandaSNS(pCadenaTSI))
                    CiteAEvaluar = GestionTSI.TSI_Nacional.Cite(pCadenaTSI);

                // Estas personas tienen el CITE en las posiciones 0,1 y 2
                else if (LongitudCadenaTIS >= 24)
                    switch (LongitudCadenaTIS)
                    {
                        // The six-character candidate starts at a position set by the total string
                        // length. Lengths 24 and 25 start at 0.
                        case 24:
                        case 25:
                            CiteAEvaluar = pCadenaTSI.Substring(0, 6);
                            break;

                        // Lengths 37 and 76 start at 1, the same as the default.
                        case 37:
                        case 76:
                            CiteAEvaluar = pCadenaTSI.Substring(1, 6);
                            break;

                        // These lengths start at 2. Any new length that needs a position other
                        // than 1 must be added here, or it falls to the default.
                        case 39:
                        case 67:
                        case 69:
                        case 74:
                        case 78:
                        case 79:
                        case 82:
                        case 106:
                        case 108:
                        case 109:
                        case 117:
                        case 118:
                        case 123:
                            CiteAEvaluar = pCadenaTSI.Substring(2, 6);
                            break;

                        // Every other length of 24 or more reads from position 1.
                        default:
                            CiteAEvaluar = pCadenaTSI.Substring(1, 6);
                            break;
                    }

                // The fixed-position read is checked before the B2 case and the free search, so a
                // hit here always wins. The candidate is returned as read, whether it matched
                // Codigo or CiteAntiguo.
                foreach (Comunidad_Autonoma Comunidad in Comunidades_Autonomas.GetComunidades())
                {
                    if (CiteAEvaluar.Equals(Comunidad.Codigo) || CiteAEvaluar.Equals(Comunidad.CiteAntiguo))
                    {
                        // Caso encontrado
                        return CiteAEvaluar;
                    }
                }

                // CASO ESPECIAL CITE B2
                if (GestionTSI.TSI_Galicia.GetCITE_ShortFormat(pCadenaTSI).Equals("803403"))
                {
                    // Caso encontrado
                    return "803403";
                }

                // This fallback accepts CiteAntiguo anywhere in the string. The first region in
                // GetComunidades order wins, so the list order decides which one is returned when
                // a string contains more than one.
                foreach (Comunidad_Autonoma Comunidad in Comunidades_Autonomas.GetComunidades())
                {
                    if (pCadenaTSI.Contains(Comunidad.CiteAntiguo))
                    {
                        // Caso encontrado
                        return Comunidad.CiteAntiguo;
                    }
                }

                // No encontrado
                CITEReal = string.Empty;

            }
            catch
            {
                // Any exception, including one from a null string reaching Contains, yields an
                // empty string. Callers cannot tell a failure from "not found".
                CiteAEvaluar = string.Empty;
                return CiteAEvaluar;
            }
            // Reached only when neither pass nor the B2 case matched, so the result is empty.
            return CITEReal;

        }

        /// <summary>
        /// Obtener el código SNS de la tarjeta
        /// </summary>
        /// <param name="pCadenaTSI">Cadena TSI</param>
        /// <returns>Código SNS de la tarjeta</returns>
        public string obtenerSNS(string pCadenaTSI)
        {
            // Unlike obtenerCITE and obtenerCIP, this passes the string as given, without
            // RemplazarFusionadosTSI. Only an SNS band yields a code; every other string or
            // exception returns empty.
            try
            {
                if (GestionTSI.TSI_Nacional.EsBandaSNS(pCadenaTSI))
                    return GestionTSI.TSI_Nacional.CodigoSns(pCadenaTSI);
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Obtener el CIP (Clave de identificación personal) de la tarjeta
        /// </summary>
        /// <param name="pCadenaTSI">Cadena TSI</param>
        /// <returns>CIP de la tarjeta</returns>
        public string obtenerCIP(string pCadenaTSI)
        {
            // This stays empty when the Cite has no case, when the length guard fails, or when
            // validation rejects the value. In each of these the method returns an empty string.
            string pCadenaTIS = string.Empty;

            try
            {
                // Limpiar cadena TSI
                pCadenaTSI = CVarias.RemplazarFusionadosTSI(pCadenaTSI);

                // An SNS band is read the national way whatever this region's Cite is. It is
                // checked before the regional switch.
                if (GestionTSI.TSI_Nacional.EsBandaSNS(pCadenaTSI))
                    return GestionTSI.TSI_Nacional.Cip(pCadenaTSI);

                // The parser is chosen by this instance's Cite, not by the card string. The caller
                // must call it on the region that issued the card, for example the one whose value
                // obtenerCITE returned.
                switch (Cite)
                {
                    case "80724000015":
                        // CATALUÑA
                        //si la longitud es superior a 14 extraemos el cip  
                        if (pCadenaTSI.Length > 14)
                        {
                            pCadenaTIS = GestionTSI.TSI_Catalana.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Catalana.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    // This region has no validity check. Any non-empty value the parser returns is
                    // accepted.
                    case "80724000023":
                        //  PAIS VASCO
                        //si la logintud es superior a 8 extraemos el cip
                        if (pCadenaTSI.Length > 8)
                        {
                            pCadenaTIS = GestionTSI.TSI_Gallania.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000031":
                        //  GALICIA
                        //si la longitud es superior a 14 extraemos el cip
                        if (pCadenaTSI.Length > 14)
                        {
                            pCadenaTIS = GestionTSI.TSI_Galicia.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Galicia.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000049":
                        //  ANDALUCIA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Andalucia.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Andalucia.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000056":
                        // ASTURIAS
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Asturias.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Asturias.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000064":
                        // CANTABRIA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Cantabria.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Cantabria.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000072":
                        // RIOJA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Rioja.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Rioja.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000080":
                        //  MURCIA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Murcia.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Murcia.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000098":
                        //  Valenciana
                        // si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Valencia.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Valencia.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000106":
                        //  Aragon
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Aragon.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Aragon.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000114":
                        // CASTILLA-LA MANCHA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Castilla.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Castilla.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000122":
                        //  CANARIAS
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Canaria.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Canaria.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000130":
                        // EXTREMADURA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Extremadura.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Extremadura.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000155":
                        // NAVARRA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Navarra.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Navarra.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    // Baleares validates with EsCIPValido, not IsValidCIP like the other regions.
                    case "80724000148":
                        //  BALEARES
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Baleares.GetCIP(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Baleares.EsCIPValido(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000163":
                        // MADRID PRUEBAS
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Madrid.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Madrid.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    case "80724000171":
                        // CASTILLA Y LEON
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_CastLeon.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_CastLeon.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                    // These three Cites fall through to one branch and share the TSI_Melilla
                    // parser and validator.
                    case "80724000197":
                        //  MELILLA
                    case "80724000189":
                    case "80724000205":
                        //  CEUTA
                        //si la longitud es superior a 16 extraemos el cip
                        if (pCadenaTSI.Length > 16)
                        {
                            pCadenaTIS = GestionTSI.TSI_Melilla.GetCIPFromTSI(pCadenaTSI).ToUpper();
                        }
                        return !string.IsNullOrEmpty(pCadenaTIS) && GestionTSI.TSI_Melilla.IsValidCIP(pCadenaTIS) ? pCadenaTIS : string.Empty;

                }
            }
            catch
            {
                // Clearing pCadenaTSI only changes the local copy. What matters is that pCadenaTIS
                // is emptied, so a failed parse returns an empty string.
                pCadenaTSI = string.Empty;
                pCadenaTIS = string.Empty;
            }
            return pCadenaTIS;
        }



        #endregion

    }
}
