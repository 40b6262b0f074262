using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Tests.eRGenComponents
{
    /// <summary>
    /// Teclado de las pruebas: pulsa teclas de verdad en el servidor X (extensión XTEST), que las
    /// lleva a la ventana bajo el puntero, en el centro de la pantalla de Xvfb.
    /// </summary>
    internal static class Teclado
    {
        [DllImport("libX11.so.6")] private static extern IntPtr XOpenDisplay(IntPtr nombre);
        [DllImport("libX11.so.6")] private static extern IntPtr XStringToKeysym(string nombre);
        [DllImport("libX11.so.6")] private static extern byte XKeysymToKeycode(IntPtr pantalla, IntPtr keysym);
        [DllImport("libX11.so.6")] private static extern int XFlush(IntPtr pantalla);
        [DllImport("libXtst.so.6")] private static extern int XTestFakeKeyEvent(IntPtr pantalla, uint tecla, bool pulsada, UIntPtr retraso);

        private static IntPtr _Pantalla;

        /// <summary>Una ventana en el centro de la pantalla con el control dado, ya mostrada.</summary>
        public static Form Ventana(params Control[] controles)
        {
            Form f = new Form { StartPosition = FormStartPosition.CenterScreen, Size = new System.Drawing.Size(400, 300) };
            for (int i = 0; i < controles.Length; i++)
            {
                controles[i].Top = 10 + 30 * i;
                f.Controls.Add(controles[i]);
            }
            f.Show();
            Esperar(300);
            return f;
        }

        /// <summary>Pulsa cada carácter (cifras y minúsculas), con pausaMs entre tecla y tecla.</summary>
        public static void Escribir(string texto, int pausaMs)
        {
            if (_Pantalla == IntPtr.Zero)
                _Pantalla = XOpenDisplay(IntPtr.Zero);
            foreach (char c in texto)
            {
                uint tecla = XKeysymToKeycode(_Pantalla, XStringToKeysym(c.ToString()));
                XTestFakeKeyEvent(_Pantalla, tecla, true, UIntPtr.Zero);
                XTestFakeKeyEvent(_Pantalla, tecla, false, UIntPtr.Zero);
                XFlush(_Pantalla);
                Esperar(pausaMs);
            }
        }

        /// <summary>Procesa los mensajes de la aplicación durante ms milisegundos.</summary>
        public static void Esperar(int ms)
        {
            Stopwatch reloj = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            } while (reloj.ElapsedMilliseconds < ms);
        }
    }
}
