/*
 * BusinessProcessException that can also hold a JalneLioFaultReason. Only the message-plus-reason
 * constructor sets it, so every other constructor leaves FaultReason null, which callers can check
 * with HasValue.
 */
using System;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    public class JalneLioException : BusinessProcessException
    {
        public JalneLioFaultReason? FaultReason { get; set; }

        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public JalneLioDetailedFaultInfo DetailedInfo { get; set; }

        public JalneLioException()
        {
        }

        public JalneLioException(string message, JalneLioFaultReason faultReason) : base(message)
        {
            FaultReason = faultReason;
        }

        public JalneLioException(string message, Exception innerException) : base(message, innerException)
        {
        }

        public JalneLioException(string message) : base(message)
        {
        }
    }
}
