/*
 * Parses and validates a 12-character prescription number, splitting it into a health-service
 * letter, a regime letter, a one-digit control and a nine-digit number. ValidateNReceta checks the
 * length, the letter and digit pattern, that the first letter maps to a health service, and that
 * the digit parts convert to integers, throwing on the first failure. LoadReceta runs that
 * validation before assigning any property, so a rejected number leaves earlier values unchanged,
 * and it swallows the exception and returns false. GetServicio and GetRegimen map single letters
 * to enum values or null, while IdServicio and IdRegimen re-read the letters from NRecetaCompleto
 * on every access.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
namespace valsaVia
{
    public class CInfoReceta
    {
        /// <summary>
        /// Two non-digits followed by ten digits, with no anchors. Because ValidateNReceta first
        /// forces the length to 12, any match must span the whole string.
        /// </summary>
        private static Regex NRecetaRegex = new Regex(@"[\D]{2}[\d]{10}");
        /// <summary>
        /// This succeeds if any two adjacent non-digits appear anywhere in the string. The later
        /// NRecetaRegex check is what ties them to the first two positions.
        /// </summary>
        private static Regex NRecetaRegexLetras = new Regex(@"[\D]{2}");
        private static List<String> ListaModReceta = new List<string>(new String[]{
                "A",
                "B",
                "C",
                "O",
                "E",
                "F",
                "H",
                "K",
                "L",
                "M",
                "N",
                "O",
                "P",
                "Q",
                "R",
                "S",
                "T",
                "V",
                "W",
                "X",
                "Y",
                "Z" });
        
        /// <summary>
        /// Null until LoadReceta succeeds. It also stays null when the letter has no mapping in
        /// GetRegimen or GetServicio.
        /// </summary>
        private RegimenReceta? _regimen = null;
        private ServicioSaludReceta? _servicio = null;
        private String _control = String.Empty;
        private String _nRecetaCompleto = String.Empty;
        private String _nReceta = String.Empty;

        public CInfoReceta()
        { }
        
        /// <summary>
        /// The result of LoadReceta is discarded here. An invalid number therefore gives an object
        /// with empty strings and null enums; call LoadReceta directly to learn whether loading
        /// failed.
        /// </summary>
        public CInfoReceta(String NumReceta)
        {
            LoadReceta(NumReceta);
        }
        
        public RegimenReceta? Regimen
        {
            get { return _regimen; }
            set { _regimen = value; }
        }
        
        public ServicioSaludReceta? Servicio
        {
            get { return _servicio; }
            set { _servicio = value; }
        }
        
        public String Control
        {
            get { return _control; }
            set { _control = value; }
        }

        public String NRecetaCompleto
        {
            get { return _nRecetaCompleto; }
            set { _nRecetaCompleto = value; }
        }

        public String NReceta
        {
            get { return _nReceta; }
            set { _nReceta = value; }
        }
        
        /// <summary>
        /// Recomputed from NRecetaCompleto on each read. Setting NRecetaCompleto through its setter
        /// changes this value without any validation.
        /// </summary>
        public String IdRegimen
        {
            get { return GetIdRegimen(NRecetaCompleto); }
        }
        
        public String IdServicio
        {
            get { return GetIdServicio(NRecetaCompleto); }
        }
        
        /// <summary>
        /// Returns true once every property is set. Any exception from validation or parsing is
        /// caught, and the method then returns false.
        /// </summary>
        public bool LoadReceta(String NumReceta)
        {
            bool error = false;
            
            try
            {
                ValidateNReceta(NumReceta);

                // Properties are assigned only after ValidateNReceta has passed. A failed load
                // therefore never leaves a half-updated object.
                NRecetaCompleto = NumReceta;
                Control = NRecetaCompleto.Substring(2, 1);
                // For "AB1234567890", Control is "1" and NReceta is "234567890": the third character and
                // the nine after it.
                NReceta = NRecetaCompleto.Substring(3, 9);
                // The first character selects the service and the second the regime.
                // ValidateNReceta does not check the regime letter, so "AG1234567890" loads
                // successfully with Servicio INSALUD and Regimen null.
                Servicio = GetServicio(NRecetaCompleto.Substring(0, 1));
                Regimen = GetRegimen(NRecetaCompleto.Substring(1, 1));
                
                return true;
            }
            catch
            { }
            
            return error;
        }
        
        /// <summary>
        /// The checks run in order: null or empty, length, letters, digits, service letter, numeric
        /// parse. Each failure throws a plain Exception with its own message. The null test comes
        /// first so that Length is never read on null.
        /// </summary>
        public static void ValidateNReceta(String NReceta)
        {
            if (String.IsNullOrEmpty(NReceta))
            { throw new Exception("La receta no peude ser NULL"); }
            if (NReceta.Length != 12)
            { throw new Exception("La receta debe contener 12 caracteres"); }
            
            if (!NRecetaRegexLetras.Match(NReceta).Success)
            { throw new Exception("Los dos primeros caracteres de la receta deben ser LETRAS"); }
            // For example, "AB1234567890" passes, while "AB12345678X0" fails because its last ten
            // characters are not all digits.
            if (!NRecetaRegex.Match(NReceta).Success)
            { throw new Exception("Los diez últimos caracteres de la receta deben ser NÚMEROS"); }
            
            // Only the service letter is looked up here. A first letter such as "Z" has no case in
            // GetServicio and raises the exception below.
            String Servicio = GetIdServicio(NReceta);
            String Regimen = GetIdRegimen(NReceta);
            
            ServicioSaludReceta? s = CInfoReceta.GetServicio(Servicio);
            if (s == null)
            { throw new Exception("El caracter: " + Servicio + " no corresponde a ningun Centro de Salud"); }
            
            // Convert.ToInt32 throws on text that is not numeric. The nine-digit part always fits
            // in an int, because its largest value, 999999999, is below Int32.MaxValue.
            int control = Convert.ToInt32(NReceta.Substring(2, 1));
            int nreceta = Convert.ToInt32(NReceta.Substring(3, 9));
        }
        
        /// <summary>
        /// Matching is exact and case-sensitive on a one-character string. Lowercase or unlisted
        /// letters, and longer strings, return null.
        /// </summary>
        public static ServicioSaludReceta? GetServicio(String IdServicio)
        {
            switch (IdServicio)
            {
                case "A":
                    return ServicioSaludReceta.INSALUD;
                case "B":
                    return ServicioSaludReceta.Cataluña;
                case "C":
                    return ServicioSaludReceta.Andalucia;
                case "O":
                    return ServicioSaludReceta.PaísVasco;
                case "E":
                    return ServicioSaludReceta.Valencia;
                case "F":
                    return ServicioSaludReceta.Navarra;
                case "G":
                    return ServicioSaludReceta.Galicia;
                case "H":
                    return ServicioSaludReceta.Canarias;
                case "R":
                    return ServicioSaludReceta.LaRioja;
                case "M":
                    return ServicioSaludReceta.Madrid;
                case "U":
                    return ServicioSaludReceta.Murcia;
                case "J":
                    return ServicioSaludReceta.Aragon;
                case "T":
                    return ServicioSaludReceta.Asturias;
                case "K":
                    return ServicioSaludReceta.Baleares;
                case "S": 
                    return ServicioSaludReceta.Cantabria;
                case "P":
                    return ServicioSaludReceta.CastillaLaMancha;
                case "L":
                    return ServicioSaludReceta.CastillaLeon;
                case "X":
                    return ServicioSaludReceta.Extremadura;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Several letters map to the same regime. For example, A, H, L, N and Q all return Activo,
        /// and V through Z all return SindromeToxico.
        /// </summary>
        public static RegimenReceta? GetRegimen(String IdRegimen)
        {
            switch (IdRegimen)
            {
                case "A":
                    return RegimenReceta.Activo;
                case "B":
                    return RegimenReceta.ActivoTLD;
                case "C":
                    return RegimenReceta.Pensionista;
                case "D":
                    return RegimenReceta.PensionistaTLD;
                case "E":
                    return RegimenReceta.AccidenteDeTrabajo;
                case "F":
                    return RegimenReceta.CampanyaSanitaria;
                case "H":
                    return RegimenReceta.Activo;
                case "K":
                    return RegimenReceta.Pensionista;
                case "L":
                    return RegimenReceta.Activo;
                case "M":
                    return RegimenReceta.Pensionista;
                case "N":
                    return RegimenReceta.Activo;
                case "O":
                    return RegimenReceta.Pensionista;
                case "P":
                    return RegimenReceta.Pensionista;
                case "Q":
                    return RegimenReceta.Activo;
                case "R":
                    return RegimenReceta.CampanyaSanitariaEA;
                case "S":
                    return RegimenReceta.CampanyaSanitariaCA;
                case "T":
                    return RegimenReceta.AccidenteDeTrabajo;
                case "V":
                    return RegimenReceta.SindromeToxico;
                case "W":
                    return RegimenReceta.SindromeToxico;
                case "X":
                    return RegimenReceta.SindromeToxico;
                case "Y":
                    return RegimenReceta.SindromeToxico;
                case "Z":
                    return RegimenReceta.SindromeToxico;
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Returns the first character. When Substring throws on a null or empty string, the
        /// exception is caught and an empty string is returned.
        /// </summary>
        public static String GetIdServicio(String NReceta)
        {
            try
            {
                return NReceta.Substring(0, 1);
            }
            catch
            { }
             
            return String.Empty;
        }
        
        /// <summary>
        /// Returns the second character. For null input or a string shorter than two characters,
        /// the exception is caught and an empty string is returned.
        /// </summary>
        public static String GetIdRegimen(String NReceta)
        {
            try
            {
                return NReceta.Substring(1, 1);
            }
            catch
            { }
             
            return String.Empty;
        }
    }
}
