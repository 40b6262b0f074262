/*
 * Exercises RecetaOffManager against the fixture database. The first test takes one item through
 * create, read, update, state change, parameterised search and delete. The second opens the list
 * form through reflection and checks which items its filter controls show. Every test instance
 * reinitialises the shared manager with the fixture's connection string before using it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using eRGenComponents.RecetaOff;
using Tests.Support;
using Xunit;

namespace Tests.eRGenComponents
{
    public class RecetaOffTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture _Sql;

        public RecetaOffTests(SqlServerFixture sql)
        {
            _Sql = sql;
            RecetaOffManager.Instance.Init(_Sql.ConnectionString);
        }

        /// <summary>
        /// Builds an item with a fixed workstation and user, so only the time, seller and memo
        /// differ between tests.
        /// </summary>
        private static RecetaOffItem Operacion(DateTime fecha, int vendedor, string memo)
        {
            return new RecetaOffItem { FechaHora = fecha, IdVendedor = vendedor, Puesto = "PUESTO1", IdUsuario = "CIP1234", Memo = memo };
        }

        [Fact]
        public void RecetaOffManager_CreaModificaCambiaDeEstadoBuscaYBorraOperaciones()
        {
            RecetaOffManager gestor = RecetaOffManager.Instance;
            int id = gestor.CreateRecetaOffItem(Operacion(new DateTime(2020, 5, 6, 10, 30, 0), 3, "Receta 4501"));
            Assert.True(id > 0);

            RecetaOffItem leida = gestor.SearchRecetaOffItemById(id);
            Assert.Equal(new DateTime(2020, 5, 6, 10, 30, 0), leida.FechaHora);
            Assert.Equal(RecetaOffItem.ESTADOEnum.Pendiente, leida.Estado);
            // A new item is stored as pending, and a user description that was never set reads
            // back as an empty string rather than null.
            Assert.Equal(string.Empty, leida.DescripcionUsuario);

            leida.DescripcionUsuario = "Paciente";
            leida.Memo = "Receta 4502";
            Assert.Equal(1, gestor.UpdateRecetaOffItem(leida));
            Assert.Equal(1, gestor.SetEstadoRecetaOffItem(id, RecetaOffItem.ESTADOEnum.Cerrada));

            // The WHERE text is passed with its own parameters, and the test relies on the closed
            // state being stored as 1.
            List<RecetaOffItem> cerradas = gestor.SearchRecetaOffItemById("WHERE Estado = @Estado AND Memo = @Memo",
                new List<SqlParameter> { new SqlParameter("@Estado", 1), new SqlParameter("@Memo", "Receta 4502") });
            Assert.Equal("Paciente", Assert.Single(cerradas).DescripcionUsuario);

            Assert.True(gestor.ExistsIdRecetaOff(id));
            Assert.Equal(1, gestor.DeleteRecetaOffItem(id));
            Assert.False(gestor.ExistsIdRecetaOff(id));
            // Once the item is deleted, a search by its id returns null instead of throwing.
            Assert.Null(gestor.SearchRecetaOffItemById(id));
        }

        [Fact]
        public void RecetaOffForm_ListaLasPendientesDelFiltroYLasBorradasSiSePiden()
        {
            RecetaOffManager gestor = RecetaOffManager.Instance;
            DateTime ahora = DateTime.Now.AddMinutes(-5);
            gestor.CreateRecetaOffItem(Operacion(ahora, 71, "Receta 7101"));
            gestor.CreateRecetaOffItem(Operacion(ahora, 72, "Receta 7201"));
            // After these calls seller 71 has one pending, one deleted and one closed item, and
            // seller 72 has one pending item.
            gestor.SetEstadoRecetaOffItem(gestor.CreateRecetaOffItem(Operacion(ahora, 71, "Receta 7102")), RecetaOffItem.ESTADOEnum.Borrada);
            gestor.SetEstadoRecetaOffItem(gestor.CreateRecetaOffItem(Operacion(ahora, 71, "Receta 7103")), RecetaOffItem.ESTADOEnum.Cerrada);

            Type tipo = typeof(RecetaOffManager).Assembly.GetType("eRGenComponents.RecetaOff.RecetaOffForm");
            BindingFlags privado = BindingFlags.NonPublic | BindingFlags.Instance;
            // The form's constructor is non-public and takes the connection string and a second
            // argument given as null. Its controls are read by private field name, so renaming one
            // of them breaks this test.
            using (Form f = (Form)Activator.CreateInstance(tipo, privado, null, new object[] { _Sql.ConnectionString, null }, null))
            {
                Func<string, object> campo = n => tipo.GetField(n, privado).GetValue(f);
                f.Show();
                Teclado.Esperar(300);
                // Without a seller filter the list holds the two pending items, 7101 and 7201.
                Assert.Equal(2, ((BindingSource)campo("BindingSourceRecetaOff")).List.Count);

                ((TextBox)campo("txtBoxVendedor")).Text = "71";
                ((Button)campo("ctrlButtonObtenerOperaciones")).PerformClick();
                IList filas = (IList)((BindingSource)campo("BindingSourceRecetaOff")).List;
                Assert.Equal("Receta 7101", ((RecetaOffItem)Assert.Single(filas)).Memo);

                ((CheckBox)campo("ctrlCheckBoxIncluirBorradas")).Checked = true;
                ((Button)campo("ctrlButtonObtenerOperaciones")).PerformClick();
                filas = (IList)((BindingSource)campo("BindingSourceRecetaOff")).List;
                // With deleted items included, seller 71 shows 7101 and 7102 while the closed 7103
                // stays out, and the grid view shows the same two rows as the binding source.
                Assert.Equal(2, filas.Count);
                Assert.Equal(2, ((DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView)campo("ctrlGridViewRecetaOff")).RowCount);
            }
        }
    }
}
