/*
 * Describes one modifier attached to an order item, with its own quantity, price, sum, product,
 * and optional group and size. Unlike the order entities it does not derive from CachedEntity; it
 * keeps its own Guid id with a public setter. The full constructor also takes the modifier group
 * and the deleted flag, while the short one leaves the group null and deleted false. Size,
 * deletion method and the predefined-price flag are never set by a constructor.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryOrderItemModifier")]
	public class DeliveryOrderItemModifier
	{
		/// <summary>
		/// Settable through Id, so nothing in this class keeps the identifier fixed after
		/// construction.
		/// </summary>
		private System.Guid id;
		[HasDefaultValue]
		private decimal amount;
		private ProductSize size;
		/// <summary>
		/// Price and Sum are stored separately; nothing here multiplies Price by Amount.
		/// </summary>
		[HasDefaultValue]
		private decimal price;
		[HasDefaultValue]
		private bool pricePredefined;
		[HasDefaultValue]
		private decimal sum;
		private ProductGroup modifierGroup;
		[NotNullField]
		private Product product;
		private bool deleted;
		private DeletionMethod deletionMethod;
		/// <summary>
		/// True after every constructor, since none assigns it; only the Common setter makes it
		/// false.
		/// </summary>
		[HasDefaultValue]
		private bool common = true;

		protected DeliveryOrderItemModifier()
		{
		}

		public DeliveryOrderItemModifier(System.Guid id, decimal amount, decimal price, decimal sum, ProductGroup modifierGroup, Product product, bool deleted)
		{
			this.id = id;
			this.amount = amount;
			this.price = price;
			this.sum = sum;
			this.modifierGroup = modifierGroup;
			this.product = product;
			this.deleted = deleted;
		}

		public DeliveryOrderItemModifier(System.Guid id, decimal amount, decimal price, decimal sum, Product product)
		{
			this.id = id;
			this.amount = amount;
			this.price = price;
			this.sum = sum;
			this.product = product;
		}

		public System.Guid Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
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
		public ProductGroup ModifierGroup
		{
			get
			{
				return this.modifierGroup;
			}
			set
			{
				this.modifierGroup = value;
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
				// Refuses null, so the NotNullField product stays present across any later
				// replacement.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.product = value;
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
		public bool Common
		{
			get
			{
				return this.common;
			}
			set
			{
				this.common = value;
			}
		}
	}
}
