/*
 * Runs SQL text on the session's master connection and turns lists of prescription beans into
 * model objects while a wait animation shows progress. ExecuteCount and every reader overload lead
 * into the five-argument ExecuteExecuteReader, which fills either a DataTable or a DataSet through
 * a SqlDataAdapter. Each database helper opens Context.MasterConn when it is not already open and
 * leaves it open afterwards. On SQL errors they log the query with its parameter values and return
 * a sentinel (-1, or a table left unfilled) instead of throwing. The conversion methods hand each
 * item to CtrlCreditoPrescripcion and keep the wait form open only while they run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using valsaVia;
using static valsaVia.Animacion;

namespace qualeRex.Classes
{
    /// <summary>
    /// Static helpers only: callers build the full statement text and pass any values as
    /// SqlParameter lists, which are attached to a fresh SqlCommand on each call.
    /// </summary>
    class DbConnection
    {
        /// <summary>
        /// Overload without parameters; ExtraClausule is appended verbatim after the table name, so
        /// it carries any WHERE text.
        /// </summary>
        public static int ExecuteCount(SessionContext Context, string TableName, string ExtraClausule)
        {
            return ExecuteCount(Context, TableName, ExtraClausule, null);
        }
        public static int ExecuteCount(SessionContext Context, string TableName, string ExtraClausule, List<SqlParameter> Params)
        {
            // -1 marks a failure or a result with no row; a real count is never negative, so
            // callers can tell the cases apart.
            int Count = -1;
            string strSql = string.Empty;
            try
            {
                // The statement is plain concatenation: TableName "T" with ExtraClausule "WHERE Id
                // = @Id" gives "SELECT COUNT(*) AS Contador FROM T WHERE Id = @Id", with the value
                // of @Id supplied in Params.
                strSql = "SELECT COUNT(*) AS Contador FROM " + TableName + " " + ExtraClausule;
                DataTable Table = new DataTable();
                // The column carries the query alias, so Fill maps COUNT(*) into this column
                // instead of adding a new one.
                DataColumn CountDC = new DataColumn("Contador");
                Table.Columns.Add(CountDC);
                // Table is non-null, so the fill goes into the table rather than a DataSet. A
                // SqlException there is logged inside that method and leaves the table empty, so
                // Count stays -1.
                ExecuteExecuteReader(Context, strSql, ref Table, Params);
                if (Table.Rows.Count > 0)
                {
                    Count = Convert.ToInt32(Table.Rows[0][CountDC]);
                }
            }
            catch (Exception ex)
            {
                // Parameter values are added to the log text one per line; the inner catch keeps a
                // formatting failure from replacing the original error.
                string strParams = string.Empty;
                if (Params != null)
                {
                    try
                    {
                        foreach (SqlParameter param in Params)
                        {
                            strParams += " " + param.ParameterName + " = " + param.Value + Environment.NewLine;
                        }
                    }
                    catch { }
                }

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "qualeRex.Classes.DbConnection", "ExecuteExecuteReader",
                                          "-> QUERY: " + strSql + Environment.NewLine + "Params:" + strParams, null, ex);
            }
            return Count;
        }
        /// <summary>
        /// Overload without parameters; returns the rows affected, or -1 on a SQL error.
        /// </summary>
        public static int ExecuteNonQueryCommand(SessionContext Context, string Sql)
        {
            return ExecuteNonQueryCommand(Context, Sql, null);
        }
        public static int ExecuteNonQueryCommand(SessionContext Context, string Sql, List<SqlParameter> Params)
        {
            SqlCommand com = new SqlCommand(Sql, Context.MasterConn);
            int NumRowAffected = -1;
            // The caller's SqlParameter objects are attached directly; a parameter can belong to
            // only one collection at a time, so they are detached again below.
            if (Params != null && Params.Count > 0)
            {
                foreach (SqlParameter param in Params)
                {
                    com.Parameters.Add(param);
                }
            }

            try
            {
                // The shared connection is opened on demand and is left open afterwards for later
                // calls.
                if (Context.MasterConn.State != ConnectionState.Open)
                {
                    Context.MasterConn.Open();
                }

                // ADO.NET reports affected rows for UPDATE, INSERT and DELETE; for other
                // statements it returns -1, the same value used here for failure.
                NumRowAffected = com.ExecuteNonQuery();

                // Clearing detaches the caller's parameters so the same list can be added to
                // another command without an "already contained" error.
                com.Parameters.Clear();
                com.Dispose();
            }
            catch (SqlException ExcSQL)
            {
                // Only SqlException is caught; any other exception reaches the caller with the
                // parameters still attached to the command.
                if (com != null)
                {
                    if (com.Parameters != null)
                    {
                        com.Parameters.Clear();
                    }

                    com.Dispose();
                }
                string strParams = string.Empty;
                if (Params != null)
                {
                    try
                    {
                        foreach (SqlParameter param in Params)
                        {
                            strParams += " " + param.ParameterName + " = " + param.Value + Environment.NewLine;
                        }
                    }
                    catch { }
                }

                // The error is logged, not rethrown: the caller only sees NumRowAffected left at
                // -1.
                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "qualeRex.Classes.DbConnection", "ExecuteNonQueryCommand",
                                          "-> QUERY: " + Sql + Environment.NewLine + "Params:" + strParams, null, ExcSQL);
            }
            return NumRowAffected;
        }
        public static void ExecuteExecuteReader(SessionContext Context, string Sql, ref DataSet DS)
        {
            // Type.Missing is a Missing instance, so "as DataTable" yields null and the
            // five-argument overload fills DS.
            DataTable Table = Type.Missing as DataTable;
            ExecuteExecuteReader(Context, Sql, ref DS, ref Table, null);
        }
        public static void ExecuteExecuteReader(SessionContext Context, string Sql, ref DataTable Table)
        {
            // Same pattern in reverse: DS becomes null and only Table is filled.
            DataSet DS = Type.Missing as DataSet;
            ExecuteExecuteReader(Context, Sql, ref DS, ref Table, null);
        }
        public static void ExecuteExecuteReader(SessionContext Context, string Sql, ref DataSet DS, List<SqlParameter> Params)
        {
           
                DataTable Table = Type.Missing as DataTable;
                ExecuteExecuteReader(Context, Sql, ref DS, ref Table, Params);
        }
        public static void ExecuteExecuteReader(SessionContext Context, string Sql, ref DataTable Table, List<SqlParameter> Params)
        {
            DataSet DS = Type.Missing as DataSet;
            
            
            ExecuteExecuteReader(Context, Sql, ref DS, ref Table, Params);
        }
        /// <summary>
        /// Shared by all reader overloads. The ref arguments let a caller pass a table already
        /// shaped with columns, as ExecuteCount does; neither reference is replaced here.
        /// </summary>
        public static void ExecuteExecuteReader(SessionContext Context, string Sql, ref DataSet DS, ref DataTable Table, List<SqlParameter> Params)
        {
            SqlCommand com = new SqlCommand(Sql, Context.MasterConn);
            if (Params != null && Params.Count > 0)
            {
                foreach (SqlParameter param in Params)
                {
                    com.Parameters.Add(param);
                }
            }

            SqlDataAdapter Adapter;
            Adapter = new SqlDataAdapter(com);

            try
            {
                if (Context.MasterConn.State != ConnectionState.Open)
                {
                    Context.MasterConn.Open();
                }

                // Table takes precedence: when both are given only Table is filled, and when both
                // are null Fill is never called, so the query is not run.
                if (Table != null)
                {
                    // Fill appends rows to the existing table and reuses columns whose names match
                    // the result, so rows already in the table are kept.
                    Adapter.Fill(Table);
                }
                else if (DS != null)
                {
                    Adapter.Fill(DS);
                }
                // Same detach step as in ExecuteNonQueryCommand, so the caller can reuse its
                // parameters.
                com.Parameters.Clear();
                Adapter.Dispose();
                com.Dispose();
            }
            catch (SqlException ExcSQL)
            {
                if (com != null)
                {
                    if (com.Parameters != null)
                    {
                        com.Parameters.Clear();
                    }

                    com.Dispose();
                }

                string strParams = string.Empty;
                if (Params != null)
                {
                    try
                    {
                        foreach (SqlParameter param in Params)
                        {
                            strParams += " " + param.ParameterName + " = " + param.Value + Environment.NewLine;
                        }
                    }
                    catch { }
                }

                CUtilReceta.EventRegister(Context, RegisterType.ErrorInesperado, "qualeRex.Classes.DbConnection", "ExecuteExecuteReader",
                                          "-> QUERY: " + Sql + Environment.NewLine + "Params:" + strParams, null, ExcSQL);
            }
        }
    }

    /// <summary>
    /// Converts API prescription lists into CreditoPrescripcion models while a blocking wait
    /// animation shows progress.
    /// </summary>
    public class ObjectConversion
    {
        /// <summary>
        /// A null or empty list throws before the try, so the animation is never shown and there is
        /// nothing to close.
        /// </summary>
        public static List<qualeRex.Model.CreditoPrescripcion> TipoPrescripcionCollectionToCreditoPrescripcion(SessionContext context, List<qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion> lista, ref eRGenComponents.Robot.FarmaRobot fRobot)
        {
            List<qualeRex.Model.CreditoPrescripcion> result = null;

            if (lista == null || lista.Count <= 0)
            {
                throw new ArgumentException("No existe ninguna prescripción en la lista");
            }

            try
            {
                result = new List<qualeRex.Model.CreditoPrescripcion>();

                context.FEspera.ShowThreaded(TipoAnimacion.Bloqueante, "Cargando Prescripciones", "Cargando Lista de Prescripciones...",
                                                    0.85, System.Windows.Forms.FormStartPosition.CenterScreen, new System.Drawing.Point(0, 0));

                int i = 0;
                int pct;

                foreach (qualeRex.Beans.Ncd.API_NCD_C.tipoPrescripcion prescrip in lista)
                {
                    i++;

                    // Progress is an integer percentage: item 3 of 8 gives 300 / 8 = 37, and the
                    // last item always gives 100.
                    pct = (i * 100) / lista.Count;
                    context.FEspera.ActualizarMensaje("Cargando la Prescripción " + i.ToString() + " de " + lista.Count.ToString(), (short)pct);

                    try
                    {
                        // The controller adds to result through ref; an item whose conversion
                        // throws is skipped, and the loop continues with the next one.
                        qualeRex.Controller.CtrlCreditoPrescripcion.APIPrescripcionDispensable_TO_Prescripcion(context, ref result, prescrip, ref fRobot);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                // Failures outside the per-item conversion, such as the animation failing to show,
                // are rethrown with a Spanish prefix added to the message.
                throw new Exception("Error inesperado al cargar las Prescripciones: \n" + e.Message, e.InnerException);
            }
            finally
            {
                // Closes the wait form on every path once the try was entered, including the
                // rethrow.
                context.FEsperaClose();
            }


            return result;
        }

        /// <summary>
        /// Same flow as the overload above, for ComunV3 beans, which are converted by the V2
        /// controller method.
        /// </summary>
        public static List<qualeRex.Model.CreditoPrescripcion> TipoPrescripcionCollectionToCreditoPrescripcion(SessionContext context, List<qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion> lista, ref eRGenComponents.Robot.FarmaRobot fRobot)
        {
            List<qualeRex.Model.CreditoPrescripcion> result = null;

            if (lista == null || lista.Count <= 0)
            {
                throw new ArgumentException("No existe ninguna prescripción en la lista");
            }

            try
            {
                result = new List<qualeRex.Model.CreditoPrescripcion>();

                context.FEspera.ShowThreaded(TipoAnimacion.Bloqueante, "Cargando Prescripciones", "Cargando Lista de Prescripciones...",
                                                    0.85, System.Windows.Forms.FormStartPosition.CenterScreen, new System.Drawing.Point(0, 0));

                int i = 0;
                int pct;

                foreach (qualeRex.Beans.Ncd.API_NCD_ComunV3.tipoPrescripcion prescrip in lista)
                {
                    i++;

                    pct = (i * 100) / lista.Count;
                    context.FEspera.ActualizarMensaje("Cargando la Prescripción " + i.ToString() + " de " + lista.Count.ToString(), (short)pct);

                    try
                    {
                        qualeRex.Controller.CtrlCreditoPrescripcion.APIPrescripcionDispensable_V2_TO_Prescripcion(context, ref result, prescrip, ref fRobot);
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Error inesperado al cargar las Prescripciones: \n" + e.Message, e.InnerException);
            }
            finally
            {
                context.FEsperaClose();
            }

            return result;
        }
    }
}
