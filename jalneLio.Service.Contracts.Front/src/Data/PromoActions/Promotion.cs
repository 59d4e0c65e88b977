/*
 * Data contract tying a guest's keyword to a promo action, with its expiry and bonus figures. The
 * PromoAction member has the concrete PromoAction type, so flyer and rebate actions cannot be
 * placed here. ExpirationDate is nullable but still required on the wire.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Акция, закрепленная за гостем.
    /// </summary>
    [DataContract(Name = @"Promotion", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class Promotion
    {
        [DataMember(IsRequired = true)]
        public string Keyword { get; set; }

        [DataMember(IsRequired = true)]
        public PromoAction PromoAction { get; set; }

        [DataMember(IsRequired = true)]
        public DateTime? ExpirationDate { get; set; }

        [DataMember(IsRequired = false)]
        public bool IsBonusAdded { get; set; }

        [DataMember(IsRequired = false)]
        public decimal BonusAddedSum { get; set; }

        [DataMember(IsRequired = false)]
        public decimal CollectedSum { get; set; }
    }
}
