/*
 * Exposes a DiscountCard as flat, editable properties. Each setter writes straight through to the
 * wrapped card, which stays the same object for the record's lifetime.
 */
using System;

using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Data;

namespace Brarovo.UI.DiscountCards
{
    public class DiscountCardRecord : IDeletable
    {
        private readonly DiscountCard discountCard;

        /// <summary>
        /// Builds a blank card with a freshly generated id, an empty localizable name and a new
        /// Card.
        /// </summary>
        public DiscountCardRecord()
        {
            discountCard = new DiscountCard(GuidGenerator.Next(), new LocalizableValue(String.Empty), new Card());
        }

        /// <summary>
        /// The given card is kept by reference, so edits made here also change the caller's object.
        /// </summary>
        public DiscountCardRecord(DiscountCard discountCard)
        {
            this.discountCard = discountCard;
        }

        public DiscountCard Card => discountCard;

        public String Number
        {
            get => discountCard.Card.Slip;
            // The card number is stored in the inner Card's Slip field.
            set => discountCard.Card.Slip = value;
        }

        public String OwnerName
        {
            get => discountCard.NameLocal;
            // The getter reads NameLocal, while the setter replaces Name, so the value read back
            // is whatever NameLocal derives from Name.
            set => discountCard.Name = new LocalizableValue(value);
        }

        public DiscountCardType CardType
        {
            get => discountCard.Type;
            set => discountCard.Type = value;
        }

        public Guid Id => discountCard.Id;

        public ClientPriceCategory PriceCategory
        {
            get => discountCard.PriceCategory;
            set => discountCard.PriceCategory = value;
        }

        public string CardTypeName => discountCard.CardTypeName;

        /// <summary>
        /// Read-only here; deletion state comes only from the wrapped card.
        /// </summary>
        public bool Deleted => discountCard.Deleted;
    }
}
