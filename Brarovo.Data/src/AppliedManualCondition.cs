using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A condition applied to an order by hand.
	/// </summary>
	[DataClass("AppliedManualCondition")]
	public class AppliedManualCondition : CachedEntity
	{
	}
}
