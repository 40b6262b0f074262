using System;
using System.Linq;
using System.Windows.Forms;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Pestañas de consulta de la ventana principal (Dispensaciones, Dispensaciones Servidor, Histórico y Cotejo),
    /// tras una dispensación hecha en la propia ventana, abierta como el anfitrión.
    /// </summary>
    public class PestanasTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public PestanasTests(VentanaFixture v)
        {
            _V = v;
        }

        /// <summary>Contesta el diálogo que contenga el texto con la acción, fuera del temporizador.</summary>
        private void Responder(string contiene, Action<Form> accion)
        {
            _V.Respuestas.Insert(0, new System.Collections.Generic.KeyValuePair<string, Action<Form>>(contiene, f => f.BeginInvoke(accion, f)));
        }

        /// <summary>Elige la pestaña como el usuario y devuelve su módulo.</summary>
        private static object Pestana(Form principal, string pagina, string modulo)
        {
            object tab = Campo(principal, "xTabControl");
            tab.GetType().GetProperty("SelectedTabPage").SetValue(tab, Campo(principal, pagina));
            Bombear(300);
            return Campo(principal, modulo);
        }

        [Fact]
        public void DispensacionHecha_EnDispensaciones_Servidor_Historico_YCotejoConInforme()
        {
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            _V.Responder("Existen Prescripciones No preparadas", "Sí");
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            System.Collections.IList ventas = (System.Collections.IList)Campo(contexto, "Ventas");
            object pendientes = Campo(principal, "modPrescripcionesPendientes");
            Assert.True(Esperar(() => !((DevExpress.XtraGrid.Views.Grid.GridView)Campo(pendientes, "gViewPrescPendientes")).IsEmpty, 30000));
            Control lector = (Control)Campo(pendientes, "txtBoxLectorCarga");
            lector.Text = "8470006987650";
            Invocar(pendientes, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);

            // Cotejo de las preparadas (Frm_Cotejo); evitar el cierre para seguir tras dispensar.
            Responder("¿Desea salir", f => Boton(f, "Yes").PerformClick());
            Menu(principal, "MItemCotejo");
            Assert.Contains(_V.Dialogos, d => d.StartsWith("Frm_Cotejo"));
            Assert.DoesNotContain(_V.Dialogos, d => d.Contains("Error al Cargar") || d.Contains("Cotejo de medicamentos"));
            Menu(principal, "MItemEvitarCierre");
            Assert.True((bool)Campo(Campo(Campo(contexto, "Configuracion"), "Parametros"), "EvitarCierre"));
            Invocar(pendientes, "sBtnDispensarTodas_Click", null, EventArgs.Empty);
            Assert.True(Esperar(() => ventas.Count > 0, 30000), string.Join("\n", _V.Dialogos));

            // Dispensaciones hechas, de hoy y todas, con su detalle.
            object disp = Pestana(principal, "xTPageDispensaciones", "modDispensaciones");
            BindingSource etickets = (BindingSource)Campo(disp, "bsDispensaciones");
            Invocar(disp, "sBtnGetDispensaciones_Click", null, EventArgs.Empty);
            Assert.Equal(1, etickets.Count);
            ((CheckBox)Campo(disp, "chkBoxTodas")).Checked = true;
            Invocar(disp, "sBtnGetDispensaciones_Click", null, EventArgs.Empty);
            Bombear(300);
            Assert.Equal(Campo(etickets[0], "CodigoDispensacion"), ((Control)Campo(disp, "lblxDescIDDispensacion")).Text);

            // Dispensaciones que tiene el servidor en el mes, y su cotejo con las ventas (pestaña Cotejo).
            object servidor = Pestana(principal, "xTPageDispServidor", "modConsultaDispensaciones");
            Invocar(servidor, "sBtnConsultar_Click", null, EventArgs.Empty);
            Assert.Equal(1, ((BindingSource)Campo(servidor, "bindingSource")).Count);
            // Las recetas del sustituto son todas de régimen BLANCA, que el cotejo cuenta como no financiadas.
            ((CheckBox)Campo(servidor, "chkBoxNoFinanciadas")).Checked = true;
            Invocar(servidor, "sBtnCotejar_Click", null, EventArgs.Empty);
            object cotejo = Campo(principal, "modCotejo");
            Assert.Equal(1, ((BindingSource)Campo(cotejo, "bindingSource")).Count);

            // Histórico local por TSI, también con la venta guardada sin descripciones (columnas que admiten NULL).
            using (var conexion = new System.Data.SqlClient.SqlConnection(_V.Sql.ConnectionString))
            {
                conexion.Open();
                new System.Data.SqlClient.SqlCommand("UPDATE QualeRex_Ventas SET DescriPrescrito = NULL, DescriDispensado = NULL", conexion).ExecuteNonQuery();
            }
            object historico = Pestana(principal, "xTPageHistorico", "modHistorico");
            ComboBox tsi = (ComboBox)Campo(historico, "cBoxTsi");
            Assert.Equal(2, tsi.Items.Count);
            tsi.Text = (string)tsi.Items[1];
            Invocar(historico, "sBtnBuscar_Click", null, EventArgs.Empty);
            Assert.Equal(1, ((BindingSource)Campo(historico, "bindingHistorico")).Count);

            // Cotejo local: ventas del periodo, un envase leído y otro sin asignar, y su informe en PDF.
            ((CheckBox)Campo(cotejo, "chkBoxNoFinanciadas")).Checked = true;
            Invocar(cotejo, "sBtnObtenerVentas_Click", null, EventArgs.Empty);
            Assert.Contains("periodo: 1", ((Control)Campo(cotejo, "richTxtResumen")).Text);
            TextBox leido = (TextBox)Campo(cotejo, "txtBoxLector");
            foreach (string codigo in new[] { "698765", "654321" })
            {
                leido.Text = codigo;
                Invocar(cotejo, "txtBoxLector_KeyDown", leido, new KeyEventArgs(Keys.Enter));
            }
            string sinAsignar = null;
            Responder("Listado de Artículos sin Asignar", f =>
            {
                sinAsignar = string.Join(", ", ((BindingSource)Campo(f, "bSource")).Cast<object>().Select(a => Campo(a, "Codigo") + " " + Campo(a, "Descripcion")));
                Boton(f, "sBtnAceptar").PerformClick();
            });
            Invocar(cotejo, "sBtnSinAsignar_Click", null, EventArgs.Empty);
            Assert.Equal("654321 IBUPROFENO CINFA 600 MG 40 COMP", sinAsignar);
            Invocar(cotejo, "sBtnCotejar_Click", null, EventArgs.Empty);
            Assert.Contains("Unidades cotejadas: 1", ((Control)Campo(cotejo, "richTxtResumen")).Text);
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            Invocar(cotejo, "sBtnImprimir_Click", null, EventArgs.Empty);
            string carpeta = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaGallania");
            Assert.Contains(System.IO.Directory.GetFiles(carpeta, "Cotejo_*.pdf"), f => System.IO.File.GetLastWriteTime(f) >= inicio && System.IO.File.ReadAllText(f).Contains("698765"));
            Menu(principal, "MItemEvitarCierre");
            Cerrar(principal);
        }
    }
}
