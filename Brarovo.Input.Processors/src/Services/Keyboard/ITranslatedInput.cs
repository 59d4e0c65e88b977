namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Представляет данные о переведённом сыром вводе.
    /// </summary>
    public interface ITranslatedInput
    {
        /// <summary>
        /// Код символа, полученный при переводе.
        /// Контекст перевода - текущая раскладка клавиатуры.
        /// </summary>
        char CharCode { get; }

        /// <summary>
        /// Маскированное представление символа.
        /// </summary>
        string MaskedChar { get; }
    }
}
