/*
 * Describes one product line on a delivery order: quantity, unit price, line sum, status, optional
 * combo, guest, aggregation and size links, and the modifiers attached to it. No member derives
 * Sum from Amount and Price; each value is stored as given. The long constructor also fills rank,
 * both combo ids, the deleted flag and the comment. The short one leaves rank 0, combo ids null,
 * deleted false and comment null. Fields that neither constructor takes are set only through their
 * properties.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrderItem")]
	public class DeliveryOrderItem : CachedEntity
	{
		private int rank;
		[NotNullField]
		private AbstractDeliveryOrder deliveryOrder;
		[HasDefaultValue]
		private decimal amount;
		[HasDefaultValue]
		private decimal price;
		[HasDefaultValue]
		private bool pricePredefined;
		private System.Guid? comboId;
		private System.Guid? comboGroupId;
		[HasDefaultValue]
		private bool splitted;
		private System.Guid? orderItemsAggregationId;
		[NotNullField]
		private Product product;
		/// <summary>
		/// Optional; no constructor sets it, so it is null until Size is assigned.
		/// </summary>
		private ProductSize size;
		[HasDefaultValue]
		private decimal sum;
		private bool deleted;
		private string comment;
		private DeliveryOrderItemStatus status;
		/// <summary>
		/// Never set by a constructor, so it keeps its type's default until assigned, independent
		/// of the deleted flag.
		/// </summary>
		private DeletionMethod deletionMethod;
		private System.Guid? guestId;
		private User waiter;
		/// <summary>
		/// Starts true after every constructor, since none of them assigns it; only the MainPiece
		/// setter can make it false.
		/// </summary>
		[HasDefaultValue]
		private bool mainPiece = true;
		/// <summary>
		/// Created once by the field initializer, so every instance, including one built by the
		/// protected constructor, starts with an empty list rather than null. Readonly keeps the
		/// list object fixed while its contents change.
		/// </summary>
		[NotNullField, HasDefaultValue]
		private readonly List<DeliveryOrderItemModifier> modifiers = new List<DeliveryOrderItemModifier>();

		protected DeliveryOrderItem()
		{
		}

		public DeliveryOrderItem(System.Guid id, int rank, AbstractDeliveryOrder deliveryOrder, decimal amount, decimal price, System.Guid? comboId, System.Guid? comboGroupId, Product product, decimal sum, bool deleted, string comment, DeliveryOrderItemStatus status) : base(id)
		{
			this.rank = rank;
			this.deliveryOrder = deliveryOrder;
			this.amount = amount;
			this.price = price;
			this.comboId = comboId;
			this.comboGroupId = comboGroupId;
			this.product = product;
			this.sum = sum;
			this.deleted = deleted;
			this.comment = comment;
			this.status = status;
		}

		public DeliveryOrderItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, decimal amount, decimal price, Product product, decimal sum, DeliveryOrderItemStatus status) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.amount = amount;
			this.price = price;
			this.product = product;
			this.sum = sum;
			this.status = status;
		}

		public int Rank
		{
			get
			{
				return this.rank;
			}
			set
			{
				this.rank = value;
			}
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
		public decimal Amount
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
		public decimal Price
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
		public bool PricePredefined
		{
			get
			{
				return this.pricePredefined;
			}
			set
			{
				this.pricePredefined = value;
			}
		}
		public System.Guid? ComboId
		{
			get
			{
				return this.comboId;
			}
			set
			{
				this.comboId = value;
			}
		}
		public System.Guid? ComboGroupId
		{
			get
			{
				return this.comboGroupId;
			}
			set
			{
				this.comboGroupId = value;
			}
		}
		public bool Splitted
		{
			get
			{
				return this.splitted;
			}
			set
			{
				this.splitted = value;
			}
		}
		public System.Guid? OrderItemsAggregationId
		{
			get
			{
				return this.orderItemsAggregationId;
			}
			set
			{
				this.orderItemsAggregationId = value;
			}
		}
		public bool MainPiece
		{
			get
			{
				return this.mainPiece;
			}
			set
			{
				this.mainPiece = value;
			}
		}
		public Product Product
		{
			get
			{
				return this.product;
			}
			set
			{
				// The setter throws on null, so an item can switch product but never be left
				// without one through this property.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.product = value;
			}
		}
		public ProductSize Size
		{
			get
			{
				return this.size;
			}
			set
			{
				this.size = value;
			}
		}
		public decimal Sum
		{
			get
			{
				return this.sum;
			}
			set
			{
				this.sum = value;
			}
		}
		public bool Deleted
		{
			get
			{
				return this.deleted;
			}
			set
			{
				this.deleted = value;
			}
		}
		public string Comment
		{
			get
			{
				return this.comment;
			}
			set
			{
				this.comment = value;
			}
		}
		public DeliveryOrderItemStatus Status
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}
		public DeletionMethod DeletionMethod
		{
			get
			{
				return this.deletionMethod;
			}
			set
			{
				this.deletionMethod = value;
			}
		}
		public System.Guid? GuestId
		{
			get
			{
				return this.guestId;
			}
			set
			{
				this.guestId = value;
			}
		}
		public User Waiter
		{
			get
			{
				return this.waiter;
			}
			set
			{
				this.waiter = value;
			}
		}
		/// <summary>
		/// Returns the live list, not a copy, so adding or removing here changes the item's
		/// modifiers directly; with no setter the list itself cannot be replaced.
		/// </summary>
		public List<DeliveryOrderItemModifier> Modifiers
		{
			get
			{
				return this.modifiers;
			}
		}
	}
}
