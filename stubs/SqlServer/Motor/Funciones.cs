// Sustituto de SQL Server (stubs/SqlServer): funciones de T-SQL que SQLite no tiene, registradas en cada conexión
// (TSQL_GETDATE, TSQL_ADD para '+' de cadenas y números, TSQL_CONVERT para CAST/CONVERT con estilos de fecha,
// nombres de objetos para OBJECT_ID e IDENT_CURRENT, fechas DATEADD/DATEDIFF/DATEPART).
using System;
using System.Globalization;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace SqlServer.Motor
{
  /// <summary>
  /// Funciones T-SQL implementadas para SQLite.
  /// </summary>
  public static class Funciones
  {
    #region Registro

    /// <summary>Registra las funciones en una conexión.</summary>
    public static void Registrar(SqliteConnection con)
    {
      con.CreateFunction("TSQL_GETDATE", () => TipoSql.TextoFecha(DateTime.Now), false);
      con.CreateFunction("TSQL_HOSTNAME", () => Environment.MachineName, true);
      con.CreateFunction<object, object, object>("TSQL_ADD", Sumar, true);
      con.CreateFunction<string, object, object, object>("TSQL_CONVERT", (t, v, e) => Convertir(t, v, e, false), true);
      con.CreateFunction<string, object, object, object>("TSQL_TRY_CONVERT", (t, v, e) => Convertir(t, v, e, true), true);
      con.CreateFunction<object, string>("TSQL_NOMBREOBJ", v => Partes(v).Last(), true);
      con.CreateFunction<object, string>("TSQL_BDOBJ", BaseDatosObjeto, true);
      con.CreateFunction<object, object, object>("TSQL_RIGHT", (s, n) => Nulo(s) || Nulo(n) ? null : Derecha(TipoSql.ATexto(s), (int)TipoSql.AEntero(n)), true);
      // CHARINDEX is always case-insensitive here, whereas SQL Server follows the collation.
      con.CreateFunction<object[], object>("TSQL_CHARINDEX", a => Nulo(a[0]) || Nulo(a[1]) ? null : (object)(long)(TipoSql.ATexto(a[1]).IndexOf(TipoSql.ATexto(a[0]), Math.Max(0, (int)TipoSql.AEntero(a[2]) - 1), StringComparison.OrdinalIgnoreCase) + 1), true);
      con.CreateFunction<object, object>("TSQL_FLOOR", v => Nulo(v) ? null : v is long ? v : (object)Math.Floor(TipoSql.AReal(v)), true);
      con.CreateFunction<object, object>("TSQL_CEILING", v => Nulo(v) ? null : v is long ? v : (object)Math.Ceiling(TipoSql.AReal(v)), true);
      con.CreateFunction<string, object, object, object>("TSQL_DATEADD", SumarFecha, true);
      con.CreateFunction<string, object, object, object>("TSQL_DATEDIFF", DiferenciaFechas, true);
      con.CreateFunction<string, object, object>("TSQL_DATEPART", ParteFecha, true);
    }

    private static bool Nulo(object v)
    {
      return v == null || v is DBNull;
    }

    private static string Derecha(string s, int n)
    {
      return n >= s.Length ? s : s.Substring(s.Length - Math.Max(0, n));
    }

    #endregion

    #region Suma

    /// <summary>
    /// '+' de T-SQL: dos cadenas se concatenan; una fecha más un número suma días; si no, suma numérica
    /// (una cadena que no es número da el error de conversión de SQL Server).
    /// </summary>
    public static object Sumar(object a, object b)
    {
      if (Nulo(a) || Nulo(b))
        return null;
      if (a is string && b is string)
        return (string)a + (string)b;
      DateTime f;
      // In SQL Server a varchar plus a number converts the string to a number. Here a string that
      // reads as a date gets days added, since dates are kept as text.
      if (a is string && TipoSql.EsTextoFecha((string)a, out f))
        return TipoSql.TextoFecha(f.AddDays(TipoSql.AReal(b)));
      if (b is string && TipoSql.EsTextoFecha((string)b, out f))
        return TipoSql.TextoFecha(f.AddDays(TipoSql.AReal(a)));
      object x = ANumero(a), y = ANumero(b);
      if (x is long && y is long)
        return (long)x + (long)y;
      return Convert.ToDouble(x) + Convert.ToDouble(y);
    }

    private static object ANumero(object v)
    {
      if (v is long || v is double)
        return v;
      string s = TipoSql.ATexto(v).Trim();
      long n;
      double d;
      if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
        return n;
      if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        return d;
      throw new ErrorSql(245, "Error de conversión al convertir el valor varchar '" + s + "' al tipo de datos int.");
    }

    #endregion

    #region Conversión

    /// <summary>
    /// CAST/CONVERT: al tipo pedido, con los estilos de fecha 23, 103, 112, 120, 121 y 126.
    /// </summary>
    public static object Convertir(string tipo, object v, object estilo, bool probar)
    {
      if (Nulo(v))
        return null;
      TipoSql t = TipoSql.Leer(tipo);
      try
      {
        if (t == null)
          throw new ErrorSql(243, "El tipo " + tipo + " no es un tipo definido por el sistema.");
        if (t.EsTexto)
        {
          string s;
          DateTime f;
          int e = Nulo(estilo) ? -1 : (int)TipoSql.AEntero(estilo);
          // A style is applied only to text that reads as a date. Styles for numbers or money are
          // ignored, and date styles other than the six listed fall back to the default text form.
          if (v is string && e >= 0 && TipoSql.EsTextoFecha((string)v, out f))
            s = FormatoEstilo(f, e);
          else
            s = TipoSql.ATexto(v);
          int largo = t.Longitud > 0 ? t.Longitud : t.Longitud == 0 ? 30 : -1;
          if (largo > 0 && s.Length > largo)
            s = s.Substring(0, largo);
          return s;
        }
        if (t.EsFecha)
        {
          DateTime f;
          int e = Nulo(estilo) ? -1 : (int)TipoSql.AEntero(estilo);
          if (v is string && e == 103 && DateTime.TryParseExact(((string)v).Trim(), new[] { "dd/MM/yyyy", "d/M/yyyy", "dd/MM/yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out f))
            return TipoSql.TextoFecha(f);
          f = TipoSql.AFecha(v);
          return TipoSql.TextoFecha(t.Nombre == "date" ? f.Date : f);
        }
        object c = t.Convertir(v);
        if (c is bool)
          return (bool)c ? 1L : 0L;
        if (c is decimal)
          return (double)(decimal)c;
        return c;
      }
      catch (ErrorSql)
      {
        if (probar)
          return null;
        throw;
      }
    }

    private static string FormatoEstilo(DateTime f, int estilo)
    {
      switch (estilo)
      {
        case 23: return f.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        case 103: return f.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        case 112: return f.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        case 120: return f.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        case 121: return f.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
        case 126: return f.ToString(f.Millisecond == 0 ? "yyyy-MM-ddTHH:mm:ss" : "yyyy-MM-ddTHH:mm:ss.fff", CultureInfo.InvariantCulture);
        default: return TipoSql.TextoFecha(f);
      }
    }

    #endregion

    #region Nombres de objetos

    /// <summary>Partes de un nombre de objeto ("[dbo].[X]", "Consejo..X") sin corchetes.</summary>
    public static string[] Partes(object nombre)
    {
      string s = TipoSql.ATexto(nombre) ?? "";
      return s.Split('.').Select(p => p.Trim().Trim('[', ']', '"')).ToArray();
    }

    private static string BaseDatosObjeto(object nombre)
    {
      string[] p = Partes(nombre);
      return p.Length >= 3 && p[p.Length - 3].Equals(MotorSql.NombreConsejo, StringComparison.OrdinalIgnoreCase) ? "consejo" : "main";
    }

    #endregion

    #region Fechas

    private static object SumarFecha(string parte, object n, object fecha)
    {
      if (Nulo(n) || Nulo(fecha))
        return null;
      DateTime f = TipoSql.AFecha(fecha);
      double c = TipoSql.AReal(n);
      switch (parte.ToLowerInvariant())
      {
        case "year": case "yy": case "yyyy": f = f.AddYears((int)c); break;
        case "month": case "mm": case "m": f = f.AddMonths((int)c); break;
        // Quarter, weekday, millisecond and smaller parts, which SQL Server's DATEADD accepts,
        // throw 155 here.
        case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": f = f.AddDays((int)c); break;
        case "week": case "wk": case "ww": f = f.AddDays(7 * (int)c); break;
        case "hour": case "hh": f = f.AddHours((int)c); break;
        case "minute": case "mi": case "n": f = f.AddMinutes((int)c); break;
        case "second": case "ss": case "s": f = f.AddSeconds((int)c); break;
        default: throw new ErrorSql(155, "'" + parte + "' no es una opción de DATEADD reconocida.");
      }
      return TipoSql.TextoFecha(f);
    }

    private static object DiferenciaFechas(string parte, object a, object b)
    {
      if (Nulo(a) || Nulo(b))
        return null;
      DateTime x = TipoSql.AFecha(a), y = TipoSql.AFecha(b);
      switch (parte.ToLowerInvariant())
      {
        case "year": case "yy": case "yyyy": return (long)(y.Year - x.Year);
        case "month": case "mm": case "m": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
        case "day": case "dd": case "d": return (long)(y.Date - x.Date).TotalDays;
        // These count elapsed whole units, while SQL Server counts boundaries crossed: from 10:59
        // to 11:01 gives 0 hours here and 1 in SQL Server.
        case "hour": case "hh": return (long)Math.Floor((y - x).TotalHours);
        case "minute": case "mi": case "n": return (long)Math.Floor((y - x).TotalMinutes);
        case "second": case "ss": case "s": return (long)Math.Floor((y - x).TotalSeconds);
        default: throw new ErrorSql(155, "'" + parte + "' no es una opción de DATEDIFF reconocida.");
      }
    }

    private static object ParteFecha(string parte, object fecha)
    {
      if (Nulo(fecha))
        return null;
      DateTime f = TipoSql.AFecha(fecha);
      switch (parte.ToLowerInvariant())
      {
        case "year": case "yy": case "yyyy": return (long)f.Year;
        case "month": case "mm": case "m": return (long)f.Month;
        case "day": case "dd": case "d": return (long)f.Day;
        case "hour": case "hh": return (long)f.Hour;
        case "minute": case "mi": case "n": return (long)f.Minute;
        case "second": case "ss": case "s": return (long)f.Second;
        // Sunday is always 1, as with SQL Server's default DATEFIRST of 7, and SET DATEFIRST has
        // no effect.
        case "weekday": case "dw": return (long)f.DayOfWeek + 1;
        case "dayofyear": case "dy": case "y": return (long)f.DayOfYear;
        default: throw new ErrorSql(155, "'" + parte + "' no es una opción de DATEPART reconocida.");
      }
    }

    #endregion
  }
}
