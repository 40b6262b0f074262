using System.Data.SqlClient;
using Minetra.eRGenCommons;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class ConexionTests
    {
        [Fact]
        public void CadenaDelUltimoLogin_LaAceptaElClienteSqlYVaPorTCP()
        {
            SqlConnection conexion = new SqlConnection(CBDFarmaticBase.GetLastLoginConnectionString());
            Assert.StartsWith("tcp:", conexion.DataSource);
        }
    }
}
