/*
 * Unit checks for the CVarias text and EAN-13 helpers, XMLUtils round trips and the CPrinterUtils
 * printer list; each test calls the static helpers directly, with no window or shared state.
 */
using System.Linq;
using System.Xml;
using eRGenFunctions;
using Microsoft.Win32;
using Minetra.eRGenCommons;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class VariasTests
    {
        [Fact]
        public void Ticket_RellenaCortaYEscapaElTexto()
        {
            Assert.Equal("   12", CVarias.WhiteSpacesAtLeft("12", 5));
            Assert.Equal("AB   ", CVarias.WhiteSpacesAtRight("AB", 5));
            Assert.Equal("LARGO", CVarias.WhiteSpacesAtRight("LARGO", 3));
            Assert.Equal("00042", CVarias.AñadirCharAIzquierda("42", '0', 5));
            string[] lineas = CVarias.TicketStringCut("IBUPROFENO 400 MG", 10, '|');
            // Lines are trimmed before comparing, so this checks only the word split; the next
            // assertion checks the width of the untrimmed lines.
            Assert.Equal(new[] { "IBUPROFENO", "400 MG" }, lineas.Select(l => l.Trim()));
            Assert.All(lineas, l => Assert.True(l.Length <= 10));
            Assert.Equal("a &amp; b &lt;c&gt; &quot;d&quot; &apos;e&apos;", CVarias.ReemplazarCaracteresEspecialesXML("a & b <c> \"d\" 'e'"));
        }

        [Fact]
        public void EAN13_CodigoNacionalConPrefijo847000YDigitoDeControl()
        {
            // Check digit worked through: in 847000123456 the odd positions add to 24 and the even
            // ones to 16, tripled to 48; the total of 72 is 8 short of 80, hence the final 8.
            Assert.Equal("8470001234568", CVarias.CodeToEAN13("123456"));
            Assert.Equal("4006381333931", CVarias.CalcEAN13("400638133393"));
            Assert.Equal("", CVarias.CalcEAN13("12345678901234"));
            Assert.Equal("", CVarias.CodeToEAN13("12A456"));
        }

        public class Receta
        {
            public string Codigo;
            public int Envases;
        }

        [Fact]
        public void XMLUtils_SerializaYDeserializaUnObjeto()
        {
            XmlDocument xml = XMLUtils.SerializeObject(typeof(Receta), new Receta { Codigo = "654321", Envases = 2 });
            Assert.Equal("654321", xml.DocumentElement["Codigo"].InnerText);

            Receta r = (Receta)XMLUtils.DeserializeObject(xml.OuterXml.Replace("utf-16", "utf-8"), typeof(Receta));
            Assert.Equal(2, r.Envases);
            Assert.Equal("654321", ((Receta)XMLUtils.DeserializeObject(xml.OuterXml, typeof(Receta))).Codigo);
            // Assert.Throws matches System.Exception exactly, not a subclass, when the root
            // element is not the one for Receta.
            Assert.Throws<System.Exception>(() => XMLUtils.DeserializeObject("<otro/>", typeof(Receta)));
        }

        [Fact]
        public void Impresoras_GetPrintersOnSystemDevuelveLaListaDelRegistro()
        {
            // The helper reports each entry under this current-user Devices key as its name, a
            // comma and its value.
            using (RegistryKey clave = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Devices"))
                clave.SetValue("PDF_Pruebas", "winspool,Ne00:");
            string[] impresoras = new string[0];
            Assert.True(CPrinterUtils.GetPrintersOnSystem(ref impresoras));
            Assert.Contains("PDF_Pruebas,winspool,Ne00:", impresoras);
        }
    }
}
