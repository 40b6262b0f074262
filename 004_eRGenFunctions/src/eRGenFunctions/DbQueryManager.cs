using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using Minetra.eRGenCommons;


namespace eRGenFunctions
{
    public class DbQueryManager
    {
        private string _sConnectionString = string.Empty;

        public string ConnectionString
        {
            get { return _sConnectionString; }
            set { _sConnectionString = value; }
        }

        /// <summary>
        /// The connection string is stored as given. Methods that check it throw only when it is
        /// used, not here.
        /// </summary>
        public DbQueryManager(string sCadenaConexion)
        {
            _sConnectionString = sCadenaConexion;
        }

        /// <summary>
        /// Obtiene el número de filas de una consulta COUNT(*)
        /// </summary>
        /// <returns>Retorna un entero con el número de filas de una consulta,
        /// si no se obtuvo resultado retorna -1</returns>
        public static int ExecuteCount(string sConnectionString, string TableName, string ExtraClausule)
        {
            return ExecuteCount(sConnectionString, TableName, ExtraClausule, null);
        }

        public int ExecuteCount(string TableName, string ExtraClausule)
        {
            return ExecuteCount(_sConnectionString, TableName, ExtraClausule, null);
        }


        /// <summary>
        /// Obtiene el número de filas con parámetros de una consulta COUNT(*)
        /// </summary>
        /// <returns>Retorna un entero con el número de filas de una consulta,
        /// si no se obtuvo resultado retorna -1</returns>
        public static int ExecuteCount(string sConnectionString, string TableName, string ExtraClausule, List<SqlParameter> Params)
        {
            int Count = -1;
            try
            {
                // TableName and ExtraClausule are pasted into the SQL text as given. ExtraClausule
                // carries any WHERE part, and its values should come in through Params.
                string Qry = String.Format("SELECT COUNT(*) AS Contador FROM {0} {1}", TableName, ExtraClausule);

                DataTable Table = new DataTable();

                // The column is created beforehand with the same name as the "Contador" alias, so
                // Fill puts the count into this known column.
                DataColumn CountColumn = new DataColumn("Contador");

                Table.Columns.Add(CountColumn);

                ExecuteReader(sConnectionString, Qry, ref Table, Params);
                // A COUNT(*) query returns one row, so Count keeps its -1 only when no row came
                // back.
                if (Table.Rows.Count > 0)
                {
                    // The column was created without a type, so the value is converted to int
                    // here. For example, a count of 12 read as 12 gives 12.
                    Count = Convert.ToInt32(Table.Rows[0][CountColumn]);
                }
            }
            catch
            {
                throw;
            }

            return Count;
        }

        public int ExecuteCount(string TableName, string ExtraClausule, List<SqlParameter> Params)
        {
            return ExecuteCount(_sConnectionString, TableName, ExtraClausule, Params);
        }


        /// <summary>
        /// Ejecuta un Comando sin respuesta de resultados, como por ejemplo Ejecutar un SP
        /// </summary>
        public static int ExecuteNonQueryCommand(string sConnectionString, string Sql)
        {
            return ExecuteNonQueryCommand(sConnectionString, Sql, null);
        }

        public int ExecuteNonQueryCommand(string Sql)
        {
            return ExecuteNonQueryCommand(_sConnectionString, Sql, null);
        }


        /// <summary>
        /// Ejecuta un Comando sin respuesta de resultados, como por ejemplo Ejecutar un SP
        /// </summary>
        public static int ExecuteNonQueryCommand(string sConnectionString, string Sql, List<SqlParameter> Params)
        {
            SqlConnection sqlConnection1 = null;
            SqlCommand cmd = null;

            if (string.IsNullOrEmpty(sConnectionString))
                throw new Exception("La cadena de conexión no está seteada");
            
            try
            {
                sqlConnection1 = new SqlConnection(sConnectionString);

                cmd = new SqlCommand(Sql, sqlConnection1);

                // A SqlParameter can belong to only one command's collection, so callers must pass
                // new parameter instances on each call.
                if (Params != null && Params.Count > 0)
                {
                    foreach (SqlParameter param in Params)
                        cmd.Parameters.Add(param);
                }

                //abrimos la conexion
                if (sqlConnection1.State != ConnectionState.Open) sqlConnection1.Open();

                // The result is the number of rows affected by the statement. For statements that
                // report no affected rows, SqlClient returns -1.
                int nRes = cmd.ExecuteNonQuery();

                cmd.Dispose();
                sqlConnection1.Close();

                //devolvemos el resultado segun la llamada del metodo
                return nRes;
            }
            catch
            {
                // On failure the command and the connection are released before the original
                // exception is rethrown unchanged.
                if (cmd != null) cmd.Dispose();
                if (sqlConnection1 != null && sqlConnection1.State != ConnectionState.Closed)
                    sqlConnection1.Close();
                
                throw;                
            }            
        }

        public int ExecuteNonQueryCommand(string Sql, List<SqlParameter> Params)
        {
            return ExecuteNonQueryCommand(_sConnectionString, Sql, Params);
        }


        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO DataTable CON USUARIO Y PASWORD EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader(string sConnectionString, string Sql, ref DataSet DS)
        {
            // Type.Missing is not a DataTable, so the "as" cast yields null. The central overload
            // then fills DS instead of a table.
            DataTable Table = (System.Type.Missing as DataTable);
            ExecuteReader(sConnectionString, Sql, ref DS, ref Table, null);
        }

        public void ExecuteReader(string Sql, ref DataSet DS)
        {
            DataTable Table = (System.Type.Missing as DataTable);
            ExecuteReader(_sConnectionString, Sql, ref DS, ref Table, null);
        }


        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO DataTable CON USUARIO Y PASWORD EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader(string sConnectionString, string Sql, ref DataTable Table)
        {
            // The "as" cast yields null here, so the central overload fills the supplied
            // DataTable.
            DataSet DS = (System.Type.Missing as DataSet);
            ExecuteReader(sConnectionString, Sql, ref DS, ref Table, null);
        }

        public void ExecuteReader(string Sql, ref DataTable Table)
        {
            DataSet DS = (System.Type.Missing as DataSet);
            ExecuteReader(_sConnectionString, Sql, ref DS, ref Table, null);
        }


        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO DataSet CON DATOS PARAMETRIZADOS
        /// EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader(string sConnectionString, string Sql, ref DataSet DS, List<SqlParameter> Params)
        {
            DataTable Table = (System.Type.Missing as DataTable);
            ExecuteReader(sConnectionString, Sql, ref DS, ref Table, Params);
        }

        public void ExecuteReader(string Sql, ref DataSet DS, List<SqlParameter> Params)
        {
            DataTable Table = (System.Type.Missing as DataTable);
            ExecuteReader(_sConnectionString, Sql, ref DS, ref Table, Params);
        }


        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO DataSet CON DATOS PARAMETRIZADOS
        /// EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader(string sConnectionString, string Sql, ref DataTable Table, List<SqlParameter> Params)
        {
            DataSet DS = (System.Type.Missing as DataSet);
            ExecuteReader(sConnectionString, Sql, ref DS, ref Table, Params);
        }

        public void ExecuteReader(string Sql, ref DataTable Table, List<SqlParameter> Params)
        {
            DataSet DS = (System.Type.Missing as DataSet);
            ExecuteReader(_sConnectionString, Sql, ref DS, ref Table, Params);
        }
        

        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO DataSet CON DATOS PARAMETRIZADOS
        /// EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader(string sConnectionString, string Sql, ref DataSet DS, ref DataTable Table, List<SqlParameter> Params)
        {
            // Every ExecuteReader overload ends here. When Table is non-null it is filled and DS
            // is ignored; otherwise DS is filled. If both are null, the query still runs but
            // nothing is returned.
            if (string.IsNullOrEmpty(sConnectionString))
                throw new Exception("La cadena de conexión no está seteada");
            
            SqlConnection sqlConnection1 = new SqlConnection(sConnectionString);

            SqlCommand cmd = new SqlCommand(Sql, sqlConnection1);

            // The same rule applies as for commands: each SqlParameter instance can be attached to
            // one command only.
            if (Params != null && Params.Count > 0)
            {
                foreach (SqlParameter param in Params)
                    cmd.Parameters.Add(param);
            }

            try
            {
                //abrimos la conexion
                if (sqlConnection1.State != ConnectionState.Open) sqlConnection1.Open();

                // The connection is already open, so Fill leaves it open. The finally block closes
                // it.
                SqlDataAdapter cmd_select = new SqlDataAdapter(cmd);

                //llenamos el datatable con los datos obtenidos
                if (Table != null) cmd_select.Fill(Table);
                else if (DS != null) cmd_select.Fill(DS);

                //liberamos recursos
                cmd_select.Dispose();
            }
            catch
            {
                if (cmd != null) cmd.Dispose();
                if (sqlConnection1 != null && sqlConnection1.State != ConnectionState.Closed) sqlConnection1.Close();
                
                throw;
            }
            finally
            {
                // This runs on both paths. After a failure the catch block has already disposed
                // and closed, and disposing or closing again is allowed.
                cmd.Dispose();
                sqlConnection1.Close();
            }            
        }

        public void ExecuteReader(string Sql, ref DataSet DS, ref DataTable Table, List<SqlParameter> Params)
        {
            ExecuteReader(_sConnectionString, Sql, ref DS, ref Table, Params);
        }


        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO Lista[T] CON DATOS PARAMETRIZADOS
        /// EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader<T>(string sConnectionString, string sSQL, out List<T> ResultSetCollection, List<SqlParameter> Params)
        {
            // A new list is always assigned before the query runs. Callers get an empty list when
            // there are no rows, and the out value is set even when an exception propagates.
            DataSet oDS = new DataSet();
            ResultSetCollection = new List<T>();
           
            try
            {
                ExecuteReader(sConnectionString, sSQL, ref oDS, Params);

                if (oDS.Tables.Count > 0 && oDS.Tables[0].Rows != null && oDS.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < oDS.Tables[0].Rows.Count; i++)
                    {
                        //Obtengo el registro actual
                        object objGenRow = null;
                        // Each row of the first table only is converted to T. Dates are turned
                        // into local time during the conversion.
                        objGenRow = CGridUtils.RowToObject(typeof(T), oDS.Tables[0].Rows[i], FormatOptions.ToLocalDateTimes);
                        //Si no es nulo
                        if (objGenRow != null)
                            //Lo agrego a la lista
                            ResultSetCollection.Add((T)objGenRow);
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void ExecuteReader<T>(string sSQL, out List<T> ResultSetCollection, List<SqlParameter> Params)
        {
            ExecuteReader<T>(_sConnectionString, sSQL, out ResultSetCollection, Params);
        }

        /// <summary>
        /// REALIZA UN SQL EN UN OBJETO Lista[T] CON DATOS PARAMETRIZADOS
        /// EN LA BASE DE DATOS
        /// </summary>
        public static void ExecuteReader<T>(string sConnectionString, string sSQL, out List<T> ResultSetCollection)
        {
            ExecuteReader<T>(sConnectionString, sSQL, out ResultSetCollection, null);
        }

        public void ExecuteReader<T>(string sSQL, out List<T> ResultSetCollection)
        {
            ExecuteReader<T>(_sConnectionString, sSQL, out ResultSetCollection, null);
        }

        
        /// <summary>
        /// EJECUCUTA UN ExecuteScalar EN LA DB DE DATOS
        /// Y OPTIONAL PARAMETROS A TRAVÉS DE LA LISTA
        /// </summary>
        public object ExecuteScalar(string ptIn_query, List<SqlParameter> Params)
        {
            object result_query = null;

            try
            {
                // This overload uses only the connection string given in the constructor or set
                // through ConnectionString. It has no fallback.
                if (string.IsNullOrEmpty(_sConnectionString))
                    throw new Exception("La cadena de conexión no está seteada");
                
                using (SqlConnection oCon = new SqlConnection(_sConnectionString))
                {
                    using (SqlCommand oCmd = new SqlCommand(ptIn_query, oCon))
                    {
                        if (Params != null && Params.Count > 0)
                        {
                            foreach (SqlParameter param in Params)
                                oCmd.Parameters.Add(param);
                        }

                        oCon.Open();
                        // Returns the first column of the first row. The result is null when there
                        // are no rows and DBNull.Value when the value is SQL NULL.
                        result_query = oCmd.ExecuteScalar();
                        oCon.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a missing connection string, is rethrown with the
                // method name prefixed. The original exception is kept as InnerException.
                throw new Exception("Error en la función \'DbQueryManager.ExecuteScalar\': " + ex.Message, ex);
            }

            return result_query;
        }


        /// <summary>
        /// EJECUCUTA UN ExecuteScalar EN LA DB DE DATOS
        /// </summary>
        public static object ExecuteScalar(string ptIn_connectionString, string ptIn_query)
        {
            object result_query = null;
            try
            {
                // Unlike the instance overload, a null or empty connection string falls back to
                // GetLastLoginConnectionString instead of throwing.
                if (string.IsNullOrEmpty(ptIn_connectionString))
                    ptIn_connectionString = CBDFarmaticBase.GetLastLoginConnectionString();
                
                using (SqlConnection oCon = new SqlConnection(ptIn_connectionString))
                {
                    using (SqlCommand oCmd = new SqlCommand(ptIn_query, oCon))
                    {
                        oCon.Open();
                        result_query = oCmd.ExecuteScalar();
                        oCon.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error en la función \'DbQueryManager.ExecuteScalar\': " + ex.Message, ex);
            }

            return result_query;
        }
    }    
}
