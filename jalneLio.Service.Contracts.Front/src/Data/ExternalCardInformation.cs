/*
 * Data contract with an optional card type, number and owner company. ToString joins all three
 * into one labelled line, including the full card number, and a null field shows as empty text.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract]
    public class ExternalCardInformation
    {
        [DataMember(IsRequired = false)]
        public string CardType { get; set; }

        [DataMember(IsRequired = false)]
        public string CardNumber { get; set; }

        [DataMember(IsRequired = false)]
        public string CardOwnerCompany { get; set; }

        public override string ToString()
        {
            return "CardType: " + CardType + ", CardNumber: " + CardNumber + ", CardOwnerCompany: " + CardOwnerCompany;
        }
    }
}
