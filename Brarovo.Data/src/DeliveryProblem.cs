using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A problem with a delivery.
	/// </summary>
	[DataClass("DeliveryProblem")]
	public class DeliveryProblem
	{
	}
}
