/*
 * Runs the eRGenFunctions data helpers against the SQL Server fixture and its sample data. They
 * cover parameter lookups, the Varios key-value table, existence checks across the main and
 * Consejo databases, article and price queries, contributions, printer settings and the
 * DbQueryManager wrapper. Each test passes the fixture's connection string and asserts values
 * taken from the sample rows. A few tests first change or delete a row so that a fallback path
 * runs. The private Ejecutar sends raw statements through DbQueryManager and returns its
 * affected-row count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Windows.Forms;
using eRGenFunctions;
using eRGenFunctions.GestionConjuntos;
using eRGenFunctions.GestionConjuntos.Classes;
using Microsoft.Win32;
using Minetra.eRGenCommons;
using Tests.Support;
using Xunit;

namespace Tests.eRGenFunctions
{
    /// <summary>
    /// Trabajos de eRGenFunctions sobre la base de datos de Farmatic (sustituto de SQL Server con los datos de ejemplo).
    /// </summary>
    public class BaseDatosTests : IClassFixture<SqlServerFixture>
    {
        private readonly string _Cs;

        public BaseDatosTests(SqlServerFixture sql)
        {
            _Cs = sql.ConnectionString;
        }

        private int Ejecutar(string sql)
        {
            return DbQueryManager.ExecuteNonQueryCommand(_Cs, sql);
        }

        [Fact]
        public void ParametrosFarmatic_ValorValorDefPorEquipoYAvisos()
        {
            // The parameter lookup takes a section and a parameter name; TipoPvpRef comes back as
            // the text '0'.
            Assert.Equal("FARMACIA DE PRUEBA", CBDFarmaticBase.GetFarmaticParam("Datos Farmacia", "FarmaciaNombre", _Cs));
            Assert.Equal("0", CBDFarmaticBase.GetFarmaticParam("Ventas", "TipoPvpRef", _Cs));
            // The overload with an extra argument is given a machine name, here 'otro', and still
            // resolves a value.
            Assert.Equal("27,105", CBDFarmaticBase.GetFarmaticParam("Configuración Tickets", "HostPBGCorte", "otro", _Cs));
            // A missing parameter is expected to come back as false.
            Assert.Equal(false, CBDFarmaticBase.GetFarmaticParam("Ventas", "NoExiste", _Cs));

            // AvisoNoSustituibles reads true both with its row and after the row is deleted, so a
            // missing row falls back to true.
            Assert.True(CBDFarmaticBase.GetAvisoNoSustituiblesParam(_Cs));
            Ejecutar("DELETE FROM Parametro WHERE IdParametro = 'AvisoNoSustituibles'");
            Assert.True(CBDFarmaticBase.GetAvisoNoSustituiblesParam(_Cs));
            // A Valor of '[$DefValue]' sends the lookup to ValorDef, which here is 'False'.
            Ejecutar("UPDATE Parametro SET Valor = '[$DefValue]', ValorDef = 'False' WHERE IdParametro = 'AvisoExcluidos2007'");
            Assert.False(CBDFarmaticBase.GetAvisoExcluidos2007Param(_Cs));
        }

        [Fact]
        public void TablaVarios_GuardaCreaYLeeParametrosYVersion()
        {
            // A second SET on the same environment and key also succeeds and overwrites the first,
            // so the read returns 'dos'.
            Assert.True(CBDFarmatic.SET_TVariosPARAMETER(_Cs, "CONF_RE_VAS", "PruebaBD", "uno"));
            Assert.True(CBDFarmatic.SET_TVariosPARAMETER(_Cs, "CONF_RE_VAS", "PruebaBD", "dos"));
            Assert.Equal("dos", CBDFarmatic.GET_TVarios_PARAMETER(_Cs, "CONF_RE_VAS", "PruebaBD", "No"));
            // A missing key yields the default passed as the last argument.
            Assert.Equal("No", CBDFarmatic.GET_TVarios_PARAMETER(_Cs, "CONF_RE_VAS", "NoExiste", "No"));
            // GetDBVersion finds '1.0' under CONF_RE_ROBOT in the sample data and returns an empty
            // string for an unknown environment.
            Assert.Equal("1.0", CBDFarmatic.GetDBVersion(new SqlConnection(_Cs), "CONF_RE_ROBOT", ""));
            Assert.Equal("", CBDFarmatic.GetDBVersion(new SqlConnection(_Cs), "OTRO", ""));
        }

        [Fact]
        public void ExistenciaTablasYColumnas_EnFarmaticYEnConsejo()
        {
            // The second argument picks the database, 'Consejo' or empty. Articu and PrecioFactura
            // are found only in the empty-name case and in ArticuAux respectively.
            Assert.True(CBDFarmatic.GetExisteTablaVista("HistoCambioCodigo", "Consejo", _Cs));
            Assert.True(CBDFarmatic.GetExisteTablaVista("vGenearti", "", _Cs));
            Assert.False(CBDFarmatic.GetExisteTablaVista("Articu", "Consejo", _Cs));
            Assert.True(CBDFarmatic.GetExisteColumna("EstadoAEM", "EspeciAux", "Consejo", _Cs));
            Assert.True(CBDFarmatic.GetExisteColumna("PrecioFactura", "ArticuAux", "", _Cs));
            Assert.False(CBDFarmatic.GetExisteColumna("PrecioFactura", "Articu", "", _Cs));
        }

        [Fact]
        public void Articulos_SinonimoSustitucionYPreciosDeReferencia()
        {
            // A barcode synonym resolves to its article code, while a plain article code comes
            // back unchanged.
            Assert.Equal("698765", CBDFarmatic.GetCodeFromSinonimo("8412345000018", _Cs));
            Assert.Equal("654321", CBDFarmatic.GetCodeFromSinonimo("654321", _Cs));
            Assert.False(CBDFarmatic.IsMedicamentoSustituible("700002", _Cs));
            Assert.True(CBDFarmatic.IsMedicamentoSustituible("654321", _Cs));
            // Reference prices are doubles compared to 3 decimal places. An article with no
            // homogeneous set gives 0.
            Assert.Equal(2.6, CBDFarmatic.getPVPRefConjuntosHomogeneos("654321", _Cs), 3);
            Assert.Equal(0, CBDFarmatic.getPVPRefConjuntosHomogeneos("600001", _Cs));
            Assert.Equal(2.6, CBDFarmatic.getPVPRefPreciosMenores("712345", _Cs), 3);

            // Sin cadena de conexión se usa la del último LogIn guardado en el registro.
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\Settings\LastLogin"))
            {
                string[] nombres = { "ServerName", "DataBaseName", "UserName", "PassWord" };
                // Existing values are saved first so the finally block can put them back, or
                // delete those that didn't exist.
                object[] previos = Array.ConvertAll(nombres, n => clave.GetValue(n));
                SqlConnectionStringBuilder cs = new SqlConnectionStringBuilder(_Cs);
                string[] valores = { cs.DataSource, cs.InitialCatalog, cs.UserID, cs.Password };
                // The LastLogin key is filled from the fixture's connection string so the call
                // without a connection string reaches the same database.
                for (int i = 0; i < nombres.Length; i++) clave.SetValue(nombres[i], valores[i]);
                try
                {
                    // 654321 is expected to be a forced-substitution medicine and 712345 not.
                    Assert.True(CBDFarmatic.IsForcedSubstitutionMedicine("654321"));
                    Assert.False(CBDFarmatic.IsForcedSubstitutionMedicine("712345"));
                }
                finally
                {
                    for (int i = 0; i < nombres.Length; i++)
                        if (previos[i] == null) clave.DeleteValue(nombres[i]); else clave.SetValue(nombres[i], previos[i]);
                }
            }
        }

        [Fact]
        public void Aportaciones_CodigoDeFarmaticCamposYAportacionDelPaciente()
        {
            // Both global flags, SAS and reference-price management, are on in the sample data.
            Assert.True(CBDFarmatic.getGlobalSAS(_Cs));
            Assert.True(CBDFarmatic.getGlobalGestionPvpRef(_Cs));
            // The same M|T2 regime and patient code 3 map to different codes depending on the
            // lookup kind: TSI 002 by regime and TSI 003 by patient. The no-prescription kind
            // ignores both and gives TSI 006.
            Assert.Equal("TSI 002", CBDFarmatic.GetAportacionFarmatic(CBDFarmatic.RegimenRecetaAportacion.Regimen, "M|T2", "3", _Cs));
            Assert.Equal("TSI 003", CBDFarmatic.GetAportacionFarmatic(CBDFarmatic.RegimenRecetaAportacion.Paciente, "M|T2", "3", _Cs));
            Assert.Equal("TSI 006", CBDFarmatic.GetAportacionFarmatic(CBDFarmatic.RegimenRecetaAportacion.NoReceta, "", "", _Cs));

            string ircPluPeg1 = "", tipoCalculo = "";
            double irc1 = 0, irc2 = 0, limSup = 0, porcentaje = 0;
            // The ref outputs for TSI 002 are filled with calculation type L, first value 10 and
            // upper limit 4.24.
            Assert.True(CBDFarmatic.getCamposAportacionFarmatic("TSI 002", ref ircPluPeg1, ref tipoCalculo, ref irc1, ref irc2, ref limSup, ref porcentaje, _Cs));
            Assert.Equal(new object[] { "L", 10d, 4.24 }, new object[] { tipoCalculo, irc1, limSup });

            // Patient code 3 with arguments '10' and '1' gives 4.00, which is 40% of 10, matching
            // TSI 003's 'Activo 40%'. The result is formatted #,##0.00 in the current culture.
            Assert.Equal(4.00.ToString("#,##0.00"), CBDFarmatic.GetAportacionPaciente(CBDFarmatic.RegimenRecetaAportacion.Paciente, "", "3", "654321", "10", "1", "", false, _Cs));
            // For M|T2 with '50' and '2' the result 8.48 is twice the 4.24 limit read above, and
            // less than 10% of 50 × 2 = 10.00.
            Assert.Equal(8.48.ToString("#,##0.00"), CBDFarmatic.GetAportacionPaciente(CBDFarmatic.RegimenRecetaAportacion.Regimen, "M|T2", "", "654321", "50", "2", "", false, _Cs));
            // An unknown patient code gives an empty string instead of an amount.
            Assert.Equal("", CBDFarmatic.GetAportacionPaciente(CBDFarmatic.RegimenRecetaAportacion.Paciente, "", "9", "654321", "10", "1", "", false, _Cs));

            Assert.True(CBDFarmatic.IsAportacionWithGrupo(-1, "TSI 005", _Cs));
            Assert.False(CBDFarmatic.IsAportacionWithGrupo(-1, "TSI 003", _Cs));
        }

        [Fact]
        public void FarmaciaEImpresoras_NombreVersionBotPlusImpresorasYCortePapel()
        {
            Assert.Equal("FARMACIA DE PRUEBA", CBDFarmatic.GetPharmacyName(_Cs));
            Assert.Equal("2025.03", CBDFarmatic.GetBotPlusVersion(_Cs));

            // The expected printer is the first installed one, or empty when none is installed.
            string primera = PrinterSettings.InstalledPrinters.Count > 0 ? PrinterSettings.InstalledPrinters[0] : "";
            Assert.Equal(primera, CBDFarmatic.GetPrinterParameter(_Cs, Environment.MachineName, CBDFarmatic.PrinterType.Ticket));
            Assert.Equal(primera, CBDPrinting.GetPrinter(CBDPrinting.PrinterType.UnidosisPrinter, _Cs));
            // Once HostParamPrtGeneral is deleted, the general printer lookup returns an empty
            // string.
            Ejecutar("DELETE FROM Parametro WHERE IdParametro = 'HostParamPrtGeneral'");
            Assert.Equal("", CBDFarmatic.GetPrinterParameter(_Cs, Environment.MachineName, CBDFarmatic.PrinterType.General));

            Assert.Equal("\u001bi", CBDPrinting.GetCommandCortePapel(_Cs));
        }

        [Fact]
        public void DbQueryManager_CuentaModificaLeeYDevuelveEscalares()
        {
            // Parameters go in as SqlParameter lists. ExecuteCount takes the table and the WHERE
            // clause separately.
            Assert.Equal(3, DbQueryManager.ExecuteCount(_Cs, "Articu", "WHERE StockActual > @Minimo", new List<SqlParameter> { new SqlParameter("@Minimo", 4) }));
            // The update changes nothing, but it still returns the affected-row count: 5 articles
            // in family 1.
            Assert.Equal(5, DbQueryManager.ExecuteNonQueryCommand(_Cs, "UPDATE Articu SET PvpAux = PvpAux WHERE XFam_IdFamilia = @Familia", new List<SqlParameter> { new SqlParameter("@Familia", 1) }));

            DataTable tabla = new DataTable();
            // ExecuteReader fills the table passed by ref. Rows come cheapest first, so 700002
            // precedes 698765.
            DbQueryManager.ExecuteReader(_Cs, "SELECT IdArticu, StockActual FROM Articu WHERE Pvp < @Pvp ORDER BY Pvp", ref tabla, new List<SqlParameter> { new SqlParameter("@Pvp", 2.0) });
            Assert.Equal(new object[] { "700002", 4, "698765", 20 }, new[] { tabla.Rows[0][0], tabla.Rows[0][1], tabla.Rows[1][0], tabla.Rows[1][1] });

            // Both the instance and the static ExecuteScalar are exercised; the static one runs a
            // cross-database query into Consejo.
            Assert.Equal(10, new DbQueryManager(_Cs).ExecuteScalar("SELECT StockActual FROM Articu WHERE IdArticu = @Id", new List<SqlParameter> { new SqlParameter("@Id", "654321") }));
            Assert.Equal("IBUPROFENO CINFA", DbQueryManager.ExecuteScalar(_Cs, "SELECT Nombre FROM Consejo..Espepara WHERE Codigo = '654321'"));
        }

        [Fact]
        public void SentenciaQueElSustitutoNoEjecuta_LlegaComoSqlException()
        {
            // MERGE and DIFFERENCE aren't run by the test database. The failure must reach the
            // caller as a SqlException whose message names the statement.
            SqlException error = Assert.Throws<SqlException>(() => Ejecutar("MERGE Articu AS A USING Familia AS F ON A.XFam_IdFamilia = F.IdFamilia WHEN MATCHED THEN DELETE;"));
            Assert.Contains("MERGE", error.Message, StringComparison.OrdinalIgnoreCase);
            DataTable tabla = new DataTable();
            Assert.Throws<SqlException>(() => DbQueryManager.ExecuteReader(_Cs, "SELECT DIFFERENCE(Descripcion, 'IBU') FROM Articu", ref tabla));
        }

        [Fact]
        public void ConjuntosHomogeneos_GruposTarjetaSASIconosYGenericosDelConjunto()
        {
            // TSI 005 is among the SAS contributions and TSI 003 is not.
            Assert.True(Functions.InAportacionSAS(_Cs, "TSI 005"));
            Assert.False(Functions.InAportacionSAS(_Cs, "TSI 003"));

            string descripcion = "";
            double pvpRef = 0;
            bool consejo = false;
            int tipo = -1;
            // With the flag set, 654321 gives group 500001 and sets tipo to 3. 600001 has no
            // group, which is signalled by -1.
            Assert.Equal(500001, Functions.ObtenerIdGrupoGenerico(_Cs, "654321", true, ref descripcion, ref pvpRef, ref consejo, ref tipo));
            Assert.Equal(3, tipo);
            Assert.Equal(-1, Functions.ObtenerIdGrupoGenerico(_Cs, "600001", false, ref descripcion, ref pvpRef, ref consejo, ref tipo));

            GrupoNacional nacional = null;
            GrupoPMaximos maximos = null;
            // Both group objects start null and are created by the call: national group 1001 with
            // price 0, and maximum-price group 500001 at 2.6.
            Functions.SetGruposGenericos(_Cs, "712345", ref nacional, ref maximos);
            Assert.Equal(new object[] { 1001, 0f, 500001, 2.6f }, new object[] { nacional.IdGrupoGen, nacional.PrecioRef, maximos.IdGrupoGen, maximos.PrecioRef });

            enIconoConjuntos1 icono1 = enIconoConjuntos1.None;
            enIconoConjuntos2 icono2 = enIconoConjuntos2.None;
            // At price 2.5 with no contribution code, both icons come back green.
            Functions.ObtenerIconosConjuntos(_Cs, "", "654321", 2.5, ref icono1, ref icono2);
            Assert.Equal(new object[] { enIconoConjuntos1.N_Green, enIconoConjuntos2.A_Green }, new object[] { icono1, icono2 });
            // icono1 is reset so the next check can't pass on the value left by the first call.
            // icono2 changes from A_Green to A_White, so the call overwrites it.
            icono1 = enIconoConjuntos1.None;
            Functions.ObtenerIconosConjuntos(_Cs, "TSI 005", "654321", 2.6, ref icono1, ref icono2);
            Assert.Equal(new object[] { enIconoConjuntos1.None, enIconoConjuntos2.A_White }, new object[] { icono1, icono2 });

            ListBox lista = new ListBox();
            // The list passed by ref is filled with three items: a 'C.H.:' header for the
            // homogeneous set, followed by articles prefixed with '> '.
            Functions.CargarGenericos(_Cs, "654321", "1001", 0, true, ref lista);
            Assert.Equal(3, lista.Items.Count);
            Assert.StartsWith("C.H.: IBUPROFENO", lista.Items[0].ToString());
            Assert.StartsWith("> 712345 IBUPROFENO NORMON", lista.Items[1].ToString());
        }

        [Fact]
        public void CambioDeCodigo_SeReconoceElCodigoAntiguoLeidoOEnCodigoDeBarras()
        {
            // The old code 654320 is recognised whether it is read directly or inside a 13-digit
            // barcode. A different article, or the unchanged code itself, doesn't count as a code
            // change.
            Assert.True(CValidaciones.IsCambioCodigo(_Cs, "654321", "654320"));
            Assert.True(CValidaciones.IsCambioCodigo(_Cs, "654321", "8470006543206"));
            Assert.False(CValidaciones.IsCambioCodigo(_Cs, "712345", "654320"));
            Assert.False(CValidaciones.IsCambioCodigo(_Cs, "654321", "654321"));
        }

        [Fact]
        public void AportacionesRDL_DescripcionYCodigoPorTSIYExtranjeros()
        {
            // The description has the form 'code.-text', with no space, and can be asked for by
            // enum or by code string. ATEP has no code in the sample data.
            Assert.Equal("TSI 003.-Activo 40%", CAportacionesRDL162012.GetAportacionRDL(_Cs, CAportacionesRDL162012.enRDL_TSI.TSI003));
            Assert.Equal("TSI 001.-Pensionista exento", CAportacionesRDL162012.GetAportacionRDL(_Cs, "TSI 001"));
            Assert.Equal("TSI 005", CAportacionesRDL162012.GetAportacionRDLCode(_Cs, CAportacionesRDL162012.enRDL_TSI.TSI005));
            Assert.Equal("", CAportacionesRDL162012.GetAportacionRDLCode(_Cs, CAportacionesRDL162012.enRDL_TSI.ATEP));

            // The foreigners' lookup puts a space after '.-'. Once a TSI 004 row is added to
            // NuevasAportacionesExtranjeros, the same TSI 003 query is expected to return an empty
            // string.
            Assert.Equal("TSI 003.- Activo 40%", CAportacionesRDL162012.GetAportacionCodeExtranjeros(_Cs, "TSI 003"));
            Ejecutar("INSERT INTO NuevasAportacionesExtranjeros (IdAportacion, Electronica) VALUES ('TSI 004', 1)");
            Assert.Equal("", CAportacionesRDL162012.GetAportacionCodeExtranjeros(_Cs, "TSI 003"));
        }
    }
}
