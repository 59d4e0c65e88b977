/*
 * Guest promo action contract that adds a lifetime, a bonus percent and a short dish description
 * to the shared base.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System.Linq;
    using System.Runtime.Serialization;

    /// <summary>
    /// Класс, описывающий акции для гостей.
    /// </summary>
    [DataContract(Name = @"PromoAction", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class PromoAction : AbstractPromoAction
    {
        [DataMember(IsRequired = true)]
        public int SinglePromotionLifetime { get; set; }

        [DataMember(IsRequired = true)]
        public decimal BonusPercent { get; set; }

        [DataMember(IsRequired = false)]
        public string ShortPromoDishesDescription { get; set; }

        /// <summary>
        /// No DataMember here, so the value is computed and never serialized. It joins each item's
        /// ProductName with ", ": items "Soup" and "Tea" give "Soup, Tea".
        /// </summary>
        public string ProductNamesString
        {
            get {return string.Join(", ", Items.Select(p => p.ProductName).ToArray()); }
        }
    }
}
