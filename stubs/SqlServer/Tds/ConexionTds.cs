// Sustituto de SQL Server (stubs/SqlServer): atiende a un cliente de System.Data.SqlClient: pre-login (sin
// cifrado), LOGIN7, lotes SQL, RPC sp_executesql con parámetros tipados, peticiones de transacción, atención y
// reinicio de conexiones del pool. Cada conexión tiene su propia sesión del motor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using SqlServer.Motor;

namespace SqlServer.Tds
{
  /// <summary>
  /// Una conexión de cliente TDS.
  /// </summary>
  public class ConexionTds : IReceptorResultados
  {
    #region Variables

    private readonly TcpClient _cliente;
    private readonly MotorSql _motor;
    private CanalTds _canal;
    private Sesion _sesion;
    private EscritorTds _salida;
    private bool _enRpc;
    private long _filasRpc;

    #endregion

    #region Constructor

    public ConexionTds(TcpClient cliente, MotorSql motor)
    {
      _cliente = cliente;
      _motor = motor;
    }

    #endregion

    #region Bucle de la conexión

    /// <summary>
    /// Atiende mensajes hasta que el cliente cierra la conexión.
    /// </summary>
    public void Atender()
    {
      try
      {
        _cliente.NoDelay = true;
        _canal = new CanalTds(_cliente.GetStream());
        while (true)
        {
          MensajeTds m = _canal.Leer();
          if (m == null)
            break;
          if (m.Reiniciar && _sesion != null)
            _sesion.Reiniciar();
          switch (m.Tipo)
          {
            case TipoPaquete.PreLogin: ResponderPreLogin(); break;
            case TipoPaquete.Login7: ResponderLogin(m.Datos); break;
            case TipoPaquete.LoteSql: AtenderLote(m.Datos); break;
            case TipoPaquete.Rpc: AtenderRpc(m.Datos); break;
            case TipoPaquete.Transaccion: AtenderTransaccion(m.Datos); break;
            // SQL Server cancels the running request on an attention, but here messages are
            // handled one at a time, so nothing is cancelled and only the acknowledging DONE is
            // sent.
            case TipoPaquete.Atencion: ResponderAtencion(); break;
            default:
              EscritorTds e = new EscritorTds();
              e.Error(4002, 16, "Tipo de paquete TDS no admitido por el sustituto: " + m.Tipo);
              e.Hecho(0xFD, EscritorTds.DoneError, 0, 0);
              _canal.Escribir(TipoPaquete.Respuesta, e.Datos);
              break;
          }
        }
      }
      catch (IOException)
      {
      }
      catch (SocketException)
      {
      }
      catch (Exception ex)
      {
        Console.Error.WriteLine("Conexión terminada por error: " + ex);
      }
      finally
      {
        if (_sesion != null)
          _sesion.Dispose();
        _cliente.Close();
      }
    }

    #endregion

    #region Pre-login y login

    private void ResponderPreLogin()
    {
      // VERSION, ENCRYPTION = NOT_SUP (sin TLS), INSTOPT, THREADID, MARS = 0.
      byte[][] opciones =
      {
        new byte[] { 15, 0, 0x07, 0xD0, 0, 0 },
        new byte[] { 0x02 },
        new byte[] { 0x00 },
        new byte[] { 0, 0, 0, 0 },
        new byte[] { 0x00 }
      };
      MemoryStream ms = new MemoryStream();
      int posicion = opciones.Length * 5 + 1;
      for (int i = 0; i < opciones.Length; i++)
      {
        ms.WriteByte((byte)i);
        ms.WriteByte((byte)(posicion >> 8));
        ms.WriteByte((byte)posicion);
        ms.WriteByte((byte)(opciones[i].Length >> 8));
        ms.WriteByte((byte)opciones[i].Length);
        posicion += opciones[i].Length;
      }
      ms.WriteByte(0xFF);
      foreach (byte[] o in opciones)
        ms.Write(o, 0, o.Length);
      _canal.Escribir(TipoPaquete.Respuesta, ms.ToArray());
    }

    private void ResponderLogin(byte[] d)
    {
      // Se acepta cualquier usuario; la base de datos pedida se anota y todas van a la misma.
      string baseDatos = LeerCadenaLogin(d, 68);
      int tamPaquete = BitConverter.ToInt32(d, 8);
      EscritorTds e = new EscritorTds();
      try
      {
        _sesion = _motor.AbrirSesion();
      }
      catch (Exception ex)
      {
        e.Error(4060, 16, "No se puede abrir la base de datos: " + ex.Message);
        e.Hecho(0xFD, EscritorTds.DoneError, 0, 0);
        _canal.Escribir(TipoPaquete.Respuesta, e.Datos);
        return;
      }
      if (string.IsNullOrEmpty(baseDatos))
        baseDatos = _motor.NombreBaseDatos;
      e.CambioEntorno(1, baseDatos, "master");
      e.CambioEntornoBinario(7, EscritorTds.Intercalacion, new byte[0]);
      e.CambioEntorno(2, "Español", "us_english");
      if (tamPaquete >= 512 && tamPaquete <= 32767)
      {
        e.CambioEntorno(4, tamPaquete.ToString(), "4096");
        _canal.TamPaquete = tamPaquete;
      }
      e.AceptarLogin();
      e.Hecho(0xFD, EscritorTds.DoneFinal, 0, 0);
      _canal.Escribir(TipoPaquete.Respuesta, e.Datos);
    }

    private static string LeerCadenaLogin(byte[] d, int posicionIndice)
    {
      int desplazamiento = BitConverter.ToUInt16(d, posicionIndice);
      int longitud = BitConverter.ToUInt16(d, posicionIndice + 2);
      if (longitud == 0 || desplazamiento + longitud * 2 > d.Length)
        return "";
      return Encoding.Unicode.GetString(d, desplazamiento, longitud * 2);
    }

    #endregion

    #region Lotes, RPC y transacciones

    private static int SaltarCabeceras(byte[] d)
    {
      if (d.Length < 4)
        return 0;
      int total = BitConverter.ToInt32(d, 0);
      return total >= 4 && total <= d.Length ? total : 0;
    }

    private void AtenderLote(byte[] d)
    {
      int inicio = SaltarCabeceras(d);
      string sql = Encoding.Unicode.GetString(d, inicio, d.Length - inicio);
      _salida = new EscritorTds();
      _enRpc = false;
      bool ok = Ejecutar(sql, new List<Parametro>());
      if (ok)
        _salida.Hecho(0xFD, EscritorTds.DoneFinal, 0, 0);
      _canal.Escribir(TipoPaquete.Respuesta, _salida.Datos);
    }

    private void AtenderRpc(byte[] d)
    {
      _salida = new EscritorTds();
      _enRpc = true;
      _filasRpc = 0;
      List<Parametro> parametros;
      string sql;
      try
      {
        LectorRpc lector = new LectorRpc(d, SaltarCabeceras(d));
        string procedimiento = lector.LeerProcedimiento();
        // SQL Server runs any stored procedure over RPC, including sp_prepare and sp_prepexec, but
        // here every name except sp_executesql gives error 2812.
        if (!procedimiento.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase))
          throw new ErrorSql(2812, "No se encuentra el procedimiento almacenado '" + procedimiento + "'.");
        parametros = lector.LeerParametros();
        if (parametros.Count == 0)
          throw new ErrorSql(201, "El procedimiento sp_executesql espera el parámetro '@statement'.");
        sql = (string)parametros[0].Valor;
        List<string> declarados = LectorRpc.NombresDeclarados(parametros.Count > 1 ? parametros[1].Valor as string : null);
        parametros.RemoveRange(0, Math.Min(2, parametros.Count));
        for (int i = 0; i < parametros.Count; i++)
          if (string.IsNullOrEmpty(parametros[i].Nombre) && i < declarados.Count)
            parametros[i].Nombre = declarados[i];
      }
      catch (ErrorSql ex)
      {
        _salida.Error(ex.Numero, ex.Clase, ex.Message);
        _salida.Hecho(0xFE, EscritorTds.DoneError, 0, 0);
        _canal.Escribir(TipoPaquete.Respuesta, _salida.Datos);
        return;
      }
      bool ok = Ejecutar(sql, parametros);
      _salida.EstadoRetorno(ok ? 0 : 1);
      _salida.Hecho(0xFE, (ushort)(ok ? EscritorTds.DoneFinal : EscritorTds.DoneError), 0, 0);
      _canal.Escribir(TipoPaquete.Respuesta, _salida.Datos);
    }

    /// <summary>
    /// Ejecuta el texto en la sesión; un error se escribe como token ERROR seguido del DONE de error.
    /// </summary>
    private bool Ejecutar(string sql, List<Parametro> parametros)
    {
      try
      {
        _sesion.EjecutarLote(sql, parametros, this);
        return true;
      }
      catch (ErrorSql ex)
      {
        _salida.Error(ex.Numero, ex.Clase, ex.Message);
      }
      catch (Exception ex)
      {
        // Exceptions that are not ErrorSql are reported as error 50000 with class 16, not with the
        // number SQL Server would use.
        _salida.Error(50000, 16, ex.Message);
        Console.Error.WriteLine("Error en el lote: " + ex);
      }
      if (!_enRpc)
        _salida.Hecho(0xFD, EscritorTds.DoneError, 0, 0);
      return false;
    }

    private void AtenderTransaccion(byte[] d)
    {
      int p = SaltarCabeceras(d);
      ushort peticion = BitConverter.ToUInt16(d, p);
      EscritorTds e = new EscritorTds();
      _salida = e;
      try
      {
        switch (peticion)
        {
          case 5:
            _sesion.IniciarTransaccion(this);
            break;
          case 7:
          case 8:
            // Confirmar o deshacer; con fBeginXact se abre otra a continuación.
            int q = p + 2;
            int largoNombre = d[q];
            q += 1 + largoNombre * 2;
            bool nueva = q < d.Length && (d[q] & 0x01) != 0;
            if (peticion == 7)
              _sesion.Confirmar(this);
            else
              _sesion.Deshacer(this);
            if (nueva)
              _sesion.IniciarTransaccion(this);
            break;
          default:
            // Savepoint and distributed-transaction requests, which SQL Server accepts, give error
            // 4002 here.
            throw new ErrorSql(4002, "Petición de transacción no admitida por el sustituto: " + peticion);
        }
        e.Hecho(0xFD, EscritorTds.DoneFinal, 0, 0);
      }
      catch (ErrorSql ex)
      {
        e.Error(ex.Numero, ex.Clase, ex.Message);
        e.Hecho(0xFD, EscritorTds.DoneError, 0, 0);
      }
      _canal.Escribir(TipoPaquete.Respuesta, e.Datos);
    }

    private void ResponderAtencion()
    {
      EscritorTds e = new EscritorTds();
      e.Hecho(0xFD, EscritorTds.DoneAtencion, 0, 0);
      _canal.Escribir(TipoPaquete.Respuesta, e.Datos);
    }

    #endregion

    #region IReceptorResultados

    public void Filas(IList<ColumnaResultado> columnas, IList<object[]> filas)
    {
      _salida.Resultado(columnas, filas);
      _salida.Hecho(_enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(EscritorTds.DoneMas | EscritorTds.DoneCuenta), EscritorTds.CmdSelect, filas.Count);
    }

    public void Cuenta(ushort comando, long filas)
    {
      _salida.Hecho(_enRpc ? (byte)0xFF : (byte)0xFD, (ushort)(EscritorTds.DoneMas | EscritorTds.DoneCuenta), comando, filas);
    }

    public void CambioTransaccion(byte tipo, long id)
    {
      byte[] descriptor = BitConverter.GetBytes(id);
      if (tipo == 8)
        _salida.CambioEntornoBinario(8, descriptor, new byte[0]);
      else
        _salida.CambioEntornoBinario(tipo, new byte[0], descriptor);
    }

    #endregion
  }
}
