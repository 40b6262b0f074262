using System;
using System.Collections;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Búsquedas de artículos desde las prescripciones pendientes (con la petición al robot) y la petición del NIF de los
    /// psicótropos, con la ventana abierta como el anfitrión.
    /// </summary>
    public class ArticulosTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public ArticulosTests(VentanaFixture v)
        {
            _V = v;
        }

        private object Consulta(string sql)
        {
            using (SqlConnection c = new SqlConnection(_V.Sql.ConnectionString))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        /// <summary>Abre la ventana con el paciente y enfoca la fila de la prescripción; devuelve el módulo.</summary>
        private object AbrirEnPrescripcion(string tis, string idPrescripcion)
        {
            Form principal = _V.Abrir(tis);
            IList lista = (IList)Campo(Campo(Campo(principal, "Context"), "Binding"), "Prescripciones");
            Assert.True(Esperar(() => lista.Count > 0, 30000), string.Join("\n", _V.Dialogos));
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            GridView vista = (GridView)Campo(modulo, "gViewPrescPendientes");
            vista.FocusedRowHandle = vista.GetRowHandle(lista.Cast<object>().ToList().FindIndex(p => (string)Campo(p, "IdPrescripcion") == idPrescripcion));
            Bombear(300);
            return modulo;
        }

        /// <summary>Formulario abierto (no modal) del tipo dado.</summary>
        private static Form Abierto(string tipo)
        {
            Form f = null;
            Esperar(() => (f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.GetType().Name == tipo && x.Visible)) != null, 20000);
            Tests.eRGenForms.Formularios.Esperar();
            return f;
        }

        [Fact]
        public void BusquedaArticulosF5_PideAlRobotElEscogido_YCtrlGMuestraSuGrupoHomogeneo()
        {
            // Robot configurado en el puesto, como lo deja el anfitrión en el registro; la ventana lo lee al abrirse.
            ActivarRobot("N");
            object modulo;
            try
            {
                modulo = AbrirEnPrescripcion("12345678", "1000001");
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Dispensadores");
            }
            Control rejilla = (Control)Campo(modulo, "gridControlPendientes");

            // Ctrl+G: el conjunto homogéneo del paracetamol prescrito, solo para consultar.
            Invocar(modulo, "gridControlPendientes_KeyDown", rejilla, new KeyEventArgs(Keys.Control | Keys.G));
            Form grupo = Abierto("SearchFrm_Generico");
            GridView articulos = (GridView)Campo(grupo, "gViewArticulosConjunto");
            Assert.Equal("698765", articulos.GetDataRow(0)["IdArticu"]);
            Assert.False((bool)Campo(grupo, "EnableItemSelection"));
            grupo.Close();

            // F5: la búsqueda de artículos en el grupo de lo prescrito; el escogido está en el robot, que lo sirve, y su
            // regla de envío queda como estaba (sin fila propia).
            Invocar(modulo, "gridControlPendientes_KeyDown", rejilla, new KeyEventArgs(Keys.F5));
            Form busqueda = Abierto("SearchFrm_Articulo");
            Tests.eRGenForms.Formularios.Enfocar((GridView)Campo(busqueda, "gViewArticulosConjunto"), "IdArticu", "698765");
            Tests.eRGenForms.Formularios.Pulsar(busqueda, "sBtnAceptar");
            object presc = ((GridView)Campo(modulo, "gViewPrescPendientes")).GetFocusedRow();
            global::valsaVia.Robot.Robot_Estado pedido = ((System.Collections.Generic.List<global::valsaVia.Robot.Robot_Estado>)Campo(presc, "ListaProductosSolicitados")).Single();
            Assert.Equal("698765", pedido.CodigoDispensado);
            Assert.Equal(0L, Convert.ToInt64(Consulta("SELECT COUNT(*) FROM InfoRowa WHERE IdArticu = '698765'")));
            // El temporizador de F5 sigue la orden hasta servida.
            Assert.True(Esperar(() => pedido.Ok, 20000), string.Join("\n", _V.Dialogos));
            Assert.Equal(1L, Convert.ToInt64(Consulta("SELECT COUNT(*) FROM HistoRowa WHERE IdArticu = '698765' AND Estado = 4")));
            _V.Cerrar();
        }

        [Fact]
        public void Psicotropo_PacienteSinNif_PideElNifDeQuienRecogeYLoValida()
        {
            // La paciente se identifica con otro documento; al preparar su alprazolam se pide el NIF, que se valida.
            int intentos = 0;
            _V.Respuestas.Add(new System.Collections.Generic.KeyValuePair<string, Action<Form>>("FrmSolicitarDNILibroRecet", f =>
            {
                Control(f, "txtBoxNIF").Text = ++intentos == 1 ? "12345678A" : "12345678Z";
                // Fuera del tic que contesta, para que se conteste también el aviso del NIF no válido.
                f.BeginInvoke((Action)(() => Boton(f, "Aceptar").PerformClick()));
            }));
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            object modulo = AbrirEnPrescripcion("11223344", "4000001");
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");
            lector.Text = "700002";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Bombear(300);
            object presc = ((GridView)Campo(modulo, "gViewPrescPendientes")).GetFocusedRow();
            Assert.Equal("700002", Campo(presc, "CodigoDispensado"));
            Assert.Equal(2, intentos);
            Assert.Contains(_V.Dialogos, d => d.Contains("NIF no válido"));
            Assert.Equal("12345678Z", Campo(presc, "NIFRecoge"));
            _V.Cerrar();
        }
    }
}
