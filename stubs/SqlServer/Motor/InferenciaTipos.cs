// Sustituto de SQL Server (stubs/SqlServer): deduce, con las reglas de SQL Server, el tipo de cada columna de un
// SELECT (COUNT → int, CONVERT(bit, …) → bit, CASE y COALESCE → el tipo de mayor precedencia, columnas → su tipo
// declarado), para que el cliente reciba los mismos tipos que daría SQL Server.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer.Motor
{
  /// <summary>
  /// Columna deducida de una consulta.
  /// </summary>
  public class ColumnaDeducida
  {
    public string Nombre;
    public TipoSql Tipo;
    /// <summary>Expresión sin alias: SQL Server no le da nombre.</summary>
    public bool Anonima;
  }

  public partial class Traductor
  {
    #region Ámbito de nombres

    private class TablaAmbito
    {
      public string Alias;
      public List<ColumnaDeducida> Columnas;
    }

    private class Ambito
    {
      public Ambito Padre;
      public List<TablaAmbito> Tablas = new List<TablaAmbito>();
      public bool Incompleto;
    }

    private Ambito CrearAmbito(FromClause from, Ambito padre)
    {
      Ambito a = new Ambito { Padre = padre };
      if (from != null)
        foreach (TableReference t in from.TableReferences)
          AgregarTabla(a, t);
      return a;
    }

    private void AgregarTabla(Ambito a, TableReference t)
    {
      if (t is NamedTableReference)
      {
        NamedTableReference n = (NamedTableReference)t;
        string bd = EsConsejo(n.SchemaObject.DatabaseIdentifier?.Value) ? "Consejo" : "main";
        string nombre = n.SchemaObject.BaseIdentifier.Value;
        if (n.SchemaObject.SchemaIdentifier != null && n.SchemaObject.SchemaIdentifier.Value.Equals("INFORMATION_SCHEMA", StringComparison.OrdinalIgnoreCase))
          nombre = "INFORMATION_SCHEMA_" + nombre.ToUpperInvariant();
        List<ColumnaDeducida> columnas = _sesion.Columnas(bd, nombre);
        if (columnas == null)
          a.Incompleto = true;
        a.Tablas.Add(new TablaAmbito { Alias = n.Alias?.Value ?? n.SchemaObject.BaseIdentifier.Value, Columnas = columnas });
      }
      else if (t is JoinTableReference)
      {
        AgregarTabla(a, ((JoinTableReference)t).FirstTableReference);
        AgregarTabla(a, ((JoinTableReference)t).SecondTableReference);
      }
      else if (t is JoinParenthesisTableReference)
        AgregarTabla(a, ((JoinParenthesisTableReference)t).Join);
      else if (t is QueryDerivedTable)
      {
        QueryDerivedTable d = (QueryDerivedTable)t;
        List<ColumnaDeducida> columnas = Columnas(d.QueryExpression, a.Padre);
        if (columnas == null)
          a.Incompleto = true;
        a.Tablas.Add(new TablaAmbito { Alias = d.Alias?.Value, Columnas = columnas });
      }
      else
        a.Incompleto = true;
    }

    #endregion

    #region Columnas de una consulta

    /// <summary>
    /// Columnas (nombre y tipo) de una consulta, o null si no se pueden deducir (se tomarán de los valores).
    /// </summary>
    public List<ColumnaDeducida> Columnas(QueryExpression q)
    {
      try
      {
        return Columnas(q, null);
      }
      catch (ErrorSql)
      {
        return null;
      }
    }

    private List<ColumnaDeducida> Columnas(QueryExpression q, Ambito padre)
    {
      while (q is QueryParenthesisExpression)
        q = ((QueryParenthesisExpression)q).QueryExpression;
      if (q is BinaryQueryExpression)
        return Columnas(((BinaryQueryExpression)q).FirstQueryExpression, padre);
      QuerySpecification s = q as QuerySpecification;
      if (s == null)
        return null;
      Ambito a = CrearAmbito(s.FromClause, padre);
      List<ColumnaDeducida> lista = new List<ColumnaDeducida>();
      foreach (SelectElement e in s.SelectElements)
      {
        if (e is SelectStarExpression)
        {
          SelectStarExpression estrella = (SelectStarExpression)e;
          string calificador = estrella.Qualifier?.Identifiers.Last().Value;
          foreach (TablaAmbito t in a.Tablas)
          {
            if (calificador != null && !string.Equals(t.Alias, calificador, StringComparison.OrdinalIgnoreCase))
              continue;
            if (t.Columnas == null)
              return null;
            lista.AddRange(t.Columnas);
          }
        }
        else if (e is SelectScalarExpression)
        {
          SelectScalarExpression c = (SelectScalarExpression)e;
          ColumnaDeducida col = new ColumnaDeducida { Tipo = Tipo(c.Expression, a) };
          if (c.ColumnName != null)
            col.Nombre = c.ColumnName.Value;
          else if (c.Expression is ColumnReferenceExpression && ((ColumnReferenceExpression)c.Expression).MultiPartIdentifier != null)
            col.Nombre = ((ColumnReferenceExpression)c.Expression).MultiPartIdentifier.Identifiers.Last().Value;
          else
          {
            col.Nombre = "";
            col.Anonima = true;
          }
          lista.Add(col);
        }
        else
          return null;
      }
      return lista;
    }

    #endregion

    #region Tipo de una expresión

    private TipoSql TipoColumna(ColumnReferenceExpression c, Ambito a)
    {
      if (c.MultiPartIdentifier == null)
        return null;
      IList<Identifier> ids = c.MultiPartIdentifier.Identifiers;
      string columna = ids.Last().Value;
      string calificador = ids.Count > 1 ? ids[ids.Count - 2].Value : null;
      for (Ambito x = a; x != null; x = x.Padre)
        foreach (TablaAmbito t in x.Tablas)
        {
          if (calificador != null && !string.Equals(t.Alias, calificador, StringComparison.OrdinalIgnoreCase))
            continue;
          if (t.Columnas == null)
            continue;
          ColumnaDeducida col = t.Columnas.FirstOrDefault(k => string.Equals(k.Nombre, columna, StringComparison.OrdinalIgnoreCase));
          if (col != null)
            return col.Tipo;
        }
      return null;
    }

    private TipoSql Tipo(ScalarExpression e, Ambito a)
    {
      switch (e)
      {
        case ColumnReferenceExpression c:
          return TipoColumna(c, a);
        case ParenthesisExpression p:
          return Tipo(p.Expression, a);
        case UnaryExpression u:
          return Tipo(u.Expression, a);
        case IntegerLiteral i:
          long n;
          return long.TryParse(i.Value, out n) && (n > int.MaxValue || n < int.MinValue) ? new TipoSql("numeric") { Precision = i.Value.Length, Escala = 0 } : TipoSql.Int;
        case NumericLiteral nl:
          {
            string v = nl.Value.TrimStart('-', '+');
            int punto = v.IndexOf('.');
            int escala = punto < 0 ? 0 : v.Length - punto - 1;
            return new TipoSql("numeric") { Precision = Math.Max(1, v.Replace(".", "").Length), Escala = escala };
          }
        case RealLiteral _:
          return TipoSql.Float;
        case MoneyLiteral _:
          return new TipoSql("money") { Precision = 19, Escala = 4 };
        case StringLiteral s:
          return s.IsNational ? new TipoSql("nvarchar") { Longitud = Math.Max(1, s.Value.Length) } : new TipoSql("varchar") { Longitud = Math.Max(1, s.Value.Length) };
        // A binary literal such as 0x01 is typed int here, while SQL Server types it varbinary.
        case BinaryLiteral _:
          return TipoSql.Int;
        case NullLiteral _:
          return null;
        case VariableReference v:
          return _sesion.Variable(v.Name)?.Tipo;
        case GlobalVariableExpression g:
          if (g.Name.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
            return TipoSql.Identidad;
          // Every other @@ function is typed int here, including text ones such as @@LANGUAGE,
          // which SQL Server returns as nvarchar.
          return g.Name.Equals("@@VERSION", StringComparison.OrdinalIgnoreCase) || g.Name.Equals("@@SERVERNAME", StringComparison.OrdinalIgnoreCase) ? TipoSql.NVarChar : TipoSql.Int;
        case CastCall cc:
          return TipoSql.Leer(TextoTipo(cc.DataType));
        case ConvertCall cv:
          return TipoSql.Leer(TextoTipo(cv.DataType));
        case TryCastCall tc:
          return TipoSql.Leer(TextoTipo(tc.DataType));
        case TryConvertCall tv:
          return TipoSql.Leer(TextoTipo(tv.DataType));
        case SearchedCaseExpression sc:
          return Mayor(sc.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { sc.ElseExpression }), a);
        case SimpleCaseExpression si:
          return Mayor(si.WhenClauses.Select(w => w.ThenExpression).Concat(new[] { si.ElseExpression }), a);
        case CoalesceExpression co:
          return Mayor(co.Expressions, a);
        case NullIfExpression ni:
          return Tipo(ni.FirstExpression, a);
        case IIfCall ii:
          return Mayor(new[] { ii.ThenExpression, ii.ElseExpression }, a);
        case ScalarSubquery sq:
          {
            List<ColumnaDeducida> cols = Columnas(sq.QueryExpression, a);
            return cols != null && cols.Count > 0 ? cols[0].Tipo : null;
          }
        // LEFT and RIGHT always give varchar here, while SQL Server returns nvarchar when the
        // argument is nvarchar.
        case LeftFunctionCall _:
        case RightFunctionCall _:
          return TipoSql.VarChar;
        case ParameterlessCall pc:
          return pc.ParameterlessCallType == ParameterlessCallType.CurrentTimestamp ? TipoSql.DateTime : TipoSql.NVarChar;
        case BinaryExpression b:
          {
            TipoSql t1 = Tipo(b.FirstExpression, a);
            TipoSql t2 = Tipo(b.SecondExpression, a);
            // String concatenation always gives varchar here, even when an operand is nvarchar,
            // while SQL Server returns nvarchar in that case.
            if (b.BinaryExpressionType == BinaryExpressionType.Add && ((t1 != null && t1.EsTexto && (t2 == null || t2.EsTexto)) || (t2 != null && t2.EsTexto && t1 == null)))
              return TipoSql.VarChar;
            return TipoSql.Mayor(t1, t2);
          }
        case FunctionCall f:
          return TipoFuncion(f, a);
      }
      return null;
    }

    private TipoSql Mayor(IEnumerable<ScalarExpression> expresiones, Ambito a)
    {
      TipoSql t = null;
      foreach (ScalarExpression e in expresiones)
        if (e != null)
          t = TipoSql.Mayor(t, Tipo(e, a));
      return t;
    }

    private TipoSql TipoFuncion(FunctionCall f, Ambito a)
    {
      IList<ScalarExpression> p = f.Parameters;
      TipoSql primero = p.Count > 0 ? Tipo(p[0], a) : null;
      switch (f.FunctionName.Value.ToUpperInvariant())
      {
        case "COUNT":
        case "LEN":
        case "DATALENGTH":
        case "CHARINDEX":
        case "OBJECT_ID":
        case "DATEDIFF":
        case "DATEPART":
        case "YEAR":
        case "MONTH":
        case "DAY":
          return TipoSql.Int;
        case "COUNT_BIG":
          return TipoSql.BigInt;
        case "SUM":
        case "AVG":
          if (primero != null && (primero.Nombre == "tinyint" || primero.Nombre == "smallint" || primero.Nombre == "bit"))
            return TipoSql.Int;
          // AVG of a decimal keeps the argument's scale here, while SQL Server gives AVG a scale
          // of at least 6, so AVG over decimal(10,2) is decimal(38,2) here but decimal(38,6) in
          // SQL Server.
          if (primero != null && primero.EsDecimal && !primero.Nombre.Contains("money"))
            return new TipoSql("decimal") { Precision = 38, Escala = primero.Escala };
          return primero;
        case "MIN":
        case "MAX":
        case "ABS":
        case "ROUND":
        case "FLOOR":
        case "CEILING":
          return primero;
        case "ISNULL":
          return primero ?? (p.Count > 1 ? Tipo(p[1], a) : null);
        case "GETDATE":
        case "GETUTCDATE":
        // SYSDATETIME gives datetime here, while SQL Server returns datetime2(7). DATEADD always
        // gives datetime here, while SQL Server returns the type of its date argument, so a date
        // stays a date.
        case "SYSDATETIME":
        case "DATEADD":
          return TipoSql.DateTime;
        case "IDENT_CURRENT":
        case "SCOPE_IDENTITY":
          return TipoSql.Identidad;
        case "LTRIM":
        case "RTRIM":
        case "UPPER":
        case "LOWER":
        case "SUBSTRING":
        case "REPLACE":
          return primero != null && primero.Nombre.StartsWith("n") ? TipoSql.NVarChar : TipoSql.VarChar;
        case "HOST_NAME":
        case "DB_NAME":
          return TipoSql.NVarChar;
      }
      return null;
    }

    #endregion
  }
}
