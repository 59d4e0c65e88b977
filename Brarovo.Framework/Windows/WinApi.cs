using System;
using System.Runtime.InteropServices;

namespace Brarovo.Framework.Windows
{
    /// <summary>
    /// The user32 raw-input, keyboard, timer and window functions and their types. The functions
    /// are in WinApi.User32.cs (user32.dll on Windows; a stand-in elsewhere).
    /// </summary>
    public static partial class WinApi
    {
        public const int SmRemotesession = 0x1000;

        /// <summary>
        /// Virtual key codes, under both the VK_ and the short names.
        /// </summary>
        public enum VirtualKeyCode : ushort
        {
            LBUTTON = 0x01,
            CANCEL = 0x03,
            XBUTTON2 = 0x06,
            OEM_07 = 0x07,
            BACK = 0x08,
            TAB = 0x09,
            VK_TAB = TAB,
            OEM_10 = 0x0A,
            OEM_11 = 0x0B,
            CLEAR = 0x0C,
            RETURN = 0x0D,
            OEM_14 = 0x0E,
            OEM_15 = 0x0F,
            SHIFT = 0x10,
            VK_SHIFT = SHIFT,
            Shift = SHIFT,
            CONTROL = 0x11,
            VK_CONTROL = CONTROL,
            Control = CONTROL,
            MENU = 0x12,
            VK_MENU = MENU,
            CAPITAL = 0x14,
            VK_CAPITAL = CAPITAL,
            ESCAPE = 0x1B,
            SPACE = 0x20,
            PRIOR = 0x21,
            NEXT = 0x22,
            END = 0x23,
            HOME = 0x24,
            LEFT = 0x25,
            UP = 0x26,
            RIGHT = 0x27,
            DOWN = 0x28,
            INSERT = 0x2D,
            DELETE = 0x2E,
            VK_DELETE = DELETE,
            KEY_0 = 0x30, KEY_1, KEY_2, KEY_3, KEY_4, KEY_5, KEY_6, KEY_7, KEY_8, KEY_9,
            KEY_A = 0x41, KEY_B, KEY_C, KEY_D, KEY_E, KEY_F, KEY_G, KEY_H, KEY_I, KEY_J, KEY_K, KEY_L, KEY_M,
            KEY_N, KEY_O, KEY_P, KEY_Q, KEY_R, KEY_S, KEY_T, KEY_U, KEY_V, KEY_W, KEY_X, KEY_Y, KEY_Z,
            LWIN = 0x5B,
            VK_LWIN = LWIN,
            RWIN = 0x5C,
            VK_RWIN = RWIN,
            NUMPAD0 = 0x60, NUMPAD1, NUMPAD2, NUMPAD3, NUMPAD4, NUMPAD5, NUMPAD6, NUMPAD7, NUMPAD8, NUMPAD9,
            MULTIPLY = 0x6A,
            ADD = 0x6B,
            SUBTRACT = 0x6D,
            DECIMAL = 0x6E,
            DIVIDE = 0x6F,
            F1 = 0x70, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
            F13, F14, F15, F16, F17, F18, F19, F20, F21, F22, F23, F24,
            NUMLOCK = 0x90,
            VK_NUMLOCK = NUMLOCK,
            SCROLL = 0x91,
            VK_SCROLL = SCROLL,
            LSHIFT = 0xA0,
            RSHIFT = 0xA1,
            LCONTROL = 0xA2,
            RCONTROL = 0xA3,
            LMENU = 0xA4,
            RMENU = 0xA5,
            OEM_1 = 0xBA,
            PLUS = 0xBB,
            COMMA = 0xBC,
            MINUS = 0xBD,
            PERIOD = 0xBE,
            OEM_2 = 0xBF,
            OEM_3 = 0xC0,
            OEM_4 = 0xDB,
            OEM_5 = 0xDC,
            OEM_6 = 0xDD,
            OEM_7 = 0xDE,
            ICO_HELP = 0xE3,
            ICO_00 = 0xE4,
            ICO_CLEAR = 0xE6,
            PACKET = 0xE7,
            VK_PACKET = PACKET,
            OEM_RESET = 0xE9,
            OEM_JUMP = 0xEA,
            OEM_PA1 = 0xEB,
            OEM_PA2 = 0xEC,
            OEM_PA3 = 0xED,
            OEM_WSCTRL = 0xEE,
            OEM_CUSEL = 0xEF,
            OEM_ATTN = 0xF0,
            OEM_FINISH = 0xF1,
            OEM_COPY = 0xF2,
            OEM_AUTO = 0xF3,
            OEM_ENLW = 0xF4,
            OEM_BACKTAB = 0xF5
        }

        /// <summary>
        /// Scan codes of the shift keys (set 1).
        /// </summary>
        public static class VirtualKeyboardDeviceImpl
        {
            public const ushort LeftShiftScanCode = 0x2A;
            public const ushort RightShiftScanCode = 0x36;
        }

        public enum WindowMessages
        {
            KeyFirst = 0x100,
            KeyDown = 0x100,
            KeyUp = 0x101,
            Char = 0x102,
            SystemKeyDown = 0x104,
            KeyLast = 0x109,
            Timer = 0x113,
            Input = 0xFF,
            DeviceChange = 0x219
        }

        public enum RawInputDeviceType : uint
        {
            Mouse = 0,
            Keyboard = 1,
            Hid = 2
        }

        [Flags]
        public enum RawInputScanCodeFlags : ushort
        {
            Make = 0,
            Break = 1,
            E0 = 2,
            E1 = 4
        }

        public enum RawInputCommand : uint
        {
            Input = 0x10000003
        }

        public enum RawInputDeviceInfo : uint
        {
            DeviceName = 0x20000007
        }

        public enum HidUsagePage : ushort
        {
            GenericDesktop = 1
        }

        public enum HidUsage : ushort
        {
            GenericMouse = 2,
            GenericKeyboard = 6
        }

        [Flags]
        public enum RawInputDeviceFlags : uint
        {
            InputSink = 0x100
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RawInputHeader
        {
            public RawInputDeviceType Type;
            public int Size;
            public IntPtr Device;
            public IntPtr WParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RawKeyboard
        {
            public ushort MakeCode;
            public RawInputScanCodeFlags Flags;
            public ushort Reserved;
            public VirtualKeyCode VKey;
            public uint Message;
            public uint ExtraInformation;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct RawMouse
        {
            [FieldOffset(0)] public ushort Flags;
            [FieldOffset(4)] public ushort ButtonFlags;
            [FieldOffset(6)] public ushort ButtonData;
            [FieldOffset(8)] public uint RawButtons;
            [FieldOffset(12)] public int LastX;
            [FieldOffset(16)] public int LastY;
            [FieldOffset(20)] public uint ExtraInformation;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct RawInputData
        {
            [FieldOffset(0)] public RawMouse Mouse;
            [FieldOffset(0)] public RawKeyboard Keyboard;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct NativeRawInput
        {
            public RawInputHeader Header;
            public RawInputData Data;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RawInputDevice
        {
            public ushort UsagePage;
            public HidUsage Usage;
            public RawInputDeviceFlags Flags;
            public IntPtr Target;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RawInputDeviceList
        {
            public IntPtr HeaderPtr;
            public RawInputDeviceType Type;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct KeyboardInputData
        {
            public VirtualKeyCode VirtualCode;
            public ushort ScanCode;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct MouseInputData
        {
            public int X;
            public int Y;
            public uint MouseData;
            public uint Flags;
            public uint Time;
            public IntPtr ExtraInfo;
        }

        [StructLayout(LayoutKind.Explicit)]
        public struct SendInputUnion
        {
            [FieldOffset(0)] public MouseInputData MouseInput;
            [FieldOffset(0)] public KeyboardInputData KeyboardInput;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct SendInputStruct
        {
            public uint Type;
            public SendInputUnion InputUnion;
        }
    }
}
