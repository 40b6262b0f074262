/*
 * Formats a product code for printing from three settings: a separator, a comma-separated list of
 * code prefixes and an output format. FormatCN rewrites only codes that start with one of the
 * prefixes and returns every other code as given.
 */
using System;

namespace qualeRex.Classes
{
    public class PrintCNFormat
    {
        #region Fields
        /// <summary>
        /// These are the defaults used when nothing overrides them; GetPrintCnFormat in
        /// PrintGridTools sets all three from stored parameters.
        /// </summary>
        string _separator = ".";
        string _rangeDC61 = string.Empty;
        CNOutPrinterFormat _outPrinterFormat = CNOutPrinterFormat.Completed;
        #endregion

        #region Properties
        public string Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }
        public string RangeDC61
        {
            get { return _rangeDC61; }
            set { _rangeDC61 = value; }
        }
        public CNOutPrinterFormat OutPrinterFormat
        {
            get { return _outPrinterFormat; }
            set { _outPrinterFormat = value; }
        }
        #endregion
        #region Methods
        public string FormatCN(string CN)
        {
            bool isDC61 = false;
            // A code matches when it starts with a range entry, and the first match ends the
            // search.
            foreach (string sRange in RangeDC61.Split(','))
            {
                if (CN.IndexOf(sRange) == 0)
                {
                    isDC61 = true;
                    break;
                }
            }

            if (isDC61)
            {
                // A matched code that is not 7 characters long is first passed through CodeToEAN13
                // and cut from index 6 on, because Substring(6, 1) below needs at least 7
                // characters.
                if (CN.Length != 7)
                {
                    CN = eRGenFunctions.CVarias.CodeToEAN13(CN).Substring(6);
                }
                switch (OutPrinterFormat)
                {
                    case CNOutPrinterFormat.Extended:
                        break;
                    case CNOutPrinterFormat.Simple:
                        CN = CN.Substring(0, 6);
                        break;
                    case CNOutPrinterFormat.Completed:
                        // Example: "1234567" with separator "." gives "123456.7", Simple gives
                        // "123456", and Extended leaves "1234567" unchanged.
                        CN = CN.Substring(0, 6) + this.Separator + CN.Substring(6, 1);
                        break;
                    default:
                        break;
                }
            }
            return CN;
        }
        #endregion
    }
}
