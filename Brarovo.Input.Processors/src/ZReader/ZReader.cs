/*
 * Interop declarations for a native reader library: port types and addresses, reader and card type
 * codes, device info, notification settings carrying a callback, card info with a fixed-size
 * number, and two StdCall callback delegates. Every struct is sequential with Pack = 1, so field
 * order, types and sizes must match the native layout exactly, and reordering or retyping a field
 * breaks marshalling.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarovo.Input.Processors.ZReader
{
    public enum ZP_PORT_TYPE
    {
        ZP_PORT_UNDEF = 0x0,
        ZP_PORT_COM = 0x1,
        ZP_PORT_FT = 0x2,
        ZP_PORT_IP = 0x3,
        ZP_PORT_SIM = 0x4
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ZP_PORT_ADDR
    {
        public ZP_PORT_TYPE nType;

        /// <summary>
        /// Marshalled as a pointer to a UTF-16 string, which the marshaller allocates for the
        /// duration of the call.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pName;
    };

    public enum ZR_RD_TYPE
    {
        ZR_RD_UNDEF = 0x0,		// Undefined
        ZR_RD_Z2U = 0x1,		// Z2USB
        ZR_RD_M3A = 0x2,		// M3Admin
        ZR_RD_Z2M = 0x3,		// Z2Mini, Z2MiniL, M3Mini, M3MiniB, M3MiniL
        ZR_RD_M3N = 0x4,		// M3Net
        ZR_RD_CPZ2MF = 0x5,		// CPZ2MifareF
        ZR_RD_Z2EHR = 0x6,		// Z2EhR
        ZR_RD_Z2BASE = 0x7,		// Z2Base
        ZR_RD_M5 = 0x8			// M5, Y5
    };

    public enum ZR_CARD_TYPE
    {
        ZR_CD_UNDEF = 0x0,		// Undefined
        ZR_CD_EM = 0x1,			// EM
        ZR_CD_HID = 0x2,		// HID
        ZR_CD_IC = 0x3,			// IC (15Z)
        ZR_CD_UL = 0x4,			// ULTRALIGHT (MIFAREUL)
        ZR_CD_1K = 0x5,			// MIFARE1K
        ZR_CD_4K = 0x6,			// MIFARE4K
        ZR_CD_DF = 0x7,			// MIFAREDESFIRE
        ZR_CD_PX = 0x8,			// PX 125Khz
        ZR_CD_COD433F = 0x9,	// CODE433 Factor
        ZR_CD_COD433 = 0xA,		// CODE433 Hex
        ZR_CD_DALLAS = 0xB,		// DALLAS
        ZR_CD_CAME433 = 0xC,	// CODE433 CAME
        ZR_CD_PLUS = 0xD,		// MIFAREPLUS
        ZR_CD_PLUS1K = 0xE,		// MIFAREPLUS1K
        ZR_CD_PLUS2K = 0xF,		// MIFAREPLUS2K
        ZR_CD_PLUS4K = 0x10,	// MIFAREPLUS4K
        ZR_CD_MINI = 0x11,		// MIFAREMINI
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ZP_DEVICE_INFO
    {
        public uint nTypeId, nModel, nSn, nVersion;
    };

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ZP_NOTIFY_SETTINGS
    {
        public uint nNMask;
        /// <summary>
        /// Marshalled as a native function pointer, so the delegate instance must stay referenced
        /// from managed code for as long as native code may call it, or the garbage collector can
        /// reclaim it.
        /// </summary>
        public ZP_NOTIFYPROC pfnCallback;
        public IntPtr pUserData;
        public uint nSDevTypes;
        public uint nIpDevTypes;
        public IntPtr hSvcStatus;
        public uint nCheckUsbPeriod;
        public uint nCheckIpPeriod;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ZR_CARD_INFO
    {
        public ZR_CARD_TYPE nType;
        /// <summary>
        /// Stored inline as exactly 16 bytes, so an array passed in must have length 16 for
        /// marshalling to succeed.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] nNum;
    }

    /// <summary>
    /// StdCall callback whose bool result is marshalled as a four-byte Win32 BOOL, with pInfo
    /// passed by pointer.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public delegate bool ZR_ENUMRDSPROC([In, MarshalAs(UnmanagedType.LPStruct)] ZR_RD_INFO pInfo, ref ZP_PORT_INFO pPort, IntPtr pUserData);

    /// <summary>
    /// Notification callback receiving a message code, its parameter and the pUserData value from
    /// ZP_NOTIFY_SETTINGS, with a BOOL result.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public delegate bool ZP_NOTIFYPROC(uint nMsg, IntPtr nMsgParam, IntPtr pUserData);
}
