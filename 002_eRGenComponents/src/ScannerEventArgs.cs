/*
 * Event data carrying the string read in one scanner burst; ReadedString is empty unless a
 * constructor sets it.
 */
using System;

namespace eRGenComponents
{
    public class ScannerEventArgs : EventArgs
    {
        public string ReadedString = string.Empty;
        public ScannerEventArgs()
        {
        }

        public ScannerEventArgs(string ReadedString)
        {
            this.ReadedString = ReadedString;
        }
    }
}
