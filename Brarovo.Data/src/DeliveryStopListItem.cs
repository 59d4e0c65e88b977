/*
 * Records one product on a delivery terminal's stop list with a balance and a deleted flag, on top
 * of the id kept by CachedEntity. The constructor passes the id to the base and sets the terminal,
 * product, balance and flag. DeliveryTerminalId is separate and nullable, and only its property
 * sets it.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("DeliveryStopListItem")]
	public class DeliveryStopListItem : CachedEntity
	{
		[NotNullField]
		private DeliveryTerminal deliveryTerminal;
		[NotNullField]
		private Product product;
		[HasDefaultValue]
		private decimal balance;
		private bool deleted;

		private Guid? deliveryTerminalId;

		#region Конструкторы
		protected DeliveryStopListItem()
		{
		}

		public DeliveryStopListItem(Guid id, DeliveryTerminal deliveryTerminal, Product product, decimal balance, bool deleted)
			: base(id)
		{
			this.deliveryTerminal = deliveryTerminal;
			this.product = product;
			this.balance = balance;
			this.deleted = deleted;
		}
		#endregion

		#region Свойства
		public Guid? DeliveryTerminalId
		{
			get { return deliveryTerminalId; }
			set { deliveryTerminalId = value; }
		}

		public DeliveryTerminal DeliveryTerminal
		{
			get { return deliveryTerminal; }
			set
			{
				// Casting to object makes this a reference null check, so an overloaded == on
				// DeliveryTerminal cannot change the outcome; the Product setter works the same
				// way.
				if ((object)value == null) throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				deliveryTerminal = value;
			}
		}
		
		public Product Product
		{
			get { return product; }
			set
			{
				if ((object)value == null) throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				product = value;
			}
		}

		public decimal Balance
		{
			get { return balance; }
			set { balance = value; }
		}

		public bool Deleted
		{
			get { return deleted; }
			set { deleted = value; }
		}
		#endregion

	}
}
