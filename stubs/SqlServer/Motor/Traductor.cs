// Sustituto de SQL Server (stubs/SqlServer): traduce el T-SQL que envía el programa (leído con ScriptDom) al SQL
// de SQLite. Deja el texto original y reescribe sólo lo que SQLite no tiene: TOP, ISNULL, GETDATE, CONVERT/CAST,
// '+' de cadenas, sugerencias de tabla, nombres Consejo..Tabla, OBJECT_ID, IDENT_CURRENT, SCOPE_IDENTITY, @@ROWCOUNT,
// literales N'' y 0x, alias 'x' = expr. También deduce el tipo de SQL Server de cada columna de un SELECT.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer.Motor
{
  /// <summary>
  /// Traductor de un lote T-SQL ya analizado.
  /// </summary>
  public partial class Traductor : TSqlFragmentVisitor
  {
    #region Tipos internos

    private class Edicion
    {
      public TSqlFragment Nodo;
      public int Ultimo;
      public Func<string> Producir;
    }

    #endregion

    #region Variables

    private readonly IList<TSqlParserToken> _tokens;
    private readonly Dictionary<int, List<Edicion>> _ediciones = new Dictionary<int, List<Edicion>>();
    private readonly HashSet<TSqlFragment> _enProduccion = new HashSet<TSqlFragment>();
    private readonly HashSet<QuerySpecification> _envolver = new HashSet<QuerySpecification>();
    private readonly HashSet<int> _suprimidos = new HashSet<int>();
    private readonly Sesion _sesion;

    /// <summary>Parámetros de SQLite usados por la última sentencia traducida (nombre SQLite → valor).</summary>
    public Dictionary<string, object> Enlaces = new Dictionary<string, object>();

    #endregion

    #region Constructor

    public Traductor(Sesion sesion, TSqlFragment raiz)
    {
      _sesion = sesion;
      _tokens = raiz.ScriptTokenStream;
      raiz.Accept(this);
    }

    #endregion

    #region Generación de texto

    /// <summary>
    /// Texto SQLite de un fragmento, con sus reescrituras.
    /// </summary>
    public string Texto(TSqlFragment f)
    {
      if (f == null)
        return "";
      return Rango(f.FirstTokenIndex, f.LastTokenIndex);
    }

    /// <summary>
    /// Texto SQLite de un rango de tokens, aplicando las reescrituras que caben dentro.
    /// </summary>
    public string Rango(int primero, int ultimo)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = primero; i <= ultimo && i < _tokens.Count; i++)
      {
        Edicion elegida = null;
        List<Edicion> lista;
        if (_ediciones.TryGetValue(i, out lista))
          foreach (Edicion e in lista)
            if (e.Ultimo <= ultimo && !_enProduccion.Contains(e.Nodo) && (elegida == null || e.Ultimo > elegida.Ultimo))
              elegida = e;
        if (elegida != null)
        {
          _enProduccion.Add(elegida.Nodo);
          try
          {
            sb.Append(' ').Append(elegida.Producir()).Append(' ');
          }
          finally
          {
            _enProduccion.Remove(elegida.Nodo);
          }
          i = elegida.Ultimo;
          continue;
        }
        if (!_suprimidos.Contains(i))
          sb.Append(TextoToken(_tokens[i]));
      }
      return sb.ToString();
    }

    private static string TextoToken(TSqlParserToken t)
    {
      switch (t.TokenType)
      {
        case TSqlTokenType.SingleLineComment:
        case TSqlTokenType.MultilineComment:
          return " ";
        case TSqlTokenType.UnicodeStringLiteral:
          return t.Text.Substring(1);
        case TSqlTokenType.HexLiteral:
          long n;
          if (t.Text.Length > 2 && t.Text.Length <= 18 && long.TryParse(t.Text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n))
            return n.ToString(CultureInfo.InvariantCulture);
          return "X'" + t.Text.Substring(2) + "'";
        case TSqlTokenType.EndOfFile:
          return "";
        default:
          return t.Text;
      }
    }

    private void Editar(TSqlFragment nodo, Func<string> producir)
    {
      if (nodo == null || nodo.FirstTokenIndex < 0)
        return;
      List<Edicion> lista;
      if (!_ediciones.TryGetValue(nodo.FirstTokenIndex, out lista))
        _ediciones[nodo.FirstTokenIndex] = lista = new List<Edicion>();
      lista.RemoveAll(e => e.Nodo == nodo);
      lista.Add(new Edicion { Nodo = nodo, Ultimo = nodo.LastTokenIndex, Producir = producir });
    }

    private string Lista(IEnumerable<TSqlFragment> fragmentos)
    {
      return string.Join(", ", fragmentos.Select(Texto));
    }

    /// <summary>Identificador entre corchetes.</summary>
    public static string Corchetes(string nombre)
    {
      return "[" + nombre.Replace("]", "]]") + "]";
    }

    /// <summary>Literal de cadena de SQLite.</summary>
    public static string Literal(string s)
    {
      return "'" + s.Replace("'", "''") + "'";
    }

    #endregion

    #region Nombres de objetos

    /// <summary>
    /// Nombre SQLite de un objeto: Consejo..X → Consejo.[X]; dbo.X y Farmatic.dbo.X → [X];
    /// INFORMATION_SCHEMA.TABLES → [INFORMATION_SCHEMA_TABLES].
    /// </summary>
    public string NombreTabla(SchemaObjectName s)
    {
      string bd = s.DatabaseIdentifier?.Value;
      string esquema = s.SchemaIdentifier?.Value;
      string nombre = s.BaseIdentifier.Value;
      if (esquema != null && esquema.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
        nombre = "INFORMATION_SCHEMA_" + nombre.ToUpperInvariant();
      return PrefijoBd(bd) + Corchetes(nombre);
    }

    /// <summary>"Consejo." para la base de datos del catálogo; "" para la del programa.</summary>
    public static string PrefijoBd(string bd)
    {
      return EsConsejo(bd) ? "Consejo." : "";
    }

    public static bool EsConsejo(string bd)
    {
      return bd != null && bd.Equals(MotorSql.NombreConsejo, StringComparison.OrdinalIgnoreCase);
    }

    #endregion

    #region Reescrituras (visitas)

    public override void Visit(NamedTableReference n)
    {
      if (n.TableSampleClause != null || n.TemporalClause != null)
        return;
      Editar(n, () => NombreTabla(n.SchemaObject) + (n.Alias != null ? " AS " + Corchetes(n.Alias.Value) : ""));
    }

    public override void Visit(ColumnReferenceExpression c)
    {
      if (c.ColumnType == ColumnType.Wildcard)
      {
        if (c.MultiPartIdentifier != null && c.MultiPartIdentifier.Identifiers.Count > 0)
          Editar(c, () => Corchetes(c.MultiPartIdentifier.Identifiers.Last().Value) + ".*");
        return;
      }
      if (c.ColumnType != ColumnType.Regular || c.MultiPartIdentifier == null)
      {
        // Column references that are not plain names, such as $IDENTITY or $ROWGUID, are accepted
        // by SQL Server but raise error 4002 here when the text is produced.
        Editar(c, () => { throw new ErrorSql(4002, "Referencia de columna no admitida por el sustituto: " + Original(c)); });
        return;
      }
      Editar(c, () =>
      {
        IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
        IEnumerable<Identifier> ultimos = ids.Skip(Math.Max(0, ids.Count - 2));
        return string.Join(".", ultimos.Select(i => Corchetes(i.Value)));
      });
    }

    public override void Visit(SelectScalarExpression s)
    {
      if (s.ColumnName != null)
        Editar(s, () => Texto(s.Expression) + " AS " + Corchetes(s.ColumnName.Value));
    }

    public override void Visit(SelectStatement s)
    {
      if (s.Into != null)
        Editar(s, () => { throw new ErrorSql(4002, "SELECT ... INTO no está admitido por el sustituto."); });
      QuitarParentesis(s.QueryExpression);
    }

    public override void Visit(BinaryQueryExpression b)
    {
      foreach (QueryExpression q in new[] { b.FirstQueryExpression, b.SecondQueryExpression })
      {
        QueryExpression interior = QuitarParentesis(q);
        if (interior is QuerySpecification && (((QuerySpecification)interior).TopRowFilter != null || interior.OrderByClause != null))
          _envolver.Add((QuerySpecification)interior);
      }
    }

    private QueryExpression QuitarParentesis(QueryExpression q)
    {
      while (q is QueryParenthesisExpression)
      {
        QueryParenthesisExpression p = (QueryParenthesisExpression)q;
        Editar(p, () => Texto(p.QueryExpression));
        q = p.QueryExpression;
      }
      return q;
    }

    public override void Visit(QuerySpecification q)
    {
      if (q.TopRowFilter == null && !_envolver.Contains(q))
        return;
      if (q.TopRowFilter != null && (q.TopRowFilter.Percent || q.TopRowFilter.WithTies))
      {
        // SQL Server supports TOP ... PERCENT and WITH TIES, but here either one raises error
        // 4002.
        Editar(q, () => { throw new ErrorSql(4002, "TOP PERCENT / WITH TIES no está admitido por el sustituto."); });
        return;
      }
      Editar(q, () =>
      {
        string texto;
        if (q.TopRowFilter != null)
          texto = Rango(q.FirstTokenIndex, q.TopRowFilter.FirstTokenIndex - 1) + " " + Rango(q.TopRowFilter.LastTokenIndex + 1, q.LastTokenIndex)
                  + " LIMIT " + Texto(q.TopRowFilter.Expression);
        else
          texto = Rango(q.FirstTokenIndex, q.LastTokenIndex);
        return _envolver.Contains(q) ? "SELECT * FROM (" + texto + ")" : texto;
      });
    }

    public override void Visit(FunctionCall f)
    {
      string nombre = f.FunctionName.Value.ToUpperInvariant();
      IList<ScalarExpression> a = f.Parameters;
      switch (nombre)
      {
        case "ISNULL":
          Editar(f, () => "IFNULL(" + Lista(a) + ")");
          break;
        case "GETDATE":
        case "GETUTCDATE":
        case "SYSDATETIME":
          Editar(f, () => "TSQL_GETDATE()");
          break;
        case "LEN":
          Editar(f, () => "length(rtrim(" + Lista(a) + "))");
          break;
        case "DATALENGTH":
          // SQL Server's DATALENGTH counts bytes, two per character for nvarchar, while SQLite
          // length() counts characters for text, so N'ab' gives 4 in SQL Server and 2 here.
          Editar(f, () => "length(" + Lista(a) + ")");
          break;
        case "SUBSTRING":
          Editar(f, () => "substr(" + Lista(a) + ")");
          break;
        case "CHARINDEX":
          Editar(f, () => a.Count > 2 ? "TSQL_CHARINDEX(" + Lista(a) + ")" : "instr(" + Texto(a[1]) + ", " + Texto(a[0]) + ")");
          break;
        case "COUNT_BIG":
          Editar(f, () => "count(" + (f.UniqueRowFilter == UniqueRowFilter.Distinct ? "DISTINCT " : "") + Lista(a) + ")");
          break;
        case "OBJECT_ID":
          Editar(f, () => SqlObjectId(Texto(a[0])));
          break;
        case "IDENT_CURRENT":
          Editar(f, () => "(SELECT IFNULL((SELECT seq FROM main.sqlite_sequence WHERE name = TSQL_NOMBREOBJ(" + Texto(a[0]) + ") COLLATE NOCASE), 1))");
          break;
        case "SCOPE_IDENTITY":
          // SQL Server's SCOPE_IDENTITY gives NULL when no identity value was inserted in the
          // scope, while SQLite last_insert_rowid() gives 0 when nothing has been inserted on the
          // connection.
          Editar(f, () => "last_insert_rowid()");
          break;
        case "HOST_NAME":
          Editar(f, () => "TSQL_HOSTNAME()");
          break;
        case "DB_NAME":
          // In SQL Server, DB_NAME with an argument names the database with that ID, but here the
          // argument is ignored and the program's database name is always returned.
          Editar(f, () => Literal(_sesion.Motor.NombreBaseDatos));
          break;
        case "DATEADD":
        case "DATEDIFF":
        case "DATEPART":
          Editar(f, () => "TSQL_" + nombre + "(" + Literal(Original(a[0]).Trim()) + ", " + Lista(a.Skip(1)) + ")");
          break;
        case "YEAR":
        case "MONTH":
        case "DAY":
          Editar(f, () => "TSQL_DATEPART(" + Literal(nombre) + ", " + Lista(a) + ")");
          break;
        case "LTRIM":
        case "RTRIM":
        case "UPPER":
        case "LOWER":
        case "REPLACE":
        case "ABS":
        case "ROUND":
        case "MIN":
        case "MAX":
        case "SUM":
        case "AVG":
        case "COUNT":
          break;
        case "FLOOR":
        case "CEILING":
          Editar(f, () => "TSQL_" + nombre + "(" + Lista(a) + ")");
          break;
      }
    }

    /// <summary>
    /// OBJECT_ID como subconsulta sobre sysobjects de la base de datos que nombra el texto.
    /// </summary>
    private static string SqlObjectId(string argumento)
    {
      return "(SELECT id FROM main.sysobjects WHERE TSQL_BDOBJ(" + argumento + ") = 'main' AND name = TSQL_NOMBREOBJ(" + argumento + ")"
             + " UNION ALL SELECT id FROM Consejo.sysobjects WHERE TSQL_BDOBJ(" + argumento + ") = 'consejo' AND name = TSQL_NOMBREOBJ(" + argumento + ") LIMIT 1)";
    }

    public override void Visit(LeftFunctionCall f)
    {
      Editar(f, () => "substr(" + Texto(f.Parameters[0]) + ", 1, " + Texto(f.Parameters[1]) + ")");
    }

    public override void Visit(RightFunctionCall f)
    {
      Editar(f, () => "TSQL_RIGHT(" + Texto(f.Parameters[0]) + ", " + Texto(f.Parameters[1]) + ")");
    }

    public override void Visit(ParameterlessCall p)
    {
      // CURRENT_USER, SESSION_USER, SYSTEM_USER and USER all give the fixed 'dbo' here, while SQL
      // Server returns the actual user or login name.
      if (p.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp)
        Editar(p, () => "TSQL_GETDATE()");
      else
        Editar(p, () => "'dbo'");
    }

    public override void Visit(CastCall c)
    {
      Editar(c, () => "TSQL_CONVERT(" + Literal(TextoTipo(c.DataType)) + ", " + Texto(c.Parameter) + ", NULL)");
    }

    public override void Visit(TryCastCall c)
    {
      Editar(c, () => "TSQL_TRY_CONVERT(" + Literal(TextoTipo(c.DataType)) + ", " + Texto(c.Parameter) + ", NULL)");
    }

    public override void Visit(ConvertCall c)
    {
      Editar(c, () => "TSQL_CONVERT(" + Literal(TextoTipo(c.DataType)) + ", " + Texto(c.Parameter) + ", " + (c.Style != null ? Texto(c.Style) : "NULL") + ")");
    }

    public override void Visit(TryConvertCall c)
    {
      Editar(c, () => "TSQL_TRY_CONVERT(" + Literal(TextoTipo(c.DataType)) + ", " + Texto(c.Parameter) + ", " + (c.Style != null ? Texto(c.Style) : "NULL") + ")");
    }

    public override void Visit(IIfCall c)
    {
      Editar(c, () => "CASE WHEN " + Texto(c.Predicate) + " THEN " + Texto(c.ThenExpression) + " ELSE " + Texto(c.ElseExpression) + " END");
    }

    public override void Visit(BinaryExpression b)
    {
      if (b.BinaryExpressionType != BinaryExpressionType.Add)
        return;
      if (b.FirstExpression is IntegerLiteral && b.SecondExpression is IntegerLiteral)
        return;
      Editar(b, () => "TSQL_ADD(" + Texto(b.FirstExpression) + ", " + Texto(b.SecondExpression) + ")");
    }

    public override void Visit(GlobalVariableExpression g)
    {
      string nombre = g.Name.ToUpperInvariant();
      Editar(g, () =>
      {
        switch (nombre)
        {
          case "@@ROWCOUNT": return _sesion.FilasUltima.ToString(CultureInfo.InvariantCulture);
          case "@@IDENTITY": return "last_insert_rowid()";
          case "@@TRANCOUNT": return _sesion.NivelTransaccion.ToString(CultureInfo.InvariantCulture);
          // @@ERROR is always 0 here, while SQL Server returns the error number of the previous
          // statement.
          case "@@ERROR": return "0";
          // Every session reports @@SPID 51 here, while SQL Server gives each session its own ID.
          case "@@SPID": return "51";
          // @@VERSION and @@SERVERNAME are fixed texts here, not the real server's version and
          // name.
          case "@@VERSION": return Literal("Microsoft SQL Server (sustituto sobre SQLite)");
          case "@@SERVERNAME": return Literal("SUSTITUTO");
          default: throw new ErrorSql(4002, "Variable global no admitida por el sustituto: " + g.Name);
        }
      });
    }

    public override void Visit(VariableReference v)
    {
      Editar(v, () => Enlazar(v.Name));
    }

    /// <summary>
    /// Nombre SQLite del parámetro de una variable T-SQL, que anota en <see cref="Enlaces"/>.
    /// </summary>
    public string Enlazar(string nombre)
    {
      Parametro p = _sesion.Variable(nombre);
      if (p == null)
        throw new ErrorSql(137, "Debe declarar la variable escalar \"" + nombre + "\".");
      string clave = "@p" + p.Indice;
      Enlaces[clave] = p.Valor ?? DBNull.Value;
      return clave;
    }

    public override void Visit(ExistsPredicate e)
    {
      // ScriptDom deja a veces la palabra EXISTS fuera del fragmento: se quita de donde esté y se pone delante.
      int i = e.FirstTokenIndex;
      if (_tokens[i].TokenType == TSqlTokenType.Exists)
        return;
      for (int j = i - 1; j >= 0; j--)
      {
        if (_tokens[j].TokenType == TSqlTokenType.Exists)
        {
          _suprimidos.Add(j);
          break;
        }
        if (_tokens[j].TokenType != TSqlTokenType.WhiteSpace && _tokens[j].TokenType != TSqlTokenType.SingleLineComment && _tokens[j].TokenType != TSqlTokenType.MultilineComment)
          break;
      }
      Editar(e, () => "EXISTS " + Texto(e.Subquery));
    }

    public override void Visit(BooleanNotExpression n)
    {
      Editar(n, () => "NOT (" + Texto(n.Expression) + ")");
    }

    public override void Visit(UnqualifiedJoin j)
    {
      if (j.UnqualifiedJoinType == UnqualifiedJoinType.CrossApply || j.UnqualifiedJoinType == UnqualifiedJoinType.OuterApply)
        Editar(j, () => { throw new ErrorSql(4002, "CROSS/OUTER APPLY no está admitido por el sustituto."); });
    }

    #endregion

    #region Tipos de datos

    /// <summary>
    /// Texto de un tipo declarado: "varchar(250)", "decimal(10,2)", "int".
    /// </summary>
    public static string TextoTipo(DataTypeReference d)
    {
      SqlDataTypeReference s = d as SqlDataTypeReference;
      string nombre;
      IList<Literal> parametros = null;
      if (s != null)
      {
        nombre = s.SqlDataTypeOption.ToString().ToLowerInvariant();
        parametros = s.Parameters;
      }
      else if (d is UserDataTypeReference)
      {
        nombre = ((UserDataTypeReference)d).Name.BaseIdentifier.Value.ToLowerInvariant();
        parametros = ((UserDataTypeReference)d).Parameters;
      }
      else
        throw new ErrorSql(2715, "Tipo de datos no admitido por el sustituto.");
      if (nombre == "sysname")
        return "nvarchar(128)";
      if (parametros != null && parametros.Count > 0)
        nombre += "(" + string.Join(",", parametros.Select(p => p is MaxLiteral ? "max" : p.Value)) + ")";
      return nombre;
    }

    /// <summary>Texto original de un fragmento (sin reescribir).</summary>
    public string Original(TSqlFragment f)
    {
      StringBuilder sb = new StringBuilder();
      for (int i = f.FirstTokenIndex; i <= f.LastTokenIndex; i++)
        sb.Append(_tokens[i].Text);
      return sb.ToString();
    }

    #endregion
  }
}
