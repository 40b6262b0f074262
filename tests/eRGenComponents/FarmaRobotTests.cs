/*
 * Checks that the robot button finds the robot configured for the workstation in the current
 * user's registry, queues a two-unit dispensing line and follows it until the robot reports it
 * served. The registry values are written before the try block and removed in finally, so a failed
 * assertion still restores the registry. The product key is deleted only if it did not exist
 * before the test.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using eRGenComponents.Robot;
using Microsoft.Win32;
using Tests.Support;
using valsaVia.Robot;
using Xunit;

namespace Tests.eRGenComponents
{
    public class FarmaRobotTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _Sql;

        public FarmaRobotTests(SqlServerFixture sql)
        {
            _Sql = sql;
        }

        [Fact]
        public void FarmaRobot_CargaElRobotDelPuestoYSigueLaOrdenDispensadaHastaServida()
        {
            // Robot configurado en el puesto (registro de usuario, el que lee cRobot si hay Farmatic).
            bool habiaFarmatic = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Minetra\Farmatic\1.0") != null;
            // Whether this key existed was recorded just above, so finally deletes it only when
            // this test created it.
            Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Minetra\Farmatic\1.0").Dispose();
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Minetra\Dispensadores"))
            {
                clave.SetValue("Enabled", "S");
                clave.SetValue("Spool", "S");
                clave.SetValue("Lotes", "N");
                clave.SetValue("ControlDll", "RowaCtrl.dll");
            }
            try
            {
                FarmaRobot boton = new FarmaRobot { TimerInterval = 200 };
                bool encontrado = false;
                List<string> iconos = new List<string>();
                boton.RobotEncontrado += (s, e) => encontrado = true;
                // Each state update appends the icon of the changed row, so the first and last
                // entries show the sequence from queued to OK.
                boton.EstadoActualizado += (s, e) => iconos.Add(boton.Robot.IconoRobot(boton.ListaEstados[e.RowHandle]));

                using (SqlConnection conexion = new SqlConnection(_Sql.ConnectionString))
                {
                    boton.LoadRobot(conexion);
                    Assert.True(encontrado);
                    Assert.True(boton.Robot.GestionRobot);

                    Robot_Estado linea = new Robot_Estado { CodigoDispensado = "654321", UnidadesDispensado = 2 };
                    boton.ListaEstados.Add(linea);
                    boton.Dispensar(false);
                    Assert.Equal(2, linea.Solicitadas);
                    // Two units give two spool ids, joined by commas in IdSpools.
                    Assert.Equal(2, linea.IdSpools.Split(',').Length);

                    Stopwatch reloj = Stopwatch.StartNew();
                    // Polls every 100 ms for at most 15 seconds, so the assertions below fail
                    // rather than hang if the robot never answers.
                    while (!linea.Ok && reloj.ElapsedMilliseconds < 15000)
                        Teclado.Esperar(100);
                    boton.DetenerRefresco();

                    Assert.True(linea.Ok);
                    Assert.Equal(2, linea.Servidas);
                    Assert.Equal("Robot_InQueue", iconos[0]);
                    Assert.Equal("Robot_OK", iconos[iconos.Count - 1]);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Dispensadores");
                if (!habiaFarmatic)
                    Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Farmatic\1.0");
            }
        }
    }
}
