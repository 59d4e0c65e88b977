using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Brarovo.Framework.Windows
{
    /// <summary>
    /// The functions, from user32.dll.
    /// </summary>
    public static partial class WinApi
    {
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetRawInputData(IntPtr hRawInput, RawInputCommand command, ref NativeRawInput data, ref int size, int headerSize);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool RegisterRawInputDevices(RawInputDevice[] devices, uint count, uint size);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint GetRawInputDeviceList(RawInputDeviceList[] list, ref uint count, uint size);

        [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern uint GetRawInputDeviceInfo(IntPtr device, RawInputDeviceInfo command, StringBuilder data, ref uint size);

        [DllImport("user32.dll")]
        public static extern short GetKeyState(int virtualKey);

        [DllImport("user32.dll")]
        public static extern bool GetKeyboardState(byte[] state);

        [DllImport("user32.dll")]
        public static extern bool SetKeyboardState(byte[] state);

        [DllImport("user32.dll")]
        public static extern int ToAscii(uint virtualKey, uint scanCode, byte[] state, StringBuilder buffer, uint flags);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int ToUnicode(uint virtualKey, uint scanCode, byte[] state, StringBuilder buffer, int bufferSize, uint flags);

        [DllImport("user32.dll")]
        public static extern IntPtr SetTimer(IntPtr window, IntPtr id, int elapse, IntPtr timerProc);

        [DllImport("user32.dll")]
        public static extern bool KillTimer(IntPtr window, IntPtr id);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern uint SendInput(uint count, SendInputStruct[] inputs, int size);

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll")]
        public static extern int GetSystemMetrics(int index);
    }
}
