// Sustituto de SQL Server (stubs/SqlServer): escribe los tokens de respuesta de TDS 7.4 (LOGINACK, ENVCHANGE,
// COLMETADATA, ROW, DONE, ERROR, RETURNSTATUS) tal como los espera System.Data.SqlClient.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using SqlServer.Motor;

namespace SqlServer.Tds
{
  /// <summary>
  /// Acumula los tokens de una respuesta; <see cref="Datos"/> da el mensaje para el canal.
  /// </summary>
  public class EscritorTds
  {
    #region Constantes

    public const ushort DoneFinal = 0x00;
    public const ushort DoneMas = 0x01;
    public const ushort DoneError = 0x02;
    public const ushort DoneCuenta = 0x10;
    public const ushort DoneAtencion = 0x20;

    public const ushort CmdSelect = 0xC1;
    public const ushort CmdInsert = 0xC3;
    public const ushort CmdDelete = 0xC4;
    public const ushort CmdUpdate = 0xC5;
    public const ushort CmdOtro = 0x00;

    /// <summary>Intercalación SQL_Latin1_General_CP1_CI_AS.</summary>
    public static readonly byte[] Intercalacion = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    #endregion

    #region Variables

    private readonly MemoryStream _ms = new MemoryStream();
    private readonly BinaryWriter _w;

    #endregion

    #region Constructor

    public EscritorTds()
    {
      _w = new BinaryWriter(_ms, Encoding.Unicode);
    }

    /// <summary>Bytes escritos hasta ahora.</summary>
    public byte[] Datos => _ms.ToArray();

    public bool Vacio => _ms.Length == 0;

    #endregion

    #region Primitivas

    private void BVarchar(string s)
    {
      s = s ?? "";
      _w.Write((byte)s.Length);
      _w.Write(Encoding.Unicode.GetBytes(s));
    }

    private void UsVarchar(string s)
    {
      s = s ?? "";
      _w.Write((ushort)s.Length);
      _w.Write(Encoding.Unicode.GetBytes(s));
    }

    private void Token(byte tipo, Action<BinaryWriter> cuerpo)
    {
      MemoryStream ms = new MemoryStream();
      BinaryWriter w = new BinaryWriter(ms, Encoding.Unicode);
      cuerpo(w);
      w.Flush();
      _w.Write(tipo);
      _w.Write((ushort)ms.Length);
      _w.Write(ms.ToArray());
    }

    private static void BVarchar(BinaryWriter w, string s)
    {
      s = s ?? "";
      w.Write((byte)s.Length);
      w.Write(Encoding.Unicode.GetBytes(s));
    }

    #endregion

    #region Inicio de sesión

    /// <summary>Cambio de entorno con valores de texto (base de datos, idioma, tamaño de paquete).</summary>
    public void CambioEntorno(byte tipo, string nuevo, string anterior)
    {
      Token(0xE3, w => { w.Write(tipo); BVarchar(w, nuevo); BVarchar(w, anterior); });
    }

    /// <summary>Cambio de entorno con valores binarios (intercalación, transacciones).</summary>
    public void CambioEntornoBinario(byte tipo, byte[] nuevo, byte[] anterior)
    {
      Token(0xE3, w =>
      {
        w.Write(tipo);
        w.Write((byte)nuevo.Length);
        w.Write(nuevo);
        w.Write((byte)anterior.Length);
        w.Write(anterior);
      });
    }

    /// <summary>Acepta el inicio de sesión: TDS 7.4, versión de servidor 15.0.2000.</summary>
    public void AceptarLogin()
    {
      Token(0xAD, w =>
      {
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        BVarchar(w, "Microsoft SQL Server");
        w.Write(new byte[] { 15, 0, 0x07, 0xD0 });
      });
    }

    #endregion

    #region Fin, errores y estado

    public void Hecho(byte token, ushort estado, ushort comando, long filas)
    {
      _w.Write(token);
      _w.Write(estado);
      _w.Write(comando);
      _w.Write(filas);
    }

    /// <summary>Token ERROR (clase 16: el cliente lanza SqlException).</summary>
    public void Error(int numero, byte clase, string mensaje)
    {
      Token(0xAA, w =>
      {
        w.Write(numero);
        // The state and the line number are always 1 here, the server name is fixed and the
        // procedure name is empty, while SQL Server reports the real values.
        w.Write((byte)1);
        w.Write(clase);
        w.Write((ushort)mensaje.Length);
        w.Write(Encoding.Unicode.GetBytes(mensaje));
        BVarchar(w, "SUSTITUTO");
        BVarchar(w, "");
        w.Write(1);
      });
    }

    public void EstadoRetorno(int valor)
    {
      _w.Write((byte)0x79);
      _w.Write(valor);
    }

    #endregion

    #region Resultados

    /// <summary>
    /// Escribe un conjunto de resultados: COLMETADATA y una fila ROW por cada fila.
    /// </summary>
    public void Resultado(IList<ColumnaResultado> columnas, IList<object[]> filas)
    {
      bool[] largas = new bool[columnas.Count];
      for (int c = 0; c < columnas.Count; c++)
      {
        TipoSql t = columnas[c].Tipo;
        if (t.EsTexto || t.EsBinario)
          foreach (object[] f in filas)
          {
            int n = f[c] is string ? ((string)f[c]).Length : f[c] is byte[] ? ((byte[])f[c]).Length : 0;
            if (n > 4000)
              largas[c] = true;
          }
      }

      _w.Write((byte)0x81);
      _w.Write((ushort)columnas.Count);
      for (int c = 0; c < columnas.Count; c++)
      {
        _w.Write((uint)0);
        // The flags 0x0009 mark every column as nullable, while SQL Server reports each column's
        // real nullability.
        _w.Write((ushort)0x0009);
        EscribirTipo(columnas[c].Tipo, largas[c]);
        BVarchar(columnas[c].Nombre);
      }
      foreach (object[] fila in filas)
      {
        _w.Write((byte)0xD1);
        for (int c = 0; c < columnas.Count; c++)
          EscribirValor(columnas[c].Tipo, largas[c], fila[c]);
      }
    }

    private void EscribirTipo(TipoSql t, bool larga)
    {
      if (t.EsEntero)
      {
        _w.Write((byte)0x26);
        _w.Write((byte)TamEntero(t));
      }
      else if (t.Nombre == "bit")
      {
        _w.Write((byte)0x68);
        _w.Write((byte)1);
      }
      else if (t.EsFlotante)
      {
        _w.Write((byte)0x6D);
        _w.Write((byte)(t.Nombre == "real" ? 4 : 8));
      }
      else if (t.EsDecimal)
      {
        _w.Write((byte)0x6A);
        // Decimals always declare the 17-byte length here, while SQL Server picks 5, 9, 13 or 17
        // bytes by precision.
        _w.Write((byte)17);
        _w.Write((byte)Math.Max(1, Math.Min(38, t.Precision)));
        _w.Write((byte)Math.Min(t.Escala, 38));
      }
      else if (t.Nombre == "date")
        _w.Write((byte)0x28);
      else if (t.EsFecha)
      {
        _w.Write((byte)0x6F);
        _w.Write((byte)8);
      }
      else if (t.EsBinario)
      {
        _w.Write((byte)0xA5);
        _w.Write((ushort)(larga ? 0xFFFF : 8000));
      }
      else
      {
        // Every text column goes out as nvarchar(4000) or nvarchar(max) with one fixed collation,
        // unlike SQL Server, which keeps the declared type, such as varchar or char, and its
        // length.
        _w.Write((byte)0xE7);
        _w.Write((ushort)(larga ? 0xFFFF : 8000));
        _w.Write(Intercalacion);
      }
    }

    private static int TamEntero(TipoSql t)
    {
      switch (t.Nombre)
      {
        case "bigint": return 8;
        case "smallint": return 2;
        case "tinyint": return 1;
        default: return 4;
      }
    }

    private static readonly DateTime Base1900 = new DateTime(1900, 1, 1);
    private static readonly DateTime Base0001 = new DateTime(1, 1, 1);

    private void EscribirValor(TipoSql t, bool larga, object v)
    {
      if (t.EsEntero)
      {
        int tam = TamEntero(t);
        _w.Write((byte)(v == null ? 0 : tam));
        if (v == null)
          return;
        long n = Convert.ToInt64(v);
        if (tam == 8) _w.Write(n);
        else if (tam == 4) _w.Write((int)n);
        else if (tam == 2) _w.Write((short)n);
        else _w.Write((byte)n);
      }
      else if (t.Nombre == "bit")
      {
        _w.Write((byte)(v == null ? 0 : 1));
        if (v != null)
          _w.Write((byte)((bool)v ? 1 : 0));
      }
      else if (t.EsFlotante)
      {
        bool real = t.Nombre == "real";
        _w.Write((byte)(v == null ? 0 : real ? 4 : 8));
        if (v == null)
          return;
        if (real) _w.Write((float)(double)v);
        else _w.Write((double)v);
      }
      else if (t.EsDecimal)
      {
        if (v == null)
        {
          _w.Write((byte)0);
          return;
        }
        decimal d = Math.Round((decimal)v, Math.Min(t.Escala, 28));
        for (int i = 0; i < t.Escala; i++)
          d *= 10;
        d = decimal.Truncate(d);
        int[] bits = decimal.GetBits(Math.Abs(d));
        _w.Write((byte)17);
        _w.Write((byte)(d < 0 ? 0 : 1));
        _w.Write(bits[0]);
        _w.Write(bits[1]);
        _w.Write(bits[2]);
        _w.Write(0);
      }
      else if (t.Nombre == "date")
      {
        if (v == null)
        {
          _w.Write((byte)0);
          return;
        }
        int dias = (int)(((DateTime)v).Date - Base0001).TotalDays;
        _w.Write((byte)3);
        _w.Write((byte)(dias & 0xFF));
        _w.Write((byte)((dias >> 8) & 0xFF));
        _w.Write((byte)((dias >> 16) & 0xFF));
      }
      else if (t.EsFecha)
      {
        if (v == null)
        {
          _w.Write((byte)0);
          return;
        }
        DateTime f = (DateTime)v;
        int dias = (int)Math.Floor((f.Date - Base1900).TotalDays);
        long tics = (long)Math.Round(f.TimeOfDay.Ticks / 10000.0 * 0.3);
        if (tics >= 25920000)
          tics = 25919999;
        _w.Write((byte)8);
        _w.Write(dias);
        _w.Write((uint)tics);
      }
      else
      {
        byte[] b = v == null ? null : t.EsBinario ? (byte[])v : Encoding.Unicode.GetBytes((string)v);
        if (larga)
        {
          if (b == null)
          {
            _w.Write(ulong.MaxValue);
            return;
          }
          _w.Write((ulong)b.Length);
          if (b.Length > 0)
          {
            _w.Write((uint)b.Length);
            _w.Write(b);
          }
          _w.Write((uint)0);
        }
        else
        {
          if (b == null)
          {
            _w.Write((ushort)0xFFFF);
            return;
          }
          _w.Write((ushort)b.Length);
          _w.Write(b);
        }
      }
    }

    #endregion
  }

  /// <summary>
  /// Una columna de un conjunto de resultados: nombre y tipo de SQL Server.
  /// </summary>
  public class ColumnaResultado
  {
    public string Nombre;
    public TipoSql Tipo;
  }
}
