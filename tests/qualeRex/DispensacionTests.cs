using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraGrid.Views.Grid;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    public class DispensacionTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public DispensacionTests(VentanaFixture v)
        {
            _V = v;
        }

        private object Contexto => Campo(_V.Principal, "Context");
        private object Pendientes => Campo(_V.Principal, "modPrescripcionesPendientes");
        private List<global::qualeRex.Model.CreditoPrescripcion> Prescripciones =>
            ((System.Windows.Forms.BindingSource)Campo(Campo(Contexto, "Binding"), "Prescripciones")).Cast<global::qualeRex.Model.CreditoPrescripcion>().ToList();

        private object Consulta(string sql)
        {
            using (SqlConnection c = new SqlConnection(_V.Sql.ConnectionString))
            {
                c.Open();
                return new SqlCommand(sql, c).ExecuteScalar();
            }
        }

        [Fact(Skip = "Issue 9 en curso: la carga de las prescripciones aún no se ve en la rejilla")]
        public void Apertura_CreaSuConfiguracionYCargaLasPrescripcionesConAvisosYCopago()
        {
            _V.Abrir("12345678");
            Assert.True(File.Exists(global::qualeRex.Classes.SessionContext.XMLCONF));
            Assert.Equal("ES", Consulta("SELECT Cadena FROM Varios WHERE IdEntorno = 'CONFIG_RE_VAS' AND IdIdentificador = 'Idioma'"));
            Assert.True(Prescripciones.Count > 0, string.Join("\n", _V.Dialogos));
            Assert.All(Prescripciones, p => Assert.NotNull(p.IconoTipoReceta));
            Assert.Contains(_V.Dialogos, d => d.Contains("Existen Advertencias"));
            Assert.Contains(_V.Dialogos, d => d.Contains("Datos copago"));
            _V.Cerrar();
        }

        [Theory(Skip = "Issue 9 en curso: un TIS desconocido muestra el error de artículos, no el del servicio")]
        [InlineData("12AB", "Formato de CIP incorrecto")]
        [InlineData("99999999", "Paciente no encontrado")]
        public void Identificacion_RechazaElTisVacioMalFormadoODesconocido(string tis, string mensaje)
        {
            _V.Abrir(tis);
            Assert.True(_V.Dialogos.Any(d => d.Contains(mensaje)), string.Join("\n", _V.Dialogos));
            Assert.Empty(Prescripciones);
            _V.Cerrar();
        }

        [Fact(Skip = "Issue 9 en curso: el escáner no prepara la prescripción en la rejilla")]
        public void Dispensacion_PreparaPorEscanerYPorCeldaYAlDispensarRegistraVentasYRobot()
        {
            _V.Responder("Frm_Sustitucion", "sBtnAceptar");
            _V.Abrir("12345678");
            object modulo = Pendientes;
            GridView vista = (GridView)Campo(modulo, "gViewPrescPendientes");
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");
            int prescripciones = Prescripciones.Count;

            // Por el escáner: el código de barras del envase.
            lector.Text = "8470006987650";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Assert.Single(Prescripciones, p => p.IsReadyForDispensing);

            // Quitar "preparada" la vacía.
            int fila = vista.GetRowHandle(Prescripciones.FindIndex(p => p.IsReadyForDispensing));
            vista.FocusedRowHandle = fila;
            Invocar(vista, "AlternarCasilla", fila, vista.Columns["IsReadyForDispensing"]);
            Assert.DoesNotContain(Prescripciones, p => p.IsReadyForDispensing);

            // Escribiendo el código en la celda de la fila.
            vista.FocusedRowHandle = fila;
            vista.SetRowCellValue(fila, (DevExpress.XtraGrid.Columns.GridColumn)Campo(modulo, "gColCodigoDispensado"), "698765");
            fila = vista.GetRowHandle(Prescripciones.FindIndex(p => p.CodigoPrescrito == "654321"));
            vista.FocusedRowHandle = fila;
            vista.SetRowCellValue(fila, (DevExpress.XtraGrid.Columns.GridColumn)Campo(modulo, "gColCodigoDispensado"), "654321");
            Assert.Equal(2, Prescripciones.Count(p => p.IsReadyForDispensing));

            ((ToolStripMenuItem)Campo(_V.Principal, "MItemDispensarTodas")).PerformClick();
            Assert.True(Esperar(() => _V.Principal.IsDisposed), string.Join("\n", _V.Dialogos));
            Assert.Equal(2, Convert.ToInt32(Consulta("SELECT COUNT(*) FROM QualeRex_Ventas")));
            Assert.Equal(2, Convert.ToInt32(Consulta("SELECT COUNT(*) FROM HistoRowa")));
            XmlDocument devuelto = new XmlDocument();
            devuelto.Load(_V.RutaXml);
            Assert.NotNull(devuelto.SelectSingleNode("//ventas/*[.//*[contains(., '698765')] or contains(., '698765')]"));
        }
    }
}
