/*
 * Keeps a non-cash delivery payment that adds a credential string and a search scope to what
 * NonCashDeliveryPaymentItem holds. Both public constructors hand the shared payment arguments to
 * the base class and store the two extra values here. Only the longer one also forwards the
 * prepay, preliminary, external and fiscalization flags and the additional data.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("MidaRex1DeliveryPaymentItem")]
	public class MidaRex1DeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		/// <summary>
		/// Starts as an empty string, so an instance made through the protected constructor still
		/// reads as non-null.
		/// </summary>
		[HasDefaultValue]
		[NotNullField]
		private string credential = "";

		private MidaRex1SearchScope searchScope;

		protected MidaRex1DeliveryPaymentItem()
		{
		}        

		public MidaRex1DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType,
			decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally,
            bool isFiscalizedExternally, string additionalData, string credential, MidaRex1SearchScope searchScope)
			: base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.credential = credential;
			this.searchScope = searchScope;
		}

		public MidaRex1DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType,
			decimal sum, string credential, MidaRex1SearchScope searchScope) : base(id, deliveryOrder, paymentType, sum)
		{
			this.credential = credential;
			this.searchScope = searchScope;
		}

		public string Credential
		{
			get { return credential; }
			set
			{
				// Enforces the non-null rule on assignment by throwing before the field changes;
				// the constructors store their argument as passed.
				if (value == null) throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				credential = value;
			}
		}

		public MidaRex1SearchScope SearchScope
		{
			get { return searchScope; }
			set { searchScope = value; }
		}
	}
}
