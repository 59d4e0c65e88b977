/*
 * Fault detail contract holding messages keyed by the string form of a JalneLioMessageKey. AddInfo
 * with one string stores it in SingleMessages, replacing any earlier value for that key. AddInfo
 * with a sequence appends to that key's list in MultipleMessages, creating the list on first use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Exceptions
{
    [DataContract(Name = "JalneLioDetailedFaultInfo", Namespace = "Brarovo.Card.Presentation.JalneLio")]
    [Obsolete("Для обратной совместимости с версиями ниже 3.3.3. НЕ ИСПОЛЬЗОВАТЬ НИГДЕ!")]
    public class JalneLioDetailedFaultInfo
    {
        /// <summary>
        /// DataContractSerializer does not run property initializers, so a message lacking this
        /// member leaves the dictionary null after reading.
        /// </summary>
        [DataMember(IsRequired = false)]
        public Dictionary<string, string> SingleMessages { get; set; } = new Dictionary<string, string>();

        [DataMember(IsRequired = false)]
        public Dictionary<string, List<string>> MultipleMessages { get; set; } = new Dictionary<string, List<string>>();

        public void AddInfo(JalneLioMessageKey key, string message)
        {
            SingleMessages[key.ToString()] = message;
        }

        public void AddInfo(JalneLioMessageKey key, IEnumerable<string> messages)
        {
            if(!MultipleMessages.ContainsKey(key.ToString())) { MultipleMessages[key.ToString()] = new List<string>(); }
            // A null sequence makes AddRange throw ArgumentNullException.
            MultipleMessages[key.ToString()].AddRange(messages);
        }
    }
}
