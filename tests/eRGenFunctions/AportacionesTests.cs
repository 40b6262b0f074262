/*
 * Checks CAportacionesRDL162012.CalcularAportaciones on in-memory line tables, with no database.
 * Lineas builds rows of theoretical contribution, a capped flag, an empty Real column, units and
 * amount. The method writes each line's Real value and updates three ref totals: the remaining
 * limit, the total contribution and the total amount.
 */
using System.Data;
using System.Linq;
using eRGenFunctions;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class AportacionesTests
    {
        private static DataTable Lineas(params object[][] filas)
        {
            DataTable t = new DataTable();
            t.Columns.Add("Teorica");
            t.Columns.Add("Limite", typeof(bool));
            t.Columns.Add("Real");
            t.Columns.Add("Unidades");
            t.Columns.Add("Importe");
            // Real is left null for the method to fill. Decimals are stored as text through
            // ToString, and the tests parse them back with decimal.Parse in the same culture.
            foreach (object[] f in filas) t.Rows.Add(f[0].ToString(), f[1], null, f[2].ToString(), f[3].ToString());
            return t;
        }

        [Fact]
        public void PorLineas_ElLimiteSeConsumeEnOrdenYNoAfectaALasLineasLibres()
        {
            DataTable t = Lineas(new object[] { 4.00m, true, 1, 10.00m }, new object[] { 3.00m, true, 2, 5.00m },
                                 new object[] { 1.50m, false, 1, 2.00m }, new object[] { 2.00m, true, 1, 3.00m });
            decimal limite = 5.00m, total = 0, importe = 0;
            CAportacionesRDL162012.CalcularAportaciones(t.Select(), false, false, ref limite, ref total, ref importe, "Teorica", "Limite", "Real", "Unidades", "Importe");

            Assert.Equal(new[] { 4.00m, 1.00m, 1.50m, 0m }, t.Rows.Cast<DataRow>().Select(r => decimal.Parse(r["Real"].ToString())).ToArray());
            Assert.Equal(0m, limite);
            Assert.Equal(6.50m, total);
            Assert.Equal(20.00m, importe);
        }

        [Fact]
        public void PorUnidades_LaAportacionYElImporteSeMultiplicanPorLasUnidades()
        {
            DataTable t = Lineas(new object[] { 1.20m, true, 3, 2.00m });
            decimal limite = 10.00m, total = 0, importe = 0;
            // With both flags true: total 1.20 × 3 = 3.60, remaining limit 10.00 − 3.60 = 6.40,
            // amount 2.00 × 3 = 6.00.
            CAportacionesRDL162012.CalcularAportaciones(t.Select(), true, true, ref limite, ref total, ref importe, "Teorica", "Limite", "Real", "Unidades", "Importe");

            Assert.Equal(3.60m, total);
            Assert.Equal(6.40m, limite);
            Assert.Equal(6.00m, importe);
        }

        [Fact]
        public void ConSaldo_ElTotalEsLaSumaDeLasLineasAjustadasAlSaldo()
        {
            DataTable t = Lineas(new object[] { 4.00m, true, 1, 10.00m }, new object[] { 1.50m, false, 1, 2.00m });
            t.Columns.Add("NoFinanciada", typeof(bool));
            t.Rows[0]["NoFinanciada"] = false;
            t.Rows[1]["NoFinanciada"] = true;
            decimal limite = 10.00m, total = 0, importe = 0, saldoRestante = -1;
            // With a balance of 8.00, the capped line falls from 4.00 to 2.00 and the balance ends
            // at 0. The NoFinanciada line keeps its 1.50, so the total is 2.00 + 1.50 = 3.50.
            CAportacionesRDL162012.CalcularAportaciones(t.Select(), false, false, ref limite, ref total, ref importe, "Teorica", "Limite", "Real", "Unidades", "Importe", 8.00m, ref saldoRestante, true, "NoFinanciada");

            Assert.Equal(new[] { 2.00m, 1.50m }, t.Rows.Cast<DataRow>().Select(r => decimal.Parse(r["Real"].ToString())).ToArray());
            Assert.Equal(3.50m, total);
            Assert.Equal(0m, saldoRestante);
        }
    }
}
