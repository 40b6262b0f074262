using System;
using System.Windows.Forms;
using eRGenComponents;
using Xunit;

namespace Tests.eRGenComponents
{
    public class LectorScannerTests
    {
        // Cadena GS1 de un envase (GTIN, caducidad y número de serie), de más de 25 caracteres.
        private const string CadenaGS1 = "0108470006543210" + "17271231" + "2112345678";

        /// <summary>
        /// Escribe despacio (nada), y luego la cadena GS1 a ritmo de scanner: un solo
        /// OnReadedFromScanner, con el texto ya cambiado por el código del envase.
        /// </summary>
        private static void ComprobarLectura(Control caja, Action<EventHandler> suscribir)
        {
            int lecturas = 0;
            string leido = null;
            suscribir((s, e) => { lecturas++; leido = ((Control)s).Text; });
            using (Form f = Teclado.Ventana(caja))
            {
                caja.Focus();
                Teclado.Escribir("123456789012", 200);
                Teclado.Esperar(400);
                Assert.Equal(0, lecturas);
                Assert.Equal("123456789012", caja.Text);

                caja.Text = string.Empty;
                Teclado.Escribir(CadenaGS1, 0);
                Teclado.Esperar(600);
                Assert.Equal(1, lecturas);
                Assert.Equal("8470006543210", leido);
                Assert.Equal("8470006543210", caja.Text);
            }
        }

        [Fact]
        public void TextBoxLector_RafagaDelScannerLanzaLaLecturaYCambiaElGS1PorElCodigo()
        {
            TextBoxLector caja = new TextBoxLector();
            ComprobarLectura(caja, h => caja.OnReadedFromScanner += h);
        }

        [Fact]
        public void DXTextBoxLector_RafagaDelScannerLanzaLaLecturaYCambiaElGS1PorElCodigo()
        {
            DXTextBoxLector caja = new DXTextBoxLector();
            ComprobarLectura(caja, h => caja.OnReadedFromScanner += h);
        }

        [Fact]
        public void DXMaskedTextEdit_EnmascaraSinFocoYMuestraElTextoConFoco()
        {
            DXMaskedTextEdit caja = new DXMaskedTextEdit { BeginVisibleChars = 2, EndVisibleChars = 3 };
            TextBox otra = new TextBox();
            using (Form f = Teclado.Ventana(caja, otra))
            {
                otra.Focus();
                caja.Text = "123456789";
                Assert.Equal("12****789", caja.Text);

                caja.Focus();
                Teclado.Esperar(100);
                Assert.Equal("123456789", caja.Text);

                otra.Focus();
                Teclado.Esperar(100);
                Assert.Equal("12****789", caja.Text);

                // Lo tecleado con el foco se ve y se guarda entero; se enmascara al salir.
                caja.Focus();
                caja.Text = string.Empty;
                Teclado.Escribir("987654321", 0);
                Teclado.Esperar(100);
                Assert.Equal("987654321", caja.Text);
                otra.Focus();
                Teclado.Esperar(100);
                Assert.Equal("98****321", caja.Text);
            }
        }

        [Fact]
        public void ScannerListener_LanzaScannerReadConLaRafagaTecleadaEnUnaVentanaDelPrograma()
        {
            TextBox caja = new TextBox();
            ScannerListener escucha = new ScannerListener { CharsToEnsure = 5 };
            string leido = null;
            escucha.ScannerRead += (s, e) => leido = e.ReadedString;
            using (Form f = Teclado.Ventana(caja))
            {
                caja.Focus();
                Teclado.Escribir("84700", 0);
                Teclado.Esperar(300);
                Assert.Equal("84700", leido);

                // Cada tecla da el carácter que escribe: las letras llegan en minúscula.
                Teclado.Escribir("ab123", 0);
                Teclado.Esperar(300);
                Assert.Equal("ab123", leido);

                // Sin longitud fija, una ráfaga que dura más que el intervalo es una sola lectura.
                escucha.CharsToEnsure = 0;
                int lecturas = 0;
                escucha.ScannerRead += (s, e) => lecturas++;
                Teclado.Escribir(CadenaGS1, 20);
                Teclado.Esperar(400);
                Assert.Equal(1, lecturas);
                Assert.Equal(CadenaGS1, leido);
            }
        }
    }
}
