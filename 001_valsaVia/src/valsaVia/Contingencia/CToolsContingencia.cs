/*
 * Reads and updates contingency dispensing records in SQL Server for one prescription type, passed
 * as the text of a TipoRecetaContingencia value. GetPendientesCount and GetContingencias use the
 * same joins and filter, unsent lines whose Regimen does not start with M, so with no changes in
 * between the count equals the number of CContingencia objects returned. MarcarEnviada sets
 * Enviado to 1 on a sale's lines, which drops them from both queries. Each method opens and closes
 * its own connection and shares no state, so calls may come in any order.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

#endregion

namespace valsaVia.Contingencia
{
    /// <summary>
    /// Stateless holder for static database helpers; every method takes the connection string from
    /// the caller.
    /// </summary>
    public class CToolsContingencia
    {
        /// <summary>
        /// Returns the number of pending lines that GetContingencias would load for the same type.
        /// </summary>
        public static int GetPendientesCount(TipoRecetaContingencia Receta, string CadenaConexion)
        {
            var ReturnValue = 0;

            var query = new StringBuilder();
            query.AppendLine("select count(*) as count");
            query.AppendLine("from LineaContingencia");
            // Joining on both IdVenta and idnlinea pairs each contingency line with its own sale
            // line; a contingency line with no matching LineaVenta row is neither counted nor
            // listed.
            query.AppendLine(
                "inner join LineaVenta on (LineaContingencia.IdVenta = LineaVenta.IdVenta and lineacontingencia.idnlinea = lineaventa.idnlinea)");
            query.AppendLine("inner join Venta on (LineaContingencia.IdVenta = Venta.IdVenta)");
            query.AppendLine("inner join Contingencia on (Contingencia.IdVenta = Venta.IdVenta)");
            query.AppendLine("where LineaContingencia.Enviado=0 and contingencia.IdTipo = @IdTipo");
            // Besides codes such as M1, a NULL Regimen is also left out, because NOT LIKE on NULL
            // is unknown in SQL.
            query.AppendLine(" AND LineaContingencia.Regimen NOT LIKE 'M%'");

            var conn = new SqlConnection();
            var comm = new SqlCommand();
            conn.ConnectionString = CadenaConexion;
            comm = new SqlCommand(query.ToString(), conn);
            // The type is compared as text, so Contingencia.IdTipo must hold the same text that
            // ToString() gives for the enum value.
            comm.Parameters.AddWithValue("@IdTipo", Receta.ToString());
            comm.CommandTimeout = 30;
            conn.Open();
            var reader = comm.ExecuteReader();
            // count(*) without GROUP BY always yields exactly one row, so Read() is not checked
            // and an empty match gives 0.
            reader.Read();
            ReturnValue = reader.GetInt32(0);
            reader.Close();
            conn.Close();
            return ReturnValue;
        }

        /// <summary>
        /// Marks every line of the sale as sent, but only if that sale has a Contingencia row of
        /// the given type; otherwise no rows change and no error is raised.
        /// </summary>
        public static void MarcarEnviada(TipoRecetaContingencia Receta, string CadenaConexion, string IdVenta)
        {
            var query = new StringBuilder();
            query.AppendLine("UPDATE LineaContingencia");
            query.AppendLine("SET Enviado=1");
            query.AppendLine("where IdVenta=@IdVenta");
            query.AppendLine("AND");
            query.AppendLine("IdVenta in (select idVenta from Contingencia where Contingencia.IdTipo=@IdTipo)");


            var conn = new SqlConnection();
            var comm = new SqlCommand();
            conn.ConnectionString = CadenaConexion;
            comm = new SqlCommand(query.ToString(), conn);
            comm.Parameters.AddWithValue("@IdVenta", IdVenta.ToString());
            comm.Parameters.AddWithValue("@IdTipo", Receta.ToString());
            comm.CommandTimeout = 30;
            conn.Open();
            comm.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Loads each pending line as a CContingencia, with every field filled as a string.
        /// </summary>
        public static List<CContingencia> GetContingencias(TipoRecetaContingencia Receta, string CadenaConexion)
        {
            var ReturnValue = new List<CContingencia>();
            var query = new StringBuilder();
            query.AppendLine("select");
            // Each alias is the name of the CContingencia property it fills, so renaming either
            // side silently leaves that property unset.
            query.AppendLine("Venta.FechaHora as FechaValorContingencia, ");
            query.AppendLine("Contingencia.IdMotivo as CodigoCausaContingencia, ");
            query.AppendLine("Contingencia.DescMotivo as DescripCausaContingencia, ");
            query.AppendLine("Contingencia.LibreStr1 as NIFRegistroDispensacion, ");
            query.AppendLine("LineaVenta.Codigo as DispensadoCodigo, ");
            query.AppendLine("LineaVenta.Descripcion as DispensadoDescripcion, ");
            query.AppendLine("LineaVenta.Cantidad as CantidadEnvasesDispensados, ");
            query.AppendLine("LineaVenta.PVP as DispensadoPVP, ");
            query.AppendLine("LineaVenta.ImporteNeto as DispensadoImporteNeto, ");
            query.AppendLine("LineaVenta.ImporteBruto as DispensadoImporteBruto, ");
            query.AppendLine("LineaContingencia.IdArticuPresc as PrescritoCodigo, ");
            query.AppendLine("LineaContingencia.DescripcionPresc as PrescritoDescripcion, ");
            query.AppendLine("LineaContingencia.CantidadPresc as CantidadEnvasesPrescritos, ");
            query.AppendLine("LineaContingencia.ImportePresc as PVPPrescrito, ");
            query.AppendLine("LineaContingencia.TipoAportacion as Aportacion, ");
            query.AppendLine("LineaContingencia.Regimen as Regimen, ");
            query.AppendLine("LineaContingencia.CodReceta as CodigoBarraReceta, ");
            query.AppendLine("LineaContingencia.FechaReceta as FechaReceta, ");
            query.AppendLine("LineaContingencia.IdMotivoSust as CodigoCausaSustitucion, ");
            query.AppendLine("LineaContingencia.DescMotivoSust as DescripcionCausaSustitucion, ");
            query.AppendLine("LineaContingencia.LibreStr1 as ComentarioDispensacion, ");
            query.AppendLine("LineaContingencia.LibreInt3 as MarcaTSI, ");
            query.AppendLine("LineaContingencia.CIP as CIP, ");
            query.AppendLine("LineaContingencia.PIN as PIN, ");
            query.AppendLine("LineaContingencia.CITE as CITE, ");
            query.AppendLine("LineaContingencia.TLD as TieneTLD, ");
            query.AppendLine("LineaContingencia.Visado as TieneVisado, ");
            query.AppendLine("LineaContingencia.PrescripcionDOE as PrescripcionPorPA, ");
            query.AppendLine("LineaContingencia.IdVenta as Identificador, ");
            query.AppendLine("LineaContingencia.Subvencionado as Subvencionado ");
            query.AppendLine("from LineaContingencia ");
            query.AppendLine(
                "inner join LineaVenta on (LineaContingencia.IdVenta = LineaVenta.IdVenta and lineacontingencia.idnlinea = lineaventa.idnlinea) ");
            query.AppendLine("inner join Venta on (LineaContingencia.IdVenta = Venta.IdVenta) ");
            query.AppendLine("inner join Contingencia on (Contingencia.IdVenta = Venta.IdVenta) ");
            query.AppendLine("where LineaContingencia.Enviado=0 and contingencia.IdTipo = @IdTipo");
            query.AppendLine(" AND LineaContingencia.Regimen NOT LIKE 'M%'");

            var conn = new SqlConnection();
            var comm = new SqlCommand();
            SqlDataReader reader = null;

            try
            {
                conn.ConnectionString = CadenaConexion;
                comm = new SqlCommand(query.ToString(), conn);
                comm.Parameters.AddWithValue("@IdTipo", Receta.ToString());
                comm.CommandTimeout = 30;
                conn.Open();
                reader = comm.ExecuteReader();
                while (reader.Read())
                {
                    var contingencia = new CContingencia();

                    // For each public property, GetOrdinal finds the column of the same name; a
                    // missing column throws and the empty catch skips that property, keeping its
                    // default.
                    foreach (var prop in contingencia.GetType().GetProperties())
                        try
                        {
                            var i = reader.GetOrdinal(prop.Name);
                            // NULL columns are skipped. Every value is turned into a string, so
                            // only string properties accept it: FechaValorContingencia gets the
                            // date text formatted in the current culture, while a non-string
                            // property throws, is caught and stays unset.
                            if (!reader.IsDBNull(i)) prop.SetValue(contingencia, reader.GetValue(i).ToString(), null);
                        }
                        catch
                        {
                        }

                    ReturnValue.Add(contingencia);
                }

                // The reader is closed before its connection on the normal path.
                if (reader != null && !reader.IsClosed) reader.Close();
                conn.Close();
                comm = null;
                reader = null;
            }
            catch (Exception e)
            {
                if (reader != null && !reader.IsClosed) reader.Close();
                conn.Close();
                comm = null;
                reader = null;
                throw e;
            }


            // An empty list, not null, is returned when no line is pending.
            return ReturnValue;
        }
    }
}
