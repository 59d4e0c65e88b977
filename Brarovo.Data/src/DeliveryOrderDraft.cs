/*
 * Models a draft of a delivery order as an AbstractDeliveryOrder in its own right, pointing at the
 * DeliveryOrder it belongs to. Both constructors pass the shared order data to the base and then
 * store that link. The shorter one forwards no customer, address, delivery number or split flag.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrderDraft")]
	public class DeliveryOrderDraft : AbstractDeliveryOrder
	{
		[NotNullField]
		private DeliveryOrder deliveryOrder;

		protected DeliveryOrderDraft()
		{
		}

		public DeliveryOrderDraft(System.Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, DeliveryAddress address, System.DateTime deliveryDate, DeliveryProblem problem, string deliveryNumber, OrderType orderType, System.DateTime createdTime, bool splitBetweenPersons, DeliveryOrder deliveryOrder) : base(id, customer, deliveryStatus, phoneNumber, orderSum, address, deliveryDate, problem, deliveryNumber, orderType, createdTime, splitBetweenPersons)
		{
			this.deliveryOrder = deliveryOrder;
		}

		public DeliveryOrderDraft(System.Guid id, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, System.DateTime deliveryDate, DeliveryProblem problem, OrderType orderType, System.DateTime createdTime, DeliveryOrder deliveryOrder) : base(id, deliveryStatus, phoneNumber, orderSum, deliveryDate, problem, orderType, createdTime)
		{
			this.deliveryOrder = deliveryOrder;
		}

		public DeliveryOrder DeliveryOrder
		{
			get
			{
				return this.deliveryOrder;
			}
			set
			{
				// Refuses null, so this property can repoint the draft to another DeliveryOrder
				// but never detach it.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.deliveryOrder = value;
			}
		}
	}
}
