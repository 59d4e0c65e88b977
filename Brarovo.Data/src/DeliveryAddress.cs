using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// The address of a delivery.
	/// </summary>
	[DataClass("DeliveryAddress")]
	public class DeliveryAddress
	{
	}
}
