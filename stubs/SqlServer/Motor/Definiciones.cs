// Sustituto de SQL Server (stubs/SqlServer): el DDL que envía el programa (CREATE TABLE con IDENTITY y PRIMARY KEY,
// ALTER TABLE ADD/DROP/ALTER COLUMN y ADD/DROP CONSTRAINT, CREATE INDEX, CREATE VIEW, DROP) llevado a SQLite, y el
// catálogo de SQL Server (sysobjects, syscolumns, INFORMATION_SCHEMA) que se rehace tras cada cambio.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace SqlServer.Motor
{
  public partial class Sesion
  {
    #region Modelo de tabla

    private class DefColumna
    {
      public string Nombre;
      public string Tipo;
      public bool NoNulo;
      public string Defecto;
      public bool Identidad;
    }

    private class DefTabla
    {
      public string Bd;
      public string Nombre;
      public List<DefColumna> Columnas = new List<DefColumna>();
      public List<string> Clave = new List<string>();
      public string NombreClave;
      public List<List<string>> Unicas = new List<List<string>>();
    }

    private static bool EsTexto(string tipo)
    {
      TipoSql t = TipoSql.Leer(tipo);
      return t != null && t.EsTexto;
    }

    /// <summary>
    /// CREATE TABLE de SQLite para un modelo: IDENTITY → INTEGER PRIMARY KEY AUTOINCREMENT, texto sin distinguir
    /// mayúsculas (COLLATE NOCASE), tipos de SQL Server como tipo declarado.
    /// </summary>
    private static string SqlCrear(DefTabla t, string nombre)
    {
      DefColumna identidad = t.Columnas.FirstOrDefault(c => c.Identidad);
      List<string> partes = new List<string>();
      foreach (DefColumna c in t.Columnas)
      {
        if (c == identidad)
        {
          // An identity column always becomes the SQLite rowid primary key. Unlike SQL Server, it
          // is therefore unique and the table's key even when not declared so, and the seed and
          // increment of IDENTITY(seed, increment) are ignored: values start at 1 and step by 1.
          partes.Add(Traductor.Corchetes(c.Nombre) + " INTEGER PRIMARY KEY AUTOINCREMENT");
          continue;
        }
        StringBuilder sb = new StringBuilder(Traductor.Corchetes(c.Nombre) + " " + c.Tipo);
        if (EsTexto(c.Tipo))
          sb.Append(" COLLATE NOCASE");
        if (c.NoNulo)
          sb.Append(" NOT NULL");
        if (c.Defecto != null)
          sb.Append(" DEFAULT (" + c.Defecto + ")");
        partes.Add(sb.ToString());
      }
      bool claveEsIdentidad = identidad != null && t.Clave.Count == 1 && t.Clave[0].Equals(identidad.Nombre, StringComparison.OrdinalIgnoreCase);
      if (t.Clave.Count > 0 && !claveEsIdentidad)
        partes.Add((identidad == null ? "CONSTRAINT " + Traductor.Corchetes(t.NombreClave ?? "PK_" + t.Nombre) + " PRIMARY KEY (" : "UNIQUE (")
                   + string.Join(", ", t.Clave.Select(Traductor.Corchetes)) + ")");
      foreach (List<string> u in t.Unicas)
        partes.Add("UNIQUE (" + string.Join(", ", u.Select(Traductor.Corchetes)) + ")");
      return "CREATE TABLE " + Traductor.PrefijoBd(t.Bd) + Traductor.Corchetes(nombre) + " (" + string.Join(", ", partes) + ")";
    }

    private static string Prefijo(string bd)
    {
      return Traductor.PrefijoBd(bd);
    }

    /// <summary>Lee el modelo de una tabla existente de SQLite.</summary>
    private DefTabla LeerModelo(string bd, string nombre)
    {
      string esquema = Traductor.EsConsejo(bd) ? "Consejo" : "main";
      List<object[]> sql = LeerDirecto("SELECT name, sql FROM " + esquema + ".sqlite_master WHERE type = 'table' AND name = @0 COLLATE NOCASE", nombre);
      if (sql.Count == 0)
        throw new ErrorSql(4902, "No se encuentra el objeto \"" + nombre + "\" porque no existe o no tiene permisos.");
      DefTabla t = new DefTabla { Bd = bd, Nombre = (string)sql[0][0] };
      string texto = (string)sql[0][1];
      Match m = Regex.Match(texto, @"CONSTRAINT \[([^\]]+)\] PRIMARY KEY");
      if (m.Success)
        t.NombreClave = m.Groups[1].Value;
      SortedDictionary<long, string> clave = new SortedDictionary<long, string>();
      foreach (object[] f in LeerDirecto("SELECT name, type, \"notnull\", dflt_value, pk FROM pragma_table_info(@0, @1)", t.Nombre, esquema))
      {
        DefColumna c = new DefColumna { Nombre = (string)f[0], Tipo = (string)f[1], NoNulo = Convert.ToInt64(f[2]) != 0, Defecto = f[3] as string };
        if (c.Defecto != null && c.Defecto.StartsWith("(") && c.Defecto.EndsWith(")"))
          c.Defecto = c.Defecto.Substring(1, c.Defecto.Length - 2);
        long pk = Convert.ToInt64(f[4]);
        if (pk > 0)
          clave[pk] = c.Nombre;
        c.Identidad = c.Tipo.Equals("INTEGER", StringComparison.OrdinalIgnoreCase) && pk > 0 && texto.Contains("AUTOINCREMENT");
        if (c.Identidad)
          c.Tipo = "int";
        t.Columnas.Add(c);
      }
      t.Clave = clave.Values.ToList();
      foreach (Match u in Regex.Matches(texto, @"UNIQUE \(([^)]*)\)"))
      {
        List<string> cols = u.Groups[1].Value.Split(',').Select(x => x.Trim().Trim('[', ']')).ToList();
        if (!t.Columnas.Any(c => c.Identidad) || !cols.SequenceEqual(t.Clave, StringComparer.OrdinalIgnoreCase))
          t.Unicas.Add(cols);
        else
          t.Clave = cols;
      }
      DefColumna id = t.Columnas.FirstOrDefault(c => c.Identidad);
      if (id != null && t.Unicas.Count == 0 && !Regex.IsMatch(texto, @"UNIQUE \("))
        t.Clave = new List<string> { id.Nombre };
      return t;
    }

    /// <summary>
    /// Rehace una tabla con un modelo nuevo conservando los datos de las columnas que siguen y sus índices.
    /// </summary>
    private void Rehacer(DefTabla t, IEnumerable<string> columnasAntiguas)
    {
      string esquema = Traductor.EsConsejo(t.Bd) ? "Consejo" : "main";
      string p = Prefijo(t.Bd);
      string temporal = "__nueva_" + t.Nombre;
      List<object[]> indices = LeerDirecto("SELECT sql FROM " + esquema + ".sqlite_master WHERE type = 'index' AND tbl_name = @0 COLLATE NOCASE AND sql IS NOT NULL", t.Nombre);
      List<string> comunes = t.Columnas.Select(c => c.Nombre).Where(n => columnasAntiguas.Contains(n, StringComparer.OrdinalIgnoreCase)).ToList();
      string lista = string.Join(", ", comunes.Select(Traductor.Corchetes));
      SqlDirecto("PRAGMA legacy_alter_table = ON");
      try
      {
        SqlDirecto(SqlCrear(t, temporal));
        if (comunes.Count > 0)
          SqlDirecto("INSERT INTO " + p + Traductor.Corchetes(temporal) + " (" + lista + ") SELECT " + lista + " FROM " + p + Traductor.Corchetes(t.Nombre));
        SqlDirecto("DROP TABLE " + p + Traductor.Corchetes(t.Nombre));
        SqlDirecto("ALTER TABLE " + p + Traductor.Corchetes(temporal) + " RENAME TO " + Traductor.Corchetes(t.Nombre));
      }
      finally
      {
        SqlDirecto("PRAGMA legacy_alter_table = OFF");
      }
      // SQL Server refuses to drop a column that an index uses. Here the column is dropped, and
      // any index that named it is lost without an error.
      foreach (object[] i in indices)
      {
        try
        {
          SqlDirecto((string)i[0]);
        }
        catch (SqliteException)
        {
          // El índice nombraba una columna que ya no existe.
        }
      }
    }

    #endregion

    #region Ejecución del DDL

    private DefColumna Columna(ColumnDefinition cd, DefTabla t)
    {
      if (cd.DataType == null)
        throw new ErrorSql(4002, "Columnas calculadas no admitidas por el sustituto (" + cd.ColumnIdentifier.Value + ").");
      DefColumna c = new DefColumna { Nombre = cd.ColumnIdentifier.Value, Tipo = Traductor.TextoTipo(cd.DataType), Identidad = cd.IdentityOptions != null };
      foreach (ConstraintDefinition k in cd.Constraints)
      {
        if (k is NullableConstraintDefinition)
          c.NoNulo = !((NullableConstraintDefinition)k).Nullable;
        else if (k is UniqueConstraintDefinition)
        {
          UniqueConstraintDefinition u = (UniqueConstraintDefinition)k;
          if (u.IsPrimaryKey == true)
          {
            t.Clave = new List<string> { c.Nombre };
            t.NombreClave = u.ConstraintIdentifier?.Value;
            c.NoNulo = true;
          }
          else
            t.Unicas.Add(new List<string> { c.Nombre });
        }
        else if (k is DefaultConstraintDefinition)
          c.Defecto = Traducir(((DefaultConstraintDefinition)k).Expression);
      }
      if (cd.DefaultConstraint != null)
        c.Defecto = Traducir(cd.DefaultConstraint.Expression);
      return c;
    }

    private void Restriccion(ConstraintDefinition k, DefTabla t)
    {
      if (k is UniqueConstraintDefinition)
      {
        UniqueConstraintDefinition u = (UniqueConstraintDefinition)k;
        List<string> cols = u.Columns.Select(c => c.Column.MultiPartIdentifier.Identifiers.Last().Value).ToList();
        if (u.IsPrimaryKey == true)
        {
          if (t.Clave.Count > 0 && !(t.Columnas.Any(c => c.Identidad) && t.Clave.Count == 1))
            throw new ErrorSql(1779, "La tabla '" + t.Nombre + "' ya tiene una clave principal definida.");
          t.Clave = cols;
          t.NombreClave = u.ConstraintIdentifier?.Value;
        }
        else
          t.Unicas.Add(cols);
      }
      else if (k is DefaultConstraintDefinition)
      {
        DefaultConstraintDefinition d = (DefaultConstraintDefinition)k;
        DefColumna c = t.Columnas.FirstOrDefault(x => x.Nombre.Equals(d.Column?.Value, StringComparison.OrdinalIgnoreCase));
        if (c == null)
          throw new ErrorSql(1752, "Columna de la restricción DEFAULT no válida.");
        c.Defecto = Traducir(d.Expression);
      }
      // Las claves externas y las comprobaciones no se aplican en el sustituto.
    }

    private static string BdDe(SchemaObjectName s)
    {
      return Traductor.EsConsejo(s.DatabaseIdentifier?.Value) ? MotorSql.NombreConsejo : null;
    }

    private void Definicion(TSqlStatement s)
    {
      try
      {
        EjecutarDefinicion(s);
      }
      catch (SqliteException ex)
      {
        throw Traducir(ex, _traductor.Original(s));
      }
      RegenerarCatalogo("main");
      RegenerarCatalogo(MotorSql.NombreConsejo);
    }

    private void EjecutarDefinicion(TSqlStatement s)
    {
      switch (s)
      {
        case CreateTableStatement c:
          {
            DefTabla t = new DefTabla { Bd = BdDe(c.SchemaObjectName), Nombre = c.SchemaObjectName.BaseIdentifier.Value };
            foreach (ColumnDefinition cd in c.Definition.ColumnDefinitions)
              t.Columnas.Add(Columna(cd, t));
            foreach (ConstraintDefinition k in c.Definition.TableConstraints)
              Restriccion(k, t);
            if (t.Columnas.Count(x => x.Identidad) > 1)
              throw new ErrorSql(2744, "Se especificaron varias columnas de identidad para la tabla '" + t.Nombre + "'.");
            SqlDirecto(SqlCrear(t, t.Nombre));
            break;
          }
        case AlterTableAddTableElementStatement a:
          {
            DefTabla t = LeerModelo(BdDe(a.SchemaObjectName), a.SchemaObjectName.BaseIdentifier.Value);
            List<string> antiguas = t.Columnas.Select(c => c.Nombre).ToList();
            foreach (ColumnDefinition cd in a.Definition.ColumnDefinitions)
            {
              if (antiguas.Contains(cd.ColumnIdentifier.Value, StringComparer.OrdinalIgnoreCase))
                throw new ErrorSql(2705, "Los nombres de columna de cada tabla deben ser únicos. El nombre de columna '" + cd.ColumnIdentifier.Value + "' de la tabla '" + t.Nombre + "' se especificó más de una vez.");
              t.Columnas.Add(Columna(cd, t));
            }
            foreach (ConstraintDefinition k in a.Definition.TableConstraints)
              Restriccion(k, t);
            Rehacer(t, antiguas);
            break;
          }
        case AlterTableDropTableElementStatement d:
          {
            DefTabla t = LeerModelo(BdDe(d.SchemaObjectName), d.SchemaObjectName.BaseIdentifier.Value);
            List<string> antiguas = t.Columnas.Select(c => c.Nombre).ToList();
            foreach (AlterTableDropTableElement e in d.AlterTableDropTableElements)
            {
              string nombre = e.Name.Value;
              if (e.TableElementType == TableElementType.Column)
              {
                if (t.Columnas.RemoveAll(c => c.Nombre.Equals(nombre, StringComparison.OrdinalIgnoreCase)) == 0)
                  throw new ErrorSql(4924, "ALTER TABLE DROP COLUMN no se pudo completar porque la columna '" + nombre + "' no existe en la tabla '" + t.Nombre + "'.");
                // SQL Server refuses to drop a column that belongs to the primary key or a unique
                // constraint. Here the column just leaves the key, and any unique constraint that
                // includes it is dropped whole.
                t.Clave.RemoveAll(c => c.Equals(nombre, StringComparison.OrdinalIgnoreCase));
                t.Unicas.RemoveAll(u => u.Contains(nombre, StringComparer.OrdinalIgnoreCase));
              }
              else if (e.TableElementType == TableElementType.Constraint || e.TableElementType == TableElementType.NotSpecified)
              {
                // Only the primary key can really be dropped by name. A name starting with DF is
                // accepted but leaves the column's default in place, and a named unique constraint
                // fails with 3728, whereas SQL Server drops both kinds of constraint.
                bool esClave = t.Clave.Count > 0 && (nombre.Equals(t.NombreClave ?? "PK_" + t.Nombre, StringComparison.OrdinalIgnoreCase));
                if (esClave)
                {
                  t.Clave.Clear();
                  t.NombreClave = null;
                }
                else if (!nombre.StartsWith("DF", StringComparison.OrdinalIgnoreCase))
                  throw new ErrorSql(3728, "'" + nombre + "' no es una restricción.");
              }
              else
                throw new ErrorSql(4002, "ALTER TABLE DROP " + e.TableElementType + " no admitido por el sustituto.");
            }
            Rehacer(t, antiguas);
            break;
          }
        case AlterTableAlterColumnStatement ac:
          {
            DefTabla t = LeerModelo(BdDe(ac.SchemaObjectName), ac.SchemaObjectName.BaseIdentifier.Value);
            DefColumna c = t.Columnas.FirstOrDefault(x => x.Nombre.Equals(ac.ColumnIdentifier.Value, StringComparison.OrdinalIgnoreCase));
            if (c == null)
              throw new ErrorSql(4924, "ALTER TABLE ALTER COLUMN no pudo realizarse porque no existe la columna '" + ac.ColumnIdentifier.Value + "' en la tabla '" + t.Nombre + "'.");
            if (ac.DataType != null)
              c.Tipo = Traductor.TextoTipo(ac.DataType);
            if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NoOptionDefined && ac.DataType != null)
              c.NoNulo = false;
            else if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.NotNull)
              c.NoNulo = true;
            else if (ac.AlterTableAlterColumnOption == AlterTableAlterColumnOption.Null)
              c.NoNulo = false;
            Rehacer(t, t.Columnas.Select(x => x.Nombre).ToList());
            break;
          }
        case CreateIndexStatement ci:
          {
            string bd = BdDe(ci.OnName);
            // INCLUDE columns, a WHERE filter and CLUSTERED or NONCLUSTERED are not carried over,
            // so the index covers only its key columns and every row.
            SqlDirecto("CREATE " + (ci.Unique ? "UNIQUE " : "") + "INDEX " + Prefijo(bd) + Traductor.Corchetes(ci.Name.Value) + " ON "
                       + Traductor.Corchetes(ci.OnName.BaseIdentifier.Value) + " ("
                       + string.Join(", ", ci.Columns.Select(c => Traductor.Corchetes(c.Column.MultiPartIdentifier.Identifiers.Last().Value) + (c.SortOrder == SortOrder.Descending ? " DESC" : ""))) + ")");
            break;
          }
        case CreateViewStatement cv:
          {
            string columnas = cv.Columns.Count > 0 ? " (" + string.Join(", ", cv.Columns.Select(c => Traductor.Corchetes(c.Value))) + ")" : "";
            SqlDirecto("CREATE VIEW " + Prefijo(BdDe(cv.SchemaObjectName)) + Traductor.Corchetes(cv.SchemaObjectName.BaseIdentifier.Value) + columnas + " AS " + Traducir(cv.SelectStatement));
            break;
          }
        case DropTableStatement dt:
          foreach (SchemaObjectName o in dt.Objects)
            SqlDirecto("DROP TABLE " + (dt.IsIfExists ? "IF EXISTS " : "") + Prefijo(BdDe(o)) + Traductor.Corchetes(o.BaseIdentifier.Value));
          break;
        case DropViewStatement dv:
          foreach (SchemaObjectName o in dv.Objects)
            SqlDirecto("DROP VIEW " + (dv.IsIfExists ? "IF EXISTS " : "") + Prefijo(BdDe(o)) + Traductor.Corchetes(o.BaseIdentifier.Value));
          break;
        case DropIndexStatement di:
          foreach (DropIndexClauseBase b in di.DropIndexClauses)
          {
            DropIndexClause c = b as DropIndexClause;
            if (c == null)
              throw new ErrorSql(4002, "DROP INDEX en formato antiguo no admitido por el sustituto.");
            SqlDirecto("DROP INDEX " + (di.IsIfExists ? "IF EXISTS " : "") + Prefijo(BdDe(c.Object)) + Traductor.Corchetes(c.Index.Value));
          }
          break;
        default:
          throw new ErrorSql(4002, "Instrucción DDL no admitida por el sustituto: " + s.GetType().Name);
      }
    }

    #endregion

    #region Catálogo

    private static readonly string[] TablasCatalogo = { "sysobjects", "syscolumns", "INFORMATION_SCHEMA_TABLES", "INFORMATION_SCHEMA_COLUMNS" };

    /// <summary>
    /// Crea las tablas y vistas del catálogo de SQL Server en una base de datos ("main" o "Consejo").
    /// </summary>
    public void CrearCatalogo(string esquema, string nombreBd)
    {
      string p = esquema + ".";
      SqlDirecto("CREATE TABLE IF NOT EXISTS " + p + "sysobjects (id int, name varchar(128) COLLATE NOCASE, xtype char(2) COLLATE NOCASE, type char(2) COLLATE NOCASE, uid smallint, parent_obj int, crdate datetime)");
      SqlDirecto("CREATE TABLE IF NOT EXISTS " + p + "syscolumns (id int, name varchar(128) COLLATE NOCASE, colid smallint, length smallint, xprec tinyint, xscale tinyint, isnullable int, tipo varchar(128))");
      // TABLE_SCHEMA is always dbo, whatever schema the object was created in.
      SqlDirecto("CREATE VIEW IF NOT EXISTS " + p + "INFORMATION_SCHEMA_TABLES AS SELECT " + Traductor.Literal(nombreBd) + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, name AS TABLE_NAME, "
                 + "CASE xtype WHEN 'V' THEN 'VIEW' ELSE 'BASE TABLE' END AS TABLE_TYPE FROM sysobjects");
      SqlDirecto("CREATE VIEW IF NOT EXISTS " + p + "INFORMATION_SCHEMA_COLUMNS AS SELECT " + Traductor.Literal(nombreBd) + " AS TABLE_CATALOG, 'dbo' AS TABLE_SCHEMA, o.name AS TABLE_NAME, "
                 + "c.name AS COLUMN_NAME, c.colid AS ORDINAL_POSITION, CASE c.isnullable WHEN 1 THEN 'YES' ELSE 'NO' END AS IS_NULLABLE, c.tipo AS DATA_TYPE, "
                 + "CASE WHEN c.tipo IN ('nchar', 'nvarchar', 'ntext') THEN c.length / 2 WHEN c.tipo LIKE '%char' OR c.tipo IN ('text', 'varbinary', 'binary') THEN c.length END AS CHARACTER_MAXIMUM_LENGTH "
                 + "FROM sysobjects o JOIN syscolumns c ON c.id = o.id");
    }

    /// <summary>
    /// Rehace sysobjects y syscolumns de una base de datos a partir de sqlite_master; los objetos conservan su id.
    /// </summary>
    public void RegenerarCatalogo(string bd)
    {
      string esquema = Traductor.EsConsejo(bd) ? "Consejo" : "main";
      string p = esquema + ".";
      List<object[]> objetos = LeerDirecto("SELECT name, type FROM " + p + "sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite%' AND name NOT LIKE '\\_\\_nueva\\_%' ESCAPE '\\'")
        .Where(o => !TablasCatalogo.Contains((string)o[0], StringComparer.OrdinalIgnoreCase)).ToList();
      Dictionary<string, long> ids = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
      foreach (object[] f in LeerDirecto("SELECT id, name FROM " + p + "sysobjects"))
        ids[(string)f[1]] = Convert.ToInt64(f[0]);
      long siguiente = Math.Max(esquema == "main" ? 1000 : 100000000, ids.Count > 0 ? ids.Values.Max() : 0) + 1;
      foreach (string nombre in ids.Keys.ToList())
        if (!objetos.Any(o => ((string)o[0]).Equals(nombre, StringComparison.OrdinalIgnoreCase)))
        {
          SqlDirecto("DELETE FROM " + p + "sysobjects WHERE name = @0", nombre);
          ids.Remove(nombre);
        }
      foreach (object[] o in objetos)
        if (!ids.ContainsKey((string)o[0]))
        {
          ids[(string)o[0]] = siguiente;
          // Unlike SQL Server, sysobjects here lists only tables (U) and views (V). Primary key,
          // unique, default and foreign key constraints get no rows.
          string xtype = (string)o[1] == "view" ? "V" : "U";
          SqlDirecto("INSERT INTO " + p + "sysobjects (id, name, xtype, type, uid, parent_obj, crdate) VALUES (@0, @1, @2, @2, 1, 0, @3)", siguiente++, o[0], xtype, TipoSql.TextoFecha(DateTime.Now));
        }
      SqlDirecto("DELETE FROM " + p + "syscolumns");
      foreach (object[] o in objetos)
        foreach (object[] c in LeerDirecto("SELECT cid, name, type, \"notnull\" FROM pragma_table_info(@0, @1)", o[0], esquema))
        {
          TipoSql t = TipoSql.Leer(c[2] as string);
          SqlDirecto("INSERT INTO " + p + "syscolumns (id, name, colid, length, xprec, xscale, isnullable, tipo) VALUES (@0, @1, @2, @3, @4, @5, @6, @7)",
                     ids[(string)o[0]], c[1], Convert.ToInt64(c[0]) + 1, t?.LongitudCatalogo ?? 0, t?.Precision ?? 0, t?.Escala ?? 0, Convert.ToInt64(c[3]) == 0 ? 1 : 0, t?.Nombre);
        }
    }

    #endregion
  }
}
