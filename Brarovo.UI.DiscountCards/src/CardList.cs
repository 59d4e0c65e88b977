using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.UI.DiscountCards
{
    /// <summary>
    /// The rows of the discount-card list.
    /// </summary>
    public class CardList : List<DiscountCardRecord>
    {
        /// <summary>
        /// The row of the card (by its id), or null.
        /// </summary>
        public DiscountCardRecord GetRecordByCard(DiscountCard card)
        {
            return this.FirstOrDefault(record => record.Id == card.Id);
        }
    }
}
