using System.Collections.Generic;

namespace Brarovo.UI.PrintTemplates.Documents.DiscountCards
{
    /// <summary>
    /// The heading of the printed discount-card list.
    /// </summary>
    public class DiscountCardsTemplateProperties
    {
        public DiscountCardsTemplateProperties(string companyTitle, string date)
        {
            CompanyTitle = companyTitle;
            Date = date;
        }

        public string CompanyTitle { get; private set; }

        public string Date { get; private set; }
    }

    /// <summary>
    /// A row of the printed discount-card list.
    /// </summary>
    public class DiscountCardsTemplateItem
    {
        public DiscountCardsTemplateItem(string number, string ownerName, string cardTypeName)
        {
            Number = number;
            OwnerName = ownerName;
            CardTypeName = cardTypeName;
        }

        public string Number { get; private set; }

        public string OwnerName { get; private set; }

        public string CardTypeName { get; private set; }
    }

    /// <summary>
    /// The discount-card list's template: the company and the date, then a line per card.
    /// </summary>
    public class DiscountCardsTemplateContainer : TemplateContainer
    {
        public DiscountCardsTemplateContainer(DiscountCardsTemplateProperties properties, List<DiscountCardsTemplateItem> items)
            : base("DiscountCards", "Дисконтные карты",
                new[] { "{Properties.CompanyTitle}", "Дисконтные карты на {Properties.Date}", "{Items.Number} | {Items.OwnerName} | {Items.CardTypeName}" },
                new Dictionary<string, object> { { "Properties", properties }, { "Items", items } })
        {
        }
    }
}
