// Sustituto de SQL Server (stubs/SqlServer): lee una petición RPC de TDS (sp_executesql, ProcID 10) y sus
// parámetros tipados (TYPE_INFO y valor) tal como los envía System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using SqlServer.Motor;

namespace SqlServer.Tds
{
  /// <summary>
  /// Lector de una petición RPC.
  /// </summary>
  public class LectorRpc
  {
    #region Variables

    private readonly byte[] _d;
    private int _p;

    private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

    #endregion

    #region Constructor

    public LectorRpc(byte[] datos, int inicio)
    {
      _d = datos;
      _p = inicio;
    }

    #endregion

    #region Primitivas

    private byte Byte() => _d[_p++];
    private ushort UShort() { ushort v = BitConverter.ToUInt16(_d, _p); _p += 2; return v; }
    private int Int() { int v = BitConverter.ToInt32(_d, _p); _p += 4; return v; }
    private byte[] Bytes(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(_d, _p, b, 0, n); _p += n; return b; }

    private string BVarchar()
    {
      int n = Byte();
      string s = Encoding.Unicode.GetString(_d, _p, n * 2);
      _p += n * 2;
      return s;
    }

    #endregion

    #region Petición

    /// <summary>Nombre del procedimiento pedido (ProcID 10 = sp_executesql).</summary>
    public string LeerProcedimiento()
    {
      ushort largo = UShort();
      string nombre;
      if (largo == 0xFFFF)
      {
        ushort id = UShort();
        // Only ProcID 10 gets a name here, and other TDS ProcIDs such as 12 (sp_execute) come back
        // as "#" plus the number, whereas SQL Server runs them as their system procedures.
        nombre = id == 10 ? "sp_executesql" : "#" + id;
      }
      else
      {
        nombre = Encoding.Unicode.GetString(_d, _p, largo * 2);
        _p += largo * 2;
      }
      // The option flags after the procedure name (such as recompile) are read and dropped, while
      // SQL Server acts on them.
      UShort();
      return nombre;
    }

    /// <summary>Lee todos los parámetros hasta el final de la petición.</summary>
    public List<Parametro> LeerParametros()
    {
      List<Parametro> lista = new List<Parametro>();
      while (_p < _d.Length)
      {
        // A batch flag byte where a parameter name should begin means a second RPC in the same
        // request; SQL Server runs such batches, but this stub rejects them with error 4002.
        if (_d[_p] == 0xFF || _d[_p] == 0x80 || _d[_p] == 0xFE)
          throw new ErrorSql(4002, "El sustituto no admite varias llamadas RPC en una petición.");
        Parametro par = new Parametro();
        par.Nombre = BVarchar();
        // The parameter status flags are skipped, so a parameter marked by reference is read as a
        // plain input one, whereas SQL Server sends output values back for such parameters.
        Byte();
        LeerValor(par);
        lista.Add(par);
      }
      return lista;
    }

    /// <summary>Nombres de la cadena de declaración ("@a int,@b nvarchar(5)"), en orden.</summary>
    public static List<string> NombresDeclarados(string declaracion)
    {
      List<string> nombres = new List<string>();
      if (!string.IsNullOrEmpty(declaracion))
        foreach (Match m in Regex.Matches(declaracion, @"@[\w#$@]+"))
          nombres.Add(m.Value);
      return nombres;
    }

    #endregion

    #region Tipos y valores

    private void LeerValor(Parametro par)
    {
      byte tipo = Byte();
      switch (tipo)
      {
        case 0x26: // INTN
          {
            int max = Byte();
            par.Tipo = max == 8 ? TipoSql.BigInt : max == 2 ? new TipoSql("smallint") : max == 1 ? new TipoSql("tinyint") : TipoSql.Int;
            int n = Byte();
            par.Valor = n == 0 ? (object)DBNull.Value : n == 8 ? BitConverter.ToInt64(Bytes(8), 0) : n == 4 ? BitConverter.ToInt32(Bytes(4), 0) : n == 2 ? BitConverter.ToInt16(Bytes(2), 0) : (long)Byte();
            if (!(par.Valor is DBNull))
              par.Valor = Convert.ToInt64(par.Valor);
            break;
          }
        case 0x30: par.Tipo = new TipoSql("tinyint"); par.Valor = (long)Byte(); break;
        case 0x34: par.Tipo = new TipoSql("smallint"); par.Valor = (long)BitConverter.ToInt16(Bytes(2), 0); break;
        case 0x38: par.Tipo = TipoSql.Int; par.Valor = (long)Int(); break;
        case 0x7F: par.Tipo = TipoSql.BigInt; par.Valor = BitConverter.ToInt64(Bytes(8), 0); break;
        case 0x32: par.Tipo = TipoSql.Bit; par.Valor = (long)Byte(); break;
        case 0x68: // BITN
          {
            Byte();
            par.Tipo = TipoSql.Bit;
            int n = Byte();
            par.Valor = n == 0 ? (object)DBNull.Value : (long)(Byte() != 0 ? 1 : 0);
            break;
          }
        case 0x6D: // FLTN
          {
            int max = Byte();
            par.Tipo = max == 4 ? new TipoSql("real") : TipoSql.Float;
            int n = Byte();
            par.Valor = n == 0 ? (object)DBNull.Value : n == 4 ? (double)BitConverter.ToSingle(Bytes(4), 0) : BitConverter.ToDouble(Bytes(8), 0);
            if (n == 4)
              par.Valor = double.Parse(((float)(double)par.Valor).ToString("R", CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            break;
          }
        case 0x6E: // MONEYN
          {
            Byte();
            par.Tipo = new TipoSql("money") { Precision = 19, Escala = 4 };
            int n = Byte();
            if (n == 0)
              par.Valor = DBNull.Value;
            else if (n == 4)
              par.Valor = Int() / 10000.0;
            else
            {
              // Money becomes a double here, while SQL Server keeps its four decimal places exact.
              long alto = (uint)Int();
              long bajo = (uint)Int();
              par.Valor = (double)((decimal)((alto << 32) | bajo) / 10000m);
            }
            break;
          }
        case 0x6A:
        case 0x6C: // DECIMALN / NUMERICN
          {
            Byte();
            int precision = Byte();
            int escala = Byte();
            par.Tipo = new TipoSql("decimal") { Precision = precision, Escala = escala };
            int n = Byte();
            if (n == 0)
            {
              par.Valor = DBNull.Value;
              break;
            }
            bool positivo = Byte() == 1;
            byte[] m = Bytes(n - 1);
            byte[] m16 = new byte[16];
            Buffer.BlockCopy(m, 0, m16, 0, Math.Min(16, m.Length));
            // Only 12 bytes of mantissa and a scale up to 28 are kept, and the value is then
            // passed on as a double; SQL Server keeps numeric values exact up to precision 38.
            decimal v = new decimal(BitConverter.ToInt32(m16, 0), BitConverter.ToInt32(m16, 4), BitConverter.ToInt32(m16, 8), !positivo, (byte)Math.Min(escala, 28));
            par.Valor = (double)v;
            break;
          }
        case 0x6F: // DATETIMN
          {
            Byte();
            par.Tipo = TipoSql.DateTime;
            int n = Byte();
            if (n == 0)
              par.Valor = DBNull.Value;
            else if (n == 4)
            {
              int dias = UShort();
              int minutos = UShort();
              par.Valor = TipoSql.TextoFecha(Base1900.AddDays(dias).AddMinutes(minutos));
            }
            else
            {
              int dias = Int();
              uint tics = (uint)Int();
              par.Valor = TipoSql.TextoFecha(Base1900.AddDays(dias).AddMilliseconds(Math.Round(tics / 0.3)));
            }
            break;
          }
        case 0x28: // DATEN
          {
            par.Tipo = new TipoSql("date");
            int n = Byte();
            par.Valor = n == 0 ? (object)DBNull.Value : TipoSql.TextoFecha(new DateTime(1, 1, 1).AddDays(LeerEntero3()));
            break;
          }
        case 0x2A: // DATETIME2N
        case 0x29: // TIMEN
          {
            int escala = Byte();
            par.Tipo = tipo == 0x2A ? new TipoSql("datetime2") : new TipoSql("time");
            int n = Byte();
            if (n == 0)
            {
              par.Valor = DBNull.Value;
              break;
            }
            int largoHora = tipo == 0x2A ? n - 3 : n;
            byte[] h = Bytes(largoHora);
            long unidades = 0;
            for (int i = largoHora - 1; i >= 0; i--)
              unidades = (unidades << 8) | h[i];
            long tics = unidades * (long)Math.Pow(10, 7 - escala);
            DateTime f = tipo == 0x2A ? new DateTime(1, 1, 1).AddDays(LeerEntero3()) : DateTime.MinValue;
            par.Valor = tipo == 0x2A ? TipoSql.TextoFecha(f.AddTicks(tics)) : new TimeSpan(tics).ToString();
            break;
          }
        case 0x24: // GUID
          {
            Byte();
            par.Tipo = new TipoSql("uniqueidentifier");
            int n = Byte();
            par.Valor = n == 0 ? (object)DBNull.Value : new Guid(Bytes(16)).ToString().ToUpperInvariant();
            break;
          }
        case 0xA7:
        case 0xAF:
        case 0xE7:
        case 0xEF: // (N)VARCHAR, (N)CHAR
          {
            int max = UShort();
            byte[] intercalacion = Bytes(5);
            bool unicode = tipo == 0xE7 || tipo == 0xEF;
            string nombre = (unicode ? "n" : "") + (tipo == 0xAF || tipo == 0xEF ? "char" : "varchar");
            par.Tipo = new TipoSql(nombre) { Longitud = max == 0xFFFF ? -1 : unicode ? max / 2 : max };
            byte[] b = max == 0xFFFF ? LeerPlp() : LeerUShortLargo();
            par.Valor = b == null ? (object)DBNull.Value : unicode ? Encoding.Unicode.GetString(b) : CodificacionDe(intercalacion).GetString(b);
            break;
          }
        case 0xA5:
        case 0xAD: // VARBINARY, BINARY
          {
            int max = UShort();
            par.Tipo = new TipoSql(tipo == 0xA5 ? "varbinary" : "binary") { Longitud = max == 0xFFFF ? -1 : max };
            byte[] b = max == 0xFFFF ? LeerPlp() : LeerUShortLargo();
            par.Valor = b == null ? (object)DBNull.Value : b;
            break;
          }
        case 0x23:
        case 0x63:
        case 0x22: // TEXT, NTEXT, IMAGE
          {
            Int();
            byte[] intercalacion = tipo != 0x22 ? Bytes(5) : null;
            par.Tipo = new TipoSql(tipo == 0x23 ? "text" : tipo == 0x63 ? "ntext" : "image") { Longitud = -1 };
            int n = Int();
            if (n == -1)
            {
              par.Valor = DBNull.Value;
              break;
            }
            byte[] b = Bytes(n);
            par.Valor = tipo == 0x63 ? Encoding.Unicode.GetString(b) : tipo == 0x23 ? CodificacionDe(intercalacion).GetString(b) : (object)b;
            break;
          }
        default:
          throw new ErrorSql(8016, "Tipo de parámetro TDS 0x" + tipo.ToString("X2") + " no admitido por el sustituto (" + par.Nombre + ").");
      }
    }

    private int LeerEntero3()
    {
      int v = _d[_p] | (_d[_p + 1] << 8) | (_d[_p + 2] << 16);
      _p += 3;
      return v;
    }

    private byte[] LeerUShortLargo()
    {
      int n = UShort();
      return n == 0xFFFF ? null : Bytes(n);
    }

    private byte[] LeerPlp()
    {
      ulong total = BitConverter.ToUInt64(_d, _p);
      _p += 8;
      if (total == ulong.MaxValue)
        return null;
      System.IO.MemoryStream ms = new System.IO.MemoryStream();
      while (true)
      {
        int trozo = Int();
        if (trozo == 0)
          break;
        ms.Write(_d, _p, trozo);
        _p += trozo;
      }
      return ms.ToArray();
    }

    private static Encoding CodificacionDe(byte[] intercalacion)
    {
      try
      {
        int lcid = intercalacion[0] | (intercalacion[1] << 8) | ((intercalacion[2] & 0x0F) << 16);
        if (intercalacion[4] == 0 && lcid != 0)
          return Encoding.GetEncoding(new CultureInfo(lcid).TextInfo.ANSICodePage);
      }
      catch (Exception)
      {
      }
      return Encoding.GetEncoding(1252);
    }

    #endregion
  }
}
