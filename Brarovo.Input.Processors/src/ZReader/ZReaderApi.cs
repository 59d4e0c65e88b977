/*
 * The reader library's functions and the two layouts its reader enumeration passes: the reader's
 * info (a formatted class, passed by pointer) and its port.
 */
using System;
using System.Runtime.InteropServices;

namespace Brarovo.Input.Processors.ZReader
{
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public class ZR_RD_INFO
    {
        public ZP_DEVICE_INFO rBase;
        public ZR_RD_TYPE nType;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ZP_PORT_INFO
    {
        public ZP_PORT_TYPE nType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string szFriendly;
        public uint nDevTypes;
    }

    public static class ZRIntf
    {
        private const string DllName = "ZReader.dll";

        public const int S_OK = 0;

        /// <summary>
        /// Notification mask: cards put on and taken off the reader.
        /// </summary>
        public const uint ZR_RNF_EXIST_CARD = 0x1;

        /// <summary>
        /// A card was put on the reader; the parameter points to its ZR_CARD_INFO.
        /// </summary>
        public const uint ZR_RN_CARD_INSERT = 1;

        public const uint ZR_RN_CARD_REMOVE = 2;

        [DllImport(DllName)]
        public static extern int ZR_Initialize(uint nFlags);

        [DllImport(DllName)]
        public static extern int ZR_EnumReaders(ZR_ENUMRDSPROC fnEnumProc, IntPtr pUserData);

        [DllImport(DllName)]
        public static extern int ZR_Rd_Open(out IntPtr pHandle, ref ZP_PORT_ADDR pAddr);

        [DllImport(DllName)]
        public static extern int ZR_Rd_SetNotification(IntPtr hHandle, ref ZP_NOTIFY_SETTINGS pSettings);

        [DllImport(DllName)]
        public static extern int ZR_CloseHandle(IntPtr hHandle);
    }
}
