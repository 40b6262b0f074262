/*
 * Runs the database and robot classes against the database supplied by SqlServerFixture, which
 * holds sample data shared by every test in the class. xUnit builds a new instance per test, so
 * each test's constructor copies the connection string into _Cs and calls GuardarUltimoInicio. The
 * tests load medicines, Varios rows, doctors, contingency sales and warnings, and they drive
 * cRobot, polling its status until the lines are served. Several tests change shared rows (Varios,
 * Parametro, contingency state, stock), so their expectations depend on that data.
 * ConRobotEnElPuesto enables the robot through HKCU registry values and puts them back afterward.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using eRGenFunctions;
using Microsoft.Win32;
using Tests.eRGenFunctions;
using Tests.Support;
using valsaVia;
using valsaVia.BDFarmatic;
using valsaVia.Contingencia;
using valsaVia.Robot;
using Xunit;
using WarningsManager = valsaVia.WarningsManager;

namespace Tests.valsaVia
{
    /// <summary>
    /// Trabajos de valsaVia sobre la base de datos de Farmatic (sustituto de SQL Server con los datos de ejemplo y su robot).
    /// </summary>
    public class BaseDatosTests : IClassFixture<SqlServerFixture>
    {
        /// <summary>
        /// Connection string to the fixture database, passed to every class under test.
        /// </summary>
        private readonly string _Cs;

        public BaseDatosTests(SqlServerFixture sql)
        {
            _Cs = sql.ConnectionString;
            sql.GuardarUltimoInicio();
        }

        private int Ejecutar(string sql)
        {
            // Returns the count reported by ExecuteNonQueryCommand; callers here ignore it.
            return DbQueryManager.ExecuteNonQueryCommand(_Cs, sql);
        }

        [Fact]
        public void CMedicineBasicInfo_CargaDeArticuConsejoSinonimoYPrincipioActivo()
        {
            CMedicineBasicInfo m = new CMedicineBasicInfo(_Cs);
            // LoadEF accepts a six-digit code here and a barcode at the next load. The barcode
            // resolves to code 698765 and is kept as CodSinonimo.
            Assert.True(m.LoadEF("712345"));
            // Stock and group are compared as strings, and the expiry date as text in the
            // "dd/MM/yyy" format. For a four-digit year that format prints the same as yyyy.
            Assert.Equal(new object[] { "IBUPROFENO NORMON 600 MG 40 COMP", "5", "1001", true, new DateTime(2027, 3, 31).ToString("dd/MM/yyy") },
                         new object[] { m.Descripcion, m.Stock, m.Grupo_Generico, m.Preferido, m.Fecha_Caducidad });
            Assert.Equal(2.2m, decimal.Parse(m.PrecioFactura));
            Assert.False(m.ExcluidoSS);

            Assert.True(m.LoadEF("8412345000018"));
            Assert.Equal(new[] { "698765", "8412345000018", "1002" }, new[] { m.Codigo, m.CodSinonimo, m.Grupo_Generico });

            // This article loads with IsCicero true and an empty Stock string, while
            // GetUnidadesPorEnvase still returns "40".
            Assert.True(m.LoadEF("711111"));
            Assert.Equal("IBUPROFENO KERN 600 MG 40 COMPRIMIDOS", m.Descripcion);
            Assert.True(m.IsCicero);
            Assert.Equal("", m.Stock);
            Assert.Equal("40", m.GetUnidadesPorEnvase());

            Assert.True(m.LoadEF("722222"));
            Assert.True(m.ExcluidoSS);
            // Both codes load as ExcluidoSS; 400003 is also flagged as dietotherapeutic from the
            // consejo data.
            Assert.True(m.LoadEF("400003"));
            Assert.True(m.ExcluidoSS);
            Assert.True(m.EsDietoterapicoBDConsejo);

            // Loading by active ingredient appends "(Cod:2345)" to the description and sets IsPA.
            Assert.True(m.LoadPA("2345"));
            Assert.Equal(new object[] { "IBUPROFENO 600 MG 40 COMPRIMIDOS (Cod:2345)", 2.6m, "1001", true }, new object[] { m.Descripcion, decimal.Parse(m.PVP), m.Grupo_Generico, m.IsPA });

            // Del catálogo, EspecialControl «P» es un psicótropo.
            CMedicineBasicInfo alprazolam = new CMedicineBasicInfo(_Cs);
            Assert.True(alprazolam.LoadEF_FromConsejoDB("700002"));
            Assert.True(alprazolam.IsPsicotropo);
        }

        [Fact]
        public void CMedicineExtendedInfo_GruposConjuntoYPrecioMenorVMPPYSustitucion()
        {
            CMedicineExtendedInfo m = new CMedicineExtendedInfo(_Cs);
            Assert.True(m.LoadEF("654321", null));
            Assert.True(m.ExisteEnBda && m.TieneGrupoGenerico && m.TieneGrupoPrecioMenor && m.EsSustituible);
            CMedicineGrupoGenerico conjunto = m.GrupoGenericoConjunto;
            // Assert.Equal on object arrays compares boxed values, so the types must match
            // exactly: int group id and units, double PrecioRef and decimal PrecioMenor. For
            // example, 2.6m would not equal a double 2.6.
            Assert.Equal(new object[] { 1001, 40, 2.6, 2.3m }, new object[] { conjunto.IdGrupoGen, conjunto.Unidades, conjunto.PrecioRef, conjunto.PrecioMenor });
            Assert.Equal(2.3, conjunto.GetPrecioMasBajoGrupo());
            Assert.Equal("15", conjunto.GetStock());
            Assert.Equal(new object[] { "500001", 32 }, new object[] { m.IdGrupoPrecioMenor, m.GrupoGenericoPrecioMenor.Libre });

            // LoadPAFromVMPP works from the medicine already loaded by the previous LoadEF call.
            Assert.True(m.LoadPAFromVMPP());
            Assert.True(m.TieneGrupoVMPP);
            Assert.Equal("VMPP2345", m.CodigoVMPP);
            Assert.Equal("IBUPROFENO 600 MG 40 COMPRIMIDOS ORAL", m.GetDescripcionVMPP());

            // The same object is reused, so these asserts also show that loading 700002 clears the
            // substitution and generic-group flags set by 654321.
            Assert.True(m.LoadEF("700002", null));
            Assert.False(m.EsSustituible);
            Assert.False(m.TieneGrupoGenerico);

            Assert.True(m.LoadPA("2345", true, true));
            Assert.Equal(500001, m.GrupoGenericoPrecioMenor.IdGrupoGen);
            // Loading 2345 by active ingredient with both flags true resolves the lowest-price
            // group to 500001, the same id a CMedicineGrupoGenerico built directly from "2345"
            // reports.
            Assert.Equal(500001, new CMedicineGrupoGenerico(_Cs, "2345").IdGrupoGen);
        }

        [Fact]
        public void CVarios_LeeCreaYModificaFilasDeVarios()
        {
            CVarios leido = new CVarios(_Cs, "CONFIG_RE_VAS", "TimeOut");
            // The same TimeOut row exposes its value both as Entero (30000) and as Cadena
            // ("30000").
            Assert.Equal(30000, leido.Entero);
            Assert.Equal("30000", leido.Cadena);

            CVarios nuevo = new CVarios(_Cs) { IdEntorno = "CONFIG_RE_VAS", IdIdentificador = "PruebaVarios", Entero = 5, Real = 1.5, Cadena = "uno", Memo = "texto" };
            // Exists is false before Save and true after it; the insert is then checked by reading
            // the row back into a new object.
            Assert.False(nuevo.Exists());
            nuevo.Save();
            Assert.True(nuevo.Exists());
            CVarios guardado = new CVarios(_Cs, "CONFIG_RE_VAS", "PruebaVarios");
            Assert.Equal(new object[] { 5, 1.5, "uno", "texto" }, new object[] { guardado.Entero, guardado.Real, guardado.Cadena, guardado.Memo });

            // Saving an existing row with Real set to null updates it, and the reload shows the
            // null was stored.
            guardado.Real = null;
            guardado.Cadena = "dos";
            guardado.Save();
            CVarios modificado = new CVarios(_Cs, "CONFIG_RE_VAS", "PruebaVarios");
            Assert.Null(modificado.Real);
            Assert.Equal("dos", modificado.Cadena);
        }

        [Fact]
        public void CMedico_CargaElMedicoPorSuNumeroDeColegiado()
        {
            CMedico medico = new CMedico(_Cs, "282812345");
            // Baja is compared as the char 'N' and IdContador as int 1, because the boxed types
            // must match.
            Assert.Equal(new object[] { "DRA. ANA GARCÍA LÓPEZ", "MEDICINA FAMILIAR", 1, 'N', "11111111H" },
                         new object[] { medico.Nombre, medico.Especialidad, medico.IdContador, medico.Baja, medico.NIF });

            // For "999", LoadMedico returns true with IdMedico set and IdContador null.
            Assert.True(medico.LoadMedico("999"));
            Assert.Equal("999", medico.IdMedico);
            Assert.Null(medico.IdContador);
        }

        [Fact]
        public void CToolsContingencia_CuentaListaYMarcaEnviadasLasVentasEnContingencia()
        {
            Assert.Equal(0, CToolsContingencia.GetPendientesCount(TipoRecetaContingencia.RE_ALI, _Cs));
            // Counts are kept per prescription type: none pending for RE_ALI and one for RE_VAL.
            Assert.Equal(1, CToolsContingencia.GetPendientesCount(TipoRecetaContingencia.RE_VAL, _Cs));

            CContingencia venta = Assert.Single(CToolsContingencia.GetContingencias(TipoRecetaContingencia.RE_VAL, _Cs));
            Assert.Equal(new[] { "1", "654321", "SNSA000000001", "12345678Z" }, new[] { venta.Identificador, venta.DispensadoCodigo, venta.CIP, venta.NIFRegistroDispensacion });

            // Marking sale "1" as sent drops the RE_VAL pending count to zero. This changes the
            // shared data seen by later runs.
            CToolsContingencia.MarcarEnviada(TipoRecetaContingencia.RE_VAL, _Cs, "1");
            Assert.Equal(0, CToolsContingencia.GetPendientesCount(TipoRecetaContingencia.RE_VAL, _Cs));
        }

        [Fact]
        public void WarningsManager_AvisoDeExcluidoSSYDePrecioMasBajoSegunLaAportacion()
        {
            bool avisado = false;
            // With aportación TSI 003 the excluded warning appears, the callback sets avisado, and
            // the call yields true. With TSI 006 no warning form appears and the call yields
            // false.
            Assert.True(Dialogo.Responder(Dialogo.Boton("No"), () => WarningsManager.WARNING_ExcluidoSS(_Cs, "400003", "TSI 003", true), f => avisado = true));
            Assert.True(avisado);
            avisado = false;
            Assert.False(Dialogo.Responder(Dialogo.Boton("OK"), () => WarningsManager.WARNING_ExcluidoSS(_Cs, "400003", "TSI 006", true), f => avisado = true));
            Assert.False(avisado);

            // The higher-than-lowest-price warning is shown for TSI 005 but not for TSI 003.
            Assert.True(WarningsManager.WARNING_MostrarPVPSuperiorAlPrecioMasBajoDelGrupo(_Cs, "TSI 005"));
            Assert.False(WarningsManager.WARNING_MostrarPVPSuperiorAlPrecioMasBajoDelGrupo(_Cs, "TSI 003"));
        }

        [Fact]
        public void CConfig_AvisosDeSustitucionSeLeenDeLosParametrosDeFarmatic()
        {
            // A GUID in the file name keeps concurrent runs from sharing the file.
            string ruta = Path.Combine(Path.GetTempPath(), "eRConfigBD_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(ruta, "<eReceta><PARAMETROS><basededatos valor=\"" + _Cs + "\"/></PARAMETROS></eReceta>");
            // The Parametro row is set before CConfig is built, because the assertions depend on
            // parameters read from the database named in the XML.
            Ejecutar("UPDATE Parametro SET Valor = '[$DefValue]', ValorDef = 'False' WHERE IdParametro = 'AvisoExcluidos2007'");
#pragma warning disable 618
            // Warning 618 marks an obsolete member and is silenced only around this constructor.
            CConfig config = new CConfig(ruta);
#pragma warning restore 618
            // The file is deleted right after construction, so the assertions rely only on what
            // the constructor loaded.
            File.Delete(ruta);
            Assert.True(config.Parametros.AvisoNoSustituible);
            Assert.False(config.Parametros.AvisoSustitucionObligatoria);
        }

        [Fact]
        public void CRobot_PrimerArranqueCreaMapeoRobotYGuardaLaVersion()
        {
            // Removing the ERDBVersion row makes the next cRobot start as a first start. Building
            // and disposing it is then enough to create MapeoRobot and store version "1.0".
            Ejecutar("DELETE FROM Varios WHERE IdEntorno = 'CONF_RE_ROBOT' AND IdIdentificador = 'ERDBVersion'");
            new cRobot(_Cs).Dispose();
            Assert.True(CBDFarmatic.GetExisteTablaVista("MapeoRobot", "", _Cs));
            Assert.Equal("1.0", CBDFarmatic.GET_TVarios_PARAMETER(_Cs, "CONF_RE_ROBOT", "ERDBVersion", ""));
        }

        [Fact]
        public void CRobot_EnviaOrdenesYLasVeServidasEnterasOEnParte()
        {
            ConRobotEnElPuesto(() =>
            {
                using (cRobot robot = new cRobot(_Cs))
                {
                    // GestionRobot is true only because ConRobotEnElPuesto enabled the dispensers
                    // in the registry.
                    Assert.True(robot.GestionRobot);
                    Assert.True(robot.ExisteEnRobot("654321"));
                    Assert.False(robot.ExisteEnRobot("712345"));

                    Robot_Estado entera = new Robot_Estado { CodigoDispensado = "654321", UnidadesDispensado = 2 };
                    Robot_Estado fuera = new Robot_Estado { CodigoDispensado = "712345", UnidadesDispensado = 1 };
                    Robot_Estado[] lineas = { entera, fuera };
                    string imagen = "", texto = "";
                    bool habilitado = false;
                    // DispensarRobot returns 0 and sets the image to ROBOT_ON. The line held by
                    // the robot gets one spool id per unit (2 units, 2 comma-separated ids); the
                    // line it does not hold gets no ids and InRobot false.
                    Assert.Equal(0, robot.DispensarRobot(ref lineas, ref imagen, ref texto, ref habilitado));
                    Assert.Equal(cRobot.ROBOT_ON, imagen);
                    Assert.Equal(2, entera.IdSpools.Split(',').Length);
                    Assert.True(entera.InRobot);
                    Assert.False(fuera.InRobot);
                    Assert.Null(fuera.IdSpools);

                    Robot_Estado parcial = new Robot_Estado { CodigoDispensado = "698765", UnidadesDispensado = 4 };
                    Robot_Estado[] lote = { parcial };
                    // The batch of 4 units gets 4 spool ids even though only 3 are reported as
                    // served later.
                    robot.DispensaRobotLote(ref lote);
                    Assert.Equal(4, parcial.IdSpools.Split(',').Length);

                    Assert.True(robot.RefrescarEstadoRobot(ref lineas));
                    Assert.True(entera.InQueue || entera.InProcess);
                    Stopwatch reloj = Stopwatch.StartNew();
                    // Polls both arrays every 200 ms for up to 15 s, until the whole line is Ok
                    // and the batch line is Parcial.
                    while (!(entera.Ok && parcial.Parcial) && reloj.ElapsedMilliseconds < 15000)
                    {
                        System.Threading.Thread.Sleep(200);
                        robot.RefrescarEstadoRobot(ref lineas);
                        robot.RefrescarEstadoRobot(ref lote);
                    }
                    Assert.Equal(new object[] { true, 2, true, 3 }, new object[] { entera.Ok, entera.Servidas, parcial.Parcial, parcial.Servidas });
                    Assert.Equal("Robot_Parcial", robot.IconoRobot(parcial));
                    // ExecuteScalar returns a boxed value, so the stock is compared with int 6;
                    // the dispensing has changed ArticuRowa.
                    Assert.Equal(6, new DbQueryManager(_Cs).ExecuteScalar("SELECT Stock FROM ArticuRowa WHERE IdArticu = '654321'", null));
                }
            });
        }

        [Fact]
        public void CRobot_RefrescaElEstadoTrasUnaLineaDeVariosEnvases()
        {
            DbQueryManager db = new DbQueryManager(_Cs);
            // The stocks are saved here and written back at the end, because dispensing changes
            // ArticuRowa and other tests read those rows.
            object stock1 = db.ExecuteScalar("SELECT Stock FROM ArticuRowa WHERE IdArticu = '654321'", null);
            object stock2 = db.ExecuteScalar("SELECT Stock FROM ArticuRowa WHERE IdArticu = '698765'", null);
            ConRobotEnElPuesto(() =>
            {
                using (cRobot robot = new cRobot(_Cs))
                {
                    BindingList<Robot_Estado> lineas = new BindingList<Robot_Estado>
                    {
                        new Robot_Estado { CodigoDispensado = "654321", UnidadesDispensado = 2 },
                        new Robot_Estado { CodigoDispensado = "698765", UnidadesDispensado = 1 }
                    };
                    robot.DispensaRobotLote(lineas);

                    Stopwatch reloj = Stopwatch.StartNew();
                    while (!lineas.All(l => l.Ok) && reloj.ElapsedMilliseconds < 15000)
                    {
                        System.Threading.Thread.Sleep(200);
                        robot.RefrescarEstadoRobot(lineas);
                    }
                    Assert.Equal(new object[] { true, 2, true, 1 }, new object[] { lineas[0].Ok, lineas[0].Servidas, lineas[1].Ok, lineas[1].Servidas });
                    // SolicitadasReales equals the units requested on each line: 2 and 1.
                    Assert.Equal(new[] { 2, 1 }, lineas.Select(l => l.SolicitadasReales));
                }
            });
            // Restores both stock values through parameterised updates once the robot is disposed.
            foreach (var stock in new[] { Tuple.Create("654321", stock1), Tuple.Create("698765", stock2) })
                db.ExecuteNonQueryCommand("UPDATE ArticuRowa SET Stock = @Stock WHERE IdArticu = @IdArticu",
                    new List<System.Data.SqlClient.SqlParameter> { new System.Data.SqlClient.SqlParameter("@Stock", stock.Item2), new System.Data.SqlClient.SqlParameter("@IdArticu", stock.Item1) });
        }

        /// <summary>
        /// Robot dado de alta en este puesto (registro del usuario con Farmatic instalado); al terminar deja el registro como estaba.
        /// </summary>
        private static void ConRobotEnElPuesto(Action accion)
        {
            const string FARMATIC = @"SOFTWARE\Minetra\Farmatic\1.0", DISPENSADORES = @"SOFTWARE\Minetra\Dispensadores";
            // Records whether the key already existed, so the finally block deletes it only when
            // this method created it.
            bool habiaFarmatic = Registry.CurrentUser.OpenSubKey(FARMATIC) != null;
            Registry.CurrentUser.CreateSubKey(FARMATIC).Dispose();
            Dictionary<string, object> previos = null;
            using (RegistryKey previa = Registry.CurrentUser.OpenSubKey(DISPENSADORES))
                if (previa != null) previos = previa.GetValueNames().ToDictionary(n => n, n => previa.GetValue(n));
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(DISPENSADORES))
            {
                // Enables the dispensers with spool mode on, batches off and RowaCtrl.dll as the
                // control library.
                clave.SetValue("Enabled", "S");
                clave.SetValue("Spool", "S");
                clave.SetValue("Lotes", "N");
                clave.SetValue("ControlDll", "RowaCtrl.dll");
            }
            try
            {
                accion();
            }
            finally
            {
                // With no earlier dispenser key the whole tree is removed. Otherwise every current
                // value is cleared and the snapshot is rewritten, which also drops the values
                // added above.
                if (previos == null)
                    Registry.CurrentUser.DeleteSubKeyTree(DISPENSADORES);
                else
                    using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(DISPENSADORES))
                    {
                        foreach (string n in clave.GetValueNames()) clave.DeleteValue(n);
                        foreach (KeyValuePair<string, object> v in previos) clave.SetValue(v.Key, v.Value);
                    }
                if (!habiaFarmatic)
                    Registry.CurrentUser.DeleteSubKeyTree(FARMATIC);
            }
        }
    }
}
