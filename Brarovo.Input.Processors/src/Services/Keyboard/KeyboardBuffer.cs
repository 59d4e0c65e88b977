using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Очереди сопоставления сырого ввода: ожидаемые сообщения клавиатуры, пары нажатие-отпускание
    /// и ввод, повторно отправленный в систему.
    /// </summary>
    internal sealed class KeyboardBuffer
    {
        private readonly List<RawInputItem> reverseInputs = new List<RawInputItem>();
        private readonly List<RawInputItem> expectedMessages = new List<RawInputItem>();
        private readonly List<RawInputItem> inputsForResend = new List<RawInputItem>();
        private readonly List<RawInputItem> injectedInputs = new List<RawInputItem>();

        /// <summary>
        /// Последний ввод, ожидающий сообщения клавиатуры.
        /// </summary>
        public RawInputItem LastReceivedInput { get; private set; }

        /// <summary>
        /// Последний ввод с устройства (не отправленный повторно).
        /// </summary>
        public RawInputItem LastNonInjectedReceivedInput { get; private set; }

        /// <summary>
        /// Последний повторно отправленный ввод.
        /// </summary>
        public RawInputItem LastInjectedInput { get; private set; }

        /// <summary>
        /// Запоминает нажатие, чтобы сопоставить его с отпусканием.
        /// </summary>
        public void EnqueueReverseInput(RawInputItem input)
        {
            if (input.IsKeyDown)
            {
                reverseInputs.Add(input);
            }
        }

        /// <summary>
        /// Возвращает и убирает нажатие, которому соответствует отпускание <paramref name="keyUp"/>.
        /// </summary>
        public RawInputItem DequeueReverseInput(RawInputItem keyUp)
        {
            var keyDown = reverseInputs.LastOrDefault(item => item.DeviceHeader == keyUp.DeviceHeader && RawInputItem.IsReverse(item, keyUp));
            reverseInputs.RemoveAll(item => item.DeviceHeader == keyUp.DeviceHeader && RawInputItem.IsReverse(item, keyUp));
            return keyDown;
        }

        /// <summary>
        /// Ввод ждет своего сообщения клавиатуры.
        /// </summary>
        public void EnqueueExpectedMessages(RawInputItem input)
        {
            expectedMessages.RemoveAll(item => item.MessageTimedOut);
            expectedMessages.Add(input);
            LastReceivedInput = input;
            if (!input.IsInjected)
            {
                LastNonInjectedReceivedInput = input;
            }
        }

        /// <summary>
        /// Возвращает ввод, которому соответствует сообщение, и отмечает, что сообщение получено.
        /// </summary>
        public RawInputItem DequeueExpectedMessages(KeyboardMessageEventArgs e)
        {
            var input = expectedMessages.FirstOrDefault(item => item.IsMatchingMessage(e));
            if (input != null)
            {
                expectedMessages.Remove(input);
                input.MessageReceived = true;
            }
            return input;
        }

        /// <summary>
        /// Возвращает повторно отправленный ввод, которому соответствует полученный сырой ввод.
        /// </summary>
        public RawInputItem DequeueInjectedInput(RawInputItem input)
        {
            return DequeueInjected(injectedInputs.FindIndex(item => item.IsMatch(input)));
        }

        /// <summary>
        /// Возвращает повторно отправленный ввод, которому соответствует сообщение, если он есть.
        /// </summary>
        public RawInputItem TryDequeueInjectedInput(KeyboardMessageEventArgs e)
        {
            return DequeueInjected(injectedInputs.FindIndex(item => item.IsMatchingMessage(e)));
        }

        public bool IsResendInProgress()
        {
            return inputsForResend.Any() || injectedInputs.Any();
        }

        /// <summary>
        /// Забирает ввод для повторной отправки; он ждет своего возвращения как отправленный.
        /// </summary>
        public IReadOnlyList<RawInputItem> DequeueInputsForResendAndEnqueueInjected()
        {
            var inputs = inputsForResend.ToList();
            inputsForResend.Clear();
            injectedInputs.AddRange(inputs);
            if (inputs.Any())
            {
                LastInjectedInput = inputs.Last();
            }
            return inputs;
        }

        public void EnqueueInputsForResend(IEnumerable<RawInputItem> inputs)
        {
            inputsForResend.AddRange(inputs);
        }

        /// <summary>
        /// Убирает из буфера всё до <paramref name="item"/> (и его самого, если <paramref name="inclusive"/>).
        /// </summary>
        public static void RemoveUntil(IList<RawInputItem> buffer, RawInputItem item, bool inclusive)
        {
            var count = buffer.IndexOf(item) + (inclusive ? 1 : 0);
            for (var i = 0; i < count && buffer.Count > 0; i++)
            {
                buffer.RemoveAt(0);
            }
        }

        /// <summary>
        /// Отпускания клавиши, нажатой в <paramref name="keyDown"/>, идущие в буфере после него.
        /// </summary>
        public static IEnumerable<RawInputItem> FindMatchingUpDown(IList<RawInputItem> buffer, RawInputItem keyDown)
        {
            return buffer.Skip(buffer.IndexOf(keyDown) + 1).Where(item => RawInputItem.IsReverse(keyDown, item));
        }

        private RawInputItem DequeueInjected(int index)
        {
            if (index < 0)
            {
                return null;
            }

            var input = injectedInputs[index];
            injectedInputs.RemoveRange(0, index + 1);
            return input;
        }
    }
}
