/*
 * Checks that the connection string saved for the last login parses as a SqlConnection and that
 * its data source carries the tcp: prefix.
 */
using System.Data.SqlClient;
using Minetra.eRGenCommons;
using Tests.Support;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class ConexionTests : IClassFixture<SqlServerFixture>
    {
        public ConexionTests(SqlServerFixture sql)
        {
            sql.GuardarUltimoInicio();
        }

        [Fact]
        public void CadenaDelUltimoLogin_LaAceptaElClienteSqlYVaPorTCP()
        {
            SqlConnection conexion = new SqlConnection(CBDFarmaticBase.GetLastLoginConnectionString());
            Assert.StartsWith("tcp:", conexion.DataSource);
        }
    }
}
