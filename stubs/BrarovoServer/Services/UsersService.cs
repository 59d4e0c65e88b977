/*
 * Stands in for the server's "users" service (client: 008's UsersService, through ServiceClientFactory): creates,
 * changes, deletes and restores the discount cards that the store keeps. A card's type and price category are
 * taken from the store by id.
 */
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("users")]
    public class UsersService
    {
        private readonly EntityStore store;

        public UsersService(EntityStore store)
        {
            this.store = store;
        }

        public DiscountCard CreateDiscountCard(ByValue<DiscountCard> discountCard)
        {
            return Save(discountCard.Value);
        }

        public DiscountCard UpdateDiscountCard(ByValue<DiscountCard> discountCard)
        {
            if (store.Get<DiscountCard>(discountCard.Value.Id) == null)
            {
                throw new KeyNotFoundException("No discount card " + discountCard.Value.Id);
            }
            return Save(discountCard.Value);
        }

        public void DeleteDiscountCard(DiscountCard discountCard)
        {
            SetDeleted(discountCard, true);
        }

        public void DeleteDiscountCards(List<DiscountCard> discountCards)
        {
            discountCards.ForEach(card => SetDeleted(card, true));
        }

        public void UndeleteDiscountCard(DiscountCard discountCard)
        {
            SetDeleted(discountCard, false);
        }

        private DiscountCard Save(DiscountCard card)
        {
            card.Type = card.Type == null ? null : store.Get<DiscountCardType>(card.Type.Id);
            card.PriceCategory = card.PriceCategory == null ? null : store.Get<ClientPriceCategory>(card.PriceCategory.Id);
            store.Save(card);
            return card;
        }

        private void SetDeleted(DiscountCard card, bool deleted)
        {
            var stored = store.Get<DiscountCard>(card.Id);
            if (stored == null)
            {
                throw new KeyNotFoundException("No discount card " + card.Id);
            }
            stored.Deleted = deleted;
            store.Save(stored);
        }
    }
}
