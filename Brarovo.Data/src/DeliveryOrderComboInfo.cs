/*
 * Holds one combo entry on a delivery order: its name, a count, an optional price and two optional
 * Guid links. The full constructor sets everything except ProgramId. The short one sets only the
 * order and leaves name null, amount 0, and price and both ids null until the properties fill
 * them.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrderComboInfo")]
	public class DeliveryOrderComboInfo : CachedEntity
	{
		[NotNullField]
		private AbstractDeliveryOrder deliveryOrder;
		private string name;
		private int amount;
		/// <summary>
		/// Nullable, so a combo with no price (null) stays distinct from one priced at 0.
		/// </summary>
		private decimal? price;
		private System.Guid? sourceId;
		/// <summary>
		/// No constructor sets this; it stays null until assigned through ProgramId.
		/// </summary>
		private System.Guid? programId;

		protected DeliveryOrderComboInfo()
		{
		}

		public DeliveryOrderComboInfo(System.Guid id, AbstractDeliveryOrder deliveryOrder, string name, int amount, decimal? price, System.Guid? sourceId) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.name = name;
			this.amount = amount;
			this.price = price;
			this.sourceId = sourceId;
		}

		public DeliveryOrderComboInfo(System.Guid id, AbstractDeliveryOrder deliveryOrder) : base(id)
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
		public int Amount
		{
			get
			{
				return this.amount;
			}
			set
			{
				this.amount = value;
			}
		}
		public decimal? Price
		{
			get
			{
				return this.price;
			}
			set
			{
				this.price = value;
			}
		}
		public System.Guid? SourceId
		{
			get
			{
				return this.sourceId;
			}
			set
			{
				this.sourceId = value;
			}
		}
		public System.Guid? ProgramId
		{
			get
			{
				return this.programId;
			}
			set
			{
				this.programId = value;
			}
		}
	}
}
