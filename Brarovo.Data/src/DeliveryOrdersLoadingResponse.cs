/*
 * Returns loaded delivery orders in one collection and orders in conflict in another. Both
 * collections are null after construction and are filled only through their setters.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrdersLoadingResponse")]
	public class DeliveryOrdersLoadingResponse
	{
		public ICollection<DeliveryOrder> DeliveryOrders
		{
			get { return deliveryOrders; }
			set { deliveryOrders = value; }
		}

		public ICollection<DeliveryOrder> ConflictedOrders
		{
			get { return conflictedOrders; }
			set { conflictedOrders = value; }
		}

		public DeliveryOrdersLoadingResponse()
		{
		}

		private ICollection<DeliveryOrder> deliveryOrders;
		private ICollection<DeliveryOrder> conflictedOrders;
	}
}
