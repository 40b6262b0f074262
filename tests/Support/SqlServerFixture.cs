// Arranca el sustituto de SQL Server (stubs/SqlServer) para las pruebas: un puerto libre de 127.0.0.1 y una copia
// nueva de la base de datos de ejemplo en una carpeta temporal; al terminar lo para y borra la carpeta.
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Support
{
  /// <summary>
  /// Fixture de xunit con un sustituto de SQL Server en marcha (base de datos "Farmatic" y catálogo "Consejo").
  /// </summary>
  public class SqlServerFixture : IDisposable
  {
    #region Propiedades

    /// <summary>Puerto de 127.0.0.1 en que escucha el sustituto.</summary>
    public int Puerto { get; }

    /// <summary>Carpeta temporal con los ficheros de la base de datos.</summary>
    public string CarpetaDatos { get; }

    /// <summary>Cadena de conexión de System.Data.SqlClient al sustituto.</summary>
    public string ConnectionString => "Data Source=127.0.0.1," + Puerto + ";Initial Catalog=Farmatic;User ID=sa;Password=x";

    #endregion

    #region Variables

    private readonly Process _proceso;

    #endregion

    #region Constructor

    /// <summary>
    /// Deja en el registro el último inicio de sesión de Farmatic apuntando a este servidor, como hace el anfitrión: lo
    /// leen la configuración y las ventanas que cargan datos antes de recibir la cadena de conexión.
    /// </summary>
    public void GuardarUltimoInicio()
    {
      using (Microsoft.Win32.RegistryKey clave = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\Settings\LastLogin"))
      {
        clave.SetValue("ServerName", "127.0.0.1," + Puerto);
        clave.SetValue("DataBaseName", "Farmatic");
        clave.SetValue("UserName", "sa");
        clave.SetValue("PassWord", "x");
      }
    }

    public SqlServerFixture()
    {
      string raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
      string exe = Path.Combine(raiz, "stubs", "SqlServer", "bin", "Debug", "SqlServer.exe");
      if (!File.Exists(exe))
        throw new FileNotFoundException("No se encuentra el sustituto de SQL Server (compile stubs/SqlServer).", exe);

      TcpListener libre = new TcpListener(IPAddress.Loopback, 0);
      libre.Start();
      Puerto = ((IPEndPoint)libre.LocalEndpoint).Port;
      libre.Stop();
      CarpetaDatos = Path.Combine(Path.GetTempPath(), "sqlserver-pruebas-" + Guid.NewGuid().ToString("N"));

      bool mono = Type.GetType("Mono.Runtime") != null;
      string argumentos = "\"" + exe + "\" " + Puerto + " \"" + CarpetaDatos + "\"";
      _proceso = new Process
      {
        StartInfo = new ProcessStartInfo(mono ? "mono" : exe, mono ? argumentos : argumentos.Substring(exe.Length + 3))
        {
          UseShellExecute = false,
          RedirectStandardOutput = true,
          RedirectStandardError = true,
          CreateNoWindow = true
        }
      };
      ManualResetEvent listo = new ManualResetEvent(false);
      string errores = "";
      _proceso.OutputDataReceived += (s, e) => { if (e.Data != null && e.Data.Contains("escuchando")) listo.Set(); };
      _proceso.ErrorDataReceived += (s, e) => { if (e.Data != null) errores += e.Data + Environment.NewLine; };
      _proceso.Start();
      _proceso.BeginOutputReadLine();
      _proceso.BeginErrorReadLine();
      for (int i = 0; i < 600 && !listo.WaitOne(100); i++)
        if (_proceso.HasExited)
          break;
      if (!listo.WaitOne(0))
      {
        Dispose();
        throw new InvalidOperationException("El sustituto de SQL Server no arrancó: " + errores);
      }
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      SqlConnection.ClearAllPools();
      try
      {
        if (!_proceso.HasExited)
        {
          _proceso.Kill();
          _proceso.WaitForExit(5000);
        }
      }
      catch (InvalidOperationException)
      {
      }
      try
      {
        if (Directory.Exists(CarpetaDatos))
          Directory.Delete(CarpetaDatos, true);
      }
      catch (IOException)
      {
      }
    }

    #endregion
  }
}
