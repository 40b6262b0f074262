// Sustituto de SQL Server (stubs/SqlServer): las dos bases de datos del programa anfitrión sobre SQLite (la del
// programa, "Farmatic", y el catálogo "Consejo", adjunta para los nombres Consejo..Tabla). La primera vez las crea
// con los ficheros T-SQL de sql/ (esquema y datos de ejemplo), ejecutados por el propio motor.
using System;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServer.Motor
{
  /// <summary>
  /// Motor del sustituto: abre sesiones sobre los ficheros SQLite de la carpeta de datos.
  /// </summary>
  public class MotorSql
  {
    #region Constantes

    /// <summary>Nombre de la base de datos del catálogo de medicamentos.</summary>
    public const string NombreConsejo = "Consejo";

    #endregion

    #region Propiedades

    /// <summary>Nombre de la base de datos del programa (DB_NAME()).</summary>
    public string NombreBaseDatos = "Farmatic";

    public string RutaPrograma { get; }
    public string RutaConsejo { get; }

    #endregion

    #region Constructor

    public MotorSql(string carpetaDatos)
    {
      Directory.CreateDirectory(carpetaDatos);
      RutaPrograma = Path.Combine(carpetaDatos, "Farmatic.db");
      RutaConsejo = Path.Combine(carpetaDatos, "Consejo.db");
      SQLitePCL.raw.SetProvider(new SQLitePCL.SQLite3Provider_e_sqlite3());
    }

    #endregion

    #region Sesiones

    /// <summary>Abre una conexión SQLite con el catálogo adjunto y las funciones T-SQL.</summary>
    public SqliteConnection AbrirConexion()
    {
      SqliteConnection con = new SqliteConnection(new SqliteConnectionStringBuilder
      {
        DataSource = RutaPrograma,
        Pooling = false,
        DefaultTimeout = 60
      }.ToString());
      con.Open();
      using (SqliteCommand cmd = con.CreateCommand())
      {
        cmd.CommandText = "ATTACH DATABASE @ruta AS " + NombreConsejo;
        cmd.Parameters.AddWithValue("@ruta", RutaConsejo);
        cmd.ExecuteNonQuery();
        cmd.CommandText = "PRAGMA busy_timeout = 60000";
        cmd.ExecuteNonQuery();
      }
      Funciones.Registrar(con);
      return con;
    }

    public Sesion AbrirSesion()
    {
      return new Sesion(this, AbrirConexion());
    }

    #endregion

    #region Creación

    /// <summary>
    /// Crea las bases de datos con los scripts T-SQL de una carpeta si aún no existen.
    /// </summary>
    public void Preparar(string carpetaSql)
    {
      if (File.Exists(RutaPrograma))
        return;
      try
      {
        using (Sesion s = AbrirSesion())
        {
          s.SqlDirecto("PRAGMA main.journal_mode = WAL");
          s.SqlDirecto("PRAGMA " + NombreConsejo + ".journal_mode = WAL");
          s.CrearCatalogo("main", NombreBaseDatos);
          s.CrearCatalogo(NombreConsejo, NombreConsejo);
          foreach (string fichero in Directory.GetFiles(carpetaSql, "*.sql").OrderBy(f => f, StringComparer.Ordinal))
          {
            try
            {
              s.EjecutarLote(File.ReadAllText(fichero), new Parametro[0], new ReceptorNulo());
            }
            catch (ErrorSql ex)
            {
              throw new InvalidOperationException(Path.GetFileName(fichero) + ": " + ex.Message, ex);
            }
          }
          s.RegenerarCatalogo("main");
          s.RegenerarCatalogo(NombreConsejo);
        }
      }
      catch (Exception)
      {
        SqliteConnection.ClearAllPools();
        foreach (string f in new[] { RutaPrograma, RutaConsejo })
          foreach (string x in new[] { f, f + "-wal", f + "-shm" })
            if (File.Exists(x))
              File.Delete(x);
        throw;
      }
    }

    /// <summary>Receptor que descarta los resultados (al ejecutar los scripts de creación).</summary>
    private class ReceptorNulo : IReceptorResultados
    {
      public void Filas(System.Collections.Generic.IList<Tds.ColumnaResultado> columnas, System.Collections.Generic.IList<object[]> filas) { }
      public void Cuenta(ushort comando, long filas) { }
      public void CambioTransaccion(byte tipo, long id) { }
    }

    #endregion
  }
}
