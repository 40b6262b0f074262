/*
 * Opens the main window through VentanaFixture against the test SQL database and drives it by
 * reflection. Members are read by name with Campo, handlers are called with Invocar and menu items
 * clicked with Menu. Dialogs the window opens are answered by text-matched entries in the
 * fixture's Respuestas list, and their texts collect in Dialogos for later checks. Each test opens
 * its own window with Abrir and changes state through keys, menus or dialogs. It then asserts on
 * the window, the context, the registry, the database or an SMTP sink, and closes the window with
 * Cerrar.
 */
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

        /// <summary>Contesta el diálogo que contenga el texto con la acción, fuera del temporizador (puede abrir otros).</summary>
        private void Responder(string contiene, Action<Form> accion)
        {
            // Holds the forms this entry has already answered. The first time a form matches, the
            // action is queued on its message loop with BeginInvoke, so it runs after the matching
            // callback returns and may open further dialogs. If the same form matches again, it is
            // closed instead of being answered twice.
            System.Collections.Generic.HashSet<Form> hechos = new System.Collections.Generic.HashSet<Form>();
            // The entry goes in at index 0, ahead of the entries registered earlier.
            _V.Respuestas.Insert(0, new System.Collections.Generic.KeyValuePair<string, Action<Form>>(contiene, f =>
            {
                f.Enabled = true;
                if (hechos.Add(f)) f.BeginInvoke(accion, f);
                else f.Close();
            }));
        }

        private void Dijo(string texto)
        {
            // The failure message lists every recorded dialog text, to show what appeared instead.
            Assert.True(_V.Dialogos.Any(d => d.Contains(texto)), texto + " no está en:\n" + string.Join("\n", _V.Dialogos));
        }

        [Fact]
        public void Carga_PanelDeDetalleOcultoGuardado_PestanasOcultas_YTeclasEncargoResguardoYCierre()
        {
            // Setting HideProperties to 1 before opening makes the window start with only the
            // first split panel shown, which is checked below.
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
                clave.SetValue("HideProperties", "1");
            // The second argument is an extra settings fragment applied to this opening only.
            Form principal = _V.Abrir("12345678", "<gestionarencargos valor=\"true\"/>");
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            Assert.Equal(SplitPanelVisibility.Panel1, ((SplitContainerControl)Campo(modulo, "PendientesSubSplitContainerControl")).PanelVisibility);
            foreach (string oculta in new[] { "xTPageDispensacionesAnulables", "xTPagePendientesFirmar", "xTPageFacturacion" })
                Assert.False((bool)Campo(Campo(principal, oculta), "PageVisible"));

            // Ctrl+F8 en la pestaña de pendientes pide un encargo; Ctrl+T, el resguardo (sin ventas, avisa).
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Control | Keys.F8));
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmEncargo"));
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Control | Keys.T));
            Dijo("No hay ni Ventas ni Anulaciones");

            // Escape, F9 y F10 piden confirmación para cerrar; contestando que no, la ventana sigue abierta.
            foreach (Keys tecla in new[] { Keys.Escape, Keys.F9, Keys.F10 })
                Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(tecla));
            Assert.Equal(3, _V.Dialogos.Count(d => d.Contains("querer cerrar la ventana")));
            Assert.False(principal.IsDisposed);
            Cerrar(principal);
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"Software\Minetra\Farmatic\eReceta\FrmPrincipal"))
            {
                // Al cerrar se guarda el panel como está: oculto.
                Assert.Equal("1", clave.GetValue("HideProperties"));
                // Reset to 0 so the hidden panel doesn't carry over into later openings that read
                // the same key.
                clave.SetValue("HideProperties", "0");
            }
        }

        [Fact]
        public void Registro_InterruptoresImprimirCopiarGuardarEnlaceYLimpiar()
        {
            Form principal = _V.Abrir("12345678", "<registrodetallado valor=\"true\"/>");
            object contexto = Campo(principal, "Context");
            object parametros = Campo(Campo(contexto, "Configuracion"), "Parametros");
            object registro = Campo(principal, "modRegistro");
            RichTextBox texto = (RichTextBox)Campo(contexto, "LogRtf");

            // Vista la pestaña Registro, una llamada al servicio (con la espera en su propio hilo) escribe el registro
            // detallado sin colgar la ventana; si se cuelga, el proceso termina al minuto.
            object pestanas = Campo(principal, "xTabControl");
            foreach (string pagina in new[] { "xTPageRegistro", "xTPageDispensaciones" })
            {
                // SelectedTabPage is set by reflection, and 300 ms of message pumping lets the
                // page-change handlers run.
                pestanas.GetType().GetProperty("SelectedTabPage").SetValue(pestanas, Campo(principal, pagina));
                Bombear(300);
            }
            // Only text appended after this point is checked, so earlier log content can't satisfy
            // the assertion.
            int escrito = texto.TextLength;
            // Disposing the timer at the end of the using block cancels the fail-fast once the
            // call returns in time.
            using (new System.Threading.Timer(_ => Environment.FailFast("La ventana se ha colgado al escribir el registro."), null, 60000, System.Threading.Timeout.Infinite))
                Invocar(Campo(principal, "modDispensaciones"), "sBtnGetDispensaciones_Click", null, EventArgs.Empty);
            Assert.Contains("Datos enviados", texto.Text.Substring(escrito));

            // Interruptores del menú: registro detallado y evitar el cierre, que cancela un cierre automático.
            bool detallado = (bool)Campo(parametros, "RegistroDetallado");
            // The flag was read before the click, so the toggle is checked against its opposite
            // whatever the starting value.
            Menu(principal, "MItemHabilitarDetalle");
            Assert.Equal(!detallado, (bool)Campo(parametros, "RegistroDetallado"));
            Menu(principal, "MItemEvitarCierre");
            Assert.True((bool)Campo(parametros, "EvitarCierre"));
            // The private CERRAR_SIN_PREGUNTAR field is forced to true before Close, and the
            // window must still survive, which shows EvitarCierre at work.
            principal.GetType().GetField("CERRAR_SIN_PREGUNTAR", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(principal, true);
            principal.Close();
            Bombear(300);
            Assert.False(principal.IsDisposed);
            ((CheckEdit)Campo(registro, "chkEdNoClose")).Checked = false;
            // Unchecking the box on the log module must clear the same parameter.
            Assert.False((bool)Campo(parametros, "EvitarCierre"));

            // El registro se imprime página a página (CRichTextBoxPrint) hasta el último carácter.
            Assert.True(texto.TextLength > 0);
            ((PrintDocument)Campo(principal, "printDocument1")).PrintController = new PreviewPrintController();
            // PreviewPrintController renders the pages in memory, so no physical printer is
            // needed.
            Menu(principal, "MItemImprimirRegistro");
            // checkPrint ends equal to the text length only when every character up to the last
            // has been printed.
            Assert.Equal(texto.TextLength, (int)Campo(principal, "checkPrint"));
            Menu(principal, "MItemCopiarTodoTexto");
            Dijo("copiado al portapapeles");
            Menu(principal, "MItemCopiarTextoSelecc");
            Dijo("No hay ningún texto seleccionado");
            // Selects the first ten characters so the copy button has something to copy, and the
            // clipboard must then hold exactly that text.
            texto.Select(0, 10);
            string seleccion = texto.SelectedText;
            Invocar(registro, "sBtnRegCopySel_Click", null, EventArgs.Empty);
            Assert.Equal(seleccion, Clipboard.GetText());

            // Guardar como rtf y como txt (filtro elegido en el diálogo).
            foreach (int filtro in new[] { 0, 1 })
            {
                string ruta = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Registro" + Guid.NewGuid().ToString("N") + (filtro == 0 ? ".rtf" : ".txt"));
                // Answers the save dialog in three steps. It picks the filter (0 rtf, 1 txt) in
                // the combo listing *.txt, types the unique path into the combo prefilled with
                // Registro_eReceta_[, and clicks Save.
                Responder("Registro_eReceta_[", f =>
                {
                    Todos(f).OfType<ComboBox>().First(c => c.Items.Cast<object>().Any(i => i.ToString().Contains("*.txt"))).SelectedIndex = filtro;
                    Todos(f).OfType<ComboBox>().First(c => c.Text.StartsWith("Registro_eReceta_[")).Text = ruta;
                    Boton(f, "Save").PerformClick();
                });
                Menu(principal, "MItemGuardarRegistro");
                string guardado = System.IO.File.ReadAllText(ruta);
                // Only the rtf choice may produce content that starts with {\rtf.
                Assert.Equal(filtro == 0, guardado.StartsWith(@"{\rtf"));
                Assert.Contains("Ventana principal de dispensaci", guardado);
            }

            // Un enlace del registro abre el programa asociado.
            string marca = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "enlace" + Guid.NewGuid().ToString("N"));
            // The script creates the marker file, so the marker shows the link was opened. The
            // script runs under /bin/sh once chmod makes it executable.
            System.IO.File.WriteAllText(marca + ".sh", "#!/bin/sh\ntouch " + marca + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + marca + ".sh").WaitForExit();
            Invocar(Campo(registro, "richTxtBoxRegistro"), "OnLinkClicked", new LinkClickedEventArgs(marca + ".sh"));
            // The script runs in another process, so the test polls for up to 10 s.
            Assert.True(Esperar(() => System.IO.File.Exists(marca), 10000));

            Invocar(registro, "sBtnRegLimpiar_Click", null, EventArgs.Empty);
            // Clearing empties the shared log text box.
            Assert.Equal(0, texto.TextLength);
            Cerrar(principal);
        }

        [Fact]
        public void MenuOpciones_ImpresoraPuertoParametrosFacturacionYAcercaDe()
        {
            // Con margen de aviso, al abrir avisa de que el cierre de la facturación (a 16 días en el servidor) está cerca.
            using (var conexion = new System.Data.SqlClient.SqlConnection(_V.Sql.ConnectionString))
            using (var orden = new System.Data.SqlClient.SqlCommand("INSERT INTO Varios (IdEntorno, IdIdentificador, Cadena) VALUES ('CONFIG_RE_VAS', 'DiasAvisoFacturacion', '20')", conexion))
            {
                // The row sets the warning margin to 20 days. With the closing date 16 days away
                // and 16 ≤ 20, the status bar warning is expected as soon as the window opens.
                conexion.Open();
                orden.ExecuteNonQuery();
            }
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            RichTextBox registro = (RichTextBox)Campo(contexto, "LogRtf");
            // The date is formatted as dd/MM/yyyy to match the label text.
            Assert.Contains("El cierre de facturación es el " + DateTime.Today.AddDays(16).ToString("dd/MM/yyyy"), ((ToolStripStatusLabel)Campo(principal, "toolStripStatusLabel1")).Text);
            // Ctrl+P imprime las prescripciones pendientes.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Control | Keys.P));
            Assert.Contains("imprimir todas las Prescripciones pendientes", registro.Text);

            // Impresora elegida en el menú.
            contexto.GetType().GetProperty("ImpresoraGenerica").SetValue(contexto, "otra");
            // ImpresoraGenerica starts as "otra", so the final check depends on the click writing
            // the item's text.
            ToolStripMenuItem impresora = (ToolStripMenuItem)((ToolStripMenuItem)Campo(principal, "MItemImpresora")).DropDownItems[0];
            impresora.PerformClick();
            Assert.True(impresora.Checked);
            Assert.Equal(impresora.Text, (string)Campo(contexto, "ImpresoraGenerica"));

            // Puerto de Terminal Server: se guarda y se usa en las llamadas siguientes.
            contexto.GetType().GetProperty("Puerto").SetValue(contexto, "1");
            // The port starts as "1", so a saved 4444 can only come from the dialog.
            Responder("Frm_Puerto", f =>
            {
                Control(f, "txtIp").Text = "127.0.0.1";
                Control(f, "txtBoxPuerto").Text = "4444";
                Invocar(f, "sBtnAceptar_Click", null, EventArgs.Empty);
            });
            // The Frm_Puerto reply fills the address and port boxes and accepts.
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
            // The reply sets the date picker to today plus 20 days, accepts and closes the form.
            Responder("Cambiar fecha de cierre", f =>
            {
                Todos(f).OfType<DateTimePicker>().First().Value = DateTime.Today.AddDays(20);
                Invocar(f, "btnAceptar_Click", null, EventArgs.Empty);
                f.Close();
            });
            Menu(principal, "MItemEstablecerCierreFacturacion");
            // The confirmation quotes the new date in short date format.
            Dijo("cierre de la facturación establecida: " + DateTime.Today.AddDays(20).ToShortDateString());
            Menu(principal, "MItemAbout");
            Menu(principal, "contactoToolStripMenuItem");
            // Both forms are recognised by the FrmAbout and FrmContacto prefixes in the recorded
            // dialog texts.
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmAbout"));
            Assert.Contains(_V.Dialogos, d => d.StartsWith("FrmContacto"));
            Cerrar(principal);
        }

        [Fact]
        public void MenuOpciones_ProfesionalAuxiliaresCambioYFinDePaciente_YCerrar()
        {
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            object paciente = Campo(contexto, "Paciente");

            // Cambio de profesional y auxiliares, en el servidor.
            Menu(principal, "cambioDeUsuarioToolStripMenuItem");
            Menu(principal, "autorizarAuxiliaresToolStripMenuItem");
            Menu(principal, "desautorizarAuxiliarToolStripMenuItem");
            // Each of the three server operations reports success through a dialog text.
            Dijo("Operación resetear usuario receta electrónica correcta");
            Dijo("Operación autorizar auxiliares correcta");
            Dijo("Operación desautorizar auxiliares correcta");

            // Cambio de paciente: se identifica otro y se cargan sus prescripciones.
            _V.Tis = "87654321";
            // Sets the identity the next identification uses, and resets the fixture's private
            // _TisEscrito flag to false before the second identification.
            typeof(VentanaFixture).GetField("_TisEscrito", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(_V, false);
            Menu(principal, "MItemPaciente");
            // Identification and loading finish later, so both waits poll for up to 30 s.
            Assert.True(Esperar(() => (string)Campo(paciente, "TIS") == "87654321", 30000), string.Join("\n", _V.Dialogos));
            BindingSource prescripciones = (BindingSource)Campo(Campo(contexto, "Binding"), "Prescripciones");
            Assert.True(Esperar(() => prescripciones.Count > 0, 30000));

            // Fin de la sesión del paciente y cierre desde el menú.
            Menu(principal, "finalizarSesiónPacienteToolStripMenuItem");
            // Ending the session clears the TIS and empties the same prescriptions binding.
            Assert.True(string.IsNullOrEmpty((string)Campo(paciente, "TIS")));
            Assert.Equal(0, prescripciones.Count);
            // Vaciar la rejilla antes del diálogo de identificación no da errores al pintarla (que cerrarían la aplicación).
            Assert.DoesNotContain(_V.Dialogos, d => d.Contains("querer cerrar"));
            // Only now is the close confirmation answered Yes, and the window must be disposed
            // within 30 s.
            _V.Responder("querer cerrar", "Yes");
            Menu(principal, "MItemClose");
            Assert.True(Esperar(() => principal.IsDisposed, 30000));
        }

        [Fact]
        public void CotejoDeLasPreparadas_YTeclasDelRobotPausaYF4()
        {
            // Robot configurado en el puesto (registro de usuario, como en FarmaRobotTests), solo en esta prueba.
            bool habiaFarmatic = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Minetra\Farmatic\1.0") != null;
            // habiaFarmatic is read before ActivarRobot, so cleanup deletes the parent key only
            // when this test created it.
            ActivarRobot("S");
            // Accepts any Frm_Sustitucion that appears.
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            Form principal;
            try
            {
                principal = _V.Abrir("12345678");
            }
            finally
            {
                // The robot keys are removed as soon as Abrir returns or throws, so they last only
                // for this opening.
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Dispensadores");
                if (!habiaFarmatic)
                    Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Farmatic\1.0");
            }
            object pendientes = Campo(principal, "modPrescripcionesPendientes");
            Control lector = (Control)Campo(pendientes, "txtBoxLectorCarga");
            // 8470006987650 is the EAN-13 of national code 698765. The odd positions sum to 35 and
            // the even ones to 25×3 = 75, a total of 110, so the check digit is 0. The cotejo
            // below reads the same code.
            lector.Text = "8470006987650";
            Invocar(pendientes, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);

            // Cotejo de la preparada: el envase leído cuenta como correcto.
            string correctos = null;
            Responder("Frm_Cotejo", f =>
            {
                Control(f, "txtBoxLectorCotejo").Text = "698765";
                Invocar(f, "sBtnCotejar_Click", null, EventArgs.Empty);
                correctos = Control(f, "lblCorrectos").Text;
                Invocar(f, "sBtnAceptar_Click", null, EventArgs.Empty);
            });
            // The reply reads 698765, runs the match, keeps the correct count and accepts. It runs
            // later through BeginInvoke, hence Esperar.
            Menu(principal, "MItemCotejo");
            Assert.True(Esperar(() => correctos != null, 10000), string.Join("\n", _V.Dialogos));
            Assert.Equal("1", correctos);

            // Con el robot a la vista: Pausa lo detiene y lo reanuda; F4 le envía las preparadas (en modo lotes).
            global::eRGenComponents.Robot.FarmaRobot robot = (global::eRGenComponents.Robot.FarmaRobot)Campo(pendientes, "fRobot");
            Assert.True(robot.Visible);
            // Two Pause presses turn standby on and then back off.
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Pause));
            Assert.True(robot.Robot.RobotStandBy);
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.Pause));
            Assert.False(robot.Robot.RobotStandBy);
            // F4 must add rows to HistoRowa, counted before and after the key.
            int ordenes = Ordenes();
            Invocar(principal, "Frm_Principal_KeyDown", principal, new KeyEventArgs(Keys.F4));
            Assert.True(Ordenes() > ordenes, "órdenes " + ordenes);
            Cerrar(principal);
        }

        private int Ordenes()
        {
            using (var conexion = new System.Data.SqlClient.SqlConnection(_V.Sql.ConnectionString))
            using (var orden = new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM HistoRowa", conexion))
            {
                conexion.Open();
                return Convert.ToInt32(orden.ExecuteScalar());
            }
        }

        [Fact]
        public void InformeDeErrores_EnviaLosRegistrosComprimidosAlSoporte()
        {
            Form principal = _V.Abrir("12345678");
            // The settings point the application's mail sending at this local sink, on its port
            // and without SSL.
            using (ServidorSmtp servidor = new ServidorSmtp(0, null))
            {
                global::valsaVia.Properties.Settings.Default["ServidorSmtp"] = "127.0.0.1";
                global::valsaVia.Properties.Settings.Default["PuertoSmtp"] = servidor.Puerto;
                global::valsaVia.Properties.Settings.Default["SmtpSsl"] = false;
                // Saves a log entry first so there is a log to put in the report.
                new Minetra.eRGenCommons.Log.LoggerBase().Save("<registro/>", Minetra.eRGenCommons.Log.RegisterType.Farmatic);
                Responder("Describa el problema", f =>
                {
                    Control(f, "txtBoxDescripcion").Text = "No imprime";
                    Boton(f, "btnGenerar").PerformClick();
                });
                Menu(principal, "informeDeErroresToolStripMenuItem");
                Assert.True(Esperar(() => servidor.Mensajes.Count > 0, 15000), string.Join("\n", _V.Dialogos));
                MensajeRecibido mensaje = servidor.Mensajes.Single();
                // Tries each blank-line-separated part as Base64 up to its first '-', keeping the
                // raw text when it isn't Base64. This finds the description whether the body is
                // encoded or not.
                Assert.Contains("No imprime", string.Concat(mensaje.Datos.Split(new[] { "\r\n\r\n" }, StringSplitOptions.None).Select(p =>
                {
                    try { return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(p.Split('-')[0])); }
                    catch (FormatException) { return p; }
                })));
                // The raw message must also mention informeLog.
                Assert.Contains("informeLog", mensaje.Datos);
            }
            Cerrar(principal);
        }
    }
}
