using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A document of the store: goods or money that one act moves.
	/// </summary>
	public abstract class AbstractDocument : Entity
	{
		private string documentNumber;
		private DateTime dateIncoming;
		private string comment;
		private Conception conception;

		protected AbstractDocument()
		{
		}

		public string DocumentNumber
		{
			get { return documentNumber; }
		}

		public DateTime DateIncoming
		{
			get { return dateIncoming; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public Conception Conception
		{
			get { return conception; }
		}

		public abstract DocumentType DocumentType { get; }

		/// <summary>
		/// The document's lines.
		/// </summary>
		public IEnumerable<IDocumentItem> DocItems
		{
			get { return GetDocItems(); }
		}

		/// <summary>
		/// The store of the whole document; null where its lines name their stores.
		/// </summary>
		public virtual Store DocStore
		{
			get { return null; }
		}

		/// <summary>
		/// The account that the document's goods go to.
		/// </summary>
		public virtual Account DocAccount
		{
			get { return null; }
		}

		protected virtual IEnumerable<IDocumentItem> GetDocItems()
		{
			return new IDocumentItem[0];
		}
	}

	/// <summary>
	/// A line of a document: an amount of a product.
	/// </summary>
	public interface IDocumentItem
	{
		Guid Id { get; }

		decimal Amount { get; }

		Product Product { get; }
	}

	/// <summary>
	/// A line of a document that moves goods at their cost: an amount of a product (of a size, in a package).
	/// </summary>
	public class IncomingDocumentItem : Entity, IDocumentItem
	{
		private int num;
		private Product product;
		private ProductSize productSize;
		private decimal amountFactor;
		private decimal amount;
		private MeasureUnit amountUnit;
		private Guid containerId;
		private string comment;

		protected IncomingDocumentItem()
		{
		}

		public int Num
		{
			get { return num; }
		}

		public Product Product
		{
			get { return product; }
		}

		public ProductSize ProductSize
		{
			get { return productSize; }
		}

		public decimal AmountFactor
		{
			get { return amountFactor; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public MeasureUnit AmountUnit
		{
			get { return amountUnit; }
		}

		public Guid ContainerId
		{
			get { return containerId; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public IncomingDocumentItem(Guid id, int num, Product product, ProductSize productSize, decimal amountFactor, decimal amount, MeasureUnit amountUnit, Guid containerId, string comment) : base(id)
		{
			this.num = num;
			this.product = product;
			this.productSize = productSize;
			this.amountFactor = amountFactor;
			this.amount = amount;
			this.amountUnit = amountUnit;
			this.containerId = containerId;
			this.comment = comment;
		}
	}

	/// <summary>
	/// A document that moves goods at their cost, line by line.
	/// </summary>
	public abstract class AbstractIncomingDocument : AbstractDocument
	{
		private List<IncomingDocumentItem> docItems = new List<IncomingDocumentItem>();

		protected AbstractIncomingDocument()
		{
		}

		public new List<IncomingDocumentItem> DocItems
		{
			get { return docItems; }
		}

		protected override IEnumerable<IDocumentItem> GetDocItems()
		{
			return docItems;
		}
	}

	/// <summary>
	/// Goods moved from one store to another.
	/// </summary>
	public class InternalTransfer : AbstractIncomingDocument
	{
		private Store storeFrom;
		private Store storeTo;

		protected InternalTransfer()
		{
		}

		public Store StoreFrom
		{
			get { return storeFrom; }
		}

		public Store StoreTo
		{
			get { return storeTo; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.INTERNAL_TRANSFER; }
		}
	}

	/// <summary>
	/// Dishes and semi-finished goods made in a store from the goods of another.
	/// </summary>
	public class ProductionDocument : AbstractIncomingDocument
	{
		private Store storeFrom;
		private Store storeTo;

		protected ProductionDocument()
		{
		}

		public Store StoreFrom
		{
			get { return storeFrom; }
		}

		public Store StoreTo
		{
			get { return storeTo; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.PRODUCTION_DOCUMENT; }
		}
	}

	/// <summary>
	/// A product taken apart into the goods of its lines.
	/// </summary>
	public class DisassembleDocument : AbstractIncomingDocument
	{
		private Store storeFrom;
		private Store storeTo;
		private Product product;
		private decimal amount;
		private MeasureUnit amountUnit;
		private Guid? containerId;

		protected DisassembleDocument()
		{
		}

		public Store StoreFrom
		{
			get { return storeFrom; }
		}

		public Store StoreTo
		{
			get { return storeTo; }
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public MeasureUnit AmountUnit
		{
			get { return amountUnit; }
		}

		public Guid? ContainerId
		{
			get { return containerId; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.DISASSEMBLE_DOCUMENT; }
		}
	}

	/// <summary>
	/// A product made from the goods of its lines.
	/// </summary>
	public class TransformationDocument : AbstractIncomingDocument
	{
		private Store storeFrom;
		private Store storeTo;
		private Product product;
		private decimal amount;
		private MeasureUnit amountUnit;
		private Guid? containerId;

		protected TransformationDocument()
		{
		}

		public Store StoreFrom
		{
			get { return storeFrom; }
		}

		public Store StoreTo
		{
			get { return storeTo; }
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public MeasureUnit AmountUnit
		{
			get { return amountUnit; }
		}

		public Guid? ContainerId
		{
			get { return containerId; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.TRANSFORMATION_DOCUMENT; }
		}
	}

	/// <summary>
	/// Goods written off a store to an expense account.
	/// </summary>
	public class WriteoffDocument : AbstractIncomingDocument
	{
		private Store store;
		private Store docStoreTo;
		private Account accountTo;

		protected WriteoffDocument()
		{
		}

		public Store Store
		{
			get { return store; }
		}

		public Store DocStoreTo
		{
			get { return docStoreTo; }
		}

		public Account AccountTo
		{
			get { return accountTo; }
		}

		public override Store DocStore
		{
			get { return store; }
		}

		public override Account DocAccount
		{
			get { return accountTo; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.WRITEOFF_DOCUMENT; }
		}
	}

	/// <summary>
	/// A line of an invoice: an amount of a product (in a package) with its price, VAT and sum.
	/// </summary>
	public abstract class InvoiceItem : Entity, IDocumentItem
	{
		private int num;
		private Product product;
		private ProductSize productSize;
		private Store store;
		private decimal amount;
		private decimal? actualAmount;
		private Guid? containerId;
		private decimal? price;
		private decimal? sum;
		private decimal? ndsPercent;
		private decimal? sumWithoutNds;
		private decimal? discountSum;
		private string customsDeclarationNumber;
		private string comment;

		protected InvoiceItem()
		{
		}

		public int Num
		{
			get { return num; }
		}

		public Product Product
		{
			get { return product; }
		}

		public ProductSize ProductSize
		{
			get { return productSize; }
		}

		public Store Store
		{
			get { return store; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public decimal? ActualAmount
		{
			get { return actualAmount; }
		}

		public Guid? ContainerId
		{
			get { return containerId; }
		}

		public decimal? Price
		{
			get { return price; }
		}

		public decimal? Sum
		{
			get { return sum; }
		}

		public decimal? NdsPercent
		{
			get { return ndsPercent; }
		}

		public decimal? SumWithoutNds
		{
			get { return sumWithoutNds; }
		}

		public decimal? DiscountSum
		{
			get { return discountSum; }
		}

		public string CustomsDeclarationNumber
		{
			get { return customsDeclarationNumber; }
		}

		public string Comment
		{
			get { return comment; }
		}
	}

	public class SalesDocumentItem : InvoiceItem
	{
		protected SalesDocumentItem()
		{
		}
	}

	public class IncomingInvoiceItem : InvoiceItem
	{
		protected IncomingInvoiceItem()
		{
		}
	}

	public class OutgoingInvoiceItem : InvoiceItem
	{
		protected OutgoingInvoiceItem()
		{
		}
	}

	public class ReturnedInvoiceItem : InvoiceItem
	{
		protected ReturnedInvoiceItem()
		{
		}
	}

	public class IncomingReturnedInvoiceItem : InvoiceItem
	{
		private decimal incomePrice;

		protected IncomingReturnedInvoiceItem()
		{
		}

		public decimal IncomePrice
		{
			get { return incomePrice; }
		}
	}

	/// <summary>
	/// A document that moves goods at prices between a store and a counteragent.
	/// </summary>
	public abstract class AbstractInvoice : AbstractDocument
	{
		private Store defaultStore;
		private User supplier;
		private Account accountTo;
		private JurPerson jurPerson;
		private List<InvoiceItem> items = new List<InvoiceItem>();

		protected AbstractInvoice()
		{
		}

		public Store DefaultStore
		{
			get { return defaultStore; }
		}

		public User Supplier
		{
			get { return supplier; }
		}

		public Account AccountTo
		{
			get { return accountTo; }
		}

		public JurPerson JurPerson
		{
			get { return jurPerson; }
		}

		public List<InvoiceItem> Items
		{
			get { return items; }
		}

		public override Store DocStore
		{
			get { return defaultStore; }
		}

		protected override IEnumerable<IDocumentItem> GetDocItems()
		{
			return items;
		}
	}

	/// <summary>
	/// Goods received from a supplier.
	/// </summary>
	public class IncomingInvoice : AbstractInvoice
	{
		private string incomingDocumentNumber;
		private User employeePassToAccount;
		private string invoice;
		private DateTime? incomingDate;
		private DateTime? dueDate;
		private string transportInvoiceNumber;

		protected IncomingInvoice()
		{
		}

		public string IncomingDocumentNumber
		{
			get { return incomingDocumentNumber; }
		}

		public User EmployeePassToAccount
		{
			get { return employeePassToAccount; }
		}

		public string Invoice
		{
			get { return invoice; }
		}

		public DateTime? IncomingDate
		{
			get { return incomingDate; }
		}

		public DateTime? DueDate
		{
			get { return dueDate; }
		}

		public string TransportInvoiceNumber
		{
			get { return transportInvoiceNumber; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.INCOMING_INVOICE; }
		}
	}

	/// <summary>
	/// Goods sold to a buyer (the document's supplier is the buyer), with the account of the revenue.
	/// </summary>
	public abstract class AbstractOutgoingDocument : AbstractInvoice
	{
		private Account revenueAccount;

		protected AbstractOutgoingDocument()
		{
		}

		public Account RevenueAccount
		{
			get { return revenueAccount; }
		}
	}

	/// <summary>
	/// Goods sold to guests and written off the stores at their cost.
	/// </summary>
	public class SalesDocument : AbstractOutgoingDocument
	{
		protected SalesDocument()
		{
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.SALES_DOCUMENT; }
		}
	}

	/// <summary>
	/// Goods sold to a buyer.
	/// </summary>
	public class OutgoingInvoice : AbstractOutgoingDocument
	{
		private Account revenueDebitAccount;
		private DateTime? dueDate;
		private DateTime? manualPaymentDate;

		protected OutgoingInvoice()
		{
		}

		public Account RevenueDebitAccount
		{
			get { return revenueDebitAccount; }
		}

		public DateTime? DueDate
		{
			get { return dueDate; }
		}

		public DateTime? ManualPaymentDate
		{
			get { return manualPaymentDate; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.OUTGOING_INVOICE; }
		}
	}

	/// <summary>
	/// Goods that a buyer gave back, sold to them by an outgoing invoice.
	/// </summary>
	public class IncomingReturnedInvoice : AbstractInvoice
	{
		private Account revenueAccount;
		private OutgoingInvoice outgoingInvoice;

		protected IncomingReturnedInvoice()
		{
		}

		public Account RevenueAccount
		{
			get { return revenueAccount; }
		}

		public OutgoingInvoice OutgoingInvoice
		{
			get { return outgoingInvoice; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.INCOMING_RETURNED_INVOICE; }
		}
	}

	/// <summary>
	/// Goods given back to their supplier, received by an incoming invoice.
	/// </summary>
	public class ReturnedInvoice : AbstractInvoice
	{
		private IncomingInvoice incomingInvoice;

		protected ReturnedInvoice()
		{
		}

		public IncomingInvoice IncomingInvoice
		{
			get { return incomingInvoice; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.RETURNED_INVOICE; }
		}
	}

	/// <summary>
	/// A line of an inventory: the amount of a product found (in packages).
	/// </summary>
	public class IncomingInventoryItem : Entity
	{
		private int num;
		private Product product;
		private decimal amount;
		private Guid? containerId;
		private string comment;

		protected IncomingInventoryItem()
		{
		}

		public int Num
		{
			get { return num; }
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public Guid? ContainerId
		{
			get { return containerId; }
		}

		public string Comment
		{
			get { return comment; }
		}
	}

	/// <summary>
	/// The goods found in a store on a day, and the accounts that their shortage and surplus go to.
	/// </summary>
	public class IncomingInventory : AbstractDocument
	{
		private Store store;
		private Account accountShortage;
		private Account accountSurplus;
		private List<IncomingInventoryItem> items = new List<IncomingInventoryItem>();

		protected IncomingInventory()
		{
		}

		public Store Store
		{
			get { return store; }
		}

		public Account AccountShortage
		{
			get { return accountShortage; }
		}

		public Account AccountSurplus
		{
			get { return accountSurplus; }
		}

		public List<IncomingInventoryItem> Items
		{
			get { return items; }
		}

		public override DocumentType DocumentType
		{
			get { return DocumentType.INCOMING_INVENTORY; }
		}

		/// <summary>
		/// Puts right what older inventories may hold: lines without a product are dropped.
		/// </summary>
		public void BugFixInventory()
		{
			items.RemoveAll(item => item == null || item.Product == null);
		}
	}
}
