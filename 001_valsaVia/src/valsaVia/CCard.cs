/*
 * Declares the building blocks for talking to smart-card readers: delegates for card insertion and
 * removal, enums for disconnect action, protocol, sharing mode, scope and card state, two structs
 * laid out for native marshaling, and the ICard contract for listing readers, connecting,
 * exchanging APDU commands and responses, transactions, attributes and disconnecting.
 */
using System;
using System.Runtime.InteropServices;

namespace valsaVia
{
    public delegate void CardInsertedEventHandler();
    public delegate void CardRemovedEventHandler();

    public enum DISCONNECT
    {
        Leave = 0,
        Reset = 1,
        Unpower = 2,
        Eject = 3,
    };

    public enum PROTOCOL
    {
        Undefined = 0,
        T0 = 1,
        T1 = 2,
        Raw = 65536,
        /// <summary>
        /// unchecked is required because 0x80000000 exceeds int.MaxValue; the cast yields
        /// int.MinValue, a value with only the top bit set.
        /// </summary>
        Default = unchecked((int)0x80000000),
        /// <summary>
        /// Bitwise OR of 1 and 2 gives 3, one value that accepts either protocol.
        /// </summary>
        T0orT1 = T0 | T1,  
    };

    public enum SHARE
    {
        Exclusive = 1,
        Shared = 2,
        Direct = 3,
    };

    public enum SCOPE
    {
        User = 0,
        Terminal = 1,
        System = 2,
    };

    public struct SCard_IO_Request
    {
        public uint m_dwProtocol;
        public uint m_cbPciLength;
    };

    public struct SCard_ReaderState
    {
        public string m_szReader;
        public IntPtr m_pvUserData;
        public uint m_dwCurrentState;
        public uint m_dwEventState;
        public uint m_cbAtr;

        /// <summary>
        /// The marshaler copies this array inline as a fixed 32-byte block rather than passing a
        /// pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] m_rgbAtr;
    };

    /// <summary>
    /// Apart from UNAWARE (zero), each value is a single bit, so one state word can hold several
    /// flags and is tested with bitwise AND.
    /// </summary>
    enum CARD_STATE
    {
        UNAWARE = 0x0000000, 
        IGNORE = 0x0000001,
        CHANGED = 0x0000002,
        UNKNOWN = 0x0000004, 
        UNAVAILABLE = 0x0000008, 
        EMPTY = 0x0000010, 
        PRESENT = 0x0000020, 
        ATRMATCH = 0x0000040, 
        EXCLUSIVE = 0x0000080, 
        INUSE = 0x0000100, 
        MUTE = 0x0000200, 
        UNPOWERED = 0x0000400  
    };

    public interface ICard
    {
        string[] ListReaders();
        void Connect(string Reader, SHARE ShareMode, PROTOCOL PreferredProtocols);
        void Disconnect(DISCONNECT Disposition);
        APDUResponse Transmit(APDUCommand ApduCmd);
        void BeginTransaction();
        void EndTransaction(DISCONNECT Disposition);
        byte[] GetAttribute(uint AttribId);
    }
}
