using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Microsoft.Win32;
using SmtpSink;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Menús, teclas y pestañas de la ventana principal (aparte de las prescripciones pendientes), abierta como el anfitrión.
    /// </summary>
    public class VentanaTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public VentanaTests(VentanaFixture v)
        {
            _V = v;
        }

        private static void Menu(Form principal, string item)
        {
            ((ToolStripMenuItem)Campo(principal, item)).PerformClick();
            Bombear(300);
        }

        [Fact]
        public void Carga_PanelDeDetalleOcultoGuardado_PestanasOcultas_YEscapeCierra()
        {
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
                clave.SetValue("HideProperties", "1");
            Form principal = _V.Abrir("12345678");
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            Assert.Equal(SplitPanelVisibility.Panel1, ((SplitContainerControl)Campo(modulo, "PendientesSubSplitContainerControl")).PanelVisibility);
            foreach (string oculta in new[] { "xTPageDispensacionesAnulables", "xTPagePendientesFirmar", "xTPageFacturacion" })
                Assert.False((bool)Campo(Campo(principal, oculta), "PageVisible"));

            // Escape pide confirmación para cerrar; contestando que no, la ventana sigue abierta.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Escape));
            Assert.Contains(_V.Dialogos, d => d.Contains("cerrar la ventana"));
            Assert.False(principal.IsDisposed);
            _V.Cerrar();
        }

        [Fact]
        public void Registro_DetalleLimpiarEImprimir_YOpcionesFacturacionAcercaDeContacto()
        {
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            object parametros = Campo(Campo(contexto, "Configuracion"), "Parametros");
            Campo(principal, "xTabControl").GetType().GetProperty("SelectedTabPage").SetValue(Campo(principal, "xTabControl"), Campo(principal, "xTPageRegistro"));
            Bombear(300);

            bool detallado = (bool)Campo(parametros, "RegistroDetallado");
            Menu(principal, "MItemHabilitarDetalle");
            Assert.Equal(!detallado, (bool)Campo(parametros, "RegistroDetallado"));

            // El registro se imprime página a página (CRichTextBoxPrint) hasta el último carácter.
            RichTextBox registro = (RichTextBox)Campo(contexto, "LogRtf");
            Assert.True(registro.TextLength > 0);
            ((PrintDocument)Campo(principal, "printDocument1")).PrintController = new PreviewPrintController();
            Menu(principal, "MItemImprimirRegistro");
            Assert.Equal(registro.TextLength, (int)Campo(principal, "checkPrint"));
            Menu(principal, "MItemLimpiarRegistro");
            Assert.Equal(0, registro.TextLength);

            // Fecha de cierre de la facturación que tiene el servidor; acerca de y contacto.
            Menu(principal, "MItemConsultaCierreFacturacion");
            Assert.Contains(_V.Dialogos, d => d.Contains("cierre de facturación") && d.Contains(DateTime.Today.AddDays(16).ToShortDateString()));
            Menu(principal, "MItemAbout");
            Menu(principal, "contactoToolStripMenuItem");
            Assert.Contains(_V.Dialogos, d => d.StartsWith("Acerca de"));
            Assert.Contains(_V.Dialogos, d => d.StartsWith("Contacto"));

            // Cambio de profesional, auxiliares y fin de la sesión del paciente, en el servidor.
            Menu(principal, "cambioDeUsuarioToolStripMenuItem");
            Menu(principal, "autorizarAuxiliaresToolStripMenuItem");
            Menu(principal, "desautorizarAuxiliarToolStripMenuItem");
            Assert.Contains(_V.Dialogos, d => d.Contains("reseteado correctamente"));
            Assert.Contains(_V.Dialogos, d => d.Contains("Operación autorizar auxiliares correcta"));
            Assert.Contains(_V.Dialogos, d => d.Contains("Operación desautorizar auxiliares correcta"));
            Menu(principal, "finalizarSesiónPacienteToolStripMenuItem");
            Assert.True(string.IsNullOrEmpty((string)Campo(Campo(contexto, "Paciente"), "TIS")));
            _V.Cerrar();
        }

        [Fact]
        public void InformeDeErrores_EnviaLosRegistrosComprimidosAlSoporte()
        {
            Form principal = _V.Abrir("12345678");
            using (ServidorSmtp servidor = new ServidorSmtp(0, null))
            {
                global::valsaVia.Properties.Settings.Default["ServidorSmtp"] = "127.0.0.1";
                global::valsaVia.Properties.Settings.Default["PuertoSmtp"] = servidor.Puerto;
                global::valsaVia.Properties.Settings.Default["SmtpSsl"] = false;
                new Minetra.eRGenCommons.Log.LoggerBase().Save("<registro/>", Minetra.eRGenCommons.Log.RegisterType.Farmatic);
                _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("Describa el problema", f =>
                {
                    Control(f, "txtBoxDescripcion").Text = "No imprime";
                    Boton(f, "btnGenerar").PerformClick();
                }));
                Menu(principal, "informeDeErroresToolStripMenuItem");
                MensajeRecibido mensaje = servidor.Mensajes.Single();
                Assert.Contains("No imprime", mensaje.Datos);
                Assert.Contains("informeLog", mensaje.Datos);
            }
            _V.Cerrar();
        }

        [Fact]
        public void DispensacionHecha_EnDispensaciones_Servidor_Historico_YCotejoConInforme()
        {
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            System.Collections.IList ventas = (System.Collections.IList)Campo(contexto, "Ventas");
            object pendientes = Campo(principal, "modPrescripcionesPendientes");
            Assert.True(Esperar(() => ((System.Collections.IList)Campo(Campo(contexto, "Binding"), "Prescripciones")).Count > 0, 30000));
            Control lector = (Control)Campo(pendientes, "txtBoxLectorCarga");
            lector.Text = "698765";
            Invocar(pendientes, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Invocar(pendientes, "sBtnDispensarTodas_Click", null, EventArgs.Empty);
            Assert.True(Esperar(() => ventas.Count > 0, 30000), string.Join("\n", _V.Dialogos));

            // Dispensaciones hechas, de hoy y todas, con su detalle.
            object disp = Campo(principal, "modDispensaciones");
            BindingSource etickets = (BindingSource)Campo(disp, "bsDispensaciones");
            Invocar(disp, "sBtnGetDispensaciones_Click", null, EventArgs.Empty);
            Assert.Equal(1, etickets.Count);
            ((CheckBox)Campo(disp, "chkBoxTodas")).Checked = true;
            Invocar(disp, "sBtnGetDispensaciones_Click", null, EventArgs.Empty);
            Bombear(300);
            Assert.Equal(Campo(etickets[0], "CodigoDispensacion"), ((Control)Campo(disp, "lblxDescIDDispensacion")).Text);

            // Dispensaciones que tiene el servidor en el mes, y su cotejo con las ventas (pestaña Cotejo).
            object servidor = Campo(principal, "modConsultaDispensaciones");
            Invocar(servidor, "sBtnConsultar_Click", null, EventArgs.Empty);
            Assert.Equal(1, ((BindingSource)Campo(servidor, "bindingSource")).Count);
            Invocar(servidor, "sBtnCotejar_Click", null, EventArgs.Empty);
            object cotejo = Campo(principal, "modCotejo");
            Assert.Equal(1, ((BindingSource)Campo(cotejo, "bindingSource")).Count);

            // Histórico local por TIS.
            object tab = Campo(principal, "xTabControl");
            tab.GetType().GetProperty("SelectedTabPage").SetValue(tab, Campo(principal, "xTPageHistorico"));
            ComboBox tsi = (ComboBox)Campo(Campo(principal, "modHistorico"), "cBoxTsi");
            Assert.Equal(2, tsi.Items.Count);
            tsi.Text = (string)tsi.Items[1];
            Invocar(Campo(principal, "modHistorico"), "sBtnBuscar_Click", null, EventArgs.Empty);
            Assert.Equal(1, ((BindingSource)Campo(Campo(principal, "modHistorico"), "bindingHistorico")).Count);

            // Cotejo local: ventas del periodo, un envase leído y otro sin asignar, y su informe en PDF.
            Invocar(cotejo, "sBtnObtenerVentas_Click", null, EventArgs.Empty);
            Assert.Contains("periodo: 1", ((Control)Campo(cotejo, "richTxtResumen")).Text);
            TextBox leido = (TextBox)Campo(cotejo, "txtBoxLector");
            foreach (string codigo in new[] { "698765", "654321" })
            {
                leido.Text = codigo;
                Invocar(cotejo, "txtBoxLector_KeyDown", leido, new KeyEventArgs(Keys.Enter));
            }
            Invocar(cotejo, "sBtnSinAsignar_Click", null, EventArgs.Empty);
            Assert.Contains(_V.Dialogos, d => d.Contains("654321"));
            Invocar(cotejo, "sBtnCotejar_Click", null, EventArgs.Empty);
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Invocar(cotejo, "sBtnImprimir_Click", null, EventArgs.Empty);
            string carpeta = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaGallania");
            Assert.Contains(System.IO.Directory.GetFiles(carpeta, "Cotejo_*.pdf"), f => System.IO.File.GetLastWriteTime(f) >= inicio && System.IO.File.ReadAllText(f).Contains("698765"));
            _V.Cerrar();
        }
    }
}
