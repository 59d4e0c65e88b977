using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A group of products.
	/// </summary>
	[DataClass("ProductGroup")]
	public class ProductGroup : CachedEntity
	{
		private string name;
		private string num;
		private string code;
		private ProductCategory category;
		private AccountingCategory accountingCategory;
		private AlcoholClass alcoholClass;
		private TaxCategory taxCategory;
		private decimal? priceMarkupPercent;
		private bool isFixedPrice;
		private decimal? defaultMinimumStoreBalanceLevel;
		private decimal? defaultMaximumStoreBalanceLevel;
		private ProductGroup parent;
		private bool includeInReportExt;

		protected ProductGroup()
		{
		}

		public string Num
		{
			get { return num; }
		}

		public string Code
		{
			get { return code; }
		}

		public ProductCategory Category
		{
			get { return category; }
		}

		public AccountingCategory AccountingCategory
		{
			get { return accountingCategory; }
		}

		public AlcoholClass AlcoholClass
		{
			get { return alcoholClass; }
		}

		public TaxCategory TaxCategory
		{
			get { return taxCategory; }
		}

		public decimal? PriceMarkupPercent
		{
			get { return priceMarkupPercent; }
		}

		public bool IsFixedPrice
		{
			get { return isFixedPrice; }
		}

		public decimal? DefaultMinimumStoreBalanceLevel
		{
			get { return defaultMinimumStoreBalanceLevel; }
		}

		public decimal? DefaultMaximumStoreBalanceLevel
		{
			get { return defaultMaximumStoreBalanceLevel; }
		}

		public ProductGroup Parent
		{
			get { return parent; }
		}

		public bool IncludeInReportExt
		{
			get { return includeInReportExt; }
		}

		public LocalizableValue Name
		{
			get { return new LocalizableValue(name); }
		}

		public string NameLocal
		{
			get { return name; }
		}
	}
}
