// Sustituto de SQL Server (stubs/SqlServer): los tipos de datos de SQL Server que el sustituto declara en sus
// resultados y la conversión de los valores que guarda SQLite a esos tipos.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer.Motor
{
  /// <summary>
  /// Un tipo de SQL Server (int, bit, float, decimal(p,s), datetime, date, varchar(n)...).
  /// </summary>
  public class TipoSql
  {
    #region Propiedades

    /// <summary>Nombre del tipo en minúsculas, sin longitud.</summary>
    public string Nombre;
    /// <summary>Longitud declarada (-1 = max).</summary>
    public int Longitud;
    public int Precision;
    public int Escala;

    #endregion

    #region Tipos comunes

    public static readonly TipoSql Int = new TipoSql("int");
    public static readonly TipoSql BigInt = new TipoSql("bigint");
    public static readonly TipoSql Bit = new TipoSql("bit");
    public static readonly TipoSql Float = new TipoSql("float");
    public static readonly TipoSql DateTime = new TipoSql("datetime");
    public static readonly TipoSql VarChar = new TipoSql("varchar") { Longitud = 8000 };
    public static readonly TipoSql NVarChar = new TipoSql("nvarchar") { Longitud = 4000 };
    public static readonly TipoSql Identidad = new TipoSql("numeric") { Precision = 38, Escala = 0 };

    #endregion

    #region Constructor

    public TipoSql(string nombre)
    {
      Nombre = nombre.ToLowerInvariant();
    }

    /// <summary>
    /// Lee un tipo declarado ("varchar(250)", "decimal(10,2)", "INTEGER"...). Devuelve null si no hay tipo.
    /// </summary>
    public static TipoSql Leer(string declarado)
    {
      if (string.IsNullOrWhiteSpace(declarado))
        return null;
      Match m = Regex.Match(declarado.Trim(), @"^\[?([A-Za-z_ ]+?)\]?\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?$");
      if (!m.Success)
        return null;
      string nombre = m.Groups[1].Value.Trim().ToLowerInvariant();
      if (nombre == "integer")
        nombre = "int";
      if (nombre == "double precision" || nombre == "double")
        nombre = "float";
      TipoSql tipo = new TipoSql(nombre);
      if (m.Groups[2].Success)
      {
        int n;
        if (m.Groups[2].Value.Equals("max", StringComparison.OrdinalIgnoreCase))
          tipo.Longitud = -1;
        else if (int.TryParse(m.Groups[2].Value, out n))
        {
          tipo.Longitud = n;
          tipo.Precision = n;
        }
        if (m.Groups[3].Success)
          tipo.Escala = int.Parse(m.Groups[3].Value);
      }
      if (tipo.EsDecimal && tipo.Precision == 0)
      {
        tipo.Precision = tipo.Nombre.Contains("money") ? 19 : 18;
        tipo.Escala = tipo.Nombre.Contains("money") ? 4 : 0;
      }
      if (tipo.Nombre == "text" || tipo.Nombre == "ntext")
        tipo.Longitud = -1;
      return tipo;
    }

    #endregion

    #region Clases de tipo

    public bool EsEntero => Nombre == "int" || Nombre == "bigint" || Nombre == "smallint" || Nombre == "tinyint";
    public bool EsDecimal => Nombre == "decimal" || Nombre == "numeric" || Nombre == "money" || Nombre == "smallmoney";
    public bool EsFlotante => Nombre == "float" || Nombre == "real";
    public bool EsNumero => EsEntero || EsDecimal || EsFlotante || Nombre == "bit";
    public bool EsFecha => Nombre == "datetime" || Nombre == "smalldatetime" || Nombre == "date" || Nombre == "datetime2";
    public bool EsTexto => Nombre.Contains("char") || Nombre == "text" || Nombre == "ntext" || Nombre == "sysname" || Nombre == "uniqueidentifier" || Nombre == "xml";
    public bool EsBinario => Nombre.Contains("binary") || Nombre == "image" || Nombre == "timestamp";

    /// <summary>
    /// Precedencia de tipos de SQL Server (mayor gana en CASE, COALESCE y operaciones).
    /// </summary>
    public int Precedencia
    {
      get
      {
        switch (Nombre)
        {
          case "datetime2": return 28;
          case "datetime": return 27;
          case "smalldatetime": return 26;
          case "date": return 25;
          case "float": return 23;
          case "real": return 22;
          case "decimal":
          case "numeric": return 21;
          case "money": return 20;
          case "smallmoney": return 19;
          case "bigint": return 18;
          case "int": return 17;
          case "smallint": return 16;
          case "tinyint": return 15;
          case "bit": return 14;
          case "ntext": return 13;
          case "text": return 12;
          case "uniqueidentifier": return 10;
          case "nvarchar": return 9;
          case "nchar": return 8;
          case "varchar": return 7;
          case "char": return 6;
          default: return 1;
        }
      }
    }

    /// <summary>
    /// El tipo de mayor precedencia de los dos (el que SQL Server da al resultado).
    /// </summary>
    public static TipoSql Mayor(TipoSql a, TipoSql b)
    {
      if (a == null)
        return b;
      if (b == null)
        return a;
      return b.Precedencia > a.Precedencia ? b : a;
    }

    /// <summary>
    /// Longitud que informa syscolumns.length.
    /// </summary>
    public int LongitudCatalogo
    {
      get
      {
        switch (Nombre)
        {
          case "int": return 4;
          case "bigint": return 8;
          case "smallint": return 2;
          case "tinyint": return 1;
          case "bit": return 1;
          case "float": return 8;
          case "real": return 4;
          case "datetime": return 8;
          case "smalldatetime": return 4;
          case "date": return 3;
          case "money": return 8;
          case "smallmoney": return 4;
          case "text":
          case "ntext":
          case "image": return 16;
          case "uniqueidentifier": return 16;
          case "decimal":
          case "numeric": return Precision <= 9 ? 5 : Precision <= 19 ? 9 : Precision <= 28 ? 13 : 17;
        }
        if (Longitud < 0)
          return -1;
        int largo = Math.Max(1, Longitud);
        return Nombre.StartsWith("n") ? largo * 2 : largo;
      }
    }

    public override string ToString()
    {
      if (EsDecimal && !Nombre.Contains("money"))
        return Nombre + "(" + Precision + "," + Escala + ")";
      if ((EsTexto && Nombre != "text" && Nombre != "ntext") || Nombre.Contains("binary"))
        return Nombre + "(" + (Longitud < 0 ? "max" : Longitud.ToString()) + ")";
      return Nombre;
    }

    #endregion

    #region Conversión de valores

    /// <summary>Formato en que el sustituto guarda fechas en SQLite.</summary>
    public const string FormatoFecha = "yyyy-MM-dd HH:mm:ss.fff";

    private static readonly System.DateTime Base1900 = new System.DateTime(1900, 1, 1);

    /// <summary>
    /// Convierte un valor de SQLite (long, double, string, byte[] o DBNull) al valor .NET de este tipo.
    /// Lanza ErrorSql 245 cuando el valor no se puede convertir, como SQL Server.
    /// </summary>
    public object Convertir(object valor)
    {
      if (valor == null || valor is DBNull)
        return null;
      try
      {
        if (EsEntero)
        {
          long n = AEntero(valor);
          if (Nombre == "int" && (n > int.MaxValue || n < int.MinValue))
            throw new ErrorSql(8115, "Error de desbordamiento aritmético al convertir la expresión al tipo de datos int.");
          return n;
        }
        if (Nombre == "bit")
        {
          if (valor is string)
          {
            string s = ((string)valor).Trim();
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase))
              return true;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase))
              return false;
          }
          return AReal(valor) != 0;
        }
        if (EsFlotante)
          return AReal(valor);
        if (EsDecimal)
        {
          if (valor is long)
            return (decimal)(long)valor;
          if (valor is double)
            return Math.Round((decimal)(double)valor, Math.Min(Escala, 28));
          return decimal.Parse(Convert.ToString(valor, CultureInfo.InvariantCulture).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        if (EsFecha)
          return AFecha(valor);
        if (EsBinario)
          return valor is byte[] ? valor : System.Text.Encoding.UTF8.GetBytes(ATexto(valor));
        return ATexto(valor);
      }
      catch (ErrorSql)
      {
        throw;
      }
      catch (Exception)
      {
        throw new ErrorSql(245, "Error de conversión al convertir el valor '" + ATexto(valor) + "' al tipo de datos " + Nombre + ".");
      }
    }

    /// <summary>Valor como entero (un texto de fecha cuenta los días desde 1900, como CAST(fecha AS INT)).</summary>
    public static long AEntero(object valor)
    {
      if (valor is long)
        return (long)valor;
      if (valor is double)
        return (long)Math.Truncate((double)valor);
      string s = ATexto(valor).Trim();
      long n;
      if (long.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
        return n;
      System.DateTime f;
      if (EsTextoFecha(s, out f))
        return (long)Math.Floor((f - Base1900).TotalDays);
      double d = double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
      return (long)Math.Truncate(d);
    }

    public static double AReal(object valor)
    {
      if (valor is long)
        return (long)valor;
      if (valor is double)
        return (double)valor;
      string s = ATexto(valor).Trim();
      System.DateTime f;
      if (EsTextoFecha(s, out f))
        return (f - Base1900).TotalDays;
      return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static System.DateTime AFecha(object valor)
    {
      if (valor is long || valor is double)
        return Base1900.AddDays(Convert.ToDouble(valor));
      System.DateTime f;
      if (EsTextoFecha(ATexto(valor).Trim(), out f))
        return f;
      throw new ErrorSql(241, "Error de conversión al convertir una fecha u hora a partir de una cadena de caracteres.");
    }

    public static string ATexto(object valor)
    {
      if (valor == null || valor is DBNull)
        return null;
      if (valor is double)
        return ((double)valor).ToString("R", CultureInfo.InvariantCulture);
      if (valor is byte[])
        return System.Text.Encoding.UTF8.GetString((byte[])valor);
      return Convert.ToString(valor, CultureInfo.InvariantCulture);
    }

    private static readonly string[] FormatosFecha =
    {
      "yyyy-MM-dd HH:mm:ss.fff", "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.fff",
      "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyyMMdd HH:mm:ss", "dd/MM/yyyy", "dd/MM/yyyy HH:mm:ss", "d/M/yyyy",
      "d/M/yyyy H:mm:ss", "yyyy-MM-dd HH:mm:ss.fffffff"
    };

    /// <summary>
    /// Indica si un texto es una fecha en uno de los formatos que SQL Server acepta (ISO, yyyyMMdd, dd/MM/yyyy).
    /// </summary>
    public static bool EsTextoFecha(string s, out System.DateTime fecha)
    {
      fecha = System.DateTime.MinValue;
      if (string.IsNullOrEmpty(s) || s.Length < 8 || !char.IsDigit(s[0]))
        return false;
      return System.DateTime.TryParseExact(s, FormatosFecha, CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha);
    }

    /// <summary>Texto con que se guarda una fecha en SQLite.</summary>
    public static string TextoFecha(System.DateTime fecha)
    {
      return fecha.ToString(FormatoFecha, CultureInfo.InvariantCulture);
    }

    #endregion
  }

  /// <summary>
  /// Error que el sustituto devuelve al cliente como token ERROR (el cliente lanza SqlException).
  /// </summary>
  public class ErrorSql : Exception
  {
    public int Numero;
    public byte Clase = 16;

    /// <summary>Último error creado en este hilo: una función de SQLite que lo lanza llega envuelta en SqliteException.</summary>
    [ThreadStatic]
    public static ErrorSql Ultimo;

    public ErrorSql(int numero, string mensaje) : base(mensaje)
    {
      Numero = numero;
      Ultimo = this;
    }
  }
}
