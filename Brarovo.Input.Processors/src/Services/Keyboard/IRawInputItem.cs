using Brarovo.Framework.Common.CardProcessor;
using static Brarovo.Framework.Windows.WinApi;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    ///     Представляет сырые, полученные от устройства клавиатуры данные, со всей возможной полезной (или нет) информацией.
    /// </summary>
    public interface IRawInputItem
    {
        /// <summary>
        /// Идентификатор
        /// </summary>
        long Id { get; }

        /// <summary>
        /// Возвращает Scan Code.
        /// Содержит информацию о скан-коде клавиатуры: 
        /// это уникальный код, который однозначно идентифицирует клавишу.
        /// Скан-код клавиатуры отличается от виртуального кода клавиши.
        /// </summary>
        ushort ScanCode { get; }

        /// <summary>
        /// Возвращает код клавиши в текущей раскладке.
        /// </summary>
        VirtualKeyCode VirtualKeyCodeInCurrentLayout { get; }

        /// <summary>
        /// Возвращает код клавиши в раскладке по умолчанию.
        /// </summary>
        VirtualKeyCode VirtualKeyCodeInDefaultLayout { get; }

        /// <summary>
        /// Возвращает устройство клавиатуры, с которого были получены данные
        /// </summary>
        IHardwareKeyboardDevice HardwareKeyboardDevice { get; }

        /// <summary>
        /// Устройство ввода
        /// </summary>
        ReaderDevice ReaderDevice { get; }

        /// <summary>
        /// Нажатие или отпускания клавиши
        /// </summary>
        bool IsKeyDown { get; }

        /// <summary>
        /// Признак левой клавиши
        /// </summary>
        bool IsLeftKey { get; }

        /// <summary>
        /// Детализированные сведения о вводе
        /// </summary>
        ITranslatedInput TranslatedInput { get; }
    }
}
