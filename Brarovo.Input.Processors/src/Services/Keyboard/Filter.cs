/*
 * Intercepts WinForms keyboard messages before dispatch, decodes virtual key, scan code, extended
 * flag and packet character, and raises KeyboardMessageReceived; a handler that sets Handled stops
 * the message. WPF messages are passed in through the public AppendAndCompare, and each path keeps
 * its last message with a stopwatch, so a WinForms message identical to a WPF one recorded less
 * than 100 ms earlier is skipped without raising the event.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Interop;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Используется для перехвата веденных на клавиатуре данных
    /// </summary>
    public sealed class Filter: IMessageFilter
    {
        /// <summary>
        /// Handled ids run from WM_KEYFIRST to WM_KEYLAST inclusive, except WM_CHAR; WM_KEYFIRST
        /// equals WM_KEYDOWN.
        /// </summary>
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_KEYLAST = 0x0109;
        private const int VK_PACKET = 0xE7;

        public event EventHandler<KeyboardMessageEventArgs> KeyboardMessageReceived;
        Stopwatch windowsFormsMessageStopwatch=new Stopwatch();
        Stopwatch wpfMessageStopwatch = new Stopwatch();
        const int ComparisonTimeout = 100;
        /// <summary>
        /// Each AppendAndCompare stores its own side and clears the other, so a recorded pair
        /// matches at most once.
        /// </summary>
        Message? lastWindowsFormsMessage;
        MSG? lastWpfMessage;
        public bool PreFilterMessage(ref Message msg)
        {
            // Without subscribers a message is neither recorded for deduplication nor decoded.
            if (msg.Msg>=WM_KEYFIRST && msg.Msg<=WM_KEYLAST && msg.Msg != WM_CHAR && KeyboardMessageReceived != null)
            {
                //Keyboard message

                //battle against double processing
                if (AppendAndCompare(ref msg))
                {
                    return false;
                }

                try
                {
                    // VirtualCode is the low byte of wParam, ScanCode is bits 16-23 of lParam, and
                    // IsExtended is bit 24.
                    KeyboardMessageEventArgs eventArgs = new KeyboardMessageEventArgs
                    {
                        Msg = msg.Msg,
                        VirtualCode = (int)(((long) msg.WParam) & 0xFF),
                        ScanCode = (int)((((long) msg.LParam) >> 16) & 0xFF),
                        IsExtended = ((((long) msg.LParam) >> 24) & 0x01) != 0,
                        Handled = false,
                    };
                    if (eventArgs.VirtualCode == VK_PACKET)
                    {
                        // wParam 0x004100E7 gives VirtualCode 0xE7 and UnicodeChar 0x0041.
                        eventArgs.UnicodeChar = (ushort)((((long)msg.WParam) >> 16) & 0xFFFF);
                    }
                    else
                    {
                        eventArgs.UnicodeChar = 0;
                    }
                    eventArgs.IsKeyDown = eventArgs.Msg == WM_KEYDOWN || eventArgs.Msg == WM_SYSKEYDOWN;
                    KeyboardMessageReceived?.Invoke(this, eventArgs);
                    // True makes WinForms drop the message instead of dispatching it.
                    return eventArgs.Handled;
                }
                catch (Exception ex)
                {
                    // A failing handler is only logged, and the message then passes on.
                    Console.WriteLine(ex);
                }
            }
            return false;
        }
        bool CompareMessages()
        {
            return lastWindowsFormsMessage.HasValue
                && lastWpfMessage.HasValue
                && windowsFormsMessageStopwatch.Elapsed.TotalMilliseconds < ComparisonTimeout
                && wpfMessageStopwatch.Elapsed.TotalMilliseconds < ComparisonTimeout
                && lastWpfMessage.Value.hwnd == lastWindowsFormsMessage.Value.HWnd
                && lastWpfMessage.Value.message == lastWindowsFormsMessage.Value.Msg
                && lastWpfMessage.Value.lParam == lastWindowsFormsMessage.Value.LParam
                && lastWpfMessage.Value.wParam == lastWindowsFormsMessage.Value.WParam;
        }
        bool AppendAndCompare(ref Message windowsFormsMessage)
        {
            lastWindowsFormsMessage = windowsFormsMessage;
            windowsFormsMessageStopwatch.Restart();
            bool result = CompareMessages();
            lastWpfMessage = null;
            return result;
        }
        /// <summary>
        /// True when the WinForms path recorded the same window, message, wParam and lParam less
        /// than 100 ms ago.
        /// </summary>
        public bool AppendAndCompare(ref MSG wpfMessage)
        {
            lastWpfMessage = wpfMessage;
            wpfMessageStopwatch.Restart();
            bool result = CompareMessages();
            lastWindowsFormsMessage = null;
            return result;
        }
    }
}
