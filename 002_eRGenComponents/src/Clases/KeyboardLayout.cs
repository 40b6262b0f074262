/*
 * Wraps user32 and IMM32 calls to ask the input method for the reverse conversion of a string
 * under the calling thread's keyboard layout. GetReverseConversion gets an input context and the
 * layout handle. It calls ImmGetConversionList once to learn the buffer size, then again to fill
 * an unmanaged buffer. It reads the CANDIDATELIST header from that buffer to find where the
 * strings start, and decodes the rest into an array split on null characters. Once a buffer size
 * is returned, the input context is released in a finally block.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace eRGenComponents.Clases
{
    class KeyboardLayout
    {
        /// <summary>
        /// Values for the uFlag argument of ImmGetConversionList; only the reverse-conversion one
        /// is passed below.
        /// </summary>
        private const int GCL_CONVERSION = 0x0001;
        private const int GCL_REVERSECONVERSION = 0x0002;
        private const int GCL_REVERSE_LENGTH = 0x0003;
        [DllImport("user32.dll")]
        private static extern IntPtr GetKeyboardLayout(uint idThread);
        
        [DllImport("Imm32.dll")]
        public static extern IntPtr ImmGetContext(IntPtr hWnd);

        /// <summary>
        /// The call below passes the int literal 0, which binds to this overload; thread id 0 means
        /// the calling thread.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr GetKeyboardLayout(int idThread);
        
        [DllImport("User32.dll", SetLastError = true)]
        public static extern IntPtr GetKeyboardLayout(IntPtr idThread);
        
        [DllImport("Imm32.dll")]
        public static extern int ImmGetConversionList(IntPtr hKL, IntPtr hIMC, [In] string lpSrc, IntPtr lpDst, int dwBufLen, int uFlag);
        
        [DllImport("Imm32.dll")]
        public static extern bool ImmReleaseContext(IntPtr hWnd, IntPtr hIMC);

        /// <summary>
        /// Header the IME writes at the start of the buffer; dwOffset reads only the first offset,
        /// where the first candidate string begins.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class CANDIDATELIST
        {
            public int dwSize;
            public int dwStyle;
            public int dwCount;
            public int dwSelection;
            public int dwPageStart;
            public int dwPageSize;
            public int dwOffset;
        }

        public string[] GetReverseConversion(string AText)
        {
            string[] returnvalue = null;
            // Empty text skips every native call and returns null.
            if (AText.Length > 0)
            {
                IntPtr hIMC = KeyboardLayout.ImmGetContext(System.Diagnostics.Process.GetCurrentProcess().Handle);
                IntPtr hkl = KeyboardLayout.GetKeyboardLayout(0);

                // A zero-length buffer makes the call return only the byte size it needs; a size
                // of zero leaves the result null.
                int buflen = KeyboardLayout.ImmGetConversionList(hkl, hIMC, AText, IntPtr.Zero, 0, GCL_REVERSECONVERSION);

                if (buflen > 0)
                {
                    IntPtr buf = Marshal.AllocHGlobal(buflen);

                    try
                    {
                        KeyboardLayout.ImmGetConversionList(hkl, hIMC, AText, buf, buflen, GCL_REVERSECONVERSION);
                        CANDIDATELIST cl = new CANDIDATELIST();
                        Marshal.PtrToStructure(buf, cl);

                        byte[] ret = new byte[buflen];
                        Marshal.Copy(buf, ret, 0, buflen);
                        Marshal.FreeHGlobal(buf);

                        int len = cl.dwOffset;

                        // Takes the bytes from the first candidate up to three bytes before the
                        // end, decodes them with the default encoding, and then splits them on
                        // nulls.
                        string s = System.Text.Encoding.Default.GetString(ret, len, ret.Length - len - 3);
                        returnvalue = s.Split("\0".ToCharArray());
                    }
                    finally
                    {
                        ImmReleaseContext(System.Diagnostics.Process.GetCurrentProcess().Handle, hIMC);
                    }
                }
            }

            return returnvalue;
        }
    }
}
