using System.Linq;
using System.Windows.Forms;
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

        [Fact]
        public void Identificacion_CargaLasPrescripcionesPendientesDelPaciente()
        {
            Form principal = _V.Abrir("12345678");
            object contexto = Campo(principal, "Context");
            BindingSource prescripciones = (BindingSource)Campo(Campo(contexto, "Binding"), "Prescripciones");
            Assert.True(Esperar(() => prescripciones.Count > 0, 30000), string.Join("\n", _V.Dialogos));
            _V.Cerrar();
        }
    }
}
