/*
 * Reads sales and pricing settings through CBDFarmaticBase.GetFarmaticParam and converts each to a
 * bool or int. Both PvP SAS flags come from the single SASMaximo setting via
 * GET_GlobalPvpSAS_Parameters, and each public wrapper calls it and returns one of its two
 * outputs.
 */
using System;
using System.Data.SqlClient;
using Minetra.eRGenCommons;

namespace eRGenFunctions.GestionConjuntos
{
    public class Parameters
    {
        #region Public properties
        public static bool GlobalSAS(string ptIn_connectionString)
        {
            return CBDFarmatic.getGlobalSAS(ptIn_connectionString);
        }

        public static bool GlobalVtasMostrarArtCHSinStock(string ptIn_connectionString)
        {
            // True only when the stored value's text, lowercased, is exactly "true".
            return CBDFarmaticBase.GetFarmaticParam("Ventas", "VtasMostrarArtCHSinStock", ptIn_connectionString).ToString().ToLower().Equals("true");
        }
        
        public static int GlobalOrdenPvpRef(string ptIn_connectionString)
        {
            // Convert.ToInt32 turns a null value into 0, while non-numeric text throws to the
            // caller.
            return Convert.ToInt32(CBDFarmaticBase.GetFarmaticParam("Ventas", "OrdenPvpRef", ptIn_connectionString));
        }
        
        public static int GlobalTipoPvpRef(string ptIn_connectionString)
        {
            // The as cast gives null for a non-string value, and TryParse then fails, so a
            // non-string or non-numeric value returns 0.
            string param = CBDFarmaticBase.GetFarmaticParam("Ventas", "TipoPvpRef", ptIn_connectionString) as string;
            int ret;
            
            if (int.TryParse(param, out ret))
                return ret;
            
            return 0;
        }
        
        /// <summary>
        /// Exceptions are swallowed here, so any failure reads as false.
        /// </summary>
        public static bool GlobalPvpSAS(string ptIn_connectionString)
        {
            bool ret = false;
            bool globalPvpSAS = false;
            bool globalPvpSASNoDif = false;

            try
            {
                GET_GlobalPvpSAS_Parameters(ptIn_connectionString, ref globalPvpSAS, ref globalPvpSASNoDif);
                ret = globalPvpSAS;
            }
            catch {}

            return ret;
        }

        public static bool GlobalPvpSASNoDif(string ptIn_connectionString)
        {
            bool ret = false;
            bool globalPvpSAS = false;
            bool globalPvpSASNoDif = false;

            try
            {
                GET_GlobalPvpSAS_Parameters(ptIn_connectionString, ref globalPvpSAS, ref globalPvpSASNoDif);
                ret = globalPvpSASNoDif;
            }
            catch { }

            return ret;
        }

        /// <summary>
        /// SASMaximo 0 sets only the PvP SAS flag, 1 leaves both flags false, and any other integer
        /// sets only the NoDif flag. The outputs are reset first, so a null parameter or a
        /// conversion failure, swallowed by the catch, leaves both false.
        /// </summary>
        internal static void GET_GlobalPvpSAS_Parameters(string ptIn_connectionString, ref bool ptOut_GlobalPvpSAS, ref bool ptOut_GlobalPvpSASNoDif)
        {
            object parValue = null;
            try
            {
                ptOut_GlobalPvpSAS = false;
                ptOut_GlobalPvpSASNoDif = false;
                if (string.IsNullOrEmpty(ptIn_connectionString)) 
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();
                
                parValue = CBDFarmaticBase.GetFarmaticParam("Grupos P.Menor", "SASMaximo", ptIn_connectionString);
                if (parValue == null)
                    return;

                int enumvalue = Convert.ToInt32(parValue);

                if (enumvalue.Equals(0))
                {
                    ptOut_GlobalPvpSAS = true;
                    ptOut_GlobalPvpSASNoDif = false;
                }
                else if (Convert.ToInt32(parValue).Equals(1))
                {
                    ptOut_GlobalPvpSAS = false;
                    ptOut_GlobalPvpSASNoDif = false;
                }
                else
                {
                    ptOut_GlobalPvpSAS = false;
                    ptOut_GlobalPvpSASNoDif = true;
                }
            }
            catch { }
        }
        #endregion
    }
}
