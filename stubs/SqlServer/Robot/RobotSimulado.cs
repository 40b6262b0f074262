// Sustituto del robot dispensador (stubs/SqlServer): hace lo que haría el conector del robot con las tablas de la
// base de datos del programa. Cada orden nueva de HistoRowa (Estado -3) pasa a la cola (1), a en proceso (3) y a
// servida (4) con las unidades que hay en ArticuRowa, cuyo stock descuenta; si el artículo no está en el robot
// termina con error (5).
using System;
using System.Threading;
using Microsoft.Data.Sqlite;
using SqlServer.Motor;

namespace SqlServer.Robot
{
  /// <summary>
  /// Robot simulado que avanza un paso las órdenes pendientes en cada ciclo.
  /// </summary>
  public class RobotSimulado
  {
    #region Constantes

    public const int EstadoEnviando = -3;
    public const int EstadoEnCola = 1;
    public const int EstadoEnProceso = 3;
    public const int EstadoServido = 4;
    public const int EstadoError = 5;

    #endregion

    #region Variables

    private readonly MotorSql _motor;
    private readonly int _intervalo;
    private Thread _hilo;

    #endregion

    #region Constructor

    public RobotSimulado(MotorSql motor, int intervaloMs)
    {
      _motor = motor;
      _intervalo = intervaloMs;
    }

    #endregion

    #region Ciclo

    /// <summary>Arranca el ciclo del robot en un hilo de fondo.</summary>
    public void Iniciar()
    {
      _hilo = new Thread(() =>
      {
        using (SqliteConnection con = _motor.AbrirConexion())
          while (true)
          {
            Thread.Sleep(_intervalo);
            try
            {
              Ciclo(con);
            }
            catch (Exception ex)
            {
              Console.Error.WriteLine("Robot: " + ex.Message);
            }
          }
      }) { IsBackground = true, Name = "Robot" };
      _hilo.Start();
    }

    /// <summary>
    /// Avanza un paso cada orden pendiente.
    /// </summary>
    public static void Ciclo(SqliteConnection con)
    {
      using (SqliteTransaction tr = con.BeginTransaction(false))
      {
        SqliteCommand lista = con.CreateCommand();
        lista.Transaction = tr;
        lista.CommandText = "SELECT IdOrden, IdArticu, Cantidad, Estado FROM HistoRowa WHERE Estado IN (@a, @b, @c) ORDER BY Prioridad, IdOrden";
        lista.Parameters.AddWithValue("@a", EstadoEnviando);
        lista.Parameters.AddWithValue("@b", EstadoEnCola);
        lista.Parameters.AddWithValue("@c", EstadoEnProceso);
        var ordenes = new System.Collections.Generic.List<object[]>();
        using (SqliteDataReader r = lista.ExecuteReader())
          while (r.Read())
          {
            object[] f = new object[4];
            r.GetValues(f);
            ordenes.Add(f);
          }
        foreach (object[] o in ordenes)
        {
          long id = Convert.ToInt64(o[0]);
          string articulo = Convert.ToString(o[1]);
          long cantidad = Convert.ToInt64(o[2]);
          long estado = Convert.ToInt64(o[3]);
          if (estado == EstadoEnviando)
            Actualizar(con, tr, id, EstadoEnCola, null, null);
          else if (estado == EstadoEnCola)
            Actualizar(con, tr, id, EstadoEnProceso, null, null);
          else
          {
            SqliteCommand stock = con.CreateCommand();
            stock.Transaction = tr;
            stock.CommandText = "SELECT Stock FROM ArticuRowa WHERE IdArticu = @id";
            stock.Parameters.AddWithValue("@id", articulo);
            object valor = stock.ExecuteScalar();
            if (valor == null || valor is DBNull)
            {
              Actualizar(con, tr, id, EstadoError, 0, "Artículo no disponible en el robot");
              continue;
            }
            long servidas = Math.Max(0, Math.Min(cantidad, Convert.ToInt64(valor)));
            SqliteCommand descontar = con.CreateCommand();
            descontar.Transaction = tr;
            descontar.CommandText = "UPDATE ArticuRowa SET Stock = Stock - @n WHERE IdArticu = @id";
            descontar.Parameters.AddWithValue("@n", servidas);
            descontar.Parameters.AddWithValue("@id", articulo);
            descontar.ExecuteNonQuery();
            Actualizar(con, tr, id, EstadoServido, servidas, servidas == cantidad ? "Servido" : "Servido parcialmente");
          }
        }
        tr.Commit();
      }
    }

    private static void Actualizar(SqliteConnection con, SqliteTransaction tr, long id, int estado, long? servidas, string observaciones)
    {
      SqliteCommand cmd = con.CreateCommand();
      cmd.Transaction = tr;
      cmd.CommandText = "UPDATE HistoRowa SET Estado = @e, Servido = COALESCE(@s, Servido), FFin = CASE WHEN @s IS NULL THEN FFin ELSE @f END, "
                        + "Observaciones = COALESCE(@o, Observaciones) WHERE IdOrden = @id";
      cmd.Parameters.AddWithValue("@e", estado);
      cmd.Parameters.AddWithValue("@s", (object)servidas ?? DBNull.Value);
      cmd.Parameters.AddWithValue("@f", TipoSql.TextoFecha(DateTime.Now));
      cmd.Parameters.AddWithValue("@o", (object)observaciones ?? DBNull.Value);
      cmd.Parameters.AddWithValue("@id", id);
      cmd.ExecuteNonQuery();
    }

    #endregion
  }
}
