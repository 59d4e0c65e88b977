/*
 * Defines the payment lines of a delivery order. DeliveryPaymentItem holds what every payment
 * shares: the order, payment type, sum, five boolean flags, free-text additional data, and two
 * optional detail objects, ChequeAdditionalInfo and OrganizationDetailsInfo, which sit outside the
 * CachedEntity hierarchy. Four concrete classes derive from it directly and six more through
 * NonCashDeliveryPaymentItem, which adds no state. Every concrete class has a full constructor
 * that forwards all shared values and a short one that forwards only id, order, payment type and
 * sum, leaving the flags false and additional data null; subclass fields are stored after the base
 * call.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// Adds no state of its own; both constructors only forward to DeliveryPaymentItem.
	/// </summary>
	[DataClass("CashDeliveryPaymentItem")]
	public class CashDeliveryPaymentItem : DeliveryPaymentItem
	{
		protected CashDeliveryPaymentItem()
		{
		}

		public CashDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
		}

		public CashDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}
	}

	/// <summary>
	/// Optional receipt details for a payment. It declares no constructor, so the implicit public
	/// parameterless one creates it with every field null.
	/// </summary>
	[DataClass("ChequeAdditionalInfo")]
	public class ChequeAdditionalInfo
	{
		/// <summary>
		/// Nullable bool with three states (null, true and false), so an unset value is not read as
		/// false.
		/// </summary>
		private bool? needReceipt;
		private string phone;
		private string email;
		private string settlementPlace;

		public bool? NeedReceipt
		{
			get
			{
				return this.needReceipt;
			}
			set
			{
				this.needReceipt = value;
			}
		}
		/// <summary>
		/// Phone and Email are stored as given, with no format check.
		/// </summary>
		public string Phone
		{
			get
			{
				return this.phone;
			}
			set
			{
				this.phone = value;
			}
		}
		public string Email
		{
			get
			{
				return this.email;
			}
			set
			{
				this.email = value;
			}
		}
		/// <summary>
		/// SettlementPlace is free text, null until set.
		/// </summary>
		public string SettlementPlace
		{
			get
			{
				return this.settlementPlace;
			}
			set
			{
				this.settlementPlace = value;
			}
		}
	}

	/// <summary>
	/// Abstract base holding the state every payment kind shares; it can be created only through a
	/// subclass, using the protected constructors below.
	/// </summary>
	[DataClass("DeliveryPaymentItem")]
	public abstract class DeliveryPaymentItem : CachedEntity
	{
		[NotNullField]
		private AbstractDeliveryOrder deliveryOrder;
		[NotNullField]
		private PaymentType paymentType;
		[HasDefaultValue]
		private decimal sum;
		/// <summary>
		/// The five flags are set only by the full constructor; the short one leaves all of them
		/// false, and afterwards each changes through its own property.
		/// </summary>
		private bool isPrepay;
		private bool isPreliminary;
		private bool isExternal;
		private bool isProcessedExternally;
		private bool isFiscalizedExternally;
		/// <summary>
		/// Free text, null unless it is passed to the full constructor or set later.
		/// </summary>
		private string additionalData;
		/// <summary>
		/// No constructor sets either detail object. Both stay null until assigned through their
		/// properties, so readers must check for null.
		/// </summary>
		private ChequeAdditionalInfo chequeAdditionalInfo;
		private OrganizationDetailsInfo organizationDetailsInfo;

		protected DeliveryPaymentItem()
		{
		}

		/// <summary>
		/// The full constructor of every concrete payment class ends up here, either directly or
		/// through NonCashDeliveryPaymentItem.
		/// </summary>
		protected DeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.paymentType = paymentType;
			this.sum = sum;
			this.isPrepay = isPrepay;
			this.isPreliminary = isPreliminary;
			this.isExternal = isExternal;
			this.isProcessedExternally = isProcessedExternally;
			this.isFiscalizedExternally = isFiscalizedExternally;
			// The flags are independent; nothing here ties, for example, IsProcessedExternally to
			// IsExternal.
			this.additionalData = additionalData;
		}

		/// <summary>
		/// Short form reached from every concrete class's shorter constructor; it sets only id,
		/// order, type and sum.
		/// </summary>
		protected DeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id)
		{
			this.deliveryOrder = deliveryOrder;
			this.paymentType = paymentType;
			this.sum = sum;
		}

		public AbstractDeliveryOrder DeliveryOrder
		{
			get
			{
				return this.deliveryOrder;
			}
			set
			{
				// Throws so the NotNullField order can be replaced but not cleared after
				// construction.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.deliveryOrder = value;
			}
		}
		public PaymentType PaymentType
		{
			get
			{
				return this.paymentType;
			}
			set
			{
				// Same rule for the payment type.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.paymentType = value;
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
		public bool IsPrepay
		{
			get
			{
				return this.isPrepay;
			}
			set
			{
				this.isPrepay = value;
			}
		}
		public bool IsPreliminary
		{
			get
			{
				return this.isPreliminary;
			}
			set
			{
				this.isPreliminary = value;
			}
		}
		public bool IsExternal
		{
			get
			{
				return this.isExternal;
			}
			set
			{
				this.isExternal = value;
			}
		}
		public bool IsProcessedExternally
		{
			get
			{
				return this.isProcessedExternally;
			}
			set
			{
				this.isProcessedExternally = value;
			}
		}
		public bool IsFiscalizedExternally
		{
			get
			{
				return this.isFiscalizedExternally;
			}
			set
			{
				this.isFiscalizedExternally = value;
			}
		}
		public string AdditionalData
		{
			get
			{
				return this.additionalData;
			}
			set
			{
				this.additionalData = value;
			}
		}
		/// <summary>
		/// Returns the stored object itself, so changes made to it alter this payment's receipt
		/// details.
		/// </summary>
		public ChequeAdditionalInfo ChequeAdditionalInfo
		{
			get
			{
				return this.chequeAdditionalInfo;
			}
			set
			{
				this.chequeAdditionalInfo = value;
			}
		}
		public OrganizationDetailsInfo OrganizationDetailsInfo
		{
			get
			{
				return this.organizationDetailsInfo;
			}
			set
			{
				this.organizationDetailsInfo = value;
			}
		}
	}

	/// <summary>
	/// Plain class, not derived from CachedEntity. The public constructor takes only the customer
	/// id and name, leaving code, accounting reason code and address null until set.
	/// </summary>
	[DataClass("OrganizationDetailsInfo")]
	public class OrganizationDetailsInfo
	{
		/// <summary>
		/// Nullable Guid; null when no customer is linked.
		/// </summary>
		private System.Guid? customerId;
		private string name;
		private string code;
		private string accountingReasonCode;
		private string address;

		/// <summary>
		/// Leaves the customer id and name null as well.
		/// </summary>
		protected OrganizationDetailsInfo()
		{
		}

		public OrganizationDetailsInfo(System.Guid? customerId, string name)
		{
			this.customerId = customerId;
			this.name = name;
		}

		public System.Guid? CustomerId
		{
			get
			{
				return this.customerId;
			}
			set
			{
				this.customerId = value;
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
		/// <summary>
		/// Code, AccountingReasonCode and Address have no constructor parameter and are set only
		/// through these properties.
		/// </summary>
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{
				this.code = value;
			}
		}
		public string AccountingReasonCode
		{
			get
			{
				return this.accountingReasonCode;
			}
			set
			{
				this.accountingReasonCode = value;
			}
		}
		public string Address
		{
			get
			{
				return this.address;
			}
			set
			{
				this.address = value;
			}
		}
	}

	/// <summary>
	/// Voucher payment that also records a count.
	/// </summary>
	[DataClass("VoucherDeliveryPaymentItem")]
	public class VoucherDeliveryPaymentItem : DeliveryPaymentItem
	{
		/// <summary>
		/// Set only by the full constructor; the short one leaves it 0.
		/// </summary>
		private int count;

		protected VoucherDeliveryPaymentItem()
		{
		}

		public VoucherDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, int count) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.count = count;
		}

		public VoucherDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}

		public int Count
		{
			get
			{
				return this.count;
			}
			set
			{
				this.count = value;
			}
		}
	}

	/// <summary>
	/// Write-off payment with a free-text reason and an optional ratio.
	/// </summary>
	[DataClass("WriteoffDeliveryPaymentItem")]
	public class WriteoffDeliveryPaymentItem : DeliveryPaymentItem
	{
		private string reason;
		/// <summary>
		/// Nullable, so a missing ratio (null) differs from 0; the short constructor leaves both it
		/// and the reason null.
		/// </summary>
		private int? ratio;

		protected WriteoffDeliveryPaymentItem()
		{
		}

		public WriteoffDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, string reason, int? ratio) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.reason = reason;
			this.ratio = ratio;
		}

		public WriteoffDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}

		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				this.reason = value;
			}
		}
		public int? Ratio
		{
			get
			{
				return this.ratio;
			}
			set
			{
				this.ratio = value;
			}
		}
	}

	/// <summary>
	/// Credit payment tied to a counteragent User; unlike the other short constructors, its short
	/// one still requires the counteragent.
	/// </summary>
	[DataClass("CreditDeliveryPaymentItem")]
	public class CreditDeliveryPaymentItem : DeliveryPaymentItem
	{
		[NotNullField]
		private User counteragent;

		protected CreditDeliveryPaymentItem()
		{
		}

		public CreditDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, User counteragent) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.counteragent = counteragent;
		}

		/// <summary>
		/// The short form still takes the counteragent, so the NotNullField link is set from the
		/// start.
		/// </summary>
		public CreditDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, User counteragent) : base(id, deliveryOrder, paymentType, sum)
		{
			this.counteragent = counteragent;
		}

		public User Counteragent
		{
			get
			{
				return this.counteragent;
			}
			set
			{
				// Throws so the counteragent can change to another User but never be removed.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.counteragent = value;
			}
		}
	}

	/// <summary>
	/// Card payment carrying a card number.
	/// </summary>
	[DataClass("CardDeliveryPaymentItem")]
	public class CardDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		/// <summary>
		/// Initialised to an empty string, which is what the protected constructor leaves; both
		/// public constructors overwrite it with their argument.
		/// </summary>
		[NotNullField, HasDefaultValue]
		private string cardNumber = "";

		protected CardDeliveryPaymentItem()
		{
		}

		public CardDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, string cardNumber) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.cardNumber = cardNumber;
		}

		public CardDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, string cardNumber) : base(id, deliveryOrder, paymentType, sum)
		{
			this.cardNumber = cardNumber;
		}

		public string CardNumber
		{
			get
			{
				return this.cardNumber;
			}
			set
			{
				// Refuses null, so CardNumber can be emptied only with an empty string, never with
				// null.
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.cardNumber = value;
			}
		}
	}

	/// <summary>
	/// External API payment with an optional free-text customData; the short constructor leaves it
	/// null.
	/// </summary>
	[DataClass("ExternalApiDeliveryPaymentItem")]
	public class ExternalApiDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		private string customData;

		protected ExternalApiDeliveryPaymentItem()
		{
		}

		public ExternalApiDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, string customData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.customData = customData;
		}

		public ExternalApiDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}

		/// <summary>
		/// Stored and returned unchanged; this class does not parse or validate it.
		/// </summary>
		public string CustomData
		{
			get
			{
				return this.customData;
			}
			set
			{
				this.customData = value;
			}
		}
	}

	/// <summary>
	/// Abstract middle layer for non-cash payments. It adds no fields and only forwards its two
	/// constructors; six concrete payment classes in this file derive from it.
	/// </summary>
	[DataClass("NonCashDeliveryPaymentItem")]
	public abstract class NonCashDeliveryPaymentItem : DeliveryPaymentItem
	{
		protected NonCashDeliveryPaymentItem()
		{
		}

		/// <summary>
		/// Passes every argument straight to DeliveryPaymentItem.
		/// </summary>
		protected NonCashDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
		}

		protected NonCashDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}
	}

	/// <summary>
	/// Same shape as CardDeliveryPaymentItem: a card number that starts as an empty string and
	/// whose setter refuses null.
	/// </summary>
	[DataClass("PlastekDeliveryPaymentItem")]
	public class PlastekDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		[NotNullField, HasDefaultValue]
		private string cardNumber = "";

		protected PlastekDeliveryPaymentItem()
		{
		}

		/// <summary>
		/// Both public constructors require a card number, which replaces the empty-string default.
		/// </summary>
		public PlastekDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData, string cardNumber) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
			this.cardNumber = cardNumber;
		}

		public PlastekDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, string cardNumber) : base(id, deliveryOrder, paymentType, sum)
		{
			this.cardNumber = cardNumber;
		}

		public string CardNumber
		{
			get
			{
				return this.cardNumber;
			}
			set
			{
				if (value == null)
					throw new System.ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
				this.cardNumber = value;
			}
		}
	}

	/// <summary>
	/// No state beyond DeliveryPaymentItem; the type itself marks this payment kind.
	/// </summary>
	[DataClass("SbrfDeliveryPaymentItem")]
	public class SbrfDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		protected SbrfDeliveryPaymentItem()
		{
		}

		public SbrfDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
		}

		public SbrfDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}
	}

	/// <summary>
	/// Like the previous class, it only forwards both constructors.
	/// </summary>
	[DataClass("SmartSaleDeliveryPaymentItem")]
	public class SmartSaleDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		protected SmartSaleDeliveryPaymentItem()
		{
		}

		public SmartSaleDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
		}

		public SmartSaleDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}
	}

	/// <summary>
	/// Also holds nothing beyond the shared fields; both constructors forward unchanged.
	/// </summary>
	[DataClass("TrposDeliveryPaymentItem")]
	public class TrposDeliveryPaymentItem : NonCashDeliveryPaymentItem
	{
		protected TrposDeliveryPaymentItem()
		{
		}

		public TrposDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum, bool isPrepay, bool isPreliminary, bool isExternal, bool isProcessedExternally, bool isFiscalizedExternally, string additionalData) : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, isFiscalizedExternally, additionalData)
		{
		}

		public TrposDeliveryPaymentItem(System.Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, decimal sum) : base(id, deliveryOrder, paymentType, sum)
		{
		}
	}
}
