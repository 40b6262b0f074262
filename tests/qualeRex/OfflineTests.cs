using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Tests.Support;
using Xunit;
using static Tests.Support.VentanaFixture;

namespace Tests.qualeRex
{
    /// <summary>
    /// Modo fuera de línea: con eRGallania.off junto al programa, las respuestas salen de los ficheros OFFLINE que la
    /// compilación deja en la carpeta común de datos, no del API.
    /// </summary>
    public class OfflineTests : IClassFixture<VentanaFixture>
    {
        private readonly VentanaFixture _V;

        public OfflineTests(VentanaFixture v)
        {
            _V = v;
        }

        [Fact]
        public void ModoOffline_IdentificaAlPacienteYCargaLasPrescripcionesDeLosFicheros()
        {
            string marca = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "eRGallania.off");
            File.WriteAllText(marca, "");
            try
            {
                XmlDocument fichero = new XmlDocument();
                fichero.Load(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Farmatic", "eRecetaGallania", "OFFLINE",
                    "respuestaPrescripcionesOfflineGallania_vX.xml"));
                string[] ids = fichero.SelectNodes("/*/resultado/prescripcion/id").Cast<XmlNode>().Select(n => n.InnerText).OrderBy(i => i).ToArray();

                // El API no conoce la TIS 99999999: en línea daría error; fuera de línea se carga el tratamiento del fichero.
                object contexto = Campo(_V.Abrir("99999999"), "Context");
                Assert.True((bool)Campo(contexto, "Offline"));
                IList lista = (IList)Campo(Campo(contexto, "Binding"), "Prescripciones");
                Assert.True(Esperar(() => lista.Count > 0, 30000), string.Join("\n", _V.Dialogos));
                Assert.Equal(ids, lista.Cast<object>().Select(p => (string)Campo(p, "IdPrescripcion")).Distinct().OrderBy(i => i).ToArray());
                Assert.DoesNotContain(_V.Dialogos, d => d.Contains("Offline - Error"));
            }
            finally
            {
                File.Delete(marca);
            }
        }
    }
}
