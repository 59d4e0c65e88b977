/*
 * Rebate variant of the flyer promo action, adding an optional RebateSum; registered as a known
 * type on AbstractPromoAction.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System.Runtime.Serialization;

    [DataContract(Name = @"RebatePromoAction", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class RebatePromoAction : FlyerBasePromoAction
    {
        [DataMember(IsRequired = false)]
        public decimal RebateSum { get; set; }
    }
}
