/*
 * Terminal settings contract. The promo code lifetime and the two change-replenishment values are
 * required, while the card masks array and the barcode prefix are optional and may be null. It
 * shares its contract name with FrontSettingsInfo but sits in a different XML namespace, so the
 * two are distinct on the wire.
 */
using System;
using System.Runtime.Serialization;

using jalneLio.Service.Contracts.Front.Data.CardMask;

namespace jalneLio.Service.Contracts.Front.Data
{
    [DataContract(Name = "FrontSettings", Namespace = "Brarovo.Card.Presentation.DTO")]
    public sealed class FrontSettings
    {
        [DataMember(IsRequired = true)]
        public TimeSpan PromoCodeLifetime { get; set; }

        [DataMember(IsRequired = true)]
        public bool SuggestReplenishForChange { get; set; }

        [DataMember(IsRequired = true)]
        public int MinDenominationForChange { get; set; }

        /// <summary>
        /// Информация о масках карт
        /// </summary>
        [DataMember(IsRequired = false)]
        public CardMaskInfo[] CardMasks { get; set; }

        /// <summary>
        /// Перфикс карт лояльности
        /// </summary>
        [DataMember(IsRequired = false)]
        public string BarcodePrefix { get; set; }
    }
}
