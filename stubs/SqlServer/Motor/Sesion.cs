// Sustituto de SQL Server (stubs/SqlServer): la sesión de una conexión de cliente. Ejecuta lotes T-SQL sobre
// SQLite: interpreta IF/ELSE/BEGIN…END, DECLARE/SET de variables, @@ROWCOUNT y transacciones, y pasa cada
// sentencia traducida a SQLite. Los resultados salen con los tipos de SQL Server; los errores como ErrorSql.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer.Motor
{
  /// <summary>
  /// Un parámetro de sp_executesql o una variable declarada en el lote.
  /// </summary>
  public class Parametro
  {
    public string Nombre;
    public TipoSql Tipo;
    /// <summary>Valor tal como se da a SQLite: long, double, string, byte[] o DBNull.</summary>
    public object Valor;
    public int Indice;
  }

  /// <summary>
  /// Quien recibe los resultados de un lote (la conexión TDS).
  /// </summary>
  public interface IReceptorResultados
  {
    void Filas(IList<SqlServer.Tds.ColumnaResultado> columnas, IList<object[]> filas);
    void Cuenta(ushort comando, long filas);
    void CambioTransaccion(byte tipo, long id);
  }

  /// <summary>
  /// Sesión de un cliente sobre su propia conexión SQLite.
  /// </summary>
  public partial class Sesion : IDisposable
  {
    #region Variables

    private readonly SqliteConnection _con;
    private Dictionary<string, Parametro> _variables = new Dictionary<string, Parametro>(StringComparer.OrdinalIgnoreCase);
    private readonly Dictionary<string, List<ColumnaDeducida>> _columnas = new Dictionary<string, List<ColumnaDeducida>>(StringComparer.OrdinalIgnoreCase);
    private IReceptorResultados _receptor;
    private Traductor _traductor;
    private long _idTransaccion;
    private static long _ultimaTransaccion;

    /// <summary>Motor al que pertenece la sesión.</summary>
    public MotorSql Motor { get; }

    /// <summary>Filas de la última sentencia (@@ROWCOUNT).</summary>
    public long FilasUltima { get; private set; }

    /// <summary>Transacciones abiertas (@@TRANCOUNT).</summary>
    public int NivelTransaccion { get; private set; }

    #endregion

    #region Constructor

    public Sesion(MotorSql motor, SqliteConnection conexion)
    {
      Motor = motor;
      _con = conexion;
    }

    public void Dispose()
    {
      try
      {
        if (NivelTransaccion > 0)
          SqlDirecto("ROLLBACK");
      }
      catch (Exception)
      {
      }
      _con.Dispose();
    }

    #endregion

    #region Lotes

    private class Retorno : Exception
    {
    }

    /// <summary>
    /// Ejecuta un lote T-SQL con sus parámetros.
    /// </summary>
    public void EjecutarLote(string sql, IList<Parametro> parametros, IReceptorResultados receptor)
    {
      _receptor = receptor;
      _variables = new Dictionary<string, Parametro>(StringComparer.OrdinalIgnoreCase);
      foreach (Parametro p in parametros)
      {
        string nombre = p.Nombre.StartsWith("@") ? p.Nombre : "@" + p.Nombre;
        p.Indice = _variables.Count;
        _variables[nombre] = p;
      }
      _columnas.Clear();

      TSql160Parser parser = new TSql160Parser(true);
      IList<ParseError> errores;
      TSqlFragment arbol = parser.Parse(new StringReader(sql), out errores);
      if (errores.Count > 0)
        throw new ErrorSql(102, "Sintaxis incorrecta: " + errores[0].Message + " (línea " + errores[0].Line + ")");
      _traductor = new Traductor(this, arbol);
      try
      {
        // All GO batches of one call share the same variables, and a RETURN anywhere skips every
        // batch after it. In SQL Server variables and RETURN are scoped to a single batch, so a
        // later batch needs its own DECLARE and still runs after a RETURN.
        foreach (TSqlBatch lote in ((TSqlScript)arbol).Batches)
          foreach (TSqlStatement s in lote.Statements)
            Ejecutar(s);
      }
      catch (Retorno)
      {
      }
    }

    /// <summary>Parámetro o variable por nombre (sin distinguir mayúsculas), o null.</summary>
    public Parametro Variable(string nombre)
    {
      Parametro p;
      return _variables.TryGetValue(nombre, out p) ? p : null;
    }

    private void Ejecutar(TSqlStatement s)
    {
      switch (s)
      {
        case IfStatement i:
          if (Condicion(i.Predicate))
            Ejecutar(i.ThenStatement);
          else if (i.ElseStatement != null)
            Ejecutar(i.ElseStatement);
          break;
        case BeginEndBlockStatement b:
          foreach (TSqlStatement x in b.StatementList.Statements)
            Ejecutar(x);
          break;
        case SelectStatement sel:
          Consulta(sel);
          break;
        case InsertStatement _:
          Modificacion(s, Tds.EscritorTds.CmdInsert);
          break;
        case UpdateStatement _:
          Modificacion(s, Tds.EscritorTds.CmdUpdate);
          break;
        case DeleteStatement _:
          Modificacion(s, Tds.EscritorTds.CmdDelete);
          break;
        case TruncateTableStatement t:
          // TRUNCATE TABLE runs as a plain DELETE here, which does not reset an identity column's
          // seed as TRUNCATE does in SQL Server.
          EjecutarTraducido("DELETE FROM " + _traductor.NombreTabla(t.TableName), false);
          break;
        case CreateTableStatement _:
        case AlterTableStatement _:
        case CreateIndexStatement _:
        case CreateViewStatement _:
        case DropTableStatement _:
        case DropViewStatement _:
        case DropIndexStatement _:
          Definicion(s);
          _columnas.Clear();
          break;
        // USE, SET options, SET TRANSACTION ISOLATION LEVEL and PRINT are accepted and ignored
        // here. The database does not change, no option takes effect and PRINT sends no message,
        // unlike SQL Server.
        case UseStatement _:
        case SetOnOffStatement _:
        case SetTransactionIsolationLevelStatement _:
        case SetCommandStatement _:
        case PrintStatement _:
          break;
        case BeginTransactionStatement _:
          IniciarTransaccion(_receptor);
          break;
        case CommitTransactionStatement _:
          Confirmar(_receptor);
          break;
        case RollbackTransactionStatement _:
          Deshacer(_receptor);
          break;
        case DeclareVariableStatement d:
          foreach (DeclareVariableElement e in d.Declarations)
          {
            Parametro p = new Parametro { Nombre = e.VariableName.Value, Tipo = TipoSql.Leer(Traductor.TextoTipo(e.DataType)), Valor = DBNull.Value, Indice = _variables.Count };
            if (e.Value != null)
              p.Valor = Evaluar(e.Value, p.Tipo);
            _variables[p.Nombre] = p;
          }
          break;
        case SetVariableStatement sv:
          {
            Parametro p = Variable(sv.Variable.Name);
            if (p == null)
              throw new ErrorSql(137, "Debe declarar la variable escalar \"" + sv.Variable.Name + "\".");
            // Compound assignments such as SET @n += 1 raise error 4002 here, though SQL Server
            // accepts them.
            if (sv.AssignmentKind != AssignmentKind.Equals)
              throw new ErrorSql(4002, "Asignación compuesta no admitida por el sustituto.");
            p.Valor = Evaluar(sv.Expression, p.Tipo);
            break;
          }
        case ReturnStatement _:
          throw new Retorno();
        // Any other statement, such as WHILE, EXEC or TRY…CATCH, raises error 4002 here instead of
        // running as it would in SQL Server.
        default:
          throw new ErrorSql(4002, "Instrucción no admitida por el sustituto de SQL Server: " + s.GetType().Name.Replace("Statement", "") + " (" + _traductor.Original(s).Trim() + ")");
      }
    }

    private bool Condicion(BooleanExpression b)
    {
      object v = Escalar("SELECT CASE WHEN " + Traducir(b) + " THEN 1 ELSE 0 END");
      return Convert.ToInt64(v) == 1;
    }

    private object Evaluar(ScalarExpression e, TipoSql tipo)
    {
      object v = Escalar("SELECT " + Traducir(e));
      if (v == null || v is DBNull)
        return DBNull.Value;
      if (tipo == null)
        return v;
      object c = tipo.Convertir(v);
      if (c is bool)
        return (bool)c ? 1L : 0L;
      // A decimal result is stored as double, so a decimal variable can lose digits that SQL
      // Server would keep.
      if (c is decimal)
        return (double)(decimal)c;
      if (c is DateTime)
        return TipoSql.TextoFecha((DateTime)c);
      return c;
    }

    private string Traducir(TSqlFragment f)
    {
      _traductor.Enlaces = new Dictionary<string, object>();
      return _traductor.Texto(f);
    }

    #endregion

    #region Consultas y modificaciones

    /// <summary>Con la variable de entorno SQLSERVER_TRAZA, cada sentencia traducida se escribe en la salida de error.</summary>
    private static readonly bool Traza = Environment.GetEnvironmentVariable("SQLSERVER_TRAZA") != null;

    private SqliteCommand Comando(string sql)
    {
      if (Traza)
        Console.Error.WriteLine("SQLite> " + sql);
      SqliteCommand cmd = _con.CreateCommand();
      cmd.CommandText = sql;
      cmd.CommandTimeout = 60;
      foreach (KeyValuePair<string, object> e in _traductor?.Enlaces ?? new Dictionary<string, object>())
        cmd.Parameters.AddWithValue(e.Key, e.Value);
      return cmd;
    }

    private object Escalar(string sql)
    {
      try
      {
        using (SqliteCommand cmd = Comando(sql))
          return cmd.ExecuteScalar();
      }
      catch (SqliteException ex)
      {
        throw Traducir(ex, sql);
      }
    }

    private void Consulta(SelectStatement s)
    {
      string sql = Traducir(s);
      List<ColumnaDeducida> deducidas = _traductor.Columnas(s.QueryExpression);
      List<object[]> crudas = new List<object[]>();
      string[] nombres;
      try
      {
        using (SqliteCommand cmd = Comando(sql))
        using (SqliteDataReader r = cmd.ExecuteReader())
        {
          nombres = new string[r.FieldCount];
          for (int i = 0; i < r.FieldCount; i++)
            nombres[i] = r.GetName(i);
          while (r.Read())
          {
            object[] fila = new object[r.FieldCount];
            r.GetValues(fila);
            crudas.Add(fila);
          }
        }
      }
      catch (SqliteException ex)
      {
        throw Traducir(ex, sql);
      }
      if (deducidas != null && deducidas.Count != nombres.Length)
        deducidas = null;

      List<Tds.ColumnaResultado> columnas = new List<Tds.ColumnaResultado>();
      for (int i = 0; i < nombres.Length; i++)
      {
        TipoSql tipo = deducidas?[i].Tipo ?? TipoPorValores(crudas, i);
        columnas.Add(new Tds.ColumnaResultado { Nombre = deducidas != null && deducidas[i].Anonima ? "" : nombres[i], Tipo = tipo });
      }
      List<object[]> filas = new List<object[]>(crudas.Count);
      foreach (object[] c in crudas)
      {
        object[] f = new object[c.Length];
        for (int i = 0; i < c.Length; i++)
          f[i] = columnas[i].Tipo.Convertir(c[i]);
        filas.Add(f);
      }
      FilasUltima = filas.Count;
      _receptor.Filas(columnas, filas);
    }

    /// <summary>
    /// Tipo de una columna sin tipo deducido, según sus valores: enteros → int (o bigint), reales → float, texto → nvarchar.
    /// </summary>
    private static TipoSql TipoPorValores(List<object[]> filas, int i)
    {
      bool texto = false, real = false, grande = false, binario = false;
      foreach (object[] f in filas)
      {
        object v = f[i];
        if (v is string) texto = true;
        else if (v is double) real = true;
        else if (v is byte[]) binario = true;
        else if (v is long && ((long)v > int.MaxValue || (long)v < int.MinValue)) grande = true;
      }
      if (texto) return TipoSql.NVarChar;
      if (binario) return new TipoSql("varbinary") { Longitud = 8000 };
      if (real) return TipoSql.Float;
      return grande ? TipoSql.BigInt : TipoSql.Int;
    }

    private void Modificacion(TSqlStatement s, ushort comando)
    {
      string sql = Traducir(s);
      long n = EjecutarTraducido(sql, true);
      FilasUltima = n;
      _receptor.Cuenta(comando, n);
    }

    private long EjecutarTraducido(string sql, bool conEnlaces)
    {
      try
      {
        using (SqliteCommand cmd = conEnlaces ? Comando(sql) : ComandoSinEnlaces(sql))
          return cmd.ExecuteNonQuery();
      }
      catch (SqliteException ex)
      {
        throw Traducir(ex, sql);
      }
    }

    private SqliteCommand ComandoSinEnlaces(string sql)
    {
      SqliteCommand cmd = _con.CreateCommand();
      cmd.CommandText = sql;
      cmd.CommandTimeout = 60;
      return cmd;
    }

    /// <summary>Ejecuta SQL de SQLite sin traducir (transacciones, catálogo).</summary>
    public void SqlDirecto(string sql, params object[] valores)
    {
      using (SqliteCommand cmd = ComandoSinEnlaces(sql))
      {
        for (int i = 0; i < valores.Length; i++)
          cmd.Parameters.AddWithValue("@" + i, valores[i] ?? DBNull.Value);
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>Lee filas con SQL de SQLite sin traducir.</summary>
    public List<object[]> LeerDirecto(string sql, params object[] valores)
    {
      List<object[]> filas = new List<object[]>();
      using (SqliteCommand cmd = ComandoSinEnlaces(sql))
      {
        for (int i = 0; i < valores.Length; i++)
          cmd.Parameters.AddWithValue("@" + i, valores[i] ?? DBNull.Value);
        using (SqliteDataReader r = cmd.ExecuteReader())
          while (r.Read())
          {
            object[] f = new object[r.FieldCount];
            r.GetValues(f);
            filas.Add(f);
          }
      }
      return filas;
    }

    /// <summary>
    /// Error de SQLite como el error equivalente de SQL Server.
    /// </summary>
    public static ErrorSql Traducir(SqliteException ex, string sql)
    {
      string m = ex.Message;
      if (ErrorSql.Ultimo != null && m.Contains(ErrorSql.Ultimo.Message))
        return ErrorSql.Ultimo;
      string detalle = " [SQLite: " + m + "]";
      System.Text.RegularExpressions.Match x;
      if ((x = System.Text.RegularExpressions.Regex.Match(m, @"no such table: ([\w.\[\]]+)")).Success)
        return new ErrorSql(208, "El nombre de objeto '" + x.Groups[1].Value + "' no es válido.");
      if ((x = System.Text.RegularExpressions.Regex.Match(m, @"no such column: ([\w.\[\]]+)")).Success)
        return new ErrorSql(207, "El nombre de columna '" + x.Groups[1].Value + "' no es válido.");
      if ((x = System.Text.RegularExpressions.Regex.Match(m, @"no such function: ([\w.\[\]]+)")).Success)
        return new ErrorSql(195, "'" + x.Groups[1].Value + "' no es un nombre de función integrada reconocido.");
      if (m.Contains("UNIQUE constraint failed"))
        return new ErrorSql(2627, "Infracción de la restricción PRIMARY KEY o UNIQUE. No se puede insertar una clave duplicada." + detalle);
      if (m.Contains("NOT NULL constraint failed"))
        return new ErrorSql(515, "No se puede insertar el valor NULL en la columna; la columna no admite valores NULL." + detalle);
      if (m.Contains("already exists"))
        return new ErrorSql(2714, "Ya hay un objeto con ese nombre en la base de datos." + detalle);
      if (m.Contains("syntax error"))
        return new ErrorSql(102, "Sintaxis incorrecta." + detalle + " SQL: " + sql);
      return new ErrorSql(50000, "Error del sustituto de SQL Server." + detalle);
    }

    #endregion

    #region Transacciones

    public void IniciarTransaccion(IReceptorResultados r)
    {
      if (NivelTransaccion == 0)
      {
        try
        {
          // BEGIN IMMEDIATE takes SQLite's write lock at once. While this transaction is open, a
          // BEGIN TRANSACTION in another session waits and may fail with a busy error, whereas SQL
          // Server locks only what a transaction touches.
          SqlDirecto("BEGIN IMMEDIATE");
        }
        catch (SqliteException ex)
        {
          throw Traducir(ex, "BEGIN");
        }
        _idTransaccion = System.Threading.Interlocked.Increment(ref _ultimaTransaccion);
        r?.CambioTransaccion(8, _idTransaccion);
      }
      NivelTransaccion++;
    }

    public void Confirmar(IReceptorResultados r)
    {
      if (NivelTransaccion == 0)
        throw new ErrorSql(3902, "La solicitud COMMIT TRANSACTION no tiene la correspondiente BEGIN TRANSACTION.");
      NivelTransaccion--;
      if (NivelTransaccion == 0)
      {
        SqlDirecto("COMMIT");
        r?.CambioTransaccion(9, _idTransaccion);
      }
    }

    public void Deshacer(IReceptorResultados r)
    {
      if (NivelTransaccion == 0)
        throw new ErrorSql(3903, "La solicitud ROLLBACK TRANSACTION no tiene la correspondiente BEGIN TRANSACTION.");
      NivelTransaccion = 0;
      SqlDirecto("ROLLBACK");
      r?.CambioTransaccion(10, _idTransaccion);
    }

    /// <summary>
    /// Reinicio de una conexión reutilizada del pool: deshace la transacción abierta y olvida las variables.
    /// </summary>
    public void Reiniciar()
    {
      if (NivelTransaccion > 0)
      {
        NivelTransaccion = 0;
        SqlDirecto("ROLLBACK");
      }
      _variables.Clear();
      FilasUltima = 0;
    }

    #endregion

    #region Esquema

    /// <summary>
    /// Columnas y tipos declarados de una tabla o vista (null si no existe).
    /// </summary>
    public List<ColumnaDeducida> Columnas(string bd, string tabla)
    {
      string clave = bd + "." + tabla;
      List<ColumnaDeducida> lista;
      if (_columnas.TryGetValue(clave, out lista))
        return lista;
      lista = new List<ColumnaDeducida>();
      foreach (object[] f in LeerDirecto("SELECT name, type FROM pragma_table_info(@0, @1)", tabla, bd))
        lista.Add(new ColumnaDeducida { Nombre = (string)f[0], Tipo = TipoSql.Leer(f[1] as string) });
      if (lista.Count == 0)
        lista = null;
      _columnas[clave] = lista;
      return lista;
    }

    #endregion
  }
}
