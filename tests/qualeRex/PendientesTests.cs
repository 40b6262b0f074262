using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Trabajos de la pestaña de prescripciones pendientes, aparte de dispensar, con la ventana abierta como el anfitrión.
    /// </summary>
    public class PendientesTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public PendientesTests(VentanaFixture v)
        {
            _V = v;
        }

        private static void Poner(object objeto, string nombre, object valor)
        {
            objeto.GetType().GetProperty(nombre, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(objeto, valor);
        }

        /// <summary>Cierra la ventana sin la pregunta de salida (con sus demás diálogos) y espera a que se cierre.</summary>
        private void Cerrar()
        {
            Form principal = _V.Principal;
            principal.GetType().GetField("CERRAR_SIN_PREGUNTAR", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(principal, true);
            principal.Close();
            Assert.True(Esperar(() => principal.IsDisposed, 30000), string.Join("\n", _V.Dialogos));
        }

        /// <summary>Abre la ventana con el paciente y enfoca la fila de la prescripción; devuelve el módulo.</summary>
        private object AbrirEnPrescripcion(string tis, string idPrescripcion, string parametros = "")
        {
            Form principal = _V.Abrir(tis, parametros);
            IList lista = (IList)Campo(Campo(Campo(principal, "Context"), "Binding"), "Prescripciones");
            Assert.True(Esperar(() => lista.Count > 0, 30000), string.Join("\n", _V.Dialogos));
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            int fila = lista.Cast<object>().ToList().FindIndex(p => (string)Campo(p, "IdPrescripcion") == idPrescripcion);
            object vista = Campo(modulo, "gViewPrescPendientes");
            Poner(vista, "FocusedRowHandle", Invocar(vista, "GetRowHandle", fila));
            Bombear(300);
            return modulo;
        }

        /// <summary>PDF escritos para el visor (carpeta PDF del día) desde un momento, con su texto.</summary>
        private static string[] Pdfs(DateTime desde)
        {
            string carpeta = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaGallania", "PDF", DateTime.Now.ToString("yyyyMMdd"));
            return Directory.Exists(carpeta) ? Directory.GetFiles(carpeta, "*.pdf").Where(f => File.GetLastWriteTime(f) >= desde.AddSeconds(-1))
                .Select(f => File.ReadAllText(f)).ToArray() : new string[0];
        }

        [Fact]
        public void InformacionAdicional_HojaTratamientoEnElIdiomaElegido_YPlantillaCupones_EnPdf()
        {
            object modulo = AbrirEnPrescripcion("12345678", "1000001");
            object contexto = Campo(modulo, "Context");
            Poner(Campo(Campo(_V.Principal, "modRegistro"), "chkEdRegDetailed"), "Checked", true);
            string profesional = null;
            _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("Información Adicional de la Prescripción", f =>
            {
                profesional = Control(f, "lblxProfesional").Text;
                f.Close();
            }));
            Invocar(modulo, "sbtExtendedInfo_Click", null, EventArgs.Empty);
            Assert.Equal("282812345 - ANA, GARCIA LOPEZ", profesional);

            // Hoja de tratamiento activo en euskera, y la plantilla de cupones: cada una se guarda en PDF para el visor.
            DateTime inicio = DateTime.Now;
            _V.Responder("Seleccione el idioma", "Euskera");
            Invocar(modulo, "sbtnHTA_Click", modulo, EventArgs.Empty);
            Assert.Contains(Pdfs(inicio), t => t.Contains("Hoja de tratamiento activo") && t.Contains("PARACETAMOL"));
            string registro = ((Control)Campo(contexto, "LogRtf")).Text;
            Assert.Contains(">EU</idiomaPaciente>", registro);
            System.Threading.Thread.Sleep(1100);
            inicio = DateTime.Now;
            Invocar(modulo, "sbtnPDF_Click", null, EventArgs.Empty);
            Assert.Contains(Pdfs(inicio), t => t.Contains("Plantilla de cupones precinto"));

            // Si la hoja ha cambiado, se vuelve a pedir al cerrar, con la pregunta de tres botones.
            System.Threading.Thread.Sleep(1100);
            inicio = DateTime.Now;
            Poner(contexto, "ShowAskingHta", true);
            _V.Responder("ha cambiado", "Castellano");
            Cerrar();
            Assert.Contains(Pdfs(inicio), t => t.Contains("Hoja de tratamiento activo"));
        }

        [Fact]
        public void Diligencia_PreciosMenores_Encargo_LimpiarYPaneles()
        {
            object modulo = AbrirEnPrescripcion("12345678", "1000001", "<gestionarencargos valor=\"true\"/>");
            object contexto = Campo(modulo, "Context");
            IList lista = (IList)Campo(Campo(contexto, "Binding"), "Prescripciones");
            object presc = lista.Cast<object>().First(p => (string)Campo(p, "IdPrescripcion") == "1000001");

            // Pestaña de precios menores de la prescripción enfocada: su conjunto homogéneo, con el paracetamol prescrito.
            object pestanas = Campo(modulo, "xTabInfoPrescripcion");
            Poner(pestanas, "SelectedTabPage", Campo(modulo, "xTabPreciosMenores"));
            Bombear(300);
            Assert.Contains(((ListBox)Campo(modulo, "lstBoxPPrecioMenor")).Items.Cast<object>(), i => i.ToString().Contains("PARACETAMOL KERN"));

            // Se prepara el envase leyendo su código; la diligencia queda en la prescripción.
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            lector.Text = "698765";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Bombear(300);
            Assert.Equal("698765", Campo(presc, "CodigoDispensado"));
            // Como al volver a la fila con el ratón: se rellena su detalle.
            object vista = Campo(modulo, "gViewPrescPendientes");
            int fila = (int)Campo(vista, "FocusedRowHandle");
            Poner(vista, "FocusedRowHandle", fila + 1);
            Poner(vista, "FocusedRowHandle", fila);
            ComboBox tipo = (ComboBox)Campo(modulo, "comboBoxTipo");
            ComboBox motivo = (ComboBox)Campo(modulo, "comboBoxMotivo");
            Assert.True(tipo.Enabled);
            tipo.SelectedIndex = 0;
            motivo.SelectedIndex = 0;
            ((Control)Campo(modulo, "memoEditObservaciones")).Text = "Sin existencias";
            object diligencia = Campo(presc, "Diligencia");
            Assert.Equal("SUS", Campo(Campo(diligencia, "tipo"), "id"));
            Assert.Equal("URG", Campo(Campo(diligencia, "motivo"), "codigo"));
            Assert.Equal("Sin existencias", Campo(diligencia, "observaciones"));

            // Encargo del cliente (Ctrl+F8): se devuelve al anfitrión en el XML al cerrar.
            _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("Edición de encargos", f =>
            {
                if (Control(f, "txtDescripcion").Text == "")
                    Control(f, "txtDescripcion").Text = "PARACETAMOL KERN 1 G 40 COMP";
                Control(f, "txtUnidades").Text = "2";
                Control(f, "txtEntregaACuenta").Text = "0";
                Control(f, "txtMovil2").Focus(); Tests.eRGenComponents.Teclado.Escribir("600222333", 0);
                Esperar(() => Control(f, "txtMovil2").Text.EndsWith("333"), 5000);
                // Fuera del tic que contesta, para que se conteste también el aviso que abre.
                f.BeginInvoke((Action)(() => Boton(f, "sBtnAceptar").PerformClick()));
            }));
            Invocar(modulo, "SolicitarEncargo");
            Assert.Contains("698765", (string)Campo(contexto, "Encargos"));
            Assert.Contains("Telefono valor=\"600222333\"", (string)Campo(contexto, "Encargos"));
            // Otro encargo a un cliente de paso: Pedir, confirmar el proveedor y Cancelar devuelve el pedido y el cliente.
            string previos = (string)Campo(contexto, "Encargos");
            _V.Responder("Proveedor para envío", "BAceptar");
            _V.Respuestas.Insert(0, new System.Collections.Generic.KeyValuePair<string, Action<Form>>("Edición de encargos", f =>
            {
                if (Control(f, "txtCliente2").Text == "JUAN DE PASO") return;
                Control(f, "txtCliente2").Text = "JUAN DE PASO";
                Control(f, "txtMovil2").Focus(); Tests.eRGenComponents.Teclado.Escribir("600444555", 0);
                Esperar(() => Control(f, "txtMovil2").Text.EndsWith("555"), 5000);
                f.BeginInvoke((Action)(() => { Boton(f, "sBtnPedir").PerformClick(); Boton(f, "sBtnCancelar").PerformClick(); }));
            }));
            Invocar(modulo, "SolicitarEncargo");
            string pedido = ((string)Campo(contexto, "Encargos")).Substring(previos.Length);
            Assert.Contains("<Pedido>", pedido);
            Assert.Contains("JUAN DE PASO", pedido);
            Assert.Contains("Telefono valor=\"600444555\"", pedido);

            // Con la diligencia pasada a Incidencia (no el primer tipo) y a otro motivo, el ibuprofeno leído va a su línea sin diligencia.
            tipo.SelectedIndex = 1;
            motivo.SelectedIndex = 1;
            lector.Text = "654321";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Bombear(300);
            object otra = Invocar(vista, "GetFocusedRow");
            Assert.Equal("654321", Campo(otra, "CodigoDispensado"));
            Assert.Null(Campo(otra, "Diligencia"));
            Assert.Equal(-1, tipo.SelectedIndex);
            // Lo mismo al volver a ella desde la línea con diligencia, ya con su envase.
            int otraFila = (int)Campo(vista, "FocusedRowHandle");
            Poner(vista, "FocusedRowHandle", fila);
            Assert.Equal(1, tipo.SelectedIndex);
            Poner(vista, "FocusedRowHandle", otraFila);
            Assert.Null(Campo(otra, "Diligencia"));
            Assert.Equal(-1, tipo.SelectedIndex);
            // En ella, solo un tipo y una nota: el motivo queda vacío (no el de la otra línea); al volver se lee y se corrige.
            Control nota = (Control)Campo(modulo, "memoEditObservaciones");
            tipo.SelectedIndex = 1;
            nota.Text = "Sin motivo";
            Assert.Equal(-1, motivo.SelectedIndex);
            Poner(vista, "FocusedRowHandle", fila);
            Poner(vista, "FocusedRowHandle", otraFila);
            Assert.Equal(1, tipo.SelectedIndex);
            Assert.Equal(-1, motivo.SelectedIndex);
            Assert.Equal("Sin motivo", nota.Text);
            nota.Text = "Corregida";
            Assert.Equal("Corregida", Campo(Campo(otra, "Diligencia"), "observaciones"));

            // Mostrar y ocultar paneles, limpiar errores y la pestaña.
            object panel = Campo(modulo, "PendientesSubSplitContainerControl");
            object antes = Campo(panel, "PanelVisibility");
            Invocar(modulo, "sBtnShowHideProperties_Click", Campo(modulo, "sBtnShowHideProperties"), EventArgs.Empty);
            Assert.NotEqual(antes, Campo(panel, "PanelVisibility"));
            RichTextBox errores = (RichTextBox)Campo(modulo, "richTxtBoxErrores");
            errores.Text = "error";
            Invocar(modulo, "sBtnCleanErrors_Click", null, EventArgs.Empty);
            Assert.Equal("", errores.Text);
            Invocar(modulo, "sBtnLimpiarRP_Click", null, EventArgs.Empty);
            Assert.Empty(lista);

            Cerrar();
            Assert.Contains("<Encargos>", File.ReadAllText(_V.RutaXml));
        }

        [Fact]
        public void DispensacionesDeLaPrescripcion_Lista_Imprime_Exporta_YFiltra()
        {
            new Tests.PrintUtilsNet.ColaPdf();
            object modulo = AbrirEnPrescripcion("12345678", "1000001", "<evitarcierre valor=\"true\"/>");
            object contexto = Campo(modulo, "Context");
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            lector.Text = "698765";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            _V.Responder("No preparadas", "Sí");
            Invocar(modulo, "sBtnDispensarTodas_Click", null, EventArgs.Empty);
            IList lista = (IList)Campo(Campo(contexto, "Binding"), "Prescripciones");
            Assert.True(Esperar(() => lista.Count > 0, 30000), string.Join("\n", _V.Dialogos));
            object vista = Campo(modulo, "gViewPrescPendientes");
            Poner(vista, "FocusedRowHandle", Invocar(vista, "GetRowHandle", lista.Cast<object>().ToList().FindIndex(p => (string)Campo(p, "IdPrescripcion") == "1000001")));
            Poner(contexto, "ImpresoraGenerica", Tests.PrintUtilsNet.ColaPdf.Cola);

            string fichero = Path.Combine(Path.GetTempPath(), "disp_" + Guid.NewGuid().ToString("N") + ".xls");
            _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("guardarán los datos", f =>
            {
                Todos(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fichero;
                Todos(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Guardar").PerformClick();
            }));
            int filas = -1;
            bool filtro = false, sinFiltro = true;
            DateTime inicio = DateTime.Now;
            _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("Dispensaciones de la Prescripción", f =>
            {
                // Una sola vez: mientras imprime y exporta el diálogo sigue abierto.
                if (filas >= 0) return;
                object vista = Campo(f, "gView");
                filas = (int)Campo(vista, "RowCount");
                Invocar(f, "gView_EditorKeyDown", vista, new KeyEventArgs(Keys.A));
                filtro = (bool)Campo(Campo(vista, "OptionsView"), "ShowAutoFilterRow");
                Invocar(f, "gView_EditorKeyDown", vista, new KeyEventArgs(Keys.Return));
                sinFiltro = (bool)Campo(Campo(vista, "OptionsView"), "ShowAutoFilterRow");
                // Fuera del tic que contesta, para que se contesten también sus diálogos.
                f.BeginInvoke((Action)(() =>
                {
                    Invocar(f, "sBtnPrinter_Click", null, EventArgs.Empty);
                    Invocar(f, "sBtnExportar_Click", null, EventArgs.Empty);
                    f.Close();
                }));
            }));
            Invocar(modulo, "sBtnDispensacionesPrescripcion_Click", null, EventArgs.Empty);
            Assert.True(filas == 1, filas + "\n" + string.Join("\n", _V.Dialogos));
            Assert.True(filtro);
            Assert.False(sinFiltro);
            Assert.Contains("698765", File.ReadAllText(fichero));
            Assert.NotNull(Tests.PrintUtilsNet.ColaPdf.Esperar(inicio, t => t.Contains("Id. Dispensación") && t.Contains("698765")));
            File.Delete(fichero);
            // Con "evitar cierre" la ventana se cierra confirmándolo, cuando las esperas (en su hilo) ya se han cerrado.
            Assert.True(Esperar(() => _V.Principal.Enabled && Application.OpenForms.Count == 1, 15000));
            _V.Responder("cerrar la ventana", "Yes");
            _V.Principal.Close();
            Assert.True(Esperar(() => _V.Principal.IsDisposed, 30000), string.Join("\n", _V.Dialogos));
        }
    }
}
