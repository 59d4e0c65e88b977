/*
 * Returns a customer's delivery orders and preferred dish results as two lists. Each list is
 * created empty with the object, is readonly and has no setter, so callers fill it by adding to
 * the instance the getter returns.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("CustomerOrdersHistoryResult")]
	public class CustomerOrdersHistoryResult
	{
		public List<DeliveryOrder> DeliveryOrders
		{
			get { return deliveryOrders; }
		}

		public List<CustomerPreferredDishesItemResult> CustomerPreferredDishes
		{
			get { return customerPreferredDishes; }
		}

		[HasDefaultValue]
		[NotNullField]
		private readonly List<DeliveryOrder> deliveryOrders = new List<DeliveryOrder>();
		[HasDefaultValue]
		[NotNullField]
		private readonly List<CustomerPreferredDishesItemResult> customerPreferredDishes = new List<CustomerPreferredDishesItemResult>();

	}
}
