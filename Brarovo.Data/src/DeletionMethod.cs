using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A way of deleting an order item.
	/// </summary>
	[DataClass("DeletionMethod")]
	public class DeletionMethod : CachedEntity
	{
	}
}
