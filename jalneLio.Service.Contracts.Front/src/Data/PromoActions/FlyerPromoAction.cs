/*
 * FlyerBasePromoAction extends the shared promo action contract with optional flyer fields.
 * FlyerPromoAction adds nothing and exists for its own contract name, which is registered as a
 * known type on AbstractPromoAction; RebatePromoAction also derives from this base.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Класс, описывающий специальное предложение (флаер).
    /// </summary>
    [DataContract(Name = @"FlyerBasePromoAction", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class FlyerBasePromoAction : AbstractPromoAction
    {
        [DataMember(IsRequired = false)]
        public string Keyword { get; set; }

        [DataMember(IsRequired = false)]
        public decimal PromoterPercent { get; set; }

        [DataMember(IsRequired = false)]
        public string QrCodeImageUrl { get; set; }

        [DataMember(IsRequired = false)]
        public string Description { get; set; }
    }

    [DataContract(Name = @"FlyerPromoAction", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class FlyerPromoAction : FlyerBasePromoAction { }
}
