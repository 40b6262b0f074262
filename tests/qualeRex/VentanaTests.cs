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

        /// <summary>Contesta el diálogo que contenga el texto con la acción, fuera del temporizador (puede abrir otros).</summary>
        private void Responder(string contiene, Action<Form> accion)
        {
            System.Collections.Generic.HashSet<Form> hechos = new System.Collections.Generic.HashSet<Form>();
            _V.Respuestas.Insert(0, new System.Collections.Generic.KeyValuePair<string, Action<Form>>(contiene, f =>
            {
                f.Enabled = true;
                if (hechos.Add(f)) f.BeginInvoke(accion, f);
                else f.Close();
            }));
        }

        /// <summary>
        /// Abre la ventana. Mono deja deshabilitada la ventana principal cuando un diálogo modal de otro hilo (la
        /// animación de espera) se cruza con los del arranque (en Windows cada hilo deshabilita solo sus ventanas).
        /// </summary>
        private static Timer _Habilitar;

        private Form Abrir(string tis, string parametros = "")
        {
            if (_Habilitar == null)
            {
                _Habilitar = new Timer { Interval = 50 };
                _Habilitar.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && !f.Enabled).ToArray())
                        f.Enabled = true;
                };
                _Habilitar.Start();
            }
            return _V.Abrir(tis, parametros);
        }

        /// <summary>Cierra la ventana sin la pregunta de confirmación.</summary>
        private void Cerrar(Form principal)
        {
            principal.GetType().GetField("CERRAR_SIN_PREGUNTAR", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(principal, true);
            principal.Close();
            Assert.True(Esperar(() => principal.IsDisposed, 30000));
        }

        private void Dijo(string texto)
        {
            Assert.True(_V.Dialogos.Any(d => d.Contains(texto)), texto + " no está en:\n" + string.Join("\n", _V.Dialogos));
        }

        [Fact]
        public void Carga_PanelDeDetalleOcultoGuardado_PestanasOcultas_YTeclasEncargoYEscape()
        {
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
                clave.SetValue("HideProperties", "1");
            Form principal = Abrir("12345678", "<gestionarencargos valor=\"true\"/>");
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            Assert.Equal(SplitPanelVisibility.Panel1, ((SplitContainerControl)Campo(modulo, "PendientesSubSplitContainerControl")).PanelVisibility);
            foreach (string oculta in new[] { "xTPageDispensacionesAnulables", "xTPagePendientesFirmar", "xTPageFacturacion" })
                Assert.False((bool)Campo(Campo(principal, oculta), "PageVisible"));

            // Ctrl+F8 en la pestaña de pendientes pide un encargo.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Control | Keys.F8));
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmEncargo"));

            // Escape pide confirmación para cerrar; contestando que no, la ventana sigue abierta.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Escape));
            Dijo("cerrar la ventana");
            Assert.False(principal.IsDisposed);
            Cerrar(principal);
        }

        [Fact(Skip = "Intermitente: Mono cae a veces en código nativo (XDrawLine en ShowCaret) con la animación abierta en otro hilo")]
        public void RegistroYMenuOpciones_ImpresoraPuertoParametrosFacturacionPacienteAcercaDe()
        {
            // Con margen de aviso, al abrir avisa de que el cierre de la facturación (a 16 días en el servidor) está cerca.
            using (var conexion = new System.Data.SqlClient.SqlConnection(_V.Sql.ConnectionString))
            using (var orden = new System.Data.SqlClient.SqlCommand("INSERT INTO Varios (IdEntorno, IdIdentificador, Cadena) VALUES ('CONFIG_RE_VAS', 'DiasAvisoFacturacion', '20')", conexion))
            {
                conexion.Open();
                orden.ExecuteNonQuery();
            }
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
                clave.SetValue("HideProperties", "0");
            Form principal = Abrir("12345678");
            object contexto = Campo(principal, "Context");
            object parametros = Campo(Campo(contexto, "Configuracion"), "Parametros");
            RichTextBox registro = (RichTextBox)Campo(contexto, "LogRtf");
            // Ctrl+P imprime las prescripciones pendientes.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Control | Keys.P));
            Assert.Contains("imprimir todas las Prescripciones pendientes", registro.Text);
            Assert.Contains("El cierre de facturación es el " + DateTime.Today.AddDays(16).ToString("dd/MM/yyyy"), ((ToolStripStatusLabel)Campo(principal, "toolStripStatusLabel1")).Text);

            bool detallado = (bool)Campo(parametros, "RegistroDetallado");
            Menu(principal, "MItemHabilitarDetalle");
            Assert.Equal(!detallado, (bool)Campo(parametros, "RegistroDetallado"));

            // El registro se imprime página a página (CRichTextBoxPrint) hasta el último carácter.
            Assert.True(registro.TextLength > 0);
            ((PrintDocument)Campo(principal, "printDocument1")).PrintController = new PreviewPrintController();
            Menu(principal, "MItemImprimirRegistro");
            Assert.Equal(registro.TextLength, (int)Campo(principal, "checkPrint"));
            Menu(principal, "MItemCopiarTodoTexto");
            Dijo("copiado al portapapeles");
            Menu(principal, "MItemCopiarTextoSelecc");
            Dijo("No hay ningún texto seleccionado");
            string ruta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Registro" + Guid.NewGuid().ToString("N") + ".rtf");
            Responder("Registro_eReceta_[", f =>
            {
                Todos(f).OfType<ComboBox>().First(c => c.Text.StartsWith("Registro_eReceta_[")).Text = ruta;
                Boton(f, "Save").PerformClick();
            });
            Menu(principal, "MItemGuardarRegistro");
            Assert.StartsWith(@"{\rtf", System.IO.File.ReadAllText(ruta));
            Menu(principal, "MItemLimpiarRegistro");
            Assert.Equal(0, registro.TextLength);

            // Impresora elegida en el menú.
            contexto.GetType().GetProperty("ImpresoraGenerica").SetValue(contexto, "otra");
            ToolStripMenuItem impresora = (ToolStripMenuItem)((ToolStripMenuItem)Campo(principal, "MItemImpresora")).DropDownItems[0];
            impresora.PerformClick();
            Assert.True(impresora.Checked);
            Assert.Equal(impresora.Text, (string)Campo(contexto, "ImpresoraGenerica"));

            // Puerto de Terminal Server: se guarda y se usa en las llamadas siguientes.
            contexto.GetType().GetProperty("Puerto").SetValue(contexto, "1");
            Responder("Frm_Puerto", f =>
            {
                Control(f, "txtIp").Text = "127.0.0.1";
                Control(f, "txtBoxPuerto").Text = "4444";
                Invocar(f, "sBtnAceptar_Click", null, EventArgs.Empty);
            });
            Invocar(principal, "MItemTerminalServer_Click", null, EventArgs.Empty);
            Assert.Equal("4444", (string)Campo(contexto, "Puerto"));

            // Configuración de parámetros: al guardar se vuelven a leer los ajustes guardados en memoria.
            contexto.GetType().GetProperty("DNI_en_Psicotropo").SetValue(contexto, true);
            Responder("Frm_ConfiguracionEReceta", f => Invocar(f, "sBtnAceptar_Click", null, EventArgs.Empty));
            Menu(principal, "configuraciónDeParámetrosToolStripMenuItem");
            Assert.Null(Campo(contexto, "_DNI_en_Psicotropo"));

            // Fecha de cierre de la facturación que tiene el servidor; acerca de y contacto.
            Menu(principal, "MItemConsultaCierreFacturacion");
            Dijo("Fecha de cierre de facturación");
            Dijo(DateTime.Today.AddDays(16).ToShortDateString());
            Responder("Cambiar fecha de cierre", f =>
            {
                Todos(f).OfType<DateTimePicker>().First().Value = DateTime.Today.AddDays(20);
                Invocar(f, "btnAceptar_Click", null, EventArgs.Empty);
                f.Close();
            });
            Menu(principal, "MItemEstablecerCierreFacturacion");
            Dijo("cierre de la facturación establecida: " + DateTime.Today.AddDays(20).ToShortDateString());
            Menu(principal, "MItemAbout");
            Menu(principal, "contactoToolStripMenuItem");
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmAbout"));
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmContacto"));

            // Cambio de profesional, auxiliares y fin de la sesión del paciente, en el servidor.
            Menu(principal, "cambioDeUsuarioToolStripMenuItem");
            Menu(principal, "autorizarAuxiliaresToolStripMenuItem");
            Menu(principal, "desautorizarAuxiliarToolStripMenuItem");
            Dijo("Operación resetear usuario receta electrónica correcta");
            Dijo("Operación autorizar auxiliares correcta");
            Dijo("Operación desautorizar auxiliares correcta");
            Menu(principal, "finalizarSesiónPacienteToolStripMenuItem");
            Assert.True(string.IsNullOrEmpty((string)Campo(Campo(contexto, "Paciente"), "TIS")));
            Cerrar(principal);
        }

        [Fact]
        public void InformeDeErrores_EnviaLosRegistrosComprimidosAlSoporte()
        {
            Form principal = Abrir("12345678");
            using (ServidorSmtp servidor = new ServidorSmtp(0, null))
            {
                global::valsaVia.Properties.Settings.Default["ServidorSmtp"] = "127.0.0.1";
                global::valsaVia.Properties.Settings.Default["PuertoSmtp"] = servidor.Puerto;
                global::valsaVia.Properties.Settings.Default["SmtpSsl"] = false;
                new Minetra.eRGenCommons.Log.LoggerBase().Save("<registro/>", Minetra.eRGenCommons.Log.RegisterType.Farmatic);
                Responder("Describa el problema", f =>
                {
                    Control(f, "txtBoxDescripcion").Text = "No imprime";
                    Boton(f, "btnGenerar").PerformClick();
                });
                Menu(principal, "informeDeErroresToolStripMenuItem");
                Assert.True(Esperar(() => servidor.Mensajes.Count > 0, 15000), string.Join("\n", _V.Dialogos));
                MensajeRecibido mensaje = servidor.Mensajes.Single();
                Assert.Contains("No imprime", string.Concat(mensaje.Datos.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None).Select(p =>
                {
                    try { return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(p.Split('-')[0])); }
                    catch (FormatException) { return p; }
                })));
                Assert.Contains("informeLog", mensaje.Datos);
            }
            Cerrar(principal);
        }
    }
}
