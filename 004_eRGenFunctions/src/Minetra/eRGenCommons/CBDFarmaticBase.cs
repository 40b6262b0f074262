using System;
using System.Data.SqlClient;
using System.Data;
using Microsoft.Win32;

namespace Minetra.eRGenCommons
{
    /// <summary>
    /// Clase que contiene funciones compartidas entre los distintos proyectos relativas al acceso base de datos de Farmatic.
    /// </summary>
    public class CBDFarmaticBase
    {        
        /// <summary>
        /// Estado del medicamento para la AEMPS (columna EstadoAEM de Consejo..EspeciAux; un nulo es NoAEM).
        /// </summary>
        public enum EstadoAEM
        {
            NoAEM = 0,
            MediamentosAEMHospitalarios = 1
        }

        /// <summary>
        /// Retorna el valor del parámetro indicado en la tabla de parametros de la base Farmatic asociado al equipo que hace la consulta.
        /// </summary>
        /// <param name="IdEntorno">Valor del campo IdEntorno de la tabla parámetro.</param>
        /// <param name="IdParametro">Valor del campo IdParametro de la tabla parámetro.</param>
        /// <param name="CadenaConexionBD">Cadena de Conexión a la base de datos Farmatic.</param>
        /// <returns>Object con el valor del parametro solicitado.</returns>
        public static object GetFarmaticParam(string IdEntorno, string IdParametro, string CadenaConexionBD)
        {
            // A null HostName means the WHERE clause gets no host filter.
            return GetFarmaticParam(IdEntorno, IdParametro, null, CadenaConexionBD);
        }

        /// <summary>
        /// Retorna el valor del parámetro indicado en la tabla de parametros de la base Farmatic asociado al nombre de equipo especificado.
        /// Si se especifica "*" como nombre de equipo se busca directamente por parámetro IdEntorno.IdParametro.
        /// </summary>
        /// <param name="IdEntorno">Valor del campo IdEntorno de la tabla Parámetro.</param>
        /// <param name="IdParametro">Valor del campo IdParametro de la tabla Parámetro.</param>
        /// <param name="HostName">Nombre del equipo. Si es null se utiliza el del equipo actual.</param>
        /// <param name="CadenaConexionBD">Cadena de Conexión a la base de datos Farmatic.</param>
        /// <returns>Object con el valor del parámetro solicitado.</returns>
        public static object GetFarmaticParam(string IdEntorno, string IdParametro, string HostName, string CadenaConexionBD)
        {
            // With no connection string, the connection from the last login stored in the registry
            // is used.
            if (string.IsNullOrEmpty(CadenaConexionBD)) CadenaConexionBD = GetLastLoginConnectionString();           
            return GetFarmaticParam(IdEntorno, IdParametro, HostName, new System.Data.SqlClient.SqlConnection(CadenaConexionBD));
        }

        /// <summary>
        /// Retorna el valor del parámetro indicado en la tabla de parametros de la base Farmatic asociado al nombre de equipo especificado.
        /// Si se especifica "*" como nombre de equipo se busca directamente por parámetro IdEntorno.IdParametro
        /// </summary>
        /// <param name="IdEntorno">Valor del campo IdEntorno de la tabla Parámetro.</param>
        /// <param name="IdParametro">Valor del campo IdParametro de la tabla Parámetro.</param>
        /// <param name="HostName">Nombre del equipo. Si es null se utiliza el del equipo actual.</param>
        /// <param name="pSQLConn">Conexión a la base de datos Farmatic.</param>
        /// <returns>Object con el valor del parámetro solicitado.</returns>
        public static object GetFarmaticParam(string IdEntorno, string IdParametro, string HostName, SqlConnection pSQLConn)
        {
            object retVal = null;
            object objValor = null, objValorDef = null;

            string strSQL;

            // The values are passed as SQL parameters rather than joined into the query string.
            strSQL = "SELECT Valor, ValorDef FROM parametro WHERE IdEntorno = @IdEntorno AND IdParametro = @IdParametro";
            if (!string.IsNullOrEmpty(HostName))
            {
                // Any non-empty HostName other than "*" is replaced by the computed host ID, so
                // the name passed in is never used. "*" is sent literally as the IdHostName value.
                if (!HostName.Equals("*")) HostName = GetIdHostName(pSQLConn);
                strSQL = strSQL + " AND IdHostName = @IdHostName";
            }

            SqlCommand SQLCmd = new System.Data.SqlClient.SqlCommand();
            SqlDataReader SQLDr = null;
            try
            {
                SQLCmd = new System.Data.SqlClient.SqlCommand(strSQL, pSQLConn);
                SQLCmd.Parameters.AddWithValue("@IdEntorno", IdEntorno ?? string.Empty);
                SQLCmd.Parameters.AddWithValue("@IdParametro", IdParametro ?? string.Empty);
                if (!string.IsNullOrEmpty(HostName)) SQLCmd.Parameters.AddWithValue("@IdHostName", HostName);
                // Timeout is in seconds.
                SQLCmd.CommandTimeout = 30;
                // The connection is opened here and always closed in finally. A connection that is
                // already open makes Open throw, which leads to the false result.
                pSQLConn.Open();
                SQLDr = SQLCmd.ExecuteReader();
                if (SQLDr.Read())
                {
                    objValor = SQLDr.GetValue(0);
                    objValorDef = SQLDr.GetValue(1);
                }
                // If no row is found, objValor is still null, so ToString throws and the method
                // returns false. "[$DefValue]" in Valor means the ValorDef column holds the value
                // to use.
                if (objValor.ToString() != "[$DefValue]")
                    retVal = objValor;
                else
                    retVal = objValorDef;
            }
            catch 
            {
                // Any error returns the boxed value false rather than null, so Convert.ToBoolean
                // in callers reads it as false.
                retVal = false;
            }
            finally
            {

                if (SQLDr != null && SQLDr.IsClosed == false) SQLDr.Close();

                pSQLConn.Close();
                SQLCmd = null;
                SQLDr = null;
            }

            return retVal;
        }
      
       
        /// <summary>
        /// Obtiene la cadena de Conexión utilizada en la última ejecución. (Ver Registro Configuración Farmatic)
        /// </summary>
        /// <returns>La cadena de Conexión utilizada en el último LogIn</returns>
        public static string GetLastLoginConnectionString()
        {
            string sConnectionString = "";
            string strSeverInstancia;
            string strDataBase;
            string strUser;
            string strPassword;

            // The saved login values are read from HKCU. If the key exists but a value is missing,
            // GetValue returns null and ToString throws. This method has no try/catch, so that
            // error reaches the caller.
            RegistryKey oRKey = Registry.CurrentUser.OpenSubKey("Software\\Minetra\\Farmatic\\Settings\\LastLogin");
            if (oRKey != null) 
            {
                // Doubled backslashes are removed from the server name before it goes into the
                // connection string.
                strSeverInstancia = oRKey.GetValue("ServerName").ToString().Replace("\\\\", "");
                strDataBase = oRKey.GetValue("DataBaseName").ToString();
                strUser = oRKey.GetValue("UserName").ToString();                
                strPassword = oRKey.GetValue("PassWord").ToString();
            }
            else
            {
                // With no saved login, the local machine and the "Farmatic" database are used as
                // defaults.
                strSeverInstancia = System.Environment.MachineName;
                strDataBase = "Farmatic";
                strUser = "sa";                
                strPassword = "";
            }

            // Values are joined as they are. A ';' inside any of them would break the connection
            // string. The server is reached over TCP.
            sConnectionString = "Persist Security Info=False;Integrated Security=false;" +
                                 "User ID=" + strUser + ";Pwd=" + strPassword + ";" +
                                 "Database=" + strDataBase + ";Server=tcp:" + strSeverInstancia + ";";

            return sConnectionString;
        }

        /// <summary>
        /// Obtiene el valor del parámetro del sistema que indica si hay que mostrar un aviso con los productos no sustituibles que incluidos dentro 
        /// de una Prescripción seleccionada en la recuperación de pacientes.
        /// <param name="ptIn_connectionString">Si es NULL entonces se toma la cadena de conexión de la última ejecución.</param>
        /// <returns>El valor del parámetro del sistema que indica si hay que mostrar un aviso con los productos no sustituibles que incluidos dentro de una Prescripción seleccionada en la recuperación de pacientes.</returns>
        public static bool GetAvisoNoSustituiblesParam(string ptIn_connectionString)
        {
            // Defaults to true, so the warning is shown if reading the setting fails.
            // GetFarmaticParam returns the boxed false on error; a stored value is text, so the
            // boxed false leaves the default in place.
            bool IsMostrarMensaje = true;

            try
            {
                object objValor = GetFarmaticParam("Ventas", "AvisoNoSustituibles", ptIn_connectionString);
                if (!(objValor is bool)) IsMostrarMensaje = Convert.ToBoolean(objValor);
            }
            catch
            {
            }

            return IsMostrarMensaje;
        }

        /// <summary>
        /// Obtiene el valor del parámetro del sistema que indica si hay que mostrar un aviso informativo de la existencia de Excluidos 2007 en una recuperación de paciente.
        /// <param name="ptIn_connectionString">Si es NULL entonces se toma la cadena de conexión de la última ejecución.</param>
        /// <returns>El valor del parámetro del sistema que indica si hay que mostrar un aviso informativo de la existencia de productos no financiados en una recuperación de paciente.</returns>
        /// </summary>
        public static bool GetAvisoExcluidos2007Param(string ptIn_connectionString)
        {
            // Same default of true. Here every error is caught locally, so a failed query keeps
            // the warning on.
            bool IsMostrarMensaje = true;
            string strValor = string.Empty;
            string strValorDef = string.Empty;

            string strSQLAviso = "SELECT Valor, ValorDef FROM Parametro WHERE IdEntorno = 'Ventas' AND IdParametro = 'AvisoExcluidos2007'";

            try
            {
                if (string.IsNullOrEmpty(ptIn_connectionString)) ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();

                using (System.Data.SqlClient.SqlConnection SQLConn = new System.Data.SqlClient.SqlConnection(ptIn_connectionString))
                {
                    using(System.Data.SqlClient.SqlCommand SqlCmd = new System.Data.SqlClient.SqlCommand(strSQLAviso, SQLConn))
                    {
                        SqlCmd.CommandTimeout = 30;
                        SQLConn.Open();
                        
                        using (System.Data.SqlClient.SqlDataReader SQLDr = SqlCmd.ExecuteReader())
                        {
                            if (SQLDr.Read())
                            {
                                strValor = SQLDr.GetValue(0).ToString();
                                strValorDef = SQLDr.GetValue(1).ToString();

                                // A value that cannot be converted to bool throws, is swallowed,
                                // and leaves the default true.
                                IsMostrarMensaje = (strValor.Equals("[$DefValue]")) ? Convert.ToBoolean(strValorDef) : Convert.ToBoolean(strValor);
                            }

                            if (SQLDr != null && SQLDr.IsClosed == false) SQLDr.Close();
                        }
                    }

                    if (!SQLConn.State.Equals(System.Data.ConnectionState.Closed)) SQLConn.Close();
                }
            }
            catch
            {
            }

            return IsMostrarMensaje;
        }

        /// <summary>
        /// Retorna el nombre de equipo que se usará para buscar configuraciones alternativas.
        /// </summary>
        /// <param name="CadenaConexionBD">Cadena de Conexión a la base de datos Farmatic</param>
        /// <returns>Si la configuración actual es la de Terminal Server hay que mirar la configuración por Usuario. En caso contrario se mira por Equipo.</returns>
        public static string GetIdHostName(string CadenaConexionBD)
        {
            if (string.IsNullOrEmpty(CadenaConexionBD)) CadenaConexionBD = GetLastLoginConnectionString();
            return GetIdHostName(new System.Data.SqlClient.SqlConnection(CadenaConexionBD));
        }

        /// <summary>
        /// Comprueba la configuración del sistema y obtiene el IdHostName, que el nombre de equipo que se usará para buscar configuraciones alternativas.
        /// </summary>
        /// <param name="pConexionBD">Conexión a la base de datos Farmatic</param>
        /// <returns>Si la configuración actual es la de Terminal Server hay que mirar la configuración por Usuario. En caso contrario se mira por Equipo.</returns>
        public static string GetIdHostName(SqlConnection pConexionBD)
        {
            bool IsTerminalServer = false;
            try
            {
                // If the setting cannot be read, the machine name is used. Under Terminal Server,
                // the per-user name is used instead, since one machine serves many users.
                IsTerminalServer = Convert.ToBoolean(GetFarmaticParam("Opciones Avanzadas", "TerminalServer", null, pConexionBD));
            }
            catch
            {
            }

            if (IsTerminalServer)
                return System.Environment.UserName;
            else
                return System.Environment.MachineName;
        }
    }
}
