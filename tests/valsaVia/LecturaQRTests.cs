/*
 * Feeds GS1 DataMatrix pack codes to EstructuraQR.leerQR, which parses the string passed by ref.
 * It returns a LecturaQR, or null for text it does not parse. A reading is then rendered as XML
 * through addLectura and generaCadenaXML.
 */
using valsaVia;
using Xunit;

namespace Tests.valsaVia
{
    public class LecturaQRTests
    {
        [Fact]
        public void EstructuraQR_LeerQR_DescodificaElDataMatrixDelEnvaseConCaducidadDesde2030YGeneraSuXml()
        {
            // "]d2" is the GS1 DataMatrix symbology identifier. AI 01 carries the GTIN and 17 the
            // expiry as YYMMDD. AI 10 holds the lot, ended by the GS separator, and 21 the serial
            // running to the end.
            string cadena = "]d2" + "0108470006543210" + "17300131" + "10LOTE-7\u001D" + "21SERIE123";

            LecturaQR lectura = EstructuraQR.leerQR(null, false, ref cadena);

            // The ref string is rewritten to the GTIN without its leading zero. The expected CN is
            // the six digits that follow 847000 in it.
            Assert.Equal("8470006543210", cadena);
            Assert.Equal("654321", lectura.CN);
            // 17300131 gives month 01 of year 30, read as 2030, and the XML writes it as 01/30.
            Assert.Equal("01/2030", lectura.CaducidadFormateada);
            Assert.Equal("LOTE-7", lectura.Lote);
            Assert.Equal("SERIE123", lectura.NSerie);
            Assert.False(lectura.estaCaducado());

            EstructuraQR estructura = new EstructuraQR();
            estructura.addLectura("1", lectura, false);
            Assert.Equal("<lecturasQR><lecturaQR><caducidad valor=\"01/30\"/><lote valor=\"LOTE-7\"/><numeroserie valor=\"SERIE123\"/>" +
                         "<ean13 valor=\"8470006543210\"/><codigonacional valor=\"654321\"/></lecturaQR></lecturasQR>", estructura.generaCadenaXML("1", null));
        }

        [Fact]
        public void EstructuraQR_LeerQR_DejaIgualUnCodigoQueNoEsGS1()
        {
            string cadena = "99" + new string('7', 30);

            Assert.Null(EstructuraQR.leerQR(null, false, ref cadena));
            // On a null result the ref string must come back unchanged.
            Assert.Equal("99" + new string('7', 30), cadena);
        }
    }
}
