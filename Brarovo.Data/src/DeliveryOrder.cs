using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrder")]
	public class DeliveryOrder : AbstractDeliveryOrder
	{
		private DeliveryTerminal deliveryTerminal;
		private User courier;
		private Guid? splitParentId;
		[NotNullField, HasDefaultValue]
		private readonly List<DeliveryOrderItem> items = new List<DeliveryOrderItem>();

		protected DeliveryOrder()
		{
		}

		public DeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, DeliveryAddress address, DateTime deliveryDate, DeliveryProblem problem, string deliveryNumber, OrderType orderType, DateTime createdTime, bool splitBetweenPersons, DeliveryTerminal deliveryTerminal) : base(id, customer, deliveryStatus, phoneNumber, orderSum, address, deliveryDate, problem, deliveryNumber, orderType, createdTime, splitBetweenPersons)
		{
			this.deliveryTerminal = deliveryTerminal;
		}

		public DeliveryTerminal DeliveryTerminal
		{
			get { return deliveryTerminal; }
			set { deliveryTerminal = value; }
		}

		/// <summary>
		/// Курьер (null - курьер не назначен)
		/// </summary>
		public User Courier
		{
			get { return courier; }
			set { courier = value; }
		}

		/// <summary>
		/// Родительский заказ, от которого отделён этот (split); null у обычного и у родительского заказа
		/// </summary>
		public Guid? SplitParentId
		{
			get { return splitParentId; }
			set { splitParentId = value; }
		}

		public List<DeliveryOrderItem> Items
		{
			get { return items; }
		}
	}
}
