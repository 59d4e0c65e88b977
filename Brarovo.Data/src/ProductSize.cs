using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A size of a product.
	/// </summary>
	[DataClass("ProductSize")]
	public class ProductSize : CachedEntity
	{
		private string name;
		private string shortName;

		protected ProductSize()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public LocalizableValue ShortName
		{
			get { return new LocalizableValue(shortName); }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
