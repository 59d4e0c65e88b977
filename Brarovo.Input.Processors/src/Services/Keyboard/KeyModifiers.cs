using System;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    ///     Модификаторы нажатия клавиш.
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        /// <summary>
		/// Ничего 
        ///</summary>
        None = 0,
        /// <summary>
		/// Alt левый 
        ///</summary>
        LeftMenu = 1,
        /// <summary>
		/// Alt правый 
        ///</summary>
        RightMenu = 2,
        /// <summary>
		/// Shift левый 
        ///</summary>
        LeftShift = 4,
        /// <summary>
		/// Shift правый 
        ///</summary>
        RightShift = 8,
        /// <summary>
		/// Control левый 
        ///</summary>
        LeftControl = 16,
        /// <summary>
		/// Control правый 
        ///</summary>
        RightControl = 32,
        /// <summary>
		/// Включен CapsLock 
        ///</summary>
        CapsLock = 64,
        /// <summary>
		/// Win левый 
        ///</summary>
        LeftWin = 128,
        /// <summary>
		/// Win правый 
        ///</summary>
        RightWin = 256,
        /// <summary>
		/// Включен NumLock 
        ///</summary>
        NumLock = 512,
        ///Alt
        Menu = LeftMenu | RightMenu,
        ///Shift
        Shift = LeftShift | RightShift,
        ///Control
        Control = LeftControl | RightControl,
        ///Window
        Win = LeftWin | RightWin,
        ///Alt, Ctrl, Shift, Win
        NoToggleModifiers = Menu | Shift | Control | Win,
        ///Включенный Capslock или NumLock
        ToggleModifiers = CapsLock | NumLock
    }
}
