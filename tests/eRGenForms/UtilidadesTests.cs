/*
 * Drives the utility windows one at a time against the shared SQL Server fixture and its sample
 * articles, clients, suppliers and contributions. Each test builds a window and opens it through
 * Abrir, then finds controls by name with Campo or VentanaFixture. It acts on them by clicks, grid
 * focus or private event handlers invoked by name, then reads the window's public results. Message
 * boxes raised along the way are captured by Contestar, whose returned text is compared. An
 * optional callback answers any modal dialog, and some tests read the database afterwards to check
 * what the window wrote.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using eRGenForms;
using eRGenForms.Clases;
using eRGenForms.Plantillas;
using eRGenForms.Utilidades;
using eRGenForms.Utilidades.Encargos;
using Tests.Support;
using valsaVia;
using Xunit;
using static Tests.eRGenForms.Formularios;

namespace Tests.eRGenForms
{
    /// <summary>
    /// Ventanas de utilidad de eRGenForms: selección, cambio de precio, lecturas, cotejo, sustitución, borrado y encargos.
    /// </summary>
    public class UtilidadesTests : IClassFixture<SqlServerFixture>
    {
        private readonly string Conexion;

        public UtilidadesTests(SqlServerFixture sql)
        {
            Conexion = sql.ConnectionString;
            sql.GuardarUltimoInicio();
        }

        /// <summary>Pulsa en el diálogo el primer botón que tenga uno de los textos dados, o si no Aceptar.</summary>
        private static Action<Form> Responder(params string[] textos)
        {
            // Captions are tried in the given order with OK and Aceptar appended as fallbacks, so
            // Responder("No") presses No when it exists. If none of the buttons is found, First
            // throws and the test fails.
            return dialogo => textos.Concat(new[] { "OK", "Aceptar" }).Select(t => VentanaFixture.Boton(dialogo, t)).First(b => b != null).PerformClick();
        }

        [Fact]
        public void Familias_DevuelveLaPreseleccionMasLasAnadidas()
        {
            using (Frm_Familias familias = new Frm_Familias(Conexion))
            {
                // Family 2 is preselected before opening, so the list of available families is
                // expected to hold only one entry.
                familias.ListaFamilias.Add("2");
                Assert.Equal("", Contestar(() => Abrir(familias)));
                ListBox disponibles = Campo<ListBox>(familias, "lstBoxFamilias");
                Assert.Equal(1, disponibles.Items.Count);
                disponibles.SelectedIndex = 0;
                Pulsar(familias, "sBtnAdd");
                Pulsar(familias, "sBtnAceptar");
                Assert.Equal(DialogResult.OK, familias.DialogResult);
                // Adding that single available entry to the preselected 2 gives both families. The
                // result is sorted so the order of the list doesn't matter.
                Assert.Equal(new[] { "1", "2" }, familias.ListaFamilias.OrderBy(x => x));
            }
        }

        [Fact]
        public void BuscarCliente_DevuelveElClienteEnfocado()
        {
            using (FrmBuscarCliente clientes = new FrmBuscarCliente { CadConexionBD = Conexion })
            {
                // An empty string means no message box was raised while the client list loaded.
                Assert.Equal("", Contestar(() => Abrir(clientes)));
                // The client is chosen by focusing the grid row whose IdCliente is 2, then
                // accepting.
                Enfocar(Campo<GridView>(clientes, "gridView1"), "IdCliente", "2");
                Pulsar(clientes, "BAceptar");
                Assert.Equal("2", clientes.IdCliente);
            }
        }

        [Fact]
        public void ProveedorYProtocolo_SoloListaLosProveedoresConProtocolo()
        {
            using (FrmProveedorProt proveedores = new FrmProveedorProt { CadConexionBD = Conexion })
            {
                Abrir(proveedores);
                // Only P01 is listed; it carries two protocols, and the first of them is what
                // accepting without a change returns.
                Assert.Equal(new[] { "P01" }, proveedores.Proveedores.Select(p => p.IdProveedor));
                Assert.Equal(2, proveedores.Proveedores[0].Protocolos.Count);
                Pulsar(proveedores, "BAceptar");
                Assert.Equal(DialogResult.OK, proveedores.DialogResult);
                Assert.Equal("P01", proveedores.IdProveedor);
                Assert.Equal(proveedores.Proveedores[0].Protocolos[0].IdProtocolo, proveedores.IdProtocolo);
            }
            // Sin base de datos, el error se avisa.
            using (FrmProveedorProt proveedores = new FrmProveedorProt { CadConexionBD = "Data Source=127.0.0.1,1;Connect Timeout=2" })
                Assert.Contains("Error al obtener proveedores", Contestar(() => Abrir(proveedores)));
        }

        [Fact]
        public void CambioPVP_AceptaUnPrecioPositivoYRechazaElVacioYElNegativo()
        {
            // The window starts from the old PVP 3.95 of article 654321, with ShowCheck set before
            // opening.
            using (Frm_CambioPVP cambio = new Frm_CambioPVP("654321", 3.95m) { ShowCheck = true })
            {
                Abrir(cambio);
                TextBox nuevo = VentanaFixture.Todos(cambio).OfType<TextBox>().First(t => t.Name == "txtBoxNuevoPvp");
                // Both an empty text and a negative price must raise a message that mentions PVP
                // and leave the window open for another try.
                foreach (string incorrecto in new[] { "", "-2,00" })
                {
                    nuevo.Text = incorrecto;
                    Assert.Contains("PVP", Contestar(() => Pulsar(cambio, "BAceptar")));
                    Assert.True(cambio.Visible);
                }
                // The price is typed with a comma as decimal separator and is expected back as
                // 4.25m.
                nuevo.Text = "4,25";
                Pulsar(cambio, "BAceptar");
                // A valid price closes the window with DialogResult.Yes rather than OK.
                Assert.Equal(DialogResult.Yes, cambio.DialogResult);
                Assert.Equal(4.25m, cambio.PVP);
            }
        }

        [Fact]
        public void CodigosQR_ReuneLasLecturasHastaElMaximo()
        {
            using (Frm_CodigosQR lecturas = new Frm_CodigosQR())
            {
                // With Init(3, 2) the window accepts two readings, so the third scan below must be
                // refused.
                lecturas.Init(3, 2);
                Abrir(lecturas);
                global::eRGenComponents.TextBoxLector lector = Campo<global::eRGenComponents.TextBoxLector>(lecturas, "ctrlTextBoxLectorCodigoQR");
                string avisos = Contestar(() =>
                {
                    foreach (string serie in new[] { "S1", "S2", "S3" })
                    {
                        // Each pass sets the reader's parsed values and raises the scanner handler
                        // by name, so no real scanner is needed. Only the serial number changes
                        // between reads.
                        lector.ValoresQR = new LecturaQR("", "654321", "8470006543214", "20271231", "L1", serie);
                        Invocar(lecturas, "ctrlTextBoxLectorCodigoQR_OnReadedFromScanner", lector, EventArgs.Empty);
                    }
                });
                // The refusal of S3 is reported in a message, and only S1 and S2 stay in
                // CodigosQR.
                Assert.Contains("maximo de lecturas", avisos);
                Assert.Equal(new[] { "S1", "S2" }, lecturas.CodigosQR.Select(l => l.NSerie));
                Assert.True(lecturas.HasMaxLecturas());
                Pulsar(lecturas, "sBtnAceptar");
                Assert.Equal(DialogResult.OK, lecturas.DialogResult);
            }
        }

        [Fact]
        public void Cotejo_CuentaLosEnvasesLeidosContraLasLineas()
        {
            // The lines table has only the columns this test fills. Quantities are stored as
            // strings and Preparada as a boolean.
            DataTable prescripciones = new DataTable();
            prescripciones.Columns.Add("CodigoDispensado");
            prescripciones.Columns.Add("DescripcionDispensado");
            prescripciones.Columns.Add("UnidadesDispensado");
            prescripciones.Columns.Add("Preparada", typeof(bool));
            prescripciones.Rows.Add("654321", "IBUPROFENO NORMON 600 MG 40 COMP", "2", true);
            prescripciones.Rows.Add("712345", "IBUPROFENO CINFA 600 MG 40 COMP", "1", true);
            prescripciones.Rows.Add("698765", "PARACETAMOL KERN 1 G 40 COMP", "1", false);
            // The filter 'Preparada = True' keeps the first two lines, 2 + 1 = 3 units, which is
            // what Totales is expected to report. The unprepared 698765 line falls outside it.
            using (Frm_Cotejo cotejo = new Frm_Cotejo("Preparada = True", prescripciones, Conexion))
            {
                Abrir(cotejo);
                global::eRGenComponents.TextBoxLector lector = Campo<global::eRGenComponents.TextBoxLector>(cotejo, "txtBoxLectorCotejo");
                Assert.Equal("", Contestar(() =>
                {
                    // The two scans of 654321 match its two units. 698765 is outside the filter,
                    // so its scan counts as incorrect.
                    foreach (string codigo in new[] { "654321", "654321", "698765" })
                    {
                        lector.Text = codigo;
                        Pulsar(cotejo, "sBtnCotejar");
                    }
                }));
                Pulsar(cotejo, "sBtnAceptar");
                Assert.False(cotejo.OperacionCancelada);
                // Trace: 3 scans in total, 2 correct plus 1 incorrect. The 712345 line was never
                // scanned, which leaves one line not compared.
                Assert.Equal(3, cotejo.Totales);
                Assert.Equal(3, cotejo.Cotejados);
                Assert.Equal(2, cotejo.Correctos);
                Assert.Equal(1, cotejo.Incorrectos);
                Assert.Equal(1, cotejo.LineasNoCotejadas);
            }
        }

        [Fact]
        public void Sustitucion_AsignaElMedicamentoALaPrescripcionEscogida()
        {
            DataTable tabla = new DataTable();
            foreach (string c in new[] { "IdPrescripcion", "CodigoReceta", "CodigoPrescrito", "DescripcionPrescrito" })
                tabla.Columns.Add(c);
            tabla.Rows.Add("P1", "R1", "654321", "IBUPROFENO NORMON");
            tabla.Rows.Add("P2", "R2", "712345", "IBUPROFENO CINFA");
            DataRow[] filas = tabla.Select();
            // The replacement medicine 711111 is loaded from the database, and it is passed by ref
            // together with the rows.
            CMedicineBasicInfo medicamento = new CMedicineBasicInfo(Conexion, "711111");
            using (Frm_Sustitucion sustitucion = new Frm_Sustitucion(ref medicamento, ref filas, "", ""))
            {
                Abrir(sustitucion);
                Assert.StartsWith("711111 ", Campo<Label>(sustitucion, "lblMedicamento").Text);
                GridView vista = Campo<GridView>(sustitucion, "gViewPrescripciones");
                // The grid column is addressed by its caption 'Prescripción', not by the DataTable
                // column IdPrescripcion. The focused row is also selected before accepting.
                Enfocar(vista, "Prescripción", "P2");
                vista.SelectRow(vista.FocusedRowHandle);
                Pulsar(sustitucion, "sBtnAceptar");
                Assert.True(sustitucion.SustitucionCargada);
                // The chosen row's prescription and recipe codes come back together: P2 goes with
                // R2.
                Assert.Equal("P2", sustitucion.IdPrescripcion);
                Assert.Equal("R2", sustitucion.CodigoReceta);
            }
        }

        [Fact]
        public void InfoGenerico_MuestraElGrupoYLosImportesYPermiteIntercambiar()
        {
            // The expected lower amount 4.60 is the lower price 2.30 times the 2 passed in, and
            // the contribution label echoes the 1.5 argument. Labels are compared in the current
            // culture's #,##0.00 format.
            using (Frm_InfoGenerico info = new Frm_InfoGenerico("654321", 1.5m, 2, Conexion))
            {
                Abrir(info);
                Assert.StartsWith("IBUPROFENO 600 MG 40 COMPRIMIDOS", Campo<Label>(info, "lblxGrupoAcuerdo").Text);
                Assert.Equal(2.3m.ToString("#,##0.00"), Campo<Label>(info, "lblxPrecioMenor").Text);
                Assert.Equal(4.6m.ToString("#,##0.00"), Campo<Label>(info, "lblxImporteMenor").Text);
                Assert.Equal(1.5m.ToString("#,##0.00"), Campo<Label>(info, "lblxImporteAportacion").Text);
                // Cancelling is the action that is expected to leave MostrarIntercambio set.
                Pulsar(info, "sBtnCancelar");
                Assert.True(info.MostrarIntercambio);
            }
        }

        [Fact]
        public void BorradoHistorico_EjecutaLasOrdenesDeLaSeccionEnUnaTransaccion()
        {
            // One GS1 reading for 712345 dated 2020 and one HistoLotes row are inserted; they are
            // the targets of the two DELETEs.
            Ejecutar(Conexion, "INSERT INTO GS1Registro (CN, LOTE, SERIE, FECHA, DESCRIPCION) VALUES ('712345', 'L1', 'S9', '2020-01-01', 'Antiguo')");
            Ejecutar(Conexion, "INSERT INTO HistoLotes (IdOrden, IdLote, IdLineaLote) VALUES (99, 99, 1)");
            // The first statement compares FECHA with the '@numMeses' placeholder in quotes. The
            // flags mark dates as varchar in yyyy-MM-dd, the same form used for the inserted
            // FECHA. The third constructor argument is left empty.
            SeccionBorrado seccion = new SeccionBorrado("Lecturas",
                new List<string> { "DELETE FROM GS1Registro WHERE CN = '712345' AND FECHA < '@numMeses'", "DELETE FROM HistoLotes WHERE IdOrden = 99" },
                new List<string>()) { EsFechaVarChar = true, FormatoFechaVarChar = "yyyy-MM-dd" };
            using (Frm_BorradoHistoricoBD borrado = new Frm_BorradoHistoricoBD(Conexion, new List<SeccionBorrado> { seccion }))
            {
                Abrir(borrado);
                // The delete button is found by its name prefix, since only the section's button
                // is needed.
                Button borrar = VentanaFixture.Todos(borrado).OfType<Button>().First(b => b.Name.StartsWith("btnBorrar"));
                // Quien no confirma deshace las dos órdenes; quien confirma las deja hechas.
                Contestar(borrar.PerformClick, Responder("No"));
                // After the No answer the HistoLotes row is still there, so the two statements
                // were undone together.
                Assert.Equal(1L, Convert.ToInt64(Valor(Conexion, "SELECT COUNT(*) FROM HistoLotes WHERE IdOrden = 99")));
                // Both Yes and Sí are tried, so the confirm button is found whichever caption
                // language the dialog uses.
                Contestar(borrar.PerformClick, Responder("Yes", "Sí"));
            }
            // After the confirmed run, both targets are gone.
            Assert.Equal(0L, Convert.ToInt64(Valor(Conexion, "SELECT COUNT(*) FROM GS1Registro WHERE CN = '712345'")));
            Assert.Equal(0L, Convert.ToInt64(Valor(Conexion, "SELECT COUNT(*) FROM HistoLotes WHERE IdOrden = 99")));
        }

        [Fact]
        public void SeleccionCertificado_DevuelveElCertificadoEscogido()
        {
            // Two self-signed certificates are made by running openssl in a fresh temporary
            // folder, each with its own CN.
            string carpeta = Path.Combine(Path.GetTempPath(), "certs_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            X509Certificate2Collection certificados = new X509Certificate2Collection();
            foreach (string nombre in new[] { "UNO", "DOS" })
            {
                string pem = Path.Combine(carpeta, nombre + ".pem");
                Process.Start(new ProcessStartInfo("openssl", "req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=" + nombre + " -keyout " + pem + ".key -out " + pem)
                { UseShellExecute = false, RedirectStandardError = true }).WaitForExit();
                certificados.Add(new X509Certificate2(pem));
            }
            // Each certificate has already been read from its file, so the folder is removed
            // before the window opens.
            Directory.Delete(carpeta, true);
            using (Frm_SelectCertificate seleccion = new Frm_SelectCertificate("Certificados", "Escoja su certificado", certificados))
            {
                Abrir(seleccion);
                DataGridView lista = Campo<DataGridView>(seleccion, "dGridViewCertificates");
                Assert.Equal(2, lista.Rows.Count);
                lista.Rows[1].Selected = true;
                // Column 6 of a grid row is used as the index into the collection passed in. The
                // certificate at that index must be the very instance the window returns.
                X509Certificate2 escogido = certificados[Convert.ToInt32(lista.Rows[1].Cells[6].Value)];
                Pulsar(seleccion, "sBtnAceptar");
                Assert.Same(escogido, seleccion.SelectedCert);
            }
        }

        [Fact]
        public void FormularioBasico_GuardaSuPosicionYSeCierraConF10()
        {
            using (Frm_BasicForm basico = new Frm_BasicForm())
            {
                Abrir(basico);
                // The window is moved to Left 137 and then closed with F10; a second instance
                // later must open at that same position.
                basico.Left = 137;
                Invocar(basico, "Frm_BasicForm_KeyDown", basico, new KeyEventArgs(Keys.F10));
                // Messages are pumped so the close takes effect before Visible is checked.
                VentanaFixture.Bombear(100);
                Assert.False(basico.Visible);
            }
            using (Frm_BasicForm basico = new Frm_BasicForm())
            {
                Abrir(basico);
                Assert.Equal(137, basico.Left);
                Invocar(basico, "Frm_BasicForm_KeyDown", basico, new KeyEventArgs(Keys.Escape));
            }
        }

        [Fact]
        public void Encargo_DevuelveElEncargoEnXmlParaElAnfitrion()
        {
            // Cliente.IDCliente is set after construction but before opening, and it is expected
            // to reach the saved order.
            using (FrmEncargo encargo = new FrmEncargo { CadConexionBD = Conexion, CodigoProducto = "654321", NombrePaciente = "MARÍA SÁNCHEZ RUIZ" })
            {
                encargo.Cliente.IDCliente = "1";
                Abrir(encargo);
                // The description field is filled from Articu on opening, so it is compared with
                // the same query.
                Assert.Equal(Valor(Conexion, "SELECT Descripcion FROM Articu WHERE IdArticu = '654321'"), Campo<Control>(encargo, "txtDescripcion").Text);
                Campo<Control>(encargo, "txtUnidades").Text = "2";
                Campo<Control>(encargo, "txtEntregaACuenta").Text = "5";
                // Accepting raises exactly one message, whose text includes the trailing line
                // break.
                Assert.Equal("Información Encargo: OK\n", Contestar(() => Pulsar(encargo, "sBtnAceptar")));

                // EncargoRealizado holds XML that Encargo.Deserialize reads back. Its order list
                // must hold only the accept order.
                Encargo leido = Encargo.Deserialize(encargo.EncargoRealizado);
                Assert.Equal("654321", leido.IdArticu.valor);
                Assert.Equal("2", leido.Unidades.valor);
                Assert.Equal("1", leido.IdCliente.valor);
                Assert.Equal(new[] { Encargo.OrdenAceptar }, leido.Ordenes.Select(o => o.valor));
            }
        }

        [Fact]
        public void Encargo_ImprimeSuResguardoEnLaColaDeTickets()
        {
            // Only the construction matters here; the instance isn't kept, and the queue name is
            // then read from the static Cola.
            new Tests.PrintUtilsNet.ColaPdf();
            // The tickets parameter stores the printer's position among the installed printers,
            // not its name. IndexOf gives -1 if the queue isn't installed.
            int indice = System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().ToList().IndexOf(Tests.PrintUtilsNet.ColaPdf.Cola);
            Ejecutar(Conexion, "UPDATE Parametro SET Valor = '" + indice + "' WHERE IdParametro = 'HostParamPrtTickets'");
            // This time is taken before printing so the search below only looks at later output.
            DateTime desde = DateTime.Now;
            using (FrmEncargo encargo = new FrmEncargo { CadConexionBD = Conexion, CodigoProducto = "712345" })
            {
                Abrir(encargo);
                Campo<Control>(encargo, "txtUnidades").Text = "3";
                Campo<Control>(encargo, "txtEntregaACuenta").Text = "5";
                // Printing must complete without raising any message.
                Assert.Equal("", Contestar(() => Pulsar(encargo, "sBtnPrinter")));
            }
            // La cola de impresión avanza con un temporizador de formularios: se procesan mensajes.
            for (int i = 0; i < 40; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
            // The ticket produced after desde is expected to contain the article code.
            Assert.Contains("712345", Tests.PrintUtilsNet.ColaPdf.Esperar(desde, "712345"));
        }
    }
}
