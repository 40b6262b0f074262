/*
 * Drives the prescription window end to end through the shared VentanaFixture: Abrir opens it with
 * a patient id, handlers in Respuestas or given to Responder answer dialogs by title, and Campo
 * and Invocar reach private members by reflection. Results are checked in the grid's binding list,
 * in SQL tables, in recorded dialogs and in the XML handed back. The last two tests only build
 * request and result beans.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Win32;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;
using V3 = qualeRex.Beans.Ncd.API_NCD_ComunV3;

namespace Tests.qualeRex
{
    /// <summary>
    /// xUnit creates one VentanaFixture for the whole class and a new instance of this class per
    /// test, so window state passes between tests only through the fixture.
    /// </summary>
    public class DispensacionTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public DispensacionTests(VentanaFixture v)
        {
            _V = v;
        }

        private object Contexto => Campo(_V.Principal, "Context");
        private object Pendientes => Campo(_V.Principal, "modPrescripcionesPendientes");
        /// <summary>
        /// Read by reflection on each use and copied into a new list, so a lambda given to Esperar
        /// sees the current rows.
        /// </summary>
        private List<global::qualeRex.Model.CreditoPrescripcion> Prescripciones =>
            ((System.Windows.Forms.BindingSource)Campo(Campo(Contexto, "Binding"), "Prescripciones")).Cast<global::qualeRex.Model.CreditoPrescripcion>().ToList();

        /// <summary>
        /// Opens a new connection per call and returns the first column of the first row; callers
        /// convert counts with Convert.ToInt64 before comparing with long literals.
        /// </summary>
        private object Consulta(string sql)
        {
            using (SqlConnection c = new SqlConnection(_V.Sql.ConnectionString))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        [Fact]
        public void Apertura_CreaSuConfiguracionYCargaLasPrescripcionesConAvisosYCopago()
        {
            // El paciente por la banda de su tarjeta (formato nacional: centinela, CIP, código SNS, comunidad y nombre).
            _V.Abrir(("%" + "12345678".PadRight(16) + " BBBB000000000001 16 DIAZ/MORENO/CARMEN").PadRight(77) + "?");
            Assert.Contains("Identificación: 12345678", _V.Dialogos);
            Assert.True(File.Exists(global::qualeRex.Classes.SessionContext.XMLCONF));
            Assert.Equal("ES", Consulta("SELECT Cadena FROM Varios WHERE IdEntorno = 'CONFIG_RE_VAS' AND IdIdentificador = 'Idioma'"));
            Assert.True(Prescripciones.Count > 0, string.Join("\n", _V.Dialogos));
            Assert.All(Prescripciones, p => { Assert.NotNull(p.IconoTipoReceta); Assert.NotNull(p.IconosCred); });
            Assert.Contains(_V.Dialogos, d => d.Contains("Existen Advertencias"));
            Assert.Contains(_V.Dialogos, d => d.Contains("Datos copago") && !d.Contains("&nbsp;"));

            // Segunda identificación en la misma ventana (Cambiar de Paciente), con el TIS escrito.
            _V.Tis = "12345";
            // The fixture's private _TisEscrito flag is set back to false before the patient menu
            // item is clicked; if the field is renamed, GetField returns null and this line
            // throws.
            typeof(VentanaFixture).GetField("_TisEscrito", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(_V, false);
            ((ToolStripMenuItem)Campo(_V.Principal, "MItemPaciente")).PerformClick();
            Assert.True(Esperar(() => Prescripciones.Any(p => p.CodigoPrescrito == "700002"), 30000), string.Join("\n", _V.Dialogos));
            // The five-digit TIS 12345 is shown left-padded with zeros to eight digits.
            Assert.Contains("Identificación: 00012345", _V.Dialogos);
            _V.Cerrar();
        }

        /// <summary>
        /// Each InlineData row runs as its own test against the same fixture: an empty TIS, one
        /// with letters and an eight-digit one with no patient, each with the text its warning must
        /// contain.
        /// </summary>
        [Theory]
        [InlineData("", "No se ha identificado a ningún Paciente")]
        [InlineData("12AB", "Formato de CIP incorrecto")]
        [InlineData("99999999", "No existe ningún paciente con la TIS '99999999'")]
        public void Identificacion_RechazaElTisVacioMalFormadoODesconocido(string tis, string mensaje)
        {
            _V.Abrir(tis);
            // Sin paciente leído, pedir las prescripciones lo avisa.
            ((Button)Campo(Pendientes, "sBtnAdd")).PerformClick();
            Assert.True(_V.Dialogos.Any(d => d.Contains(mensaje)), string.Join("\n", _V.Dialogos));
            Assert.Empty(Prescripciones);
            _V.Cerrar();
        }

        [Fact]
        public void Dispensacion_PreparaPorEscanerYPorCeldaYAlDispensarRegistraVentasYRobot()
        {
            // UTC start time, compared after closing with the UTC write times of the log files to
            // find the one this run wrote.
            DateTime inicio = DateTime.UtcNow;
            // En la sustitución se elige el segundo crédito del paracetamol.
            _V.Respuestas.Add(new KeyValuePair<string, Action<Form>>("Frm_Sustitucion", f =>
            {
                GridView creditos = (GridView)Campo(f, "gViewPrescripciones");
                // Selects the first row whose prescription column holds 100102; First throws if
                // the substitution dialog lists no such credit.
                global::eRGenForms.Clases.XtraGridUtils.SelectRowByHandle(creditos, Enumerable.Range(0, creditos.RowCount).First(i => Equals(creditos.GetRowCellValue(i, (DevExpress.XtraGrid.Columns.GridColumn)Campo(f, "gColPrescripcion")), "100102")), null);
                Boton(f, "sBtnAceptar").PerformClick();
            }));
            _V.Responder("Existen Prescripciones No preparadas", "Sí");
            _V.Respuestas.Add(new KeyValuePair<string, Action<Form>>("Frm_CambioPVP", f =>
            {
                Control(f, "txtBoxNuevoPvp").Text = "3,10";
                Boton(f, "BAceptar").PerformClick();
            }));
            // Robot configurado en el puesto, como lo deja el anfitrión en el registro.
            ActivarRobot("N");
            // The resguardo setting passed here is what the receipt question checked after closing
            // follows.
            _V.Abrir("12345678", "<resguardo valor=\"P\"/>");
            // Removed right after opening so the robot setting does not stay in the registry for
            // later tests; the window has already read it.
            Registry.CurrentUser.DeleteSubKeyTree(@"SOFTWARE\Minetra\Dispensadores");
            object modulo = Pendientes;
            GridView vista = (GridView)Campo(modulo, "gViewPrescPendientes");
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");

            // Por el escáner: el código de barras del envase.
            lector.Text = "8470006987650";
            // The scanned 8470006987650 is the EAN-13 of national code 698765: prefix 847000, the
            // code, and check digit 0, since 35 plus three times 25 makes 110.
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Assert.Contains(_V.Dialogos, d => d.StartsWith("Frm_Sustitucion"));
            // El crédito elegido queda preparado y se pide su envase al robot.
            Assert.Equal("100102", Prescripciones.Single(p => p.IsReadyForDispensing).IdCredito);
            Assert.Equal(1L, Convert.ToInt64(Consulta("SELECT COUNT(*) FROM HistoRowa WHERE IdArticu = '698765'")));

            // Quitar "preparada" la vacía.
            int fila = vista.GetRowHandle(Prescripciones.FindIndex(p => p.IsReadyForDispensing));
            vista.FocusedRowHandle = fila;
            // Toggling the checkbox of the focused ready row unmarks it, leaving no row ready.
            Invocar(vista, "AlternarCasilla", fila, vista.Columns["IsReadyForDispensing"]);
            Assert.DoesNotContain(Prescripciones, p => p.IsReadyForDispensing);

            // Escribiendo el código en la celda de la fila (antes, vaciarla no la rompe).
            vista.FocusedRowHandle = fila;
            // Clearing the cell first checks that a null code does not break the row before the
            // real code is written.
            vista.SetRowCellValue(fila, (DevExpress.XtraGrid.Columns.GridColumn)Campo(modulo, "gColCodigoDispensado"), null);
            vista.SetRowCellValue(fila, (DevExpress.XtraGrid.Columns.GridColumn)Campo(modulo, "gColCodigoDispensado"), "698765");
            fila = vista.GetRowHandle(Prescripciones.FindIndex(p => p.CodigoPrescrito == "654321"));
            vista.FocusedRowHandle = fila;
            vista.SetRowCellValue(fila, (DevExpress.XtraGrid.Columns.GridColumn)Campo(modulo, "gColCodigoDispensado"), "654321");
            Assert.Equal(2, Prescripciones.Count(p => p.IsReadyForDispensing));
            // F3: el PVP del medicamento preparado se cambia en Frm_CambioPVP.
            Invocar(modulo, "gridControlPendientes_KeyDown", Campo(modulo, "gridControlPendientes"), new KeyEventArgs(Keys.F3));
            Assert.Equal(3.10m, Prescripciones.Single(p => p.CodigoPrescrito == "654321").PvpComerDispensado);
            // Al salir de la rejilla se pide al robot lo preparado en la fila.
            Invocar(modulo, "gViewPrescPendientes_LostFocus", vista, EventArgs.Empty);

            ((ToolStripMenuItem)Campo(_V.Principal, "MItemDispensarTodas")).PerformClick();
            Assert.True(Esperar(() => _V.Principal.IsDisposed), string.Join("\n", _V.Dialogos));
            // Both counts go into one string so a failure shows them together; two distinct
            // articles means each ready row was requested from the robot.
            Assert.Equal("2 ventas, 2 artículos pedidos al robot", Consulta("SELECT COUNT(*) FROM QualeRex_Ventas") + " ventas, " +
                Consulta("SELECT COUNT(DISTINCT IdArticu) FROM HistoRowa WHERE IdArticu IN ('698765', '654321')") + " artículos pedidos al robot");
            // Al cerrar: el resguardo según su ajuste (preguntar), la sesión del paciente terminada en la pasarela, el
            // registro guardado y las ventas de vuelta en el XML.
            Assert.Contains(_V.Dialogos, d => d.Contains("Imprimir resguardo de la operación"));
            Assert.Empty(Prescripciones);
            Assert.Contains(Directory.GetFiles(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaLogs"),
                "*.rtf", SearchOption.AllDirectories), f => File.GetLastWriteTimeUtc(f) >= inicio);
            XmlDocument devuelto = new XmlDocument();
            devuelto.Load(_V.RutaXml);
            // Counts venta nodes whose codigoproducto valor attribute is either dispensed code.
            Assert.Equal(2, devuelto.SelectNodes("//ventas/venta[codigoproducto/@valor='698765' or codigoproducto/@valor='654321']").Count);
        }

        [Fact]
        public void PeticionDispensacionV3_SeClonaComoSuPropiaClase()
        {
            var peticion = new global::qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma { pacienteResidenciado = true };
            object copia = peticion.Clone();
            // IsType checks the exact class, so Clone must return this type, not a base, with the
            // flag copied.
            Assert.True(Assert.IsType<global::qualeRex.Beans.Ncd.PeticionRegistroDispensacionSinFirmaV3.PeticionRegistroDispensacionSinFirma>(copia).pacienteResidenciado);
        }

        [Fact]
        public void ErrorDispensacion_ConvierteResultadosSinAvisoOSinMensajesDeValidacion()
        {
            // Un resultado con mensajes de validación y sin aviso, y otro con aviso de error y sin lista de mensajes.
            V3.tipoResultadoDispensacion sinAviso = new V3.tipoResultadoDispensacion { idCredito = "100101", aviso = null };
            // The list is filled without being created here, and aviso on the other result is set
            // without a new object, so the bean types create both by default.
            sinAviso.mensajeValidacion.Add(new V3.tipoMensajesValidacion { categoria = V3.tipoCategoriaMensajeValidacion.ADVERTENCIA, motivo = new V3.tipoMotivo { codigo = "M1" } });
            V3.tipoResultadoDispensacion sinMensajes = new V3.tipoResultadoDispensacion { idCredito = "100102", mensajeValidacion = null };
            sinMensajes.aviso.categoria = V3.tipoCategoriaAviso.ERROR;
            // Built with null as its first argument; Errores keeps the input order, as the index
            // checks show.
            global::qualeRex.Classes.ErrorDispensacion error = new global::qualeRex.Classes.ErrorDispensacion(null, new List<V3.tipoResultadoDispensacion> { sinAviso, sinMensajes });
            Assert.Equal("M1", error.Errores[0].mensajeValidacion.Single().motivo.codigo);
            Assert.Equal(V3.tipoCategoriaAviso.ERROR, error.Errores[1].aviso.categoria);
            // A result given with a null message list comes back with an empty one, so it can be
            // iterated without a null check.
            Assert.Empty(error.Errores[1].mensajeValidacion);
        }
    }
}
