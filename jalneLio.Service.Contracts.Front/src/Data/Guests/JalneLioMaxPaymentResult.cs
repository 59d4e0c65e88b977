/*
 * Result contract for the maximum-payment query, in the same contract namespace as the request.
 * FoundByUserIdType reuses the request's MaxPaymentRequestUserIdType enumeration, and all three
 * members are required.
 */
namespace jalneLio.Service.Contracts.Front.Data.Guests
{
    using System.Runtime.Serialization;

    [DataContract(Name = @"JalneLioMaxPaymentResult", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class JalneLioMaxPaymentResult
    {
        [DataMember(IsRequired = true)]
        public JalneLioExternalIdType JalneLioExternalIdType { get; set; }

        [DataMember(IsRequired = true)]
        public string UserId { get; set; }

        [DataMember(IsRequired = true)]
        public MaxPaymentRequestUserIdType FoundByUserIdType { get; set; }
    }
}
