/*
 * Checks three configuration pieces: CConfig reading a temporary XML file, CPosition saving and
 * loading a window position through the registry, and CInfoReceta validating prescription numbers.
 * The fixture is taken only so that GuardarUltimoInicio runs for each test; no connection string
 * is used.
 */
using System;
using System.IO;
using System.Windows.Forms;
using valsaVia;
using valsaVia.Configuracion;
using Tests.Support;
using Xunit;

namespace Tests.valsaVia
{
    public class ConfiguracionTests : IClassFixture<SqlServerFixture>
    {
        public ConfiguracionTests(SqlServerFixture sql)
        {
            sql.GuardarUltimoInicio();
        }

        [Fact]
        public void CConfig_CargaParametrosIdentificacionVendedorYClienteDelXml()
        {
            // A GUID in the name keeps each run's XML file separate.
            string ruta = Path.Combine(Path.GetTempPath(), "eRConfig_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(ruta, "<eReceta><PARAMETROS><webservice valor=\"http://127.0.0.1:8080/ws\"/>" +
                "<basededatos valor=\"Server=127.0.0.1;Database=Farmatic\"/><resguardo valor=\"N\"/><ordenconjuntos valor=\"efg-stock-pvp\"/></PARAMETROS>" +
                "<identificacion><farmacia valor=\"9011\"/><usuario valor=\"usu\"/><cippaciente valor=\"CIP123\"/></identificacion>" +
                "<vendedor><identificador valor=\"7\"/><nombre valor=\"Ana\"/></vendedor>" +
                "<cliente><identificador valor=\"55\"/><nombre valor=\"Luis\"/></cliente></eReceta>");

            CConfig config = new CConfig(ruta);

            Assert.Equal("http://127.0.0.1:8080/ws", config.Parametros.URLWebService);
            Assert.Equal("Server=127.0.0.1;Database=Farmatic", config.Parametros.CadenaConexionBD);
            // The resguardo value "N" maps to NUNCA, and "efg-stock-pvp" maps to EFG_STOCK_PVP.
            Assert.Equal(CConfigParametros.PrintTicketOptions.NUNCA, config.Parametros.ImprimirResguardo);
            Assert.Equal(CConfigParametros.SelectOrderConjuntos.EFG_STOCK_PVP, config.Parametros.OrdenConjuntosGenericos);
            Assert.Equal("9011", config.Identificacion.Farmacia);
            // cippaciente sits under identificacion in the XML but is exposed through
            // config.Paciente, not Identificacion.
            Assert.Equal("CIP123", config.Paciente.CIP);
            Assert.Equal("Ana", config.Vendedor.Nombre);
            Assert.Equal("55", config.Cliente.IDCliente);
        }

        [Fact]
        public void CPosition_GuardaYRecuperaLaPosicionDeLaVentana()
        {
            // A unique form name guarantees no stored position, so the first LoadFromRegistry
            // returns false.
            string formulario = "Prueba_" + Guid.NewGuid().ToString("N");
            Assert.False(new CPosition(formulario).LoadFromRegistry());

            // The window state is stored and read back together with the four bounds.
            new CPosition(formulario) { Top = 10, Left = 20, Width = 300, Height = 200, State = FormWindowState.Maximized }.SaveToRegistry();

            CPosition leida = new CPosition(formulario);
            Assert.True(leida.LoadFromRegistry());
            Assert.Equal(new[] { 10, 20, 300, 200 }, new[] { leida.Top, leida.Left, leida.Width, leida.Height });
            Assert.Equal(FormWindowState.Maximized, leida.State);
        }

        [Theory]
        [InlineData("AA0123456789", true)]
        [InlineData("ZA0123456789", false)]   // servicio de salud desconocido
        [InlineData("AA01234567X9", false)]   // no son diez cifras
        [InlineData("AA012345678", false)]    // longitud
        public void CInfoReceta_CompruebaElNumeroDeReceta(string numero, bool valida)
        {
            CInfoReceta info = new CInfoReceta();
            // A valid 12-character number such as AA0123456789 gives INSALUD, Activo and its last
            // nine digits 123456789 as NReceta. The failing cases change the prefix, put a letter
            // among the digits or drop a character.
            Assert.Equal(valida, info.LoadReceta(numero));
            if (valida)
            {
                Assert.Equal(ServicioSaludReceta.INSALUD, info.Servicio);
                Assert.Equal(RegimenReceta.Activo, info.Regimen);
                Assert.Equal("123456789", info.NReceta);
            }
        }
    }
}
