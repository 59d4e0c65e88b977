using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A type of order.
	/// </summary>
	[DataClass("OrderType")]
	public class OrderType : CachedEntity
	{
	}
}
