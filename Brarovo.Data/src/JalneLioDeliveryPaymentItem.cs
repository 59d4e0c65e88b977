/*
 * Models a non-cash delivery payment that adds a card number, an external identifier with its
 * kind, and a discount amount to the NonCashDeliveryPaymentItem fields. The two public
 * constructors mirror each other: both pass the shared payment data to the base class and set all
 * four extra fields. Only the longer one also forwards the prepay, preliminary, external and
 * fiscalization flags and the additional data.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("JalneLioDeliveryPaymentItem")]
	public class JalneLioDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		/// <summary>
		/// Initialized to an empty string, so the protected constructor leaves it non-null;
		/// externalId below follows the same pattern.
		/// </summary>
		[HasDefaultValue]
		[NotNullField]
		private string cardNumber = "";

		private JalneLioExternalIdType externalIdType;

		[HasDefaultValue]
		[NotNullField]
		private string externalId = "";

		/// <summary>
		/// Has a default but no NotNullField, since a decimal cannot be null; it reads 0 unless a
		/// constructor or the setter changes it.
		/// </summary>
		[HasDefaultValue]
		private decimal discount;

		protected JalneLioDeliveryPaymentItem()
		{
		}

		public JalneLioDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType,
			decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally,
            bool isFiscalizedExternally, string additionalData, string cardNumber,
			JalneLioExternalIdType externalIdType, string externalId, decimal discount)
			: base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.cardNumber = cardNumber;
			this.externalIdType = externalIdType;
			this.externalId = externalId;
			this.discount = discount;
		}

		public JalneLioDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType,
			decimal sum, string cardNumber, JalneLioExternalIdType externalIdType, string externalId, decimal discount)
			: base(id, deliveryOrder, paymentType, sum)
		{
			this.cardNumber = cardNumber;
			this.externalIdType = externalIdType;
			this.externalId = externalId;
			this.discount = discount;
		}

		public string CardNumber
		{
			get { return cardNumber; }
			set
			{
				if (value == null) throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				cardNumber = value;
			}
		}

		public JalneLioExternalIdType ExternalIdType
		{
			get { return externalIdType; }
			set { externalIdType = value; }
		}

		public string ExternalId
		{
			get { return externalId; }
			set
			{
				if (value == null) throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				externalId = value;
			}
		}

		public decimal Discount
		{
			get { return discount; }
			set { discount = value; }
		}
	}
}
