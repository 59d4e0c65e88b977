using JetBrains.Annotations;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    ///     Трансляция, полученная из входных данных.
    /// </summary>
    public class TranslatedInput : ITranslatedInput
    {
        /// <summary>
        ///     ASCII-код.
        /// </summary>
        public char CharCode { get; }

        /// <summary>
        ///     Имя нажатой клавиши.
        /// </summary>
        public string MaskedChar { get; }

        /// <summary>
        ///     Состояние клавиатуры на момент совершения последнего действия, приведшего к возникновению события.
        /// </summary>
        public KeyboardState KeyboardState { get; }

        public TranslatedInput(
            [NotNull] KeyboardState keyboardState,
            char charCode,
            string maskedChar)
        {
            CharCode = charCode;
            MaskedChar = maskedChar;
            KeyboardState = new KeyboardState();
            KeyboardState.CopyFrom(keyboardState);
        }
    }
}
