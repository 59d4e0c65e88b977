using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A group of products.
	/// </summary>
	[DataClass("ProductGroup")]
	public class ProductGroup : CachedEntity
	{
	}
}
