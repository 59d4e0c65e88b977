/*
 * The server's own records of the price list (kept in the store and seeded like the entities, by these class
 * names): what menu-change documents put in force for a product's size in a department, from a day to another,
 * in the base menu or in a scheduled menu change, with its price and the prices of client price categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer
{
    public class PriceListItem : Entity
    {
        private DepartmentEntity department;
        private Product product;
        private ProductSize productSize;
        private MenuChangeDocument scheduledDocument;
        private bool included = true;
        private DateTime dateFrom;
        private DateTime dateTo = DateTime.MaxValue;
        private decimal? price;
        private List<CategoryPrice> categoryPrices = new List<CategoryPrice>();
        private bool deleted;

        public DepartmentEntity Department { get { return department; } }

        public Product Product { get { return product; } }

        public bool Included { get { return included; } }

        public DateTime DateFrom { get { return dateFrom; } }

        public DateTime DateTo { get { return dateTo; } }

        public MenuChangeDocument ScheduledDocument { get { return scheduledDocument; } }

        public bool Deleted { get { return deleted; } }

        public PriceListItemKey Key
        {
            get { return new PriceListItemKey(department, product, new ProductSizeKey(product, productSize), scheduledDocument == null ? (Guid?)null : scheduledDocument.Id); }
        }

        public PriceListItemDto ToDto()
        {
            return new PriceListItemDto(Id, included, dateFrom, dateTo, price, categoryPrices.ToDictionary(c => c.Category.Id, c => c.Price));
        }
    }

    /// <summary>
    /// The price of a price-list item for a client price category.
    /// </summary>
    public class CategoryPrice : Entity
    {
        private ClientPriceCategory category;
        private decimal price;

        public ClientPriceCategory Category { get { return category; } }

        public decimal Price { get { return price; } }
    }

    /// <summary>
    /// A scheduled menu change: from a day to another (or on), on the days of the week it names (or all), such as
    /// "Saturday,Sunday".
    /// </summary>
    public class MenuChangeDocument : Entity
    {
        private DateTime dateFrom;
        private DateTime? dateTo;
        private string daysOfWeek;

        public TreeMenuChangeDocumentHeaderDto ToDto()
        {
            var days = (daysOfWeek ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(day => (DayOfWeek)Enum.Parse(typeof(DayOfWeek), day.Trim())).ToList();
            return new TreeMenuChangeDocumentHeaderDto(Id, new MenuChangeSchedule(dateFrom, dateTo, days));
        }
    }
}
