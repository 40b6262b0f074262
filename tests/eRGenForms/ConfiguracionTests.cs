/*
 * Exercises the e-prescription configuration screens against the shared SQL Server fixture and a
 * throwaway XML file of parameter and regime definitions. The constructor writes that XML before
 * each test and Dispose deletes it. Every test therefore starts from the same two parameters
 * (TimeOut, Idioma) and two regimes (M|T2, M|B). Each test opens a form and reads its private
 * DataSet by field name. It then edits rows or drives a dialog, and finally checks what reached
 * the Varios table. Stored rows are keyed by a prefix plus the environment code, e.g. environment
 * PRU is saved under CONFIG_RE_PRU.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using eRGenForms.Controls;
using eRGenForms.Plantillas;
using Tests.Support;
using Xunit;
using static Tests.eRGenForms.Formularios;

namespace Tests.eRGenForms
{
    /// <summary>
    /// Parámetros de la receta electrónica: definiciones del XML, valores guardados en Varios y regímenes.
    /// </summary>
    public class ConfiguracionTests : IClassFixture<SqlServerFixture>, System.IDisposable
    {
        private readonly string Conexion;
        /// <summary>
        /// A GUID in the file name keeps separate test instances and runs from sharing or
        /// overwriting the same file.
        /// </summary>
        private readonly string RutaXml = Path.Combine(Path.GetTempPath(), "eRConf_" + System.Guid.NewGuid().ToString("N") + ".xml");

        public ConfiguracionTests(SqlServerFixture sql)
        {
            Conexion = sql.ConnectionString;
            // TimeOut defaults to 30 here, so a value of 45 can only come from the database.
            // Idioma's default keeps its quotes, and its comment lists the choices after a colon.
            File.WriteAllText(RutaXml, "<configuracion><parametros>" +
                "<parametro clave=\"TimeOut\" comentario=\"Tiempo de espera\" tipodato=\"0\" valor=\"30\"/>" +
                "<parametro clave=\"Idioma\" comentario=\"Idioma:'ES','EU'\" tipodato=\"3\" valor=\"'ES'\"/>" +
                "</parametros><regimenes>" +
                "<regimen><tipo>M|T2</tipo><descripcion>Pensionista</descripcion></regimen>" +
                "<regimen><tipo>M|B</tipo><descripcion>Blanca</descripcion></regimen>" +
                "</regimenes></configuracion>");
        }

        public void Dispose()
        {
            File.Delete(RutaXml);
        }

        [Fact]
        public void ParametrosReceta_MuestraLoGuardadoSobreElXmlYGuardaLasEdiciones()
        {
            // Only TimeOut is stored beforehand; Idioma has no row, so the value shown for it must
            // come from the XML.
            Ejecutar(Conexion, "INSERT INTO Varios (IdEntorno, IdIdentificador, Entero, Real, Cadena, Memo) VALUES ('CONFIG_RE_PRU', 'TimeOut', 0, 0, '45', 'Tiempo de espera')");
            using (Form f = new Form())
            {
                Ctrl_ConfParametros parametros = new Ctrl_ConfParametros { CadenaConexion = Conexion };
                f.Controls.Add(parametros);
                // The XML path and environment code are both set before Abrir opens the form,
                // which is when the parameter table is expected to be filled.
                parametros.PathXMLParam = RutaXml;
                parametros.IDEntornoConfig = "PRU";
                Abrir(f);
                DataTable tabla = Campo<DataSet>(parametros, "DSConfiguracionParam").Tables["TParametros"];
                Assert.Equal("45", tabla.Rows.Find("TimeOut")["Valor"]);
                // The XML value 'ES' is expected without its quotes, and the comment trimmed to
                // the text before the colon.
                Assert.Equal("ES", tabla.Rows.Find("Idioma")["Valor"]);
                Assert.Equal("Idioma", tabla.Rows.Find("Idioma")["AuxComentario"]);

                tabla.Rows.Find("Idioma")["Valor"] = "EU";
                // save runs while the form is still alive. Afterwards the edited Idioma must be in
                // Varios, and the stored TimeOut of 45 must survive unchanged.
                parametros.save();
            }
            Assert.Equal("EU", Valor(Conexion, "SELECT Cadena FROM Varios WHERE IdEntorno = 'CONFIG_RE_PRU' AND IdIdentificador = 'Idioma'"));
            Assert.Equal("45", Valor(Conexion, "SELECT Cadena FROM Varios WHERE IdEntorno = 'CONFIG_RE_PRU' AND IdIdentificador = 'TimeOut'"));
        }

        [Fact]
        public void ConfiguracionEReceta_AsignaUnaAportacionAlRegimenYLaGuarda()
        {
            // The same XML file is passed for both path arguments, and VAS is the environment code
            // checked in Varios at the end.
            using (Frm_ConfiguracionEReceta configuracion = new Frm_ConfiguracionEReceta(RutaXml, RutaXml, "VAS", Conexion, 1.0f))
            {
                configuracion.CreacionAportacionesRDLVisible = true;
                Abrir(configuracion);
                DataTable regimenes = Campo<DataSet>(configuracion, "DSRegimenes").Tables["TRegimenes"];
                Assert.Equal(2, regimenes.Rows.Count);
                // M|T2 comes already assigned to TSI 002 with the description 'Pensionista 10%',
                // while M|B starts with no contribution.
                Assert.Equal("TSI 002", regimenes.Rows[0]["IdAportacion"]);
                Assert.Equal("Pensionista 10%", regimenes.Rows[0]["Descripcion"]);

                // Doble clic en el régimen sin aportación: se escoge una en Frm_Aportaciones.
                Campo<GridView>(configuracion, "gridViewRegimenes").FocusedRowHandle = 1;
                Contestar(() => Invocar(configuracion, "gridControlRegimenes_DoubleClick", null, System.EventArgs.Empty), dialogo =>
                {
                    // Inside the dialog TSI 005 is focused and accepted; back in the main form,
                    // row 1 must then show 'Activo 60%'.
                    Enfocar(Campo<GridView>(dialogo, "gridViewAportacionesFarm"), "IdAportacion", "TSI 005");
                    Pulsar(dialogo, "btnAceptar");
                });
                Assert.Equal("Activo 60%", regimenes.Rows[1]["Descripcion"]);

                Pulsar(configuracion, "sBtnAceptar");
                Assert.Equal(DialogResult.OK, configuracion.DialogResult);
                Assert.Equal("", configuracion.Error);
            }
            // Accepting writes the chosen code under REGIMEN_RE_VAS, keyed by the regime type. The
            // parameters are saved as well, with Idioma taking its XML default ES.
            Assert.Equal("TSI 005", Valor(Conexion, "SELECT Cadena FROM Varios WHERE IdEntorno = 'REGIMEN_RE_VAS' AND IdIdentificador = 'M|B'"));
            Assert.Equal("ES", Valor(Conexion, "SELECT Cadena FROM Varios WHERE IdEntorno = 'CONFIG_RE_VAS' AND IdIdentificador = 'Idioma'"));
        }
    }
}
