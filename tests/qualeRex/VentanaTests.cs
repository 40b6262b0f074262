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
    }
}
