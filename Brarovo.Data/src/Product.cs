using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A product.
	/// </summary>
	[DataClass("Product")]
	public class Product : CachedEntity
	{
		private string name;
		private string num;
		private string code;
		private string fullName;
		private string description;
		private string nameEnglish;
		private string descriptionEnglish;
		private string fullNameEnglish;
		private string nameKitchen;
		private string firstBarCode;
		private string uzFiscalCode;
		private MeasureUnit mainUnit;
		private ProductSize defaultSize;
		private ProductGroup parent;
		private ProductType type;
		private AccountingCategory accountingCategory;
		private CookingPlaceType placeType;
		private ProductCategory category;
		private TaxCategory taxCategory;
		private ProductTypeForCooking productTypeForCooking;
		private CookingType cookingType;
		private SourceNature sourceNature;
		private OuterEconomicActivityNomenclatureCode outerEconomicActivityNomenclatureCode;
		private bool useDefaultCookingTime;
		private bool isFlyerProgram;
		private bool printOnAdd;
		private bool prechequePrintable;
		private bool chequePrintable;
		private bool isFixedPrice;
		private bool isDishOfDay;
		private bool isTimePayProduct;
		private bool cookWithMainDish;
		private bool canSetOpenPrice;
		private bool defaultIncludedInMenu;
		private int? cookingTimeNormal;
		private int? cookingTimePeak;
		private decimal? defaultSalePrice;
		private decimal? estimatedPurchasePrice;
		private int? expirationDate;
		private decimal? priceMarkupPercent;
		private decimal? defaultMinimumStoreBalanceLevel;
		private decimal? defaultMaximumStoreBalanceLevel;
		private decimal unitWeight;
		private decimal unitCapacity;
		private decimal coldLossPercent;
		private decimal hotLossPercent;
		private decimal? fatAmount;
		private decimal? fiberAmount;
		private decimal? carbohydrateAmount;
		private decimal? energyAmount;
		private List<ChoiceBinding> modifiers = new List<ChoiceBinding>();
		private List<Container> containers = new List<Container>();
		private List<BarcodeContainer> barcodes = new List<BarcodeContainer>();
		private List<AllergenGroup> allergenGroups = new List<AllergenGroup>();

		protected Product()
		{
		}

		public Product(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public string Num
		{
			get { return num; }
		}

		public string Code
		{
			get { return code; }
		}

		public string FullName
		{
			get { return fullName; }
		}

		public string Description
		{
			get { return description; }
		}

		public string NameEnglish
		{
			get { return nameEnglish; }
		}

		public string DescriptionEnglish
		{
			get { return descriptionEnglish; }
		}

		public string FullNameEnglish
		{
			get { return fullNameEnglish; }
		}

		public string NameKitchen
		{
			get { return nameKitchen; }
		}

		public string FirstBarCode
		{
			get { return firstBarCode; }
		}

		public string UzFiscalCode
		{
			get { return uzFiscalCode; }
		}

		public MeasureUnit MainUnit
		{
			get { return mainUnit; }
		}

		public ProductSize DefaultSize
		{
			get { return defaultSize; }
		}

		public ProductGroup Parent
		{
			get { return parent; }
		}

		public ProductType Type
		{
			get { return type; }
		}

		public AccountingCategory AccountingCategory
		{
			get { return accountingCategory; }
		}

		public CookingPlaceType PlaceType
		{
			get { return placeType; }
		}

		public ProductCategory Category
		{
			get { return category; }
		}

		public TaxCategory TaxCategory
		{
			get { return taxCategory; }
		}

		public ProductTypeForCooking ProductTypeForCooking
		{
			get { return productTypeForCooking; }
		}

		public CookingType CookingType
		{
			get { return cookingType; }
		}

		public SourceNature SourceNature
		{
			get { return sourceNature; }
		}

		public OuterEconomicActivityNomenclatureCode OuterEconomicActivityNomenclatureCode
		{
			get { return outerEconomicActivityNomenclatureCode; }
		}

		public bool UseDefaultCookingTime
		{
			get { return useDefaultCookingTime; }
		}

		public bool IsFlyerProgram
		{
			get { return isFlyerProgram; }
		}

		public bool PrintOnAdd
		{
			get { return printOnAdd; }
		}

		public bool PrechequePrintable
		{
			get { return prechequePrintable; }
		}

		public bool ChequePrintable
		{
			get { return chequePrintable; }
		}

		public bool IsFixedPrice
		{
			get { return isFixedPrice; }
		}

		public bool IsDishOfDay
		{
			get { return isDishOfDay; }
		}

		public bool IsTimePayProduct
		{
			get { return isTimePayProduct; }
		}

		public bool CookWithMainDish
		{
			get { return cookWithMainDish; }
		}

		public bool CanSetOpenPrice
		{
			get { return canSetOpenPrice; }
		}

		public bool DefaultIncludedInMenu
		{
			get { return defaultIncludedInMenu; }
		}

		public int? CookingTimeNormal
		{
			get { return cookingTimeNormal; }
		}

		public int? CookingTimePeak
		{
			get { return cookingTimePeak; }
		}

		public decimal? DefaultSalePrice
		{
			get { return defaultSalePrice; }
		}

		public decimal? EstimatedPurchasePrice
		{
			get { return estimatedPurchasePrice; }
		}

		public int? ExpirationDate
		{
			get { return expirationDate; }
		}

		public decimal? PriceMarkupPercent
		{
			get { return priceMarkupPercent; }
		}

		public decimal? DefaultMinimumStoreBalanceLevel
		{
			get { return defaultMinimumStoreBalanceLevel; }
		}

		public decimal? DefaultMaximumStoreBalanceLevel
		{
			get { return defaultMaximumStoreBalanceLevel; }
		}

		public decimal UnitWeight
		{
			get { return unitWeight; }
		}

		public decimal UnitCapacity
		{
			get { return unitCapacity; }
		}

		public decimal ColdLossPercent
		{
			get { return coldLossPercent; }
		}

		public decimal HotLossPercent
		{
			get { return hotLossPercent; }
		}

		public List<Container> Containers
		{
			get { return containers; }
		}

		public string NameLocal
		{
			get { return name; }
		}

		/// <summary>
		/// The weight of one unit of the product in kilograms (1 for products weighed in kilograms).
		/// </summary>
		public decimal UnitWeightMultiplier
		{
			get { return unitWeight == 0 ? 1 : unitWeight; }
		}

		public List<AllergenGroup> AllergenGroups
		{
			get { return allergenGroups; }
		}

		public IEnumerable<ChoiceBinding> NotNullableModifiers
		{
			get { return modifiers.Where(binding => binding != null && binding.Modifier != null); }
		}

		/// <summary>
		/// The product's barcodes by their text; null when it has none.
		/// </summary>
		public IDictionary<string, BarcodeContainer> Barcodes
		{
			get { return barcodes.Count == 0 ? null : barcodes.ToDictionary(barcode => barcode.Barcode); }
		}

		/// <summary>
		/// The package of that id, or the product's unit itself (one of it) when the product has no such package.
		/// </summary>
		public Container GetContainerById(Guid id)
		{
			return containers.FirstOrDefault(container => container.Id == id) ?? Container.CreateUnit(mainUnit);
		}

		/// <summary>
		/// The food values of the product (the same for each size and department here).
		/// </summary>
		public NutritionValue GetNutritionValue(ProductSize productSize, DepartmentEntity department)
		{
			return new NutritionValue(fatAmount, fiberAmount, carbohydrateAmount, energyAmount);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
