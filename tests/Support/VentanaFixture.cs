// Pruebas de la ventana de dispensación (005): arranca el sustituto de SQL Server (base de datos nueva, puerto libre) y
// el del API de receta electrónica (proceso "API" en 127.0.0.1:4444, datos de stubs/API/datos.xml), guarda en el
// registro lo que guarda el anfitrión y abre la ventana como él (FormDispensacion, en el hilo de la prueba). Contesta
// los diálogos modales desde un temporizador e identifica al paciente por su TIS. Al terminar para los sustitutos.
// Solo una prueba de ventana a la vez en la máquina (puerto 4444): flock /tmp/ventana.lock tests/run -class ...
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Tests.Support
{
  /// <summary>
  /// Fixture de xunit con los sustitutos de SQL Server y del API en marcha y ayudas para manejar la ventana.
  /// </summary>
  public class VentanaFixture : IDisposable
  {
    #region Propiedades

    public SqlServerFixture Sql { get; }

    /// <summary>Ventana principal abierta por <see cref="Abrir"/>.</summary>
    public Form Principal { get; private set; }

    public global::qualeRex.eReceta_Gallania Receta { get; private set; }

    /// <summary>XML de configuración que recibe el complemento (y en que devuelve las ventas).</summary>
    public string RutaXml { get; private set; }

    /// <summary>Título y texto de cada diálogo contestado, en orden.</summary>
    public List<string> Dialogos { get; } = new List<string>();

    /// <summary>
    /// Respuestas por orden de búsqueda: si el título o el texto del diálogo contiene la clave, se pulsa el botón (por
    /// nombre o texto) o se ejecuta la acción. Sin respuesta, se pulsa No, Cancelar o Aceptar.
    /// </summary>
    public List<KeyValuePair<string, Action<Form>>> Respuestas { get; } = new List<KeyValuePair<string, Action<Form>>>();

    /// <summary>TIS que se escribe en la identificación (null: se cancela).</summary>
    public string Tis { get; set; }

    #endregion

    #region Variables

    private readonly Process _Api;
    private System.Windows.Forms.Timer _Temporizador;
    private bool _TisEscrito;

    #endregion

    #region Constructor

    public VentanaFixture()
    {
      // Lo que deja en el registro un uso anterior desde stubs/start (robot activo, panel de detalle oculto) no pasa a
      // las pruebas: cada una parte de un puesto sin robot y con el panel a la vista, o los pone ella.
      Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Dispensadores", false);
      using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
        clave.SetValue("HideProperties", "0");
      Sql = new SqlServerFixture();
      string raiz = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", ".."));
      string carpetaApi = Path.Combine(raiz, "stubs", "API", "bin", "Debug");
      bool mono = Type.GetType("Mono.Runtime") != null;
      _Api = Process.Start(new ProcessStartInfo(Path.Combine(carpetaApi, mono ? "bin/API.exe" : "API.exe"), mono ? "API.exe 4444" : "4444")
      {
        WorkingDirectory = carpetaApi,
        UseShellExecute = false,
        RedirectStandardOutput = true,
        CreateNoWindow = true
      });
      _Api.OutputDataReceived += (s, e) => { };
      _Api.BeginOutputReadLine();
      for (int i = 0; ; i++)
      {
        try
        {
          using (new TcpClient("127.0.0.1", 4444)) break;
        }
        catch (SocketException)
        {
          if (i > 300 || _Api.HasExited)
          {
            Dispose();
            throw new InvalidOperationException("El sustituto del API no arrancó.");
          }
          Thread.Sleep(100);
        }
      }
    }

    #endregion

    #region Métodos

    /// <summary>
    /// Abre la ventana como el anfitrión (versión hasta 8.2.5051: en este hilo) y espera a que termine la identificación.
    /// </summary>
    public Form Abrir(string tis, string parametros = "")
    {
      Tis = tis;
      _TisEscrito = false;
      Dialogos.Clear();
      RutaXml = EscribirConfiguracion(Sql.ConnectionString, parametros);
      using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic"))
      {
        clave.SetValue("Version", "8.2");
        clave.SetValue("Build", "5000");
      }
      Sql.GuardarUltimoInicio();
      Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
      bool identificado = false;
      _Temporizador?.Dispose();
      _Temporizador = new System.Windows.Forms.Timer { Interval = 150 };
      _Temporizador.Tick += (s, e) =>
      {
        try
        {
          identificado |= Contestar();
        }
        catch (Exception ex)
        {
          Dialogos.Add("Error al contestar: " + ex.Message);
        }
      };
      _Temporizador.Start();
      Receta = new global::qualeRex.eReceta_Gallania();
      Receta.FormDispensacion(RutaXml);
      Principal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Frm_Principal");
      Esperar(() => identificado || Principal == null || Principal.IsDisposed);
      Bombear(1500);
      return Principal;
    }

    /// <summary>
    /// Escribe en un fichero temporal el XML de configuración que el anfitrión da al complemento (base de datos del
    /// sustituto, API en esta máquina, farmacia de prueba), con los parámetros añadidos; devuelve su ruta.
    /// </summary>
    public static string EscribirConfiguracion(string cadenaConexion, string parametros = "")
    {
      string rutaXml = Path.Combine(Path.GetTempPath(), "eReceta_" + Guid.NewGuid().ToString("N") + ".xml");
      File.WriteAllText(rutaXml,
          "<CONFIGURACION><eRECETA><PARAMETROS><webservice valor=\"\"/><basededatos valor=\"" + cadenaConexion + "\"/>" +
          "<impresora valor=\"PDF\"/><resguardo valor=\"N\"/>" + parametros + "</PARAMETROS>" +
          "<identificacion><farmacia valor=\"480123\"/><usuario valor=\"MOSTRADOR1\"/><farmaceutico valor=\"4812345\"/><provincia valor=\"48\"/></identificacion>" +
          "<vendedor><identificador valor=\"1\"/><nombre valor=\"MOSTRADOR 1\"/></vendedor></eRECETA></CONFIGURACION>");
      return rutaXml;
    }

    /// <summary>Contesta el diálogo modal abierto, si lo hay; true si era la identificación.</summary>
    private bool Contestar()
    {
      Form dialogo = Application.OpenForms.Cast<Form>().ToArray().LastOrDefault(f => !f.InvokeRequired && f.Modal && f.Visible);
      if (Environment.GetEnvironmentVariable("VENTANA_TRAZA") != null)
        Console.Error.WriteLine("[ventana] " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + (f.InvokeRequired ? "*" : "") + (f.Modal ? "m" : ""))));
      if (dialogo == null)
        return false;
      if (dialogo.GetType().Name == "Frm_Identificacion")
      {
        if (Tis == null)
        {
          Boton(dialogo, "sBtnCancelar").PerformClick();
          return true;
        }
        Control lector = Control(dialogo, "txtBoxLectorCIP");
        if (!_TisEscrito)
        {
          _TisEscrito = true;
          // Como al escribir y salir de la casilla; su aviso se contesta en el siguiente tic.
          lector.Text = Tis;
          dialogo.BeginInvoke((Action)(() => Invocar(dialogo, "txtBoxLectorCIP_Leave", lector, EventArgs.Empty)));
          return false;
        }
        Dialogos.Add("Identificación: " + lector.Text);
        Tis = null;
        Boton(dialogo, "sBtnAceptar").PerformClick();
        return true;
      }
      string texto = dialogo.GetType().Name + " | " + dialogo.Text + " | " + string.Join(" ", Todos(dialogo).Select(c => c.Text)) + " " + string.Join(" ",
          dialogo.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string)).Select(f => f.GetValue(dialogo)));
      Dialogos.Add(texto);
      foreach (KeyValuePair<string, Action<Form>> r in Respuestas)
      {
        if (texto.Contains(r.Key))
        {
          r.Value(dialogo);
          return false;
        }
      }
      Button boton = new[] { "BtnNo", "No", "Cancelar", "Cancel", "BtnAceptar", "Aceptar", "OK" }.Select(n => Boton(dialogo, n)).FirstOrDefault(b => b != null && b.Visible);
      if (boton != null)
        boton.PerformClick();
      else
        dialogo.Close();
      return false;
    }

    /// <summary>Robot de dispensación configurado en el puesto, como lo deja el anfitrión en el registro; Lotes S o N.</summary>
    public static void ActivarRobot(string lotes)
    {
      Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Minetra\Farmatic\1.0").Dispose();
      using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Minetra\Dispensadores"))
      {
        clave.SetValue("Enabled", "S");
        clave.SetValue("Spool", "S");
        clave.SetValue("Lotes", lotes);
        clave.SetValue("ControlDll", "RowaCtrl.dll");
      }
    }

    /// <summary>Añade una respuesta: si el diálogo contiene el texto, se pulsa el botón (nombre o texto).</summary>
    public void Responder(string contiene, string boton)
    {
      Respuestas.Add(new KeyValuePair<string, Action<Form>>(contiene, f => Boton(f, boton).PerformClick()));
    }

    /// <summary>Bombea mensajes hasta que se cumple la condición; false si pasa el tiempo.</summary>
    public static bool Esperar(Func<bool> condicion, int milisegundos = 60000)
    {
      Stopwatch reloj = Stopwatch.StartNew();
      while (!condicion())
      {
        if (reloj.ElapsedMilliseconds > milisegundos)
          return false;
        Application.DoEvents();
        Thread.Sleep(20);
      }
      return true;
    }

    public static void Bombear(int milisegundos)
    {
      Esperar(() => false, milisegundos);
    }

    /// <summary>Control por nombre en cualquier nivel.</summary>
    public static Control Control(Control raiz, string nombre)
    {
      return Todos(raiz).FirstOrDefault(c => c.Name == nombre);
    }

    public static Button Boton(Control raiz, string nombreOTexto)
    {
      return Todos(raiz).OfType<Button>().FirstOrDefault(b => b.Name == nombreOTexto || b.Text.Replace("&", "") == nombreOTexto);
    }

    public static IEnumerable<Control> Todos(Control c)
    {
      foreach (Control h in c.Controls)
      {
        yield return h;
        foreach (Control n in Todos(h)) yield return n;
      }
    }

    /// <summary>Campo o propiedad (también privados) de un objeto.</summary>
    public static object Campo(object objeto, string nombre)
    {
      const BindingFlags flags = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
      for (Type t = objeto.GetType(); t != null; t = t.BaseType)
      {
        FieldInfo campo = t.GetField(nombre, flags);
        if (campo != null) return campo.GetValue(objeto);
        PropertyInfo propiedad = t.GetProperty(nombre, flags);
        if (propiedad != null) return propiedad.GetValue(objeto);
      }
      throw new MissingMemberException(objeto.GetType().Name, nombre);
    }

    /// <summary>Llama a un método (también privado) del objeto, como hace su evento.</summary>
    public static object Invocar(object objeto, string metodo, params object[] argumentos)
    {
      for (Type t = objeto.GetType(); t != null; t = t.BaseType)
      {
        MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == argumentos.Length);
        if (m != null) return m.Invoke(objeto, argumentos);
      }
      throw new MissingMethodException(objeto.GetType().Name, metodo);
    }

    /// <summary>Cierra la ventana abierta (contestando los diálogos) y espera a que se cierre.</summary>
    public void Cerrar()
    {
      if (Principal != null && !Principal.IsDisposed)
        Cerrar(Principal);
    }

    /// <summary>Cierra la ventana sin la pregunta de confirmación y espera a que se cierre.</summary>
    public static void Cerrar(Form principal)
    {
      principal.GetType().GetField("CERRAR_SIN_PREGUNTAR", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(principal, true);
      principal.Close();
      Xunit.Assert.True(Esperar(() => principal.IsDisposed, 30000));
    }

    /// <summary>Pulsa la opción del menú de la ventana y procesa mensajes.</summary>
    public static void Menu(Form principal, string item)
    {
      ((ToolStripMenuItem)Campo(principal, item)).PerformClick();
      Bombear(300);
    }

    #endregion

    #region IDisposable

    public void Dispose()
    {
      try
      {
        Cerrar();
      }
      catch (Exception)
      {
      }
      _Temporizador?.Dispose();
      try
      {
        if (!_Api.HasExited)
        {
          _Api.Kill();
          _Api.WaitForExit(5000);
        }
      }
      catch (InvalidOperationException)
      {
      }
      Sql.Dispose();
      if (RutaXml != null)
        File.Delete(RutaXml);
    }

    #endregion
  }
}
