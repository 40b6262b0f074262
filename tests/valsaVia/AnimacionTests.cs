/*
 * Tests the Animacion waiting window while the test thread pumps the WinForms message loop itself.
 * Each test opens a window with ShowThreaded and uses Esperar to poll Application.OpenForms until
 * a window with the expected caption is visible. It then drives that window, either by updating
 * its message and progress or by clicking Cancelar on the window's own thread. Finally it closes
 * the window and waits for it to disappear. Espera finds the window only by its caption, so the
 * captions passed to ShowThreaded must match.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using valsaVia;
using Xunit;

namespace Tests.valsaVia
{
    public class AnimacionTests
    {
        /// <summary>
        /// Procesa mensajes en este hilo hasta que se cumple la condición o pasan 10 s.
        /// </summary>
        private static bool Esperar(Func<bool> condicion)
        {
            // Runs at most 200 rounds of 50 ms, which gives the 10 s limit. The condition is
            // checked before each round, so a condition that is already true returns without
            // pumping.
            for (int i = 0; i < 200 && !condicion(); i++)
            {
                // Lets forms owned by this thread handle their pending show, update and close
                // messages; without it the polled state might never change.
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Evaluates the condition once more so the result reflects the state after the last
            // pump, including when the limit ran out.
            return condicion();
        }

        private static Form Espera()
        {
            // Returns null when no open form has the caption; the tests rely on this to detect
            // that the window has closed.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Cargando Prescripciones");
        }

        [Fact]
        public void Animacion_ShowThreaded_MuestraLaEsperaLaActualizaYLaCierra()
        {
            // Como al cargar las prescripciones: la espera de la consulta aún abierta cuando se abre la de la carga.
            Form principal = new Form();
            principal.Show();
            Animacion consulta = new Animacion();
            consulta.ShowThreaded(Animacion.TipoAnimacion.Web, "Llamando al Servicio Web", "Comunicación con el Servidor en curso...");
            // The first window is closed as soon as it is visible, so the second window opens
            // while the first is still going away.
            Assert.True(Esperar(() => Application.OpenForms.Cast<Form>().Any(f => f.Text == "Llamando al Servicio Web" && f.Visible)));
            consulta.Close();
            Animacion animacion = new Animacion();
            animacion.ShowThreaded(Animacion.TipoAnimacion.Bloqueante, "Cargando Prescripciones", "Cargando Lista de Prescripciones...", 0.85, FormStartPosition.CenterScreen);
            // Checks both that the form exists and that it is visible, because a form can be
            // listed in OpenForms before it is shown.
            Assert.True(Esperar(() => Espera() != null && Espera().Visible));
            Form ventana = Espera();

            animacion.ActualizarMensaje("Cargando la Prescripción 2 de 4", (short)50);
            // The progress value and the label are polled rather than read at once, since
            // ActualizarMensaje may be applied later on the window's thread.
            Assert.True(Esperar(() => Dialogos.Buscar<ProgressBar>(ventana).Single().Value == 50));
            Assert.Contains(Dialogos.Buscar<Label>(ventana), l => l.Text == "Cargando la Prescripción 2 de 4");

            animacion.Close();
            // A count of 1 means both Animacion windows are gone and only principal remains. The
            // next assert checks that principal was not left disabled.
            Assert.True(Esperar(() => Espera() == null && Application.OpenForms.Count == 1));
            Assert.True(principal.Enabled);
            principal.Close();
        }

        [Fact]
        public void Animacion_Cancelado_AvisaCuandoSePulsaCancelar()
        {
            Animacion animacion = new Animacion();
            int cancelaciones = 0;
            // Interlocked is used because the handler may run on the window's thread rather than
            // the test thread.
            animacion.Cancelado += (s, e) => Interlocked.Increment(ref cancelaciones);
            animacion.ShowThreaded(Animacion.TipoAnimacion.Web, "Cargando Prescripciones", "Comunicación con el Servidor en curso...", 0.85, true, FormStartPosition.CenterScreen, new System.Drawing.Point());
            Assert.True(Esperar(() => Espera() != null && Espera().Visible));
            Form ventana = Espera();

            Button cancelar = Dialogos.Buscar<Button>(ventana).Single(b => b.Text == "Cancelar");
            // Invoke is synchronous, so the click and the Cancelado handler have finished by the
            // time the counter is asserted, with no need to wait.
            ventana.Invoke(new MethodInvoker(cancelar.PerformClick));
            Assert.Equal(1, cancelaciones);

            animacion.Close();
            Assert.True(Esperar(() => Espera() == null));
        }
    }
}
