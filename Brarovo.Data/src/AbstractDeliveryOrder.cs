using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("AbstractDeliveryOrder")]
	public abstract class AbstractDeliveryOrder : CachedEntity
	{
		private Customer customer;
		private DeliveryStatus deliveryStatus;
		private string phoneNumber;
		[HasDefaultValue]
		private decimal orderSum;
		private DeliveryAddress address;
		private DateTime deliveryDate;
		private DeliveryProblem problem;
		private string deliveryNumber;
		private OrderType orderType;
		private DateTime createdTime;
		[HasDefaultValue]
		private bool splitBetweenPersons;

		protected AbstractDeliveryOrder()
		{
		}

		protected AbstractDeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, DeliveryAddress address, DateTime deliveryDate, DeliveryProblem problem, string deliveryNumber, OrderType orderType, DateTime createdTime, bool splitBetweenPersons) : base(id)
		{
			this.customer = customer;
			this.deliveryStatus = deliveryStatus;
			this.phoneNumber = phoneNumber;
			this.orderSum = orderSum;
			this.address = address;
			this.deliveryDate = deliveryDate;
			this.problem = problem;
			this.deliveryNumber = deliveryNumber;
			this.orderType = orderType;
			this.createdTime = createdTime;
			this.splitBetweenPersons = splitBetweenPersons;
		}

		protected AbstractDeliveryOrder(Guid id, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, DateTime deliveryDate, DeliveryProblem problem, OrderType orderType, DateTime createdTime) : base(id)
		{
			this.deliveryStatus = deliveryStatus;
			this.phoneNumber = phoneNumber;
			this.orderSum = orderSum;
			this.deliveryDate = deliveryDate;
			this.problem = problem;
			this.orderType = orderType;
			this.createdTime = createdTime;
		}

		public Customer Customer
		{
			get { return customer; }
		}

		public DeliveryStatus DeliveryStatus
		{
			get { return deliveryStatus; }
			set { deliveryStatus = value; }
		}

		public string PhoneNumber
		{
			get { return phoneNumber; }
		}

		public decimal OrderSum
		{
			get { return orderSum; }
		}

		public DateTime DeliveryDate
		{
			get { return deliveryDate; }
		}

		public string DeliveryNumber
		{
			get { return deliveryNumber; }
		}

		public DateTime CreatedTime
		{
			get { return createdTime; }
		}
	}
}
