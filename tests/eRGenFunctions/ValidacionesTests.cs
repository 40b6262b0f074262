/*
 * Checks CValidaciones with known-good and known-bad inputs: DNI and NIE letters, national codes
 * and their EAN-13 form, social security numbers, and code changes.
 */
using eRGenFunctions;
using Xunit;

namespace Tests.eRGenFunctions
{
    public class ValidacionesTests
    {
        [Fact]
        public void NIF_ValidaLetraDeDNIyNIE()
        {
            // 12345678 mod 23 = 14, which is Z in the standard letter table. For a NIE, X and Y
            // count as 0 and 1, which gives remainders 19 (L) and 10 (X).
            Assert.True(CValidaciones.IsValidNIF("12345678Z"));
            Assert.True(CValidaciones.IsValidNIF("X1234567L"));
            Assert.True(CValidaciones.IsValidNIF("Y1234567X"));
            Assert.False(CValidaciones.IsValidNIF("12345678A"));
            Assert.False(CValidaciones.IsValidNIF("X1234567A"));
        }

        [Fact]
        public void CodigoNacional_AceptaSeisDigitosYEAN13ConDigitoDeControl()
        {
            Assert.True(CValidaciones.IsValidMedicineCode("654321"));
            Assert.False(CValidaciones.IsValidMedicineCode("65432A"));
            // 8470006543214 is the valid EAN-13 of 654321, but it is accepted only when the second
            // argument is true.
            Assert.False(CValidaciones.IsValidMedicineCode("8470006543214"));
            Assert.True(CValidaciones.IsValidMedicineCode(CVarias.CodeToEAN13("654321"), true));
            Assert.False(CValidaciones.IsValidMedicineCode("8470006543210", true));
        }

        [Fact]
        public void NSS_CompruebaLosDigitosDeControlMod97()
        {
            // 2812345678 mod 97 = 40. In the second form the number 01234567 is below 10^7, so the
            // check is 28×10^7 + 1234567 mod 97 = 42.
            Assert.True(CValidaciones.IsValidNSS("28/12345678/40"));
            Assert.True(CValidaciones.IsValidNSS("280123456742"));
            Assert.False(CValidaciones.IsValidNSS("281234567841"));
        }

        [Fact]
        public void CambioDeCodigo_SinonimoDistintoDelCodigoActual()
        {
            Assert.True(CValidaciones.IsCambioCodigo("654321", "123456"));
            // The EAN-13 of the same code doesn't count as a change.
            Assert.False(CValidaciones.IsCambioCodigo("654321", CVarias.CodeToEAN13("654321")));
        }
    }
}
