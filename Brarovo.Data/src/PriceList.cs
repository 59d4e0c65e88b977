using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
	public enum PriceListUpdateType
	{
		Full,
		Incremental
	}

	/// <summary>
	/// A product in one of its sizes (no size for a product without sizes).
	/// </summary>
	public class ProductSizeKey
	{
		private Product product;
		private ProductSize productSize;

		protected ProductSizeKey()
		{
		}

		public ProductSizeKey(Product product, ProductSize productSize)
		{
			this.product = product;
			this.productSize = productSize;
		}

		public Product Product
		{
			get { return product; }
		}

		public ProductSize ProductSize
		{
			get { return productSize; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as ProductSizeKey;
			return other != null && Equals(other.product, product) && Equals(other.productSize, productSize);
		}

		public override int GetHashCode()
		{
			return (product == null ? 0 : product.GetHashCode()) ^ (productSize == null ? 0 : productSize.GetHashCode());
		}

		public override string ToString()
		{
			return productSize == null ? product.NameLocal : string.Format("{0} ({1})", product.NameLocal, productSize.NameLocal);
		}
	}

	/// <summary>
	/// What a price-list item is for: a product's size in a department, in the base menu or in a scheduled menu change.
	/// </summary>
	public class PriceListItemKey
	{
		private DepartmentEntity department;
		private Product product;
		private ProductSizeKey productSizeKey;
		private Guid? scheduledDocumentId;

		protected PriceListItemKey()
		{
		}

		public PriceListItemKey(DepartmentEntity department, Product product, ProductSizeKey productSizeKey, Guid? scheduledDocumentId)
		{
			this.department = department;
			this.product = product;
			this.productSizeKey = productSizeKey;
			this.scheduledDocumentId = scheduledDocumentId;
		}

		public DepartmentEntity Department
		{
			get { return department; }
		}

		public Product Product
		{
			get { return product; }
		}

		public ProductSizeKey ProductSizeKey
		{
			get { return productSizeKey; }
		}

		public Guid? ScheduledDocumentId
		{
			get { return scheduledDocumentId; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as PriceListItemKey;
			return other != null && Equals(other.department, department) && Equals(other.productSizeKey, productSizeKey)
				&& other.scheduledDocumentId == scheduledDocumentId;
		}

		public override int GetHashCode()
		{
			return department.GetHashCode() ^ productSizeKey.GetHashCode() ^ scheduledDocumentId.GetHashCode();
		}
	}

	/// <summary>
	/// A price-list item: whether the product's size is in the menu from one day to another, its price and the prices of client price categories.
	/// </summary>
	public class PriceListItemDto
	{
		private Guid id;
		private bool included;
		private DateTime dateFrom;
		private DateTime dateTo;
		private decimal? price;
		private Dictionary<Guid, decimal> pricesForCategories = new Dictionary<Guid, decimal>();

		protected PriceListItemDto()
		{
		}

		public PriceListItemDto(Guid id, bool included, DateTime dateFrom, DateTime dateTo, decimal? price, Dictionary<Guid, decimal> pricesForCategories)
		{
			this.id = id;
			this.included = included;
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
			this.price = price;
			this.pricesForCategories = pricesForCategories;
		}

		public Guid Id
		{
			get { return id; }
		}

		public bool Included
		{
			get { return included; }
		}

		public DateTime DateFrom
		{
			get { return dateFrom; }
		}

		public DateTime DateTo
		{
			get { return dateTo; }
		}

		public decimal? Price
		{
			get { return price; }
		}

		public Dictionary<Guid, decimal> PricesForCategories
		{
			get { return pricesForCategories; }
		}
	}

	/// <summary>
	/// When a scheduled menu change is in force: from a day to another (or on), on some days of the week (or all).
	/// </summary>
	public class MenuChangeSchedule
	{
		private DateTime dateFrom;
		private DateTime? dateTo;
		private List<DayOfWeek> daysOfWeek = new List<DayOfWeek>();

		protected MenuChangeSchedule()
		{
		}

		public MenuChangeSchedule(DateTime dateFrom, DateTime? dateTo, List<DayOfWeek> daysOfWeek)
		{
			this.dateFrom = dateFrom;
			this.dateTo = dateTo;
			this.daysOfWeek = daysOfWeek;
		}

		public DateTime DateFrom
		{
			get { return dateFrom; }
		}

		public DateTime? DateTo
		{
			get { return dateTo; }
		}

		public List<DayOfWeek> DaysOfWeek
		{
			get { return daysOfWeek; }
		}

		public bool IsActiveAt(DateTime date)
		{
			return dateFrom.Date <= date.Date && (dateTo == null || date.Date <= dateTo.Value.Date)
				&& (daysOfWeek.Count == 0 || daysOfWeek.Contains(date.DayOfWeek));
		}
	}

	/// <summary>
	/// The header of a scheduled menu change: its schedule.
	/// </summary>
	public class TreeMenuChangeDocumentHeaderDto
	{
		private Guid id;
		private MenuChangeSchedule schedule;

		protected TreeMenuChangeDocumentHeaderDto()
		{
		}

		public TreeMenuChangeDocumentHeaderDto(Guid id, MenuChangeSchedule schedule)
		{
			this.id = id;
			this.schedule = schedule;
		}

		public Guid Id
		{
			get { return id; }
		}

		public MenuChangeSchedule Schedule
		{
			get { return schedule; }
		}
	}

	/// <summary>
	/// What changed in the price list since a revision: a full list or an increment, with the revision it brings the cache to.
	/// </summary>
	public class PriceListUpdateDto
	{
		private PriceListUpdateType updateType;
		private List<Guid> deletedItemIds = new List<Guid>();
		private Dictionary<Guid, TreeMenuChangeDocumentHeaderDto> documents = new Dictionary<Guid, TreeMenuChangeDocumentHeaderDto>();
		private Dictionary<PriceListItemKey, PriceListItemDto> expiredPrices = new Dictionary<PriceListItemKey, PriceListItemDto>();
		private Dictionary<PriceListItemKey, PriceListItemDto> currentPrices = new Dictionary<PriceListItemKey, PriceListItemDto>();
		private int revisionTo;
		private DateTime targetDay;

		protected PriceListUpdateDto()
		{
		}

		public PriceListUpdateDto(PriceListUpdateType updateType, int revisionTo, DateTime targetDay)
		{
			this.updateType = updateType;
			this.revisionTo = revisionTo;
			this.targetDay = targetDay;
		}

		public PriceListUpdateType UpdateType
		{
			get { return updateType; }
		}

		public List<Guid> DeletedItemIds
		{
			get { return deletedItemIds; }
		}

		public Dictionary<Guid, TreeMenuChangeDocumentHeaderDto> Documents
		{
			get { return documents; }
		}

		public Dictionary<PriceListItemKey, PriceListItemDto> ExpiredPrices
		{
			get { return expiredPrices; }
		}

		public Dictionary<PriceListItemKey, PriceListItemDto> CurrentPrices
		{
			get { return currentPrices; }
		}

		public int RevisionTo
		{
			get { return revisionTo; }
		}

		public DateTime TargetDay
		{
			get { return targetDay; }
		}
	}
}
