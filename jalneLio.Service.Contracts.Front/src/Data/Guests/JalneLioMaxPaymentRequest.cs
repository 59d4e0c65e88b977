/*
 * Request contract for a maximum-payment query, serialized by DataContractSerializer under the
 * Brarovo.Card.Presentation.DTO namespace. All five members are IsRequired, so deserializing a
 * message that lacks any one of them fails.
 */
namespace jalneLio.Service.Contracts.Front.Data.Guests
{
    using System.Runtime.Serialization;

    [DataContract(Name = @"JalneLioMaxPaymentRequest", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class JalneLioMaxPaymentRequest
    {
        [DataMember(IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(IsRequired = true)]
        public MaxPaymentRequestUserIdType UserIdType { get; set; }

        [DataMember(IsRequired = true)]
        public decimal OrderFullSum { get; set; }

        [DataMember(IsRequired = true)]
        public decimal SumToPay { get; set; }

        [DataMember(IsRequired = true)]
        public string JalneLioOrganizationId { get; set; }
    }
}
