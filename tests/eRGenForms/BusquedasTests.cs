/*
 * Drives the search forms against the fixture's sample database. Each test opens a form, reaches
 * its private tab pages, grid views and datasets by field name through Campo, focuses a row by
 * column value with Enfocar, presses a button with Pulsar and checks what the form returns.
 * Contestar runs an action and returns the text of any message it raised, or an empty string when
 * none appeared. Esperar gives pending loads time to finish before counts are read.
 */
using System.Data;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using eRGenForms.Busquedas;
using Tests.Support;
using valsaVia;
using Xunit;
using static Tests.eRGenForms.Formularios;

namespace Tests.eRGenForms
{
    /// <summary>
    /// Búsquedas de eRGenForms sobre la base de datos de ejemplo del sustituto de SQL Server.
    /// </summary>
    public class BusquedasTests : IClassFixture<SqlServerFixture>
    {
        private readonly string Conexion;

        public BusquedasTests(SqlServerFixture sql)
        {
            Conexion = sql.ConnectionString;
        }

        [Fact]
        public void BusquedaArticulos_CadaPestanaCargaSusFilasYElFiltroPasaALaSiguiente()
        {
            using (SearchFrm_Articulo busqueda = new SearchFrm_Articulo(Conexion, true) { MostrarGruposVMPP = true })
            {
                Abrir(busqueda);
                DataSet datos = Campo<DataSet>(busqueda, "DSArticulos");
                Assert.Equal(6, datos.Tables["TAlmacen"].Rows.Count);
                // Filters the first column of the stock view to descriptions starting with IBU,
                // and the loop below checks that each tab switch carries that filter to the next
                // master view.
                Campo<GridView>(busqueda, "gViewAlmacen").Columns[0].FilterInfo = new ColumnFilterInfo("[Descripcion] LIKE 'IBU%'");

                // Página, vista maestra, filas con el filtro, tabla de artículos del elemento enfocado y sus filas.
                foreach (var p in new[] { ("xPageConsejo", "gViewConsejo", 3, (string)null, 0),
                                          ("xPageConjuntos", "gViewConjuntos", 1, "TArticulosConjunto", 2),
                                          ("xPagePMaximos", "gViewPreciosMaximos", 1, "TArticulosPMaximos", 2),
                                          ("xPagePrincipioActivo", "gViewPrincipiosActivos", 1, "TArticulosPActivo", 3),
                                          ("xPageGruposVMPP", "gViewGruposVMPP", 1, "TArticulosGrupoVMPP", 3) })
                {
                    // Esperar follows each page selection and each focus change, so the rows they
                    // load are present before they are counted.
                    Campo<XtraTabControl>(busqueda, "xTabControl").SelectedTabPage = Campo<XtraTabPage>(busqueda, p.Item1);
                    Esperar();
                    GridView maestra = Campo<GridView>(busqueda, p.Item2);
                    Assert.Contains("LIKE 'IBU%'", maestra.Columns[0].FilterInfo.FilterString);
                    Assert.Equal(p.Item3, maestra.RowCount);
                    if (p.Item4 != null)
                    {
                        // Focusing the first master row fills its articles table; the advice page
                        // has no such table, so that step is skipped for it.
                        maestra.FocusedRowHandle = 0;
                        Esperar();
                        Assert.Equal(p.Item5, datos.Tables[p.Item4].Rows.Count);
                    }
                }

                Campo<XtraTabControl>(busqueda, "xTabControl").SelectedTabPage = Campo<XtraTabPage>(busqueda, "xPageExternas");
                Esperar();
                // The external page is checked only by the code of its first row, 800001 in the
                // sample data.
                Assert.Equal("800001", datos.Tables["TExternas"].Rows[0]["Codigo"].ToString());
            }
        }

        [Fact]
        public void BusquedaArticulos_AceptarDevuelveElArticuloYCancelarNinguno()
        {
            using (SearchFrm_Articulo busqueda = new SearchFrm_Articulo(Conexion, false))
            {
                Abrir(busqueda);
                Enfocar(Campo<GridView>(busqueda, "gViewAlmacen"), "Codigo", "654321");
                Pulsar(busqueda, "sBtnAceptar");
                // Accepting reports no cancellation, closes with OK and returns the focused
                // article.
                Assert.False(busqueda.OperacionCancelada);
                Assert.Equal(System.Windows.Forms.DialogResult.OK, busqueda.DialogResult);
                Assert.Equal("654321", busqueda.MedicamentoSeleccionado.Codigo);
            }
            using (SearchFrm_Articulo busqueda = new SearchFrm_Articulo(Conexion, false))
            {
                Abrir(busqueda);
                Pulsar(busqueda, "sBtnCancelar");
                Assert.True(busqueda.OperacionCancelada);
                // Cancelling leaves no article selected, so MedicamentoSeleccionado is null.
                Assert.Null(busqueda.MedicamentoSeleccionado);
            }
        }

        /// <summary>La pestaña con que 005 abre la búsqueda según lo prescrito, y el elemento que queda enfocado.</summary>
        [Theory]
        [InlineData(SearchFrm_Articulo.ActivePage.EquivalenciasMenorPrecio, "2345", "xPagePMaximos", "gViewPreciosMaximos", "IdGrupoGen", "500001")]
        [InlineData(SearchFrm_Articulo.ActivePage.GrupoGenerico, "1001", "xPageConjuntos", "gViewConjuntos", "IdGrupoGen", "1001")]
        [InlineData(SearchFrm_Articulo.ActivePage.MedicamentoPRESCRITO, "712345", "xPageAlmacen", "gViewAlmacen", "Codigo", "712345")]
        public void BusquedaArticulos_AbreEnLaPestanaDeLoPrescritoConSuElementoEnfocado(SearchFrm_Articulo.ActivePage pagina, string codigo, string pestana, string vista, string columna, string esperado)
        {
            // For example, the lowest-price case with code 2345 opens on the maximum prices page
            // with group 500001 focused, while the prescribed medicine case opens on stock with
            // 712345 itself focused.
            using (SearchFrm_Articulo busqueda = new SearchFrm_Articulo(Conexion, true, pagina, codigo, "IBUPROFENO 600 MG", CConfigParametros.SelectOrderConjuntos.PVP))
            {
                busqueda.recetaCaller = SearchFrm_Articulo.RecetaCaller.FromWindowsRecetas;
                // An empty answer means that opening the form showed no message.
                Assert.Equal("", Contestar(() => Abrir(busqueda)));
                Assert.Equal(pestana, Campo<XtraTabControl>(busqueda, "xTabControl").SelectedTabPage.Name);
                GridView v = Campo<GridView>(busqueda, vista);
                Assert.Equal(esperado, v.GetDataRow(v.FocusedRowHandle)[columna].ToString());
            }
        }

        [Fact]
        public void IntercambioPorGrupoGenerico_CargaElArticuloEscogidoEnElMedicamento()
        {
            // The medicine is passed by reference, and the accepted article is written into it,
            // which is checked after the form is disposed.
            CMedicineBasicInfo medicamento = new CMedicineBasicInfo(Conexion);
            using (SearchFrm_Generico busqueda = new SearchFrm_Generico(ref medicamento, "1001", Conexion, CConfigParametros.SelectOrderConjuntos.PVP))
            {
                Abrir(busqueda);
                // Only the groups page stays visible in this form.
                Assert.Equal(new[] { "xPageConjuntos" }, Campo<XtraTabControl>(busqueda, "xTabControl").TabPages.Cast<XtraTabPage>().Where(p => p.PageVisible).Select(p => p.Name));
                Enfocar(Campo<GridView>(busqueda, "gViewArticulosConjunto"), "IdArticu", "712345");
                Pulsar(busqueda, "sBtnAceptar");
            }
            Assert.Equal("712345", medicamento.Codigo);
        }

        [Fact]
        public void BusquedaConjuntos_DevuelveElGrupoDePrecioMenorEscogido()
        {
            using (SearchFrm_Conjuntos busqueda = new SearchFrm_Conjuntos(Conexion))
            {
                Abrir(busqueda);
                // Accepting without moving the focus returns the row focused on opening, which is
                // group 500001 in the sample data.
                Pulsar(busqueda, "sBtnAceptar");
                Assert.False(busqueda.OperacionCancelada);
                Assert.Equal(500001, busqueda.ConjuntoSeleccionado.IdGrupoGen);
            }
            using (SearchFrm_Conjuntos busqueda = new SearchFrm_Conjuntos(Conexion))
            {
                Abrir(busqueda);
                Pulsar(busqueda, "sBtnCancelar");
                Assert.True(busqueda.OperacionCancelada);
            }
        }

        [Fact]
        public void BusquedaMedicos_DevuelveElMedicoEscogido()
        {
            using (SearchFrm_Medico busqueda = new SearchFrm_Medico(Conexion))
            {
                Abrir(busqueda);
                // Doctors are located by their licence number column.
                Enfocar(Campo<GridView>(busqueda, "gViewMedicos"), "NumColegiado", "282867890");
                Pulsar(busqueda, "sBtnAceptar");
                Assert.False(busqueda.OperacionCancelada);
                Assert.Equal("DR. LUIS PÉREZ MARTÍN", busqueda.MedicoSeleccionado.Nombre);
            }
            using (SearchFrm_Medico busqueda = new SearchFrm_Medico(Conexion))
            {
                Abrir(busqueda);
                Pulsar(busqueda, "sBtnCancelar");
                Assert.True(busqueda.OperacionCancelada);
            }
        }

        [Fact]
        public void BusquedaPrincipiosActivos_DevuelveElPrincipioEscogido()
        {
            using (SearchFrm_Principio busqueda = new SearchFrm_Principio(Conexion))
            {
                Abrir(busqueda);
                Enfocar(Campo<GridView>(busqueda, "gViewPrincipiosActivos"), "Pactivo", "3456");
                Pulsar(busqueda, "sBtnAceptar");
                Assert.False(busqueda.OperacionCancelada);
                Assert.Equal("PARACETAMOL", busqueda.PrincipioSeleccionado.Nombre);
                Assert.Equal("MG", busqueda.PrincipioSeleccionado.Unidad);
            }
            using (SearchFrm_Principio busqueda = new SearchFrm_Principio(Conexion))
            {
                Abrir(busqueda);
                // Sin ninguna fila (el filtro no deja ninguna), Aceptar avisa y la búsqueda sigue abierta.
                Campo<GridView>(busqueda, "gViewPrincipiosActivos").Columns[0].FilterInfo = new ColumnFilterInfo("[Nombre] = 'NINGUNO'");
                // With no row left, Aceptar raises the warning text and the form stays visible
                // instead of closing.
                Assert.Contains("No hay un Principio Activo Seleccionado", Contestar(() => Pulsar(busqueda, "sBtnAceptar")));
                Assert.True(busqueda.Visible);
                Pulsar(busqueda, "sBtnCancelar");
                Assert.True(busqueda.OperacionCancelada);
                // Unlike the article search, cancelling here leaves a selected principle object
                // whose code is empty rather than a null reference.
                Assert.Equal("", busqueda.PrincipioSeleccionado.Codigo);
            }
        }
    }
}
