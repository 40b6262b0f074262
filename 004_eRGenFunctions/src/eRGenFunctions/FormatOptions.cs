/*
 * Bit-flag options; ToLocalDateTimes is the single flag, with value 1.
 */
using System;

namespace eRGenFunctions
{
    [Flags]
    public enum FormatOptions
    {
        ToLocalDateTimes = 1
    }
}
