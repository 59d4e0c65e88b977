using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A size of a product.
	/// </summary>
	[DataClass("ProductSize")]
	public class ProductSize : CachedEntity
	{
	}
}
