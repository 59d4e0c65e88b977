/*
 * Stand-in for user32.dll where there is none (Mono on Linux/X11). It keeps a table of virtual
 * raw-input keyboards and feeds their keys to the program as Windows does: a WM_INPUT message to
 * the window registered by RegisterRawInputDevices, whose data GetRawInputData returns, followed by
 * WM_KEYDOWN/WM_KEYUP to the focused window. Messages go through Mono's own message queue
 * (System.Windows.Forms.XplatUI). SendInput replays keys the same way, marked as injected; SetTimer
 * posts WM_TIMER; the keyboard state is Mono's own table, which its key message translation reads,
 * and which a message filter keeps up to date as key messages come, as Windows does. The filter also
 * puts the Windows scan code and extended-key bit into the key messages that Mono makes from X keyboard
 * events (they carry the X key code, and the extended bit while Ctrl is down), so that the X keyboard is
 * a keyboard of its own, as a remote desktop's is. Keys come from AddKeyboardDevice,
 * SendKey and TypeText (a reader or scanner typing its data), used by the tests and the example.
 * Mono may deliver messages posted from another thread out of order, so the raw inputs wait in one
 * queue: each WM_INPUT takes the oldest, and its key message is posted when it is taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Brarovo.Framework.Windows
{
    public static partial class WinApi
    {
        private const string UsLayout = "1234567890-=\0\0qwertyuiop[]\0\0asdfghjkl;'`\0\\zxcvbnm,./";
        private const string UsLayoutShifted = "!@#$%^&*()_+\0\0QWERTYUIOP{}\0\0ASDFGHJKL:\"~\0|ZXCVBNM<>?";
        private const string OemChars = ";=,-./`[\\]'";
        private static readonly ushort[] OemKeys = { 0xBA, 0xBB, 0xBC, 0xBD, 0xBE, 0xBF, 0xC0, 0xDB, 0xDC, 0xDD, 0xDE };

        private static readonly object Gate = new object();
        private static readonly Dictionary<IntPtr, string> Devices = new Dictionary<IntPtr, string>();
        private static readonly Queue<NativeRawInput> Inputs = new Queue<NativeRawInput>();
        private static readonly Dictionary<Tuple<IntPtr, IntPtr>, System.Threading.Timer> Timers = new Dictionary<Tuple<IntPtr, IntPtr>, System.Threading.Timer>();
        private static readonly Type XplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
        private static readonly MethodInfo XplatGetFocus = XplatUI.GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo XplatGetActive = XplatUI.GetMethod("GetActive", BindingFlags.Static | BindingFlags.NonPublic);
        private static readonly MethodInfo XplatPostMessage = XplatUI.GetMethods(BindingFlags.Static | BindingFlags.NonPublic)
            .Single(m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
        private static readonly Type XplatMessageType = XplatPostMessage.GetParameters()[1].ParameterType;
        private const long PostedKeyFlag = 1L << 25;
        private static readonly Lazy<object> X11Keyboard = new Lazy<object>(() => typeof(Control).Assembly
            .GetType("System.Windows.Forms.XplatUIX11")?.GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic)?.GetValue(null));
        private static readonly Lazy<byte[]> KeyboardStateTable = new Lazy<byte[]>(() => X11KeyboardField("key_state_table") as byte[] ?? new byte[256]);
        private static readonly Lazy<int[]> ScanCodes = new Lazy<int[]>(() => X11KeyboardField("keyc2scan") as int[]);
        private static long nextHandle = 0x100;
        private static IntPtr rawInputTarget;

        /// <summary>
        /// Connects a virtual keyboard device with a Windows device path, e.g. @"\\?\HID#VID_1667&amp;PID_0009#1".
        /// </summary>
        public static IntPtr AddKeyboardDevice(string devicePath)
        {
            IntPtr handle;
            lock (Gate)
            {
                handle = new IntPtr(++nextHandle);
                Devices.Add(handle, devicePath);
            }
            Post(rawInputTarget, (int)WindowMessages.DeviceChange, IntPtr.Zero, IntPtr.Zero);
            return handle;
        }

        /// <summary>
        /// A key goes down or up on the device: raw input first, then the key message to the focus.
        /// </summary>
        public static void SendKey(IntPtr device, ushort scanCode, bool isE0, VirtualKeyCode virtualKey, bool isKeyDown, uint extraInfo = 0)
        {
            var data = new NativeRawInput();
            data.Header.Type = RawInputDeviceType.Keyboard;
            data.Header.Size = Marshal.SizeOf(typeof(NativeRawInput));
            data.Header.Device = device;
            data.Data.Keyboard.MakeCode = scanCode;
            data.Data.Keyboard.Flags = (isKeyDown ? RawInputScanCodeFlags.Make : RawInputScanCodeFlags.Break) | (isE0 ? RawInputScanCodeFlags.E0 : 0);
            data.Data.Keyboard.VKey = virtualKey;
            data.Data.Keyboard.Message = (uint)(isKeyDown ? WindowMessages.KeyDown : WindowMessages.KeyUp);
            data.Data.Keyboard.ExtraInformation = extraInfo;

            lock (Gate)
            {
                Inputs.Enqueue(data);
            }
            Post(rawInputTarget, (int)WindowMessages.Input, IntPtr.Zero, new IntPtr(1));
        }

        /// <summary>
        /// Types the text on the device in the US layout, with Shift where needed.
        /// </summary>
        public static void TypeText(IntPtr device, string text)
        {
            foreach (var c in text)
            {
                ushort scanCode;
                VirtualKeyCode virtualKey;
                var shift = false;
                if (c == '\r' || c == '\n')
                {
                    scanCode = 0x1C;
                    virtualKey = VirtualKeyCode.RETURN;
                }
                else if (c == '\t' || c == ' ')
                {
                    scanCode = (ushort)(c == ' ' ? 0x39 : 0x0F);
                    virtualKey = c == ' ' ? VirtualKeyCode.SPACE : VirtualKeyCode.TAB;
                }
                else
                {
                    var index = UsLayout.IndexOf(c);
                    shift = index < 0;
                    index = shift ? UsLayoutShifted.IndexOf(c) : index;
                    if (index < 0)
                    {
                        throw new ArgumentException("No key for " + c);
                    }

                    scanCode = (ushort)(index + 2);
                    var plain = UsLayout[index];
                    virtualKey = char.IsLetterOrDigit(plain)
                        ? (VirtualKeyCode)char.ToUpperInvariant(plain)
                        : (VirtualKeyCode)OemKeys[OemChars.IndexOf(plain)];
                }

                if (shift)
                {
                    SendKey(device, VirtualKeyboardDeviceImpl.LeftShiftScanCode, false, VirtualKeyCode.SHIFT, true);
                }
                SendKey(device, scanCode, false, virtualKey, true);
                SendKey(device, scanCode, false, virtualKey, false);
                if (shift)
                {
                    SendKey(device, VirtualKeyboardDeviceImpl.LeftShiftScanCode, false, VirtualKeyCode.SHIFT, false);
                }
            }
        }

        public static int GetRawInputData(IntPtr hRawInput, RawInputCommand command, ref NativeRawInput data, ref int size, int headerSize)
        {
            lock (Gate)
            {
                if (Inputs.Count == 0)
                {
                    return -1;
                }
                data = Inputs.Dequeue();
            }

            var key = data.Data.Keyboard;
            var lParam = 1L | PostedKeyFlag | (long)key.MakeCode << 16 | ((key.Flags & RawInputScanCodeFlags.E0) != 0 ? 1L << 24 : 0) |
                ((key.Flags & RawInputScanCodeFlags.Break) != 0 ? 3L << 30 : 0);
            Post(GetFocus(), (int)key.Message, new IntPtr((int)key.VKey), new IntPtr((int)lParam));
            return size;
        }

        public static bool RegisterRawInputDevices(RawInputDevice[] devices, uint count, uint size)
        {
            if (rawInputTarget == IntPtr.Zero)
            {
                Application.AddMessageFilter(new KeyStateFilter());
            }
            rawInputTarget = devices[0].Target;
            return true;
        }

        public static uint GetRawInputDeviceList(RawInputDeviceList[] list, ref uint count, uint size)
        {
            lock (Gate)
            {
                if (list == null)
                {
                    count = (uint)Devices.Count;
                    return 0;
                }

                var handles = Devices.Keys.Take(list.Length).ToArray();
                for (var i = 0; i < handles.Length; i++)
                {
                    list[i].HeaderPtr = handles[i];
                    list[i].Type = RawInputDeviceType.Keyboard;
                }
                return (uint)handles.Length;
            }
        }

        public static uint GetRawInputDeviceInfo(IntPtr device, RawInputDeviceInfo command, StringBuilder data, ref uint size)
        {
            string name;
            lock (Gate)
            {
                if (!Devices.TryGetValue(device, out name))
                {
                    return uint.MaxValue;
                }
            }

            if (data == null)
            {
                size = (uint)name.Length + 1;
                return 0;
            }

            data.Append(name);
            return (uint)name.Length;
        }

        public static short GetKeyState(int virtualKey)
        {
            return (short)(sbyte)KeyboardStateTable.Value[virtualKey];
        }

        public static bool GetKeyboardState(byte[] state)
        {
            lock (Gate)
            {
                Array.Copy(KeyboardStateTable.Value, state, 256);
            }
            return true;
        }

        public static bool SetKeyboardState(byte[] state)
        {
            lock (Gate)
            {
                Array.Copy(state, KeyboardStateTable.Value, 256);
            }
            return true;
        }

        /// <summary>
        /// No keyboard layout to translate with: nothing is translated.
        /// </summary>
        public static int ToAscii(uint virtualKey, uint scanCode, byte[] state, StringBuilder buffer, uint flags)
        {
            return 0;
        }

        public static int ToUnicode(uint virtualKey, uint scanCode, byte[] state, StringBuilder buffer, int bufferSize, uint flags)
        {
            return 0;
        }

        public static IntPtr SetTimer(IntPtr window, IntPtr id, int elapse, IntPtr timerProc)
        {
            KillTimer(window, id);
            lock (Gate)
            {
                Timers[Tuple.Create(window, id)] = new System.Threading.Timer(
                    _ => Post(window, (int)WindowMessages.Timer, id, IntPtr.Zero), null, elapse, elapse);
            }
            return id == IntPtr.Zero ? new IntPtr(1) : id;
        }

        public static bool KillTimer(IntPtr window, IntPtr id)
        {
            System.Threading.Timer timer;
            lock (Gate)
            {
                if (!Timers.TryGetValue(Tuple.Create(window, id), out timer))
                {
                    return false;
                }
                Timers.Remove(Tuple.Create(window, id));
            }
            timer.Dispose();
            return true;
        }

        /// <summary>
        /// Injected keys come from no device (handle 0), as on Windows.
        /// </summary>
        public static uint SendInput(uint count, SendInputStruct[] inputs, int size)
        {
            foreach (var input in inputs.Take((int)count))
            {
                var key = input.InputUnion.KeyboardInput;
                SendKey(IntPtr.Zero, key.ScanCode, (key.Flags & 1) != 0, key.VirtualCode, (key.Flags & 2) == 0, (uint)key.ExtraInfo.ToInt64());
            }
            return count;
        }

        public static IntPtr GetFocus()
        {
            return (IntPtr)XplatGetFocus.Invoke(null, null);
        }

        /// <summary>
        /// The active window, or without a window manager the first open form.
        /// </summary>
        public static IntPtr GetForegroundWindow()
        {
            var active = (IntPtr)XplatGetActive.Invoke(null, null);
            if (active != IntPtr.Zero)
            {
                return active;
            }
            var form = Application.OpenForms.Cast<Form>().FirstOrDefault();
            return form != null && form.IsHandleCreated ? form.Handle : IntPtr.Zero;
        }

        public static int GetSystemMetrics(int index)
        {
            return 0;
        }

        private static void Post(IntPtr window, int message, IntPtr wParam, IntPtr lParam)
        {
            if (window == IntPtr.Zero)
            {
                return;
            }

            XplatPostMessage.Invoke(null, new[] { window, Enum.ToObject(XplatMessageType, message), wParam, lParam });
        }
    
        private static object X11KeyboardField(string name)
        {
            return X11Keyboard.Value?.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(X11Keyboard.Value);
        }

        private sealed class KeyStateFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == (int)WindowMessages.KeyDown || m.Msg == (int)WindowMessages.KeyUp)
                {
                    var lParam = m.LParam.ToInt64();
                    var scanCodes = ScanCodes.Value;
                    var keyCode = (int)(lParam >> 16) & 0xFF;
                    if ((lParam & PostedKeyFlag) == 0 && scanCodes != null && keyCode < scanCodes.Length)
                    {
                        m.LParam = new IntPtr((int)(lParam & ~0x1FF0000L | (long)(scanCodes[keyCode] & 0x1FF) << 16));
                    }

                    var virtualKey = (int)m.WParam & 0xFF;
                    var state = KeyboardStateTable.Value;
                    state[virtualKey] = (byte)(m.Msg == (int)WindowMessages.KeyDown ? state[virtualKey] | 0x80 : state[virtualKey] & 0x7F);
                }
                return false;
            }
        }
    }
}
