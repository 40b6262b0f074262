/*
 * Drives the message boxes of CMessageFunctions through Dialogo.Responder. Each call names the
 * button to press and the call that opens the dialog, and the tests assert the result it gives
 * back. An optional third argument inspects the open form.
 */
using System.Linq;
using System.Windows.Forms;
using eRGenFunctions;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class DialogosTests
    {
        [Fact]
        public void PreguntaSimple_DevuelveSiSoloConElBotonSi()
        {
            Assert.True(Dialogo.Responder(Dialogo.Boton("Yes"), () => CMessageFunctions.ShowAskingMessage("¿Continuar?", "Pregunta")));
            Assert.False(Dialogo.Responder(Dialogo.Boton("No"), () => CMessageFunctions.ShowAskingMessage("¿Continuar?", "Pregunta")));
        }

        [Fact]
        public void PreguntaAmpliada_AbreConIconoYDevuelveLaRespuesta()
        {
            bool conIcono = false;
            // Single throws unless exactly one PictureBox exists, and that PictureBox must hold an
            // image.
            bool respuesta = Dialogo.Responder(Dialogo.Boton("BtnSi"),
                () => CMessageFunctions.ShowExtAskingMessage("¿Anular la dispensación?", "Detalle\nde la operación", "Pregunta"),
                f => conIcono = Dialogo.Todos(f).OfType<PictureBox>().Single().Image != null);
            Assert.True(conIcono);
            Assert.True(respuesta);
        }

        [Fact]
        public void ErrorAmpliadoConAviso_InformarDelErrorDevuelveYes()
        {
            DialogResult res = Dialogo.Responder(Dialogo.Boton("BtnEnviarError"),
                () => CMessageFunctions.ShowExtErrorMessageNotify("Error al guardar", "Traza", "Error"));
            Assert.Equal(DialogResult.Yes, res);
        }
    }
}
