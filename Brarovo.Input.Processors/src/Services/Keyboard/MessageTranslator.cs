using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Brarovo.Framework.Common;
using static Brarovo.Framework.Windows.WinApi;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Класс, отвечающий за трансляцию сообщения.
    /// </summary>
    public static class MessageTranslator
    {
        /// <summary>
        /// Вычисляет ASCII-код и имя нажатой клавиши, в соответствии с текущим состоянием клавиатуры.
        /// </summary>
        /// <param name="current">Сообщение на входе.</param>
        /// <param name="keyboardState">Состояние клавиатуры.</param>
        /// <returns>Результат трансляции.</returns>
        public static TranslatedInput Translate(RawInputItem current, DeviceKeyboardState keyboardState)
        {
            var charCode = '\0';
            var maskedChar = string.Empty;

            var virtualKeyCodeInDefaultLayout = current.VirtualKeyCodeInDefaultLayout;

            if (current.IsKeyDown)
            {
                if (virtualKeyCodeInDefaultLayout == VirtualKeyCode.VK_PACKET)
                {
                    TranslatePacketInput(current, out charCode, out maskedChar);
                }
                // ReSharper disable once CommentTypo
                // AltGr (в макете en-US это правый Alt) соответствует комбинации Alt+Control, в этом случае  транслируем VirtualKeyCodeInDefaultLayout в сивол кода.
                // Стандартный Alt транслируем только в случае alt в дефолтном макете (en-US)
                else if ((keyboardState.Modifiers & KeyModifiers.Menu) == 0 ||
                         (keyboardState.Modifiers & KeyModifiers.Control) != 0)
                {
                    TranslateVirtualCode(current, keyboardState.Modifiers, out charCode, out maskedChar);
                }
            }
            else if (current.VirtualKeyCodeInCurrentLayout == VirtualKeyCode.VK_MENU)
            {
                TranslateAltSequence(keyboardState.AltNumpadString, out charCode, out maskedChar);
            }

            return new TranslatedInput(keyboardState, charCode, maskedChar);
        }

        /// <summary>
        /// Создает песочницу и выполняет трансляцию списка входов.
        /// </summary>
        /// <param name="inputs">Входы для трансляции.</param>
        /// <returns>Набор трансляций.</returns>
        public static IList<TranslatedInput> TranslateInSandbox(IEnumerable<RawInputItem> inputs)
        {
            var translatedInputs = new List<TranslatedInput>();

            var keyboardState = new DeviceKeyboardState();

            foreach (var input in inputs)
            {
                keyboardState.ProcessInput(input, true);

                var translated = Translate(input, keyboardState);

                if (IsNotEmpty(translated))
                {
                    translatedInputs.Add(translated);
                }
            }

            return translatedInputs;
        }

        /// <summary>
        /// Выполняет трансляции.
        /// </summary>
        /// <param name="inputs">Входы для трансляции.</param>
        /// <returns>Набор трансляций.</returns>
        public static IList<TranslatedInput> GetTranslatedInputs(IEnumerable<RawInputItem> inputs)
        {
            return inputs.Select(input => (TranslatedInput) input.TranslatedInput)
                .Where(IsNotEmpty)
                .ToList();
        }

        /// <summary>
        /// Опеределяет, содержит ли трансляция полезную информацию.
        /// </summary>
        /// <param name="input">Трансляция.</param>
        /// <returns>Пустая - или нет.</returns>
        private static bool IsNotEmpty(TranslatedInput input)
        {
            return (input.CharCode != '\0') || !input.MaskedChar.IsNullOrEmpty();
        }

        /// <summary>
        /// Транслирует заранее накопленную последовательность нажатий ALT-NUMPAD-'X' в код клавиши.
        /// </summary>
        /// <param name="numpadSequenceString">Последовательность кодов клавиш нумпада.</param>
        /// <param name="charCode">ASCII-код.</param>
        /// <param name="maskedChar">Имя клавиши.</param>
        private static void TranslateAltSequence(string numpadSequenceString, out char charCode, out string maskedChar)
        {
            charCode = '\0';
            maskedChar = string.Empty;

            if (string.IsNullOrEmpty(numpadSequenceString))
            {
                return;
            }

            int code;
            if (!int.TryParse(numpadSequenceString.TrimStart('0'), NumberStyles.Integer, CultureInfo.InvariantCulture,
                out code))
            {
                return;
            }

            charCode = (char) code;
            var charCodeCopy = charCode;
            var key = Keys.AllKeys.FirstOrDefault(item => item.GetChar(KeyModifiers.None) == charCodeCopy);
            if (key != null)
            {
                maskedChar = key.Mask;
            }
        }

        /// <summary>
        /// Транслирет последовательность ВК_PACKET в юникодный символ.
        /// </summary>
        /// <param name="rawInput">Входящий сигнал.</param>
        /// <param name="charCode">ASCII-код.</param>
        /// <param name="maskedChar">Имя клавиши.</param>
        private static void TranslatePacketInput(RawInputItem rawInput, out char charCode, out string maskedChar)
        {
            charCode = (char) rawInput.AsciiChar;
            var key = Keys.GetKeyByChar(charCode) ?? Keys.GetKeyByCapitalChar(charCode);

            maskedChar = key?.Mask ?? string.Empty;
        }

        /// <summary>
        /// Транслирует входной сигнал, содержащий код клавиши, в ASCII-код и имя нажатой клавиши,
        /// в соответствии с текущим состоянием клавиатуры.
        /// </summary>
        /// <param name="rawInput">Входной сигнал.</param>
        /// <param name="deviceModifiers">Состояние модификаторов клавиатуры.</param>
        /// <param name="charCode">ASCII-код нажатой клавиши.</param>
        /// <param name="maskedChar">Имя нажатой клавиши.</param>
        private static void TranslateVirtualCode(
            RawInputItem rawInput,
            KeyModifiers deviceModifiers,
            out char charCode,
            out string maskedChar)
        {
            charCode = '\0';
            maskedChar = string.Empty;

            var charInfo = Keys.GetKeyByVirtualCode(rawInput.VirtualKeyCodeInDefaultLayout);

            if (charInfo == null)
            {
                return;
            }

            // ReSharper disable once InvertIf
            if ((deviceModifiers & KeyModifiers.Control) == 0)
            {
                charCode = charInfo.GetChar(deviceModifiers);
                maskedChar = charInfo.Mask;
            }
                // ReSharper disable once CommentTypo
                // В случае AltGr(Alt + Control) нам следует возвращать charCode = 0, т.к на нек-рых клавиатурах комбинация Alt + Control - отображается как комбинация для смены раскладки
            // ReSharper disable once RedundantIfElseBlock
            else
            {
                maskedChar = !string.IsNullOrEmpty(charInfo.Mask)
                    ? charInfo.Mask
                    : charInfo.GetChar(KeyModifiers.CapsLock).ToString();
            }
        }
    }
}
