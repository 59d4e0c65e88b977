/*
 * Data contract for one gift product of a promo action, with required ProductCode and ProductName
 * and an optional photo path.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Подарочное блюдо акции.
    /// </summary>
    [DataContract(Name = @"PromoActionItem", Namespace = @"Brarovo.Card.Presentation.DTO")]
    public class PromoActionItem
    {
        [DataMember(IsRequired = true)]
        public string ProductCode { get; set; }

        [DataMember(IsRequired = true)]
        public string ProductName { get; set; }

        [DataMember(IsRequired = false)]
        public string PhotoPath { get; set; }
    }
}
