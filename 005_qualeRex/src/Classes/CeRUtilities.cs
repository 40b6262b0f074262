/*
 * Static helpers that map the three supported province codes to display names and back, and turn
 * amount strings into dot-decimal form. LoadProvinciasInComboBox fills a two-column table with
 * code and name rows. GetNameOfProvincia and GetCodeOfProvincia translate between code and name,
 * and both return an empty string for anything they do not recognise. A null argument makes
 * ToUpper throw; the exception is swallowed and an empty string is returned.
 */
using System;
using System.Data;
using qualeRex.Beans.Ncd.API_NCD_C;
using qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace qualeRex.Classes
{
    internal class CeRUtilities
    {

        /// <summary>
        /// Procedimiento que carga la tabla indicada con el valor de las provincias.
        /// </summary>
        /// <param name="p_DataTable">Referencia a la tabla a cargar con las provincias</param>
        internal static void LoadProvinciasInComboBox(ref DataTable p_DataTable)
        {
            try
            {
                // Clearing first makes repeated calls replace the rows rather than append to them,
                // so the table always ends with three rows. Columns 0 and 1 must already exist and
                // accept strings, otherwise the exception is wrapped and rethrown.
                p_DataTable.Rows.Clear();

                DataRow newROW = p_DataTable.NewRow();
                newROW[0] = "01";
                newROW[1] = "Álava";

                DataRow newROW1 = p_DataTable.NewRow();
                newROW1[0] = "20";
                newROW1[1] = "Guipúzcoa";

                DataRow newROW2 = p_DataTable.NewRow();
                newROW2[0] = "48";
                newROW2[1] = "Bizkaia";


                // Rows are attached only after all three are built, in the order they appear in
                // the list.
                p_DataTable.Rows.Add(newROW);
                p_DataTable.Rows.Add(newROW1);
                p_DataTable.Rows.Add(newROW2);

            }
            catch (System.Exception Ex)
            {
                throw new System.Exception("Error al tratar de cargar las provincias en la tabla '" + p_DataTable.TableName + "':\n" + Ex.Message, Ex.InnerException);
            }
        }


        /// <summary>
        /// Función que devuelve el nombre de la provincia indicada.
        /// </summary>
        /// <param name="p_ProvinciaCode">Provincia</param>
        internal static string GetNameOfProvincia(string p_ProvinciaCode)
        {
            string cmbValue = string.Empty;
            try
            {
                // Both "01" and the single digit "1" map to the first province. Any other code,
                // such as "2" or "", falls to the default branch and the empty string is kept.
                switch (p_ProvinciaCode.ToUpper())
                {
                    case "01": //Álava
                    case "1":
                        cmbValue = "Álava";
                        break;
                    case "20": //Gipuzkoa
                        cmbValue = "Guipúzcoa";
                        break;
                    case "48": //Bizkaia
                        cmbValue = "Bizkaia"; ;
                        break;
                    default:
                        //Ok
                        break;
                }

            }
            catch
            {
                //OK
            }
            return cmbValue;
        }

        internal static string GetCodeOfProvincia(string p_ProvinciaName)
        {
            string provinciaCode = string.Empty;
            try
            {
                // Upper-casing makes the match case-insensitive, so "alava", "Álava" and a combo
                // text such as "01 - Álava" all give "01". Unaccented spellings are listed as
                // separate cases.
                switch (p_ProvinciaName.ToUpper())
                {
                    case "ÁLAVA":
                    case "ALAVA":
                    case "01 - ÁLAVA":
                    case "01 - ALAVA":
                        provinciaCode = "01";
                        break;
                    case "GUIPÚZCOA":
                    case "GUIPUZCOA":
                    case "20 - GUIPÚZCOA":
                    case "20 - GUIPUZCOA":
                        provinciaCode = "20"; //Gipuzkoa
                        break;
                    case "BIZKAIA":
                    case "48 - BIZKAIA":
                        provinciaCode = "48";//Bizkaia
                        break;
                    default:
                        //Ok
                        break;
                }

            }
            catch
            {
                //OK
            }
            return provinciaCode;
        }

        /// <summary>
        /// When both a dot and a comma appear after the first character, dots are taken as
        /// thousands separators and removed, and then every comma becomes a dot. For example,
        /// "1.234,56" gives "1234.56", "12,5" gives "12.5" and "12.5" is unchanged. With null input
        /// IndexOf throws, the exception is swallowed and null is returned.
        /// </summary>
        internal static string FormatearImporte(string p_Importe)
        {
            string retorno = p_Importe;

            try
            {
                if ((retorno.IndexOf('.') > 0) && (retorno.IndexOf(',') > 0))
                {
                    retorno = retorno.Replace(".", string.Empty);
                }

                retorno = retorno.Replace(",", ".");
            }
            catch
            {
                //Ok
            }

            return retorno;
        }
    }
}
