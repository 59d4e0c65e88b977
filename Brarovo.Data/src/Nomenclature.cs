using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A unit that products are measured in.
	/// </summary>
	public class MeasureUnit : CachedEntity
	{
		private string name;
		private string fullName;
		private string code;
		private bool mainUnit;
		private bool system;
		private string systemName;

		protected MeasureUnit()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public bool MainUnit
		{
			get { return mainUnit; }
		}

		public bool System
		{
			get { return system; }
		}

		public string SystemName
		{
			get { return systemName; }
		}

		public LocalizableValue FullName
		{
			get { return new LocalizableValue(fullName); }
		}
	}

	/// <summary>
	/// A package of a product: how much of the product's unit it holds, and its weights.
	/// </summary>
	public class Container : Entity
	{
		private string name;
		private decimal count;
		private decimal containerWeight;
		private decimal fullContainerWeight;
		private decimal maxContainerWeight;
		private decimal minContainerWeight;
		private bool useInFront;
		private string num;

		protected Container()
		{
		}

		public string Name
		{
			get { return name; }
		}

		public decimal Count
		{
			get { return count; }
		}

		public decimal ContainerWeight
		{
			get { return containerWeight; }
		}

		public decimal FullContainerWeight
		{
			get { return fullContainerWeight; }
		}

		public decimal MaxContainerWeight
		{
			get { return maxContainerWeight; }
		}

		public decimal MinContainerWeight
		{
			get { return minContainerWeight; }
		}

		public bool UseInFront
		{
			get { return useInFront; }
		}

		public string Num
		{
			get { return num; }
		}

		/// <summary>
		/// An amount of the product's unit in packages of this one (the amount itself for a package of no count).
		/// </summary>
		public decimal PackagesOf(decimal amount)
		{
			return count == 0 ? amount : amount / count;
		}

		/// <summary>
		/// The product's own unit: one of it, when an item names no package.
		/// </summary>
		internal static Container CreateUnit(MeasureUnit unit)
		{
			return new Container { name = unit == null ? string.Empty : unit.NameLocal, count = 1 };
		}
	}

	/// <summary>
	/// A barcode of a product, for a package of it or none.
	/// </summary>
	public class BarcodeContainer : Entity
	{
		private string barcode;
		private Container container;

		protected BarcodeContainer()
		{
		}

		public string Barcode
		{
			get { return barcode; }
		}

		public Container Container
		{
			get { return container; }
		}
	}

	public class ProductCategory : CachedEntity
	{
		private string name;

		protected ProductCategory()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}
	}

	public class AccountingCategory : CachedEntity
	{
		private string name;
		private string code;
		private bool system;

		protected AccountingCategory()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public bool System
		{
			get { return system; }
		}
	}

	public class TaxCategory : CachedEntity
	{
		private string name;
		private decimal vatPercent;

		protected TaxCategory()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public decimal VatPercent
		{
			get { return vatPercent; }
		}
	}

	public class AlcoholClass : CachedEntity
	{
		private string name;
		private string code;
		private string description;

		protected AlcoholClass()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public string Description
		{
			get { return description; }
		}
	}

	/// <summary>
	/// The kind of a product; goods are accounted in stores.
	/// </summary>
	public class ProductType
	{
		public static readonly ProductType GOODS = new ProductType("GOODS");
		public static readonly ProductType DISH = new ProductType("DISH");
		public static readonly ProductType PREPARED = new ProductType("PREPARED");
		public static readonly ProductType MODIFIER = new ProductType("MODIFIER");
		public static readonly ProductType SERVICE = new ProductType("SERVICE");

		private string name;

		protected ProductType()
		{
		}

		private ProductType(string name)
		{
			this.name = name;
		}

		public bool Accountable
		{
			get { return Equals(GOODS) || Equals(PREPARED); }
		}

		public override bool Equals(object obj)
		{
			var other = obj as ProductType;
			return other != null && other.name == name;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// Where a product comes from (its country of origin).
	/// </summary>
	public class SourceNature : CachedEntity
	{
		private string code;
		private string name;
		private string threeLettersCode;
		private string twoLettersCode;

		protected SourceNature()
		{
		}

		public string Code
		{
			get { return code; }
		}

		public string Name
		{
			get { return name; }
		}

		public string ThreeLettersCode
		{
			get { return threeLettersCode; }
		}

		public string TwoLettersCode
		{
			get { return twoLettersCode; }
		}
	}

	public class CookingType : CachedEntity
	{
		private string name;
		private bool def;

		protected CookingType()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public bool Def
		{
			get { return def; }
		}
	}

	public class ProductTypeForCooking : CachedEntity
	{
		private string name;
		private bool def;

		protected ProductTypeForCooking()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public bool Def
		{
			get { return def; }
		}
	}

	/// <summary>
	/// A place of the kitchen where dishes are cooked, with its usual cooking times.
	/// </summary>
	public class CookingPlaceType : CachedEntity
	{
		private string name;
		private int defaultCookingTimeMillis;
		private int defaultCookingTimePeakMillis;

		protected CookingPlaceType()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public int DefaultCookingTimeMillis
		{
			get { return defaultCookingTimeMillis; }
		}

		public int DefaultCookingTimePeakMillis
		{
			get { return defaultCookingTimePeakMillis; }
		}
	}

	/// <summary>
	/// A product's code of the foreign trade nomenclature.
	/// </summary>
	public class OuterEconomicActivityNomenclatureCode : CachedEntity
	{
		private string name;
		private string outerEanCode;
		private bool isMarked;

		protected OuterEconomicActivityNomenclatureCode()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string OuterEanCode
		{
			get { return outerEanCode; }
		}

		public bool IsMarked
		{
			get { return isMarked; }
		}
	}

	/// <summary>
	/// A group of modifiers bound to a product, with how many of them may be chosen.
	/// </summary>
	public class ChoiceBinding : Entity
	{
		private ProductGroup modifier;
		private int minimumAmount;
		private int maximumAmount;
		private int defaultAmount;
		private bool required;
		private bool childModifiersHaveMinMaxRestrictions;
		private bool hideIfDefaultAmount;

		protected ChoiceBinding()
		{
		}

		public ProductGroup Modifier
		{
			get { return modifier; }
		}

		public int MinimumAmount
		{
			get { return minimumAmount; }
		}

		public int MaximumAmount
		{
			get { return maximumAmount; }
		}

		public int DefaultAmount
		{
			get { return defaultAmount; }
		}

		public bool Required
		{
			get { return required; }
		}

		public bool ChildModifiersHaveMinMaxRestrictions
		{
			get { return childModifiersHaveMinMaxRestrictions; }
		}

		public bool HideIfDefaultAmount
		{
			get { return hideIfDefaultAmount; }
		}
	}

	/// <summary>
	/// The food values of a product: per 100 g of it.
	/// </summary>
	public class NutritionValue
	{
		private decimal? fatAmount;
		private decimal? fiberAmount;
		private decimal? carbohydrateAmount;
		private decimal? energyAmount;

		protected NutritionValue()
		{
		}

		public NutritionValue(decimal? fatAmount, decimal? fiberAmount, decimal? carbohydrateAmount, decimal? energyAmount)
		{
			this.fatAmount = fatAmount;
			this.fiberAmount = fiberAmount;
			this.carbohydrateAmount = carbohydrateAmount;
			this.energyAmount = energyAmount;
		}

		public decimal? FatAmount
		{
			get { return fatAmount; }
		}

		public decimal? FiberAmount
		{
			get { return fiberAmount; }
		}

		public decimal? CarbohydrateAmount
		{
			get { return carbohydrateAmount; }
		}

		public decimal? EnergyAmount
		{
			get { return energyAmount; }
		}
	}

	/// <summary>
	/// A group of allergens that products may hold.
	/// </summary>
	public class AllergenGroup : CachedEntity
	{
		private string name;
		private string code;

		protected AllergenGroup()
		{
		}

		public string Name
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
