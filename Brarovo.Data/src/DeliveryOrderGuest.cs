/*
 * Names one guest on a delivery order; the short constructor leaves the name null until the Name
 * property sets it.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrderGuest")]
	public class DeliveryOrderGuest : CachedEntity
	{
		[NotNullField]
		private AbstractDeliveryOrder deliveryOrder;
		/// <summary>
		/// Free text with no null or length check.
		/// </summary>
		private string name;

		protected DeliveryOrderGuest()
		{
		}

		public DeliveryOrderGuest(System.Guid id, AbstractDeliveryOrder deliveryOrder, string name) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.name = name;
		}

		public DeliveryOrderGuest(System.Guid id, AbstractDeliveryOrder deliveryOrder) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
		}

		public AbstractDeliveryOrder DeliveryOrder
		{
			get
			{
				return this.deliveryOrder;
			}
			set
			{
				// Throws so the guest can move to another order but never lose its order
				// reference.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.deliveryOrder = value;
			}
		}
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}
	}
}
