// Sustituto de SQL Server (stubs/SqlServer): programa que arranca el servidor TDS en 127.0.0.1 y el robot simulado.
// Uso: SqlServer.exe [puerto] [carpetaDatos] [--robot-ms N]
//   puerto       puerto TCP de escucha (1433 si no se da)
//   carpetaDatos carpeta con Farmatic.db y Consejo.db; si no existen se crean con los scripts de sql/
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SqlServer.Motor;
using SqlServer.Robot;
using SqlServer.Tds;

namespace SqlServer
{
  /// <summary>
  /// Punto de entrada del sustituto.
  /// </summary>
  public static class Program
  {
    public static int Main(string[] args)
    {
      int puerto = 1433;
      int robotMs = 500;
      string carpeta = null;
      for (int i = 0; i < args.Length; i++)
      {
        if (args[i] == "--robot-ms" && i + 1 < args.Length)
          robotMs = int.Parse(args[++i]);
        else if (puerto == 1433 && carpeta == null && int.TryParse(args[i], out int p))
          puerto = p;
        else
          carpeta = args[i];
      }
      string baseExe = AppDomain.CurrentDomain.BaseDirectory;
      carpeta = carpeta ?? Path.Combine(baseExe, "datos");

      MotorSql motor = new MotorSql(carpeta);
      try
      {
        motor.Preparar(Path.Combine(baseExe, "sql"));
      }
      catch (Exception ex)
      {
        Console.Error.WriteLine("No se pudo crear la base de datos: " + ex.Message);
        return 1;
      }
      if (robotMs > 0)
        new RobotSimulado(motor, robotMs).Iniciar();

      TcpListener escucha = new TcpListener(IPAddress.Loopback, puerto);
      escucha.Start();
      Console.WriteLine("Sustituto de SQL Server escuchando en 127.0.0.1," + puerto + " (datos: " + carpeta + ")");
      Console.Out.Flush();
      while (true)
      {
        TcpClient cliente = escucha.AcceptTcpClient();
        ConexionTds conexion = new ConexionTds(cliente, motor);
        new Thread(conexion.Atender) { IsBackground = true, Name = "Cliente TDS" }.Start();
      }
    }
  }
}
