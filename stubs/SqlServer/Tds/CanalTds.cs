// Sustituto de SQL Server (stubs/SqlServer): canal de paquetes del protocolo TDS 7.4 con el que habla
// System.Data.SqlClient. Lee mensajes completos (varios paquetes hasta el fin de mensaje) y los escribe troceados.
using System;
using System.IO;

namespace SqlServer.Tds
{
  /// <summary>
  /// Tipos de paquete TDS que el sustituto recibe y envía.
  /// </summary>
  public static class TipoPaquete
  {
    public const byte LoteSql = 0x01;
    public const byte Rpc = 0x03;
    public const byte Respuesta = 0x04;
    public const byte Atencion = 0x06;
    public const byte Transaccion = 0x0E;
    public const byte Login7 = 0x10;
    public const byte PreLogin = 0x12;
  }

  /// <summary>
  /// Un mensaje TDS recibido: su tipo, si pide reiniciar la conexión (conexión reutilizada del pool) y su contenido.
  /// </summary>
  public class MensajeTds
  {
    public byte Tipo;
    public bool Reiniciar;
    public byte[] Datos;
  }

  /// <summary>
  /// Lectura y escritura de paquetes TDS sobre el flujo de un cliente.
  /// </summary>
  public class CanalTds
  {
    #region Variables

    private readonly Stream _flujo;
    private byte _idPaquete;

    /// <summary>Tamaño de los paquetes que se envían.</summary>
    public int TamPaquete = 4096;

    #endregion

    #region Constructor

    public CanalTds(Stream flujo)
    {
      _flujo = flujo;
    }

    #endregion

    #region Lectura

    /// <summary>
    /// Lee un mensaje completo. Devuelve null si el cliente ha cerrado la conexión.
    /// </summary>
    public MensajeTds Leer()
    {
      MemoryStream datos = new MemoryStream();
      MensajeTds mensaje = null;
      byte[] cabecera = new byte[8];
      while (true)
      {
        if (!LeerExacto(cabecera, 8))
          return null;
        int longitud = (cabecera[2] << 8) | cabecera[3];
        if (longitud < 8)
          throw new IOException("Paquete TDS con longitud " + longitud);
        byte[] cuerpo = new byte[longitud - 8];
        if (!LeerExacto(cuerpo, cuerpo.Length))
          return null;
        if (mensaje == null)
          mensaje = new MensajeTds { Tipo = cabecera[0], Reiniciar = (cabecera[1] & 0x18) != 0 };
        datos.Write(cuerpo, 0, cuerpo.Length);
        if ((cabecera[1] & 0x01) != 0)
          break;
      }
      mensaje.Datos = datos.ToArray();
      return mensaje;
    }

    private bool LeerExacto(byte[] buffer, int cantidad)
    {
      int leidos = 0;
      while (leidos < cantidad)
      {
        int n = _flujo.Read(buffer, leidos, cantidad - leidos);
        if (n <= 0)
          return false;
        leidos += n;
      }
      return true;
    }

    #endregion

    #region Escritura

    /// <summary>
    /// Envía un mensaje de respuesta troceado en paquetes; el último lleva la marca de fin de mensaje.
    /// </summary>
    public void Escribir(byte tipo, byte[] datos)
    {
      int maxCuerpo = TamPaquete - 8;
      int posicion = 0;
      do
      {
        int n = Math.Min(maxCuerpo, datos.Length - posicion);
        bool ultimo = posicion + n >= datos.Length;
        byte[] paquete = new byte[n + 8];
        paquete[0] = tipo;
        paquete[1] = (byte)(ultimo ? 0x01 : 0x00);
        paquete[2] = (byte)((n + 8) >> 8);
        paquete[3] = (byte)((n + 8) & 0xFF);
        paquete[4] = 0;
        paquete[5] = 0x33;
        paquete[6] = ++_idPaquete;
        paquete[7] = 0;
        Buffer.BlockCopy(datos, posicion, paquete, 8, n);
        _flujo.Write(paquete, 0, paquete.Length);
        posicion += n;
      }
      while (posicion < datos.Length);
      _flujo.Flush();
    }

    #endregion
  }
}
