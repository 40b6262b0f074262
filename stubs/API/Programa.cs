// Sustituto del API local de receta electrónica: arranque del proceso. Uso:
//   API.exe [puerto] [--datos ruta]      (puerto 4444 y datos.xml junto al ejecutable si no se indican)
// Con Mono se lanza con la copia del ejecutable de Mono que deja la compilación, para que el proceso se llame "API":
//   bin/API.exe API.exe [puerto]
using System;
using System.IO;
using System.Threading;

namespace API
{
    /// <summary>
    /// Programa del API: carga el estado, escribe sus parámetros y atiende peticiones hasta que se le detiene.
    /// </summary>
    public static class Programa
    {
        #region Constantes
        public const int PUERTO_POR_DEFECTO = 4444;
        #endregion

        #region Métodos
        public static int Main(string[] args)
        {
            string carpeta = AppDomain.CurrentDomain.BaseDirectory;
            string rutaDatos = Path.Combine(carpeta, "datos.xml");
            int puerto = PUERTO_POR_DEFECTO;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--datos" && i + 1 < args.Length)
                {
                    rutaDatos = args[++i];
                }
                else if (!int.TryParse(args[i], out puerto))
                {
                    Console.Error.WriteLine("Uso: API.exe [puerto] [--datos ruta]");
                    return 2;
                }
            }

            EstadoApi estado = new EstadoApi(rutaDatos);
            ServidorApi servidor = new ServidorApi(puerto);
            new Operaciones(estado).Registrar(servidor);
            servidor.Registro = linea => Console.WriteLine(linea);
            servidor.Iniciar();

            // El complemento registra en su log los parámetros del API, que este deja en tempKeystore\parametros.txt.
            Directory.CreateDirectory(Path.Combine(carpeta, "tempKeystore"));
            File.WriteAllText(Path.Combine(carpeta, "tempKeystore", "parametros.txt"),
                "Ip=127.0.0.1\nPuerto=" + servidor.Puerto + "\nDatos=" + Path.GetFullPath(rutaDatos) + "\n");

            Console.WriteLine("API escuchando en 127.0.0.1:" + servidor.Puerto + " (" + estado.Datos.Pacientes.Count + " pacientes)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
        #endregion
    }
}
