using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Tests.PrintUtilsNet;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Impresión de la lista de prescripciones pendientes (cada modo del menú Opciones) y del resguardo de las ventas,
    /// en la impresora elegida en el menú Impresora (la cola de cups-pdf de las pruebas).
    /// </summary>
    public class ImpresionTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public ImpresionTests(VentanaFixture v)
        {
            _V = v;
        }

        /// <summary>Pulsa la opción del menú (abriéndolo antes, como el usuario) y espera el PDF cuyo texto cumple Vale.</summary>
        private string Imprimir(Form principal, string opcion, Func<string, bool> vale)
        {
            DateTime inicio = DateTime.Now;
            ((ToolStripDropDownItem)Campo(principal, "MenuPrincipal")).ShowDropDown();
            Bombear(200);
            ((ToolStripMenuItem)Campo(principal, opcion)).PerformClick();
            string texto = Pdf(inicio, t => t.Contains("87654321") && vale(t));
            Assert.True(texto != null, opcion + "\n" + string.Join("\n", _V.Dialogos));
            return texto;
        }

        /// <summary>Bombea mensajes para que la cola de impresión (temporizador de la ventana) envíe el trabajo y espera su PDF.</summary>
        private static string Pdf(DateTime inicio, Func<string, bool> vale)
        {
            Bombear(2000);
            return ColaPdf.Esperar(inicio, vale);
        }

        [Fact]
        public void ListaDePendientesEnCadaModo_YResguardo_EnLaImpresoraElegida()
        {
            new ColaPdf();
            // En una máquina donde nunca ha existido la carpeta de los ficheros de impresión.
            string carpeta = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Galleno");
            if (System.IO.Directory.Exists(carpeta))
                System.IO.Directory.Delete(carpeta, true);
            Form principal = _V.Abrir("87654321", "<evitarcierre valor=\"true\"/>");
            object modulo = Campo(principal, "modPrescripcionesPendientes");
            object contexto = Campo(principal, "Context");
            IList lista = (IList)Campo(Campo(contexto, "Binding"), "Prescripciones");
            Assert.True(Esperar(() => lista.Count == 2, 30000), string.Join("\n", _V.Dialogos));

            // La impresora del menú Impresora es la de todas las impresiones (la del XML no existe).
            ToolStripMenuItem impresoras = (ToolStripMenuItem)Campo(principal, "MItemImpresora");
            impresoras.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == ColaPdf.Cola).PerformClick();
            Assert.Equal(ColaPdf.Cola, Campo(contexto, "ImpresoraGenerica"));
            // Dos tickets en la cola a la vez: al terminar, cada trabajo borra su fichero.
            string[] tickets = new string[2];
            for (int i = 0; i < tickets.Length; i++)
            {
                tickets[i] = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
                System.IO.File.WriteAllText(tickets[i], "TICKET");
                Invocar(Campo(contexto, "MyPrinter"), "PrintTXTDocument", tickets[i], ColaPdf.Cola, true);
            }
            Assert.True(Esperar(() => !tickets.Any(System.IO.File.Exists), 30000), string.Join("\n", _V.Dialogos));

            Assert.Contains("OMEPRAZOL", Imprimir(principal, "MItemImprimirTodas", t => t.Contains("Listado completo") && t.Contains("PARACETAMOL")));
            // Próximas dispensaciones: la que no tiene crédito, con los datos de la farmacia.
            string texto = Imprimir(principal, "MItemImprimirProxDisp", t => t.Contains("PARACETAMOL") && !t.Contains("Listado"));
            Assert.DoesNotContain("OMEPRAZOL", texto);
            // Pendientes de dispensar: la que tiene crédito y no está preparada.
            texto = Imprimir(principal, "MItemImprimirPendientesDisp", t => t.Contains("OMEPRAZOL") && !t.Contains("Listado"));
            Assert.DoesNotContain("PARACETAMOL", texto);

            // Sin preparar: las que tienen unidades prescritas (la que no tiene crédito no tiene unidades).
            Assert.DoesNotContain("PARACETAMOL", Imprimir(principal, "MItemImprimirNOPreparadas", t => t.Contains("Recetas No preparadas de la lista") && t.Contains("OMEPRAZOL")));

            // Se prepara la de omeprazol leyendo su código.
            Control lector = (Control)Campo(modulo, "txtBoxLectorCarga");
            lector.Text = "600001";
            Invocar(modulo, "txtBoxLectorCarga_OnReadedFromScanner", lector, EventArgs.Empty);
            Bombear(300);
            Assert.DoesNotContain("PARACETAMOL", Imprimir(principal, "MItemImprimirPreparadas", t => t.Contains("Recetas preparadas de la lista") && t.Contains("600001")));
            object vista = Campo(modulo, "gViewPrescPendientes");
            Invocar(vista, "SelectRow", Campo(vista, "FocusedRowHandle"));
            Imprimir(principal, "MItemImprimirSelecc", t => t.Contains("Seleccion de la lista cargada"));

            // Se dispensa y el resguardo de la venta (Ctrl+T) sale por la misma impresora.
            _V.Responder("No preparadas", "Sí");
            Invocar(modulo, "sBtnDispensarTodas_Click", null, EventArgs.Empty);
            Assert.True(Esperar(() => ((IList)Campo(contexto, "Ventas")).Count == 1, 30000), string.Join("\n", _V.Dialogos));
            DateTime inicio = DateTime.Now;
            Invocar(modulo, "ModPrescripcionesPendientes_KeyDown", modulo, new KeyEventArgs(Keys.Control | Keys.T));
            Assert.NotNull(Pdf(inicio, t => t.Contains("Resguardo de ventas realizadas") && t.Contains("600001")));

            // Con "evitar cierre" la ventana se cierra confirmándolo, cuando las esperas (en su hilo) ya se han cerrado.
            Assert.True(Esperar(() => principal.Enabled && Application.OpenForms.Count == 1, 15000));
            _V.Responder("cerrar la ventana", "Yes");
            principal.Close();
            Assert.True(Esperar(() => principal.IsDisposed, 30000), string.Join("\n", _V.Dialogos));
        }
    }
}
