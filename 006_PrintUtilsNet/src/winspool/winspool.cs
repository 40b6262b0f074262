/*
 * Managed layouts for the Windows print spooler's enumeration flags and its PRINTER_INFO_1 and
 * JOB_INFO_1 structures, for use with P/Invoke. Field order and types follow the native
 * declarations, because sequential layout maps fields by position: reordering or retyping one
 * shifts every field after it. With CharSet.Auto and LPTStr, the string fields marshal as Unicode
 * on current Windows.
 */
using System;
using System.Runtime.InteropServices;

namespace PrintUtilsNet.winspool
{
    /// <summary>
    /// Bit flags that can be combined. CONNECTIONS and FAVORITE share the value 4, and ICONMASK
    /// covers the eight ICON bits from 0x10000 to 0x800000.
    /// </summary>
    [Flags]
    internal enum PrinterEnumFlags
    {
        PRINTER_ENUM_DEFAULT = 0x00000001,
        PRINTER_ENUM_LOCAL = 0x00000002,
        PRINTER_ENUM_CONNECTIONS = 0x00000004,
        PRINTER_ENUM_FAVORITE = 0x00000004,
        PRINTER_ENUM_NAME = 0x00000008,
        PRINTER_ENUM_REMOTE = 0x00000010,
        PRINTER_ENUM_SHARED = 0x00000020,
        PRINTER_ENUM_NETWORK = 0x00000040,

        PRINTER_ENUM_EXPAND = 0x00004000,
        PRINTER_ENUM_CONTAINER = 0x00008000,

        PRINTER_ENUM_ICONMASK = 0x00ff0000,
        PRINTER_ENUM_ICON1 = 0x00010000,
        PRINTER_ENUM_ICON2 = 0x00020000,
        PRINTER_ENUM_ICON3 = 0x00040000,
        PRINTER_ENUM_ICON4 = 0x00080000,
        PRINTER_ENUM_ICON5 = 0x00100000,
        PRINTER_ENUM_ICON6 = 0x00200000,
        PRINTER_ENUM_ICON7 = 0x00400000,
        PRINTER_ENUM_ICON8 = 0x00800000,
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct PRINTER_INFO_1
    {
        /// <summary>
        /// Typed as the flags enum, which is int-sized, matching the native 32-bit field.
        /// </summary>
        public PrinterEnumFlags Flags;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pDescription;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pComment;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct JOB_INFO_1
    {
        public Int32 JobId;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pPrinterName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pMachineName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pUserName;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pDocument;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pDataType;
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pStatus;
        public Int32 Status;
        public Int32 Priority;
        public Int32 Position;
        public Int32 TotalPages;
        public Int32 PagesPrinted;
        /// <summary>
        /// Embedded by value, so the structure's size includes the eight shorts of SYSTEMTIME.
        /// </summary>
        public SYSTEMTIME Submited;
    }

    /// <summary>
    /// Fecha y hora con la disposición de la estructura nativa: ocho enteros de 16 bits.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct SYSTEMTIME
    {
        public short wYear;
        public short wMonth;
        public short wDayOfWeek;
        public short wDay;
        public short wHour;
        public short wMinute;
        public short wSecond;
        public short wMilliseconds;
    }
}
