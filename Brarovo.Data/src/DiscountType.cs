using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A type of discount.
	/// </summary>
	[DataClass("DiscountType")]
	public class DiscountType : CachedEntity
	{
	}
}
