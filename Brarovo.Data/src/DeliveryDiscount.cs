/*
 * Records one discount card type applied to a delivery order, with the card used and a
 * discount-or-increase sum. The constructor fills the order, the card type and the sum. CardNumber
 * and DiscountCardId stay null until set through their properties, and those properties accept
 * null.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryDiscount")]
	public class DeliveryDiscount : CachedEntity
	{
		[NotNullField]
		private AbstractDeliveryOrder deliveryOrder;
		[NotNullField]
		private DiscountType discountCardType;
		private string cardNumber;
		private System.Guid? discountCardId;
		/// <summary>
		/// Marked HasDefaultValue; the protected constructor leaves it at 0.
		/// </summary>
		[HasDefaultValue]
		private decimal discountOrIncreaseSum;

		protected DeliveryDiscount()
		{
		}

		public DeliveryDiscount(System.Guid id, AbstractDeliveryOrder deliveryOrder, DiscountType discountCardType, decimal discountOrIncreaseSum) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.discountCardType = discountCardType;
			this.discountOrIncreaseSum = discountOrIncreaseSum;
		}

		public AbstractDeliveryOrder DeliveryOrder
		{
			get
			{
				return this.deliveryOrder;
			}
			set
			{
				// Null is refused here, so the NotNullField order reference can be swapped for
				// another order but never cleared through this property.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.deliveryOrder = value;
			}
		}
		public DiscountType DiscountCardType
		{
			get
			{
				return this.discountCardType;
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.discountCardType = value;
			}
		}
		public string CardNumber
		{
			get
			{
				return this.cardNumber;
			}
			set
			{
				this.cardNumber = value;
			}
		}
		public System.Guid? DiscountCardId
		{
			get
			{
				return this.discountCardId;
			}
			set
			{
				this.discountCardId = value;
			}
		}
		public decimal DiscountOrIncreaseSum
		{
			get
			{
				return this.discountOrIncreaseSum;
			}
			set
			{
				this.discountOrIncreaseSum = value;
			}
		}
	}
}
