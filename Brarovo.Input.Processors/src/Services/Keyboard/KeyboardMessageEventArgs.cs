/*
 * Carries one decoded keyboard message to KeyboardMessageReceived handlers, which may set Handled.
 */
using System;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Данные перехваченного сообщения клавиатуры
    /// </summary>
    public sealed class KeyboardMessageEventArgs : EventArgs
    {
        public int Msg;
        public int VirtualCode;
        public int ScanCode;
        public bool IsKeyDown;
        public bool IsExtended;
        /// <summary>
        /// Set to true to stop the message from being dispatched.
        /// </summary>
        public bool Handled;
        public ushort AsciiChar;
        public ushort UnicodeChar;
    }
}
