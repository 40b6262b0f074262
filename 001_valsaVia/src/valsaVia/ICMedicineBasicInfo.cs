/*
 * Declares the contract for a medicine record: text fields such as stock, price, expiry, family
 * and generic group, flags for psychotropic and narcotic status and for IsCicero, IsEF and IsPA,
 * loaders that fill it by medicine code from several sources or by active-ingredient code, and
 * checks for empty stock, expiry and load state.
 */
using System.Data.SqlClient;
using eRGenFunctions;

namespace valsaVia
{
    public interface ICMedicineBasicInfo
    {
        string CadConexionBD { get; set; }

        string Stock { get; set; }
        string Tag { get; set; }
        string Codigo { get; set; }
        string Descripcion { get; set; }
        string Fecha_Caducidad { get; set; }
        /// <summary>
        /// Prices and dates are typed as strings, so implementers and callers do their own parsing.
        /// </summary>
        string PVP { get; set; }
        string PVP_Auxiliar { get; set; }
        string Familia { get; set; }
        string Grupo_Generico { get; set; }
        bool IsPsicotropo { get; set; }
        bool IsEstupefaciente { get; set; }
        bool IsCicero { get; set; }
        bool IsEF { get; set; }
        bool IsPA { get; set; }
        bool LoadEF(string CodMedicamento, string IdBaseExterna);
        bool LoadEF(string CodMedicamento);
        bool LoadEF_FromArticu(string CodMedicamento);
        bool LoadEF_FromConsejoDB(string CodMedicamento);
        bool LoadEF_FromBasesExternas(string CodMedicamento, string IdBaseExterna);
        bool LoadPA(string CodPrincipioActivo);

        void ClearMedicineData();
        bool IsEmptyStock();
        bool IsOutOfDate();
        bool IsLoaded();
    }
}
