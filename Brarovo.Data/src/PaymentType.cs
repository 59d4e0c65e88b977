using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A way of payment.
	/// </summary>
	[DataClass("PaymentType")]
	public class PaymentType : CachedEntity
	{
	}
}
