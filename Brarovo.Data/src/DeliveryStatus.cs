using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// Состояние заказа доставки
	/// </summary>
	[DataClass("DeliveryStatus")]
	public enum DeliveryStatus
	{
		NEW = 0,

		WAITING = 1,

		ON_WAY = 2,

		DELIVERED = 3,

		CLOSED = 4,

		CANCELLED = 5,
	}
}
