/*
 * Builds band strings and checks what Comunidad_Autonoma, TSI_Nacional and TSI_Gallania read from
 * them. BandaNacional and BandaRegional assemble the two layouts, and Comunidad picks one entry
 * from GetComunidades. Each test compares the CIP, SNS code, CITE or holder name the readers
 * extract.
 */
using System.Linq;
using eRGenFunctions;
using eRGenFunctions.GestionTSI;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class TSITests
    {
        private const string CIP = "ABCD012345678901";
        private const string NOMBRE = "PEREZ/GARCIA/JUAN";

        /// <summary>Banda con el formato nacional: centinela, CIP, código SNS, código de comunidad y nombre.</summary>
        private static string BandaNacional(string cip, string comunidad)
        {
            // The parts are % (1), CIP (16), space, SNS code (16), space, community code (2),
            // space and name (17), which makes 55 characters. They are padded with spaces to 77
            // and closed with ?, 78 in all.
            return ("%" + cip + " " + "BBBB000000000001" + " " + comunidad + " " + NOMBRE).PadRight(77, ' ') + "?";
        }

        /// <summary>Banda regional: CITE antiguo, separador propio de la comunidad y CIP.</summary>
        private static string BandaRegional(string cite, string separador)
        {
            // The CIP starts right after the separator, and the whole string is padded with X to
            // 75 before the closing ?.
            return (cite + separador + CIP + NOMBRE).PadRight(75, 'X') + "?";
        }

        private static Comunidad_Autonoma Comunidad(string codigo)
        {
            // Single throws if a code is missing from the list or repeated in it.
            return Comunidades_Autonomas.GetComunidades().Single(c => c.Codigo == codigo);
        }

        [Fact]
        public void BandaNacional_DaCITECIPyCodigoSNS()
        {
            string banda = BandaNacional(CIP, "16");
            Assert.Equal("803416", Comunidad_Autonoma.obtenerCITE(banda));
            Assert.Equal(CIP, Comunidad("16").obtenerCIP(banda));
            Assert.Equal("BBBB000000000001", Comunidad("16").obtenerSNS(banda));
            // The last slash-separated part of PEREZ/GARCIA/JUAN moves to the front and the
            // slashes become spaces.
            Assert.Equal("JUAN PEREZ GARCIA", TSI_Nacional.NombreYApellidos(banda));
        }

        [Theory]
        [InlineData("04", "0")]
        [InlineData("05", "0")]
        [InlineData("08", "000")]
        [InlineData("10", "00")]
        [InlineData("11", "00")]
        [InlineData("12", "")]
        [InlineData("13", "0")]
        [InlineData("14", "0")]
        [InlineData("14", "")]
        [InlineData("16", "0")]
        [InlineData("17", "0")]
        [InlineData("01", null)]
        [InlineData("03", null)]
        [InlineData("06", null)]
        [InlineData("07", null)]
        [InlineData("09", null)]
        [InlineData("15", null)]
        [InlineData("18", null)]
        [InlineData("19", null)]
        [InlineData("20", null)]
        public void BandaRegional_ElDespachadorLeeElCIPConElLectorDeLaComunidad(string codigo, string separador)
        {
            Comunidad_Autonoma comunidad = Comunidad(codigo);
            // Sin separador conocido la banda sigue el formato nacional, con letras donde va el código de comunidad.
            string banda = separador == null ? BandaNacional(CIP, "XX") : BandaRegional(comunidad.CiteAntiguo, separador);
            Assert.Equal(CIP, comunidad.obtenerCIP(banda));
            // Twelve characters can't hold the 16-character CIP, so the reader must return an
            // empty string without throwing.
            Assert.Equal("", comunidad.obtenerCIP(banda.Substring(0, 12)));
        }

        [Fact]
        public void BandaVasca_DaCIPNumericoYTitular()
        {
            // The eight-digit CIP padded with spaces to 16 comes back trimmed.
            string banda = BandaNacional("00012345".PadRight(16), "XX");
            Assert.Equal("00012345", Comunidad("02").obtenerCIP(banda));
            Assert.Equal("00012345", TSI_Gallania.GetCIPFromTSI(banda));
            Assert.Equal("JUAN PEREZ GARCIA", TSI_Gallania.GetTitularFromTSI(banda));
            // A five-character band can't hold a name, so it yields an empty holder.
            Assert.Equal("", TSI_Gallania.GetTitularFromTSI("12345"));
        }

        [Fact]
        public void CITE_SeBuscaEnLaPosicionDeLaLongitudYSiNoEnTodaLaCadena()
        {
            Assert.Equal("803412", Comunidad_Autonoma.obtenerCITE(BandaRegional("803412", "")));
            // Here the CITE sits after a leading ; rather than at the start, and it is still
            // found.
            Assert.Equal("803403", Comunidad_Autonoma.obtenerCITE(";803403" + CIP));
            Assert.Equal("", Comunidad_Autonoma.obtenerCITE("NADA QUE LEER"));
        }
    }
}
