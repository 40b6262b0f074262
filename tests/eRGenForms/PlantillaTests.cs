using System;
using System.IO;
using eRGenForms.Plantillas;
using Tests.Support;
using Xunit;
using static Tests.eRGenForms.Formularios;

namespace Tests.eRGenForms
{
    /// <summary>
    /// Plantilla de la ventana de dispensación: sin usuario identificado (el enlace con el servicio lo pone cada
    /// región) se cierra al cargar, sin preguntar, y devuelve la configuración en el XML.
    /// </summary>
    public class PlantillaTests : IClassFixture<SqlServerFixture>
    {
        private readonly string Conexion;

        public PlantillaTests(SqlServerFixture sql)
        {
            Conexion = sql.ConnectionString;
            sql.GuardarUltimoInicio();
        }

        [Fact]
        public void PlantillaDispensacion_SinUsuarioIdentificadoSeCierraYDevuelveElXml()
        {
            string rutaXml = Path.Combine(Path.GetTempPath(), "ePlantilla_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(rutaXml,
                "<CONFIGURACION><eRECETA><PARAMETROS><basededatos valor=\"" + Conexion + "\"/><impresora valor=\"PDF\"/><resguardo valor=\"N\"/></PARAMETROS>" +
                "<identificacion><farmacia valor=\"480123\"/><usuario valor=\"MOSTRADOR1\"/><provincia valor=\"48\"/></identificacion></eRECETA></CONFIGURACION>");
            try
            {
                using (Frm_Principal plantilla = new Frm_Principal(rutaXml))
                {
                    // Códigos de grupo cargados: uno que está dentro de otro también vuelve en el XML.
                    DevExpress.XtraEditors.ListBoxControl codigos = Campo<DevExpress.XtraEditors.ListBoxControl>(plantilla, "listBoxPCodigos");
                    codigos.Items.Add("1234");
                    codigos.Items.Add("123");
                    Assert.Equal("", Contestar(() =>
                    {
                        plantilla.Show();
                        VentanaFixture.Esperar(() => plantilla.IsDisposed, 20000);
                    }));
                    Assert.True(plantilla.IsDisposed);
                }
                string devuelto = File.ReadAllText(rutaXml);
                Assert.Contains("<farmacia valor=\"480123\"", devuelto);
                Assert.Contains("<ventas", devuelto);
                Assert.Contains("<codigogrupo valor=\"1234|123\"", devuelto);
            }
            finally
            {
                File.Delete(rutaXml);
            }
        }
    }
}
