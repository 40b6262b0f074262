using System;
using System.Windows.Forms;

namespace eRGenComponents.Clases.Hook
{
    /// <summary>
    /// Gancho de teclado de toda la aplicación: un filtro de mensajes (IMessageFilter) ve cada
    /// tecla pulsada en cualquier ventana del programa, antes que el control que la recibe, y la
    /// reenvía en el evento KeyDown. El filtro se instala con el primer suscriptor y se quita con
    /// el último.
    /// </summary>
    public static class HookManager
    {
        #region Variables

            private const int WM_KEYDOWN = 0x0100;
            private const int WM_SYSKEYDOWN = 0x0104;

            private static KeyEventHandler s_KeyDown;
            private static FiltroTeclado s_Filtro;

        #endregion

        #region Eventos

            /// <summary>
            /// Se lanza cada vez que se pulsa una tecla en una ventana de la aplicación. Si un
            /// suscriptor pone Handled, la tecla no llega al control.
            /// </summary>
            public static event KeyEventHandler KeyDown
            {
                add
                {
                    InstalarFiltro();
                    s_KeyDown += value;
                }
                remove
                {
                    s_KeyDown -= value;
                    QuitarFiltro();
                }
            }

        #endregion

        #region Auxiliar

            private static void InstalarFiltro()
            {
                if (s_Filtro == null)
                {
                    s_Filtro = new FiltroTeclado();
                    Application.AddMessageFilter(s_Filtro);
                }
            }

            private static void QuitarFiltro()
            {
                if (s_KeyDown == null && s_Filtro != null)
                {
                    Application.RemoveMessageFilter(s_Filtro);
                    s_Filtro = null;
                }
            }

            /// <summary>
            /// Filtro de mensajes que convierte WM_KEYDOWN y WM_SYSKEYDOWN en el evento KeyDown.
            /// </summary>
            private class FiltroTeclado : IMessageFilter
            {
                public bool PreFilterMessage(ref Message m)
                {
                    if ((m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN) && s_KeyDown != null)
                    {
                        // El código de tecla virtual va en la palabra baja de WParam; los
                        // modificadores se leen del estado del teclado.
                        Keys lTecla = (Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys;
                        KeyEventArgs e = new KeyEventArgs(lTecla);
                        s_KeyDown(null, e);
                        return e.Handled;
                    }
                    return false;
                }
            }

        #endregion
    }
}
