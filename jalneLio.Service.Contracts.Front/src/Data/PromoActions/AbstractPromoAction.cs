/*
 * Abstract base data contract for promo actions. The KnownType attributes let
 * DataContractSerializer accept PromoAction, FlyerPromoAction and RebatePromoAction wherever this
 * base type is declared; another subclass sent through a base-typed member must be added there, or
 * serialization fails. Id, StartDate and EndDate are nullable yet IsRequired, so the element must
 * be present but may carry nil.
 */
namespace jalneLio.Service.Contracts.Front.Data.PromoActions
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract(Name = @"AbstractPromoAction", Namespace = @"Brarovo.Card.Presentation.DTO")]
    [KnownType(typeof(PromoAction))]
    [KnownType(typeof(FlyerPromoAction))]
    [KnownType(typeof(RebatePromoAction))]
    public abstract class AbstractPromoAction
    {
        [DataMember(IsRequired = true)]
        public Guid? Id { get; set; }

        [DataMember(IsRequired = true)]
        public string Name { get; set; }

        [DataMember(IsRequired = true)]
        public DateTime? StartDate { get; set; }

        [DataMember(IsRequired = true)]
        public DateTime? EndDate { get; set; }

        [DataMember(IsRequired = true)]
        public decimal MinOrderSum { get; set; }

        [DataMember(IsRequired = true)]
        public bool IsActive { get; set; }

        /// <summary>
        /// PromoAction.ProductNamesString enumerates this list and throws when it is null.
        /// </summary>
        [DataMember(IsRequired = true)]
        public IList<PromoActionItem> Items { get; set; }

        [DataMember(IsRequired = false)]
        public JalneLioOrganizationInfo Organization { get; set; }

        [DataMember(IsRequired = false)]
        public string Comment { get; set; }

        /// <summary>
        /// Часть короткой ссылки на информацию об акции.
        /// </summary>
        [DataMember(IsRequired = false)]
        public virtual string ShortenPromoActionInfoUrl { get; set; }
    }
}
