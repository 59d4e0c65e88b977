/*
 * Base fault data contract carrying a message and a JalneLioFaultReason. It also keeps several
 * members marked Obsolete as DataMembers, so the serialized shape still contains them. The
 * protected parameterless constructor lets subclasses, such as the card issue level fault, be
 * created without a message.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    [DataContract(Name = "JalneLioServiceFault", Namespace = "Brarovo.Card.Presentation.JalneLio")]
    public class JalneLioServiceFault
    {
        protected JalneLioServiceFault()
        {
        }

        public JalneLioServiceFault(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Not required, so a fault read without it gets the enum's default value.
        /// </summary>
        [DataMember(IsRequired = false)]
        public JalneLioFaultReason FaultReason { get; set; }

        [DataMember(Name = "Message")]
        public string Message { get; set; }

        [DataMember(Name = "Service")]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public string Service { get; set; }

        [DataMember(Name = "Operation")]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public string Operation { get; set; }

        [DataMember(Name = "StackTrace", IsRequired = false)]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public string StackTrace { get; set; }

        [DataMember(IsRequired = false)]
        [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
        public JalneLioDetailedFaultInfo DetailedInfo { get; set; }
    }
}
