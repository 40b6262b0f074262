using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using eRGenComponents.Clases;

namespace eRGenComponents
{
    /// <summary>
    /// Buffers keys from the global hook and raises ScannerRead when a burst ends: either
    /// CharsToEnsure keys arrive, or, with CharsToEnsure at 0, the timer ticks with more than one
    /// key buffered.
    /// </summary>
    public class ScannerListener : System.ComponentModel.Component
    {
        #region Variables

            /// <summary>
            /// Zero means no fixed length; the burst then ends only on the timer tick.
            /// </summary>
            private int _charsToEnsure;

            [DllImport("user32.dll")]
            private static extern IntPtr GetForegroundWindow();

            [DllImport("user32")]
            private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

            [DllImport("user32.dll", CharSet = CharSet.Unicode)]
            private static extern int ToUnicode(uint wVirtKey, uint wScanCode, byte[] lpKeyState, [Out] char[] pwszBuff, int cchBuff, uint wFlags);

            //Declaración del delegado del evento ScannerRead
            public delegate void ScannerEventHandler(object sender, ScannerEventArgs e);
            //Declaración del evento solo como una variable, no como un evento 
            private ScannerEventHandler ae;

            /// <summary>
            /// A Windows Forms timer ticks on the UI thread, so the buffer is touched from the same
            /// thread as the hook handler.
            /// </summary>
            private System.Windows.Forms.Timer Temporizador = new System.Windows.Forms.Timer();
            private List<KeyEventArgs> BufferedKeys = new List<KeyEventArgs>();
            private eRGenComponents.Clases.KeyboardLayout MyLayout = new eRGenComponents.Clases.KeyboardLayout();
            /// <summary>
            /// Milliseconds; with 150, a burst is cut when no key arrives within about
            /// 150 ms of the previous one.
            /// </summary>
            private int _scannerRetard = 150;
            private IntPtr? _mainHandle = null;

        #endregion

        #region Constructor

            public ScannerListener()
            {
                Temporizador.Tick += new EventHandler(Temporizador_Tick);
                Temporizador.Interval = ScannerRetard;
                // The handler is attached in the constructor and never detached in the shown code,
                // so every instance keeps receiving keys.
                Clases.Hook.HookManager.KeyDown += new KeyEventHandler(HookManager_KeyDown);               
            }

        #endregion

        #region Events

            protected override bool CanRaiseEvents
            {
                get
                {
                    return true;
                }
            }

            /// <summary>
            /// Get and set the delay between chars to consider Scanner
            /// Obtiene y establece el retraso entre los caracteres que se está leyendo para considerar que está volcando datos el scanner
            /// </summary>
            public int ScannerRetard
            {
                get
                {
                    return _scannerRetard;
                }
                set
                {
                    _scannerRetard = value;
                    Temporizador.Interval = ScannerRetard;
                }
            }

            /// <summary>
            /// El número de caracteres que leera el Scanner
            /// </summary>
            public int CharsToEnsure
            {
                get { return _charsToEnsure; }
                set { _charsToEnsure = value; }
            }

            /// <summary>
            /// Obtiene o establece el IntPtr que comprueba contra que ventana se está ejecutando el evento.
            /// </summary>
            public IntPtr? MainHandle
            {
                get
                {
                    return _mainHandle;
                }
                set
                {
                    _mainHandle = value;
                }
            }

        #endregion

        #region KeyboardHook_Events

        private void HookManager_KeyDown(object sender, KeyEventArgs e)
        {             
                        
            // Keys typed in other processes, or in other windows when MainHandle is set, are
            // ignored.
            if (!CheckActiveApp())
                return;
            
            // The timer is restarted on every key, so the interval bounds the gap between keys,
            // not the whole burst.
            if (!Temporizador.Enabled)
            {
                Temporizador.Start();
            }
            else
            {
                Temporizador.Stop();
                Temporizador.Start();
            }
            
            // The reverse conversion gives an IME's readings of the text (null without an IME),
            // not the key's character, so its result is unused; OnScannerRead uses ToUnicode.
            MyLayout.GetReverseConversion(Convert.ToString((char)e.KeyValue));

            BufferedKeys.Add(e);
            // With CharsToEnsure at 5, the fifth buffered key raises the event at once, without
            // waiting for the tick.
            if ((CharsToEnsure != 0) && BufferedKeys.Count == CharsToEnsure)
            {
                DispararEvento();
            }
        }
        
        private void Temporizador_Tick(object sender, EventArgs e)
        {
            // A single buffered key is treated as normal typing and dropped, so a burst needs at
            // least two keys.
            if (CharsToEnsure == 0)
            {
                if (BufferedKeys.Count > 1)
                {
                    DispararEvento();
                }
                else
                {
                    BufferedKeys.Clear();
                    Temporizador.Stop();
                }
            }
            else
            {
                // With a fixed length, a tick means the expected count was not reached in time, so
                // the partial read is dropped.
                BufferedKeys.Clear();
                Temporizador.Stop();
            }
        }

        private void DispararEvento()
        {
            // Stopped before raising so a handler that takes long does not let a tick run on the
            // same buffer.
            Temporizador.Stop();
            OnScannerRead(BufferedKeys);
            // Cleared after the handlers run, so handlers must copy what they need; the list is
            // passed by reference.
            BufferedKeys.Clear();
        }
        #endregion

        #region Eventos

            public event ScannerEventHandler ScannerRead
            {
                [MethodImpl(MethodImplOptions.Synchronized)]
                add
                {
                    ae += value;
                }
                [MethodImpl(MethodImplOptions.Synchronized)]
                remove
                {
                    ae -= value;
                }
            }

            /// <summary>
            /// Each key becomes the text it types in the keyboard layout, with the Shift, Ctrl and
            /// Alt held with it and Caps Lock, so keys like Shift alone add nothing.
            /// </summary>
            private void OnScannerRead(List<KeyEventArgs> Buffer)
            {
                //Si el escaner le ha asignado algún evento
                StringBuilder sb = new StringBuilder();
                byte[] estado = new byte[256];
                char[] caracteres = new char[4];
                estado[(int)Keys.CapsLock] = (byte)(Control.IsKeyLocked(Keys.CapsLock) ? 1 : 0);
                foreach (KeyEventArgs k in Buffer)
                {
                    estado[(int)Keys.ShiftKey] = (byte)(k.Shift ? 0x80 : 0);
                    estado[(int)Keys.ControlKey] = (byte)(k.Control ? 0x80 : 0);
                    estado[(int)Keys.Menu] = (byte)(k.Alt ? 0x80 : 0);
                    int n = ToUnicode((uint)k.KeyCode, 0, estado, caracteres, caracteres.Length, 0);
                    if (n > 0)
                        sb.Append(caracteres, 0, n);
                }
                if (ae != null)
                {
                    // The sender is passed as null, not this component.
                    ae(null, new ScannerEventArgs(sb.ToString()));
                }
            }

        #endregion

        #region Auxiliar

            private int GetWindowProcessID(IntPtr hwnd)
            {
                // If the call fails pid may stay 1 or be set to 0 by the API, and the lookup below
                // then checks an unrelated process id.
                int pid = 1;
                GetWindowThreadProcessId(hwnd, out pid);
                return pid; 
            }

            /// <summary>
            /// Comprueba que está leyendo en la misma aplicación que lanza el traspaso.
            /// </summary>
            /// <returns></returns>
            private bool CheckActiveApp()
            {
                IntPtr active_window_handle = System.IntPtr.Zero;
                active_window_handle = GetForegroundWindow();
                // GetProcessById throws ArgumentException if no process has that id.
                Process proc = System.Diagnostics.Process.GetProcessById(GetWindowProcessID(active_window_handle));
                Process processAssociateToScanner = System.Diagnostics.Process.GetCurrentProcess();

                if (proc.Id != processAssociateToScanner.Id)
                {
                    return false;
                }
                
                if (MainHandle != null)
                {
                    // Only the exact top-level foreground window matches; a child dialog of the
                    // same process fails this check.
                    return active_window_handle.Equals(MainHandle.Value);
                }
                else
                {
                    return true;
                }
            }

        #endregion
}
}
