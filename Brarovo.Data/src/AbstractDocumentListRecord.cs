using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A row of the list of the store's documents; its id is the document's.
	/// </summary>
	public abstract class AbstractDocumentListRecord : Entity
	{
		private DocumentType type;
		private string number;
		private DateTime? date;
		private DateTime? dateCreated;
		private DateTime? dateModified;
		private bool processed;
		private string comment;
		private string departmentsString;
		private List<Store> storesList = new List<Store>();
		private string incomingInvoiceCaptionString;

		protected AbstractDocumentListRecord()
		{
		}

		protected AbstractDocumentListRecord(Guid id, DocumentType type, string number, DateTime? date, string comment, string incomingInvoiceCaptionString)
			: base(id)
		{
			this.type = type;
			this.number = number;
			this.date = date;
			this.comment = comment;
			this.incomingInvoiceCaptionString = incomingInvoiceCaptionString;
		}

		public Guid? DocumentID
		{
			get { return Id; }
		}

		public DocumentType Type
		{
			get { return type; }
		}

		public string Number
		{
			get { return number; }
		}

		public DateTime? Date
		{
			get { return date; }
		}

		public DateTime? DateCreated
		{
			get { return dateCreated; }
		}

		public DateTime? DateModified
		{
			get { return dateModified; }
		}

		public bool Processed
		{
			get { return processed; }
		}

		public string Comment
		{
			get { return comment; }
		}

		public string DepartmentsString
		{
			get { return departmentsString; }
		}

		public IEnumerable<Store> StoresList
		{
			get { return storesList; }
			set { storesList = new List<Store>(value); }
		}

		/// <summary>
		/// The incoming invoice that the document's goods came with (for goods returned to a supplier).
		/// </summary>
		public string IncomingInvoiceCaptionString
		{
			get { return incomingInvoiceCaptionString; }
		}
	}

	/// <summary>
	/// A row of a document that moves goods with sums: from a store, to a store, with a counteragent.
	/// </summary>
	public class AccountingDocumentListRecord : AbstractDocumentListRecord
	{
		private decimal? sum;
		private decimal? ndsSum;
		private User counteragent;
		private Store storeFrom;
		private Store storeTo;

		protected AccountingDocumentListRecord()
		{
		}

		public AccountingDocumentListRecord(Guid id, DocumentType type, string number, DateTime? date, string comment, string incomingInvoiceCaptionString)
			: base(id, type, number, date, comment, incomingInvoiceCaptionString)
		{
		}

		public decimal? Sum
		{
			get { return sum; }
		}

		public decimal? NDSSum
		{
			get { return ndsSum; }
		}

		public decimal? SumWithoutNds
		{
			get { return sum - ndsSum; }
		}

		public User Counteragent
		{
			get { return counteragent; }
		}

		public Store StoreFrom
		{
			get { return storeFrom; }
		}

		public Store StoreTo
		{
			get { return storeTo; }
		}
	}

	public class IncomingInvoiceListRecord : AccountingDocumentListRecord
	{
	}

	public class InventoryDocumentListRecord : AccountingDocumentListRecord
	{
	}

	/// <summary>
	/// A row of an outgoing document, sold from its sales store.
	/// </summary>
	public class OutgoingDocumentListRecord : AccountingDocumentListRecord
	{
		private Store salesStore;

		public Store SalesStore
		{
			get { return salesStore; }
		}
	}

	/// <summary>
	/// A row of an invoice of goods that a buyer returned, with the outgoing invoice they were sold by.
	/// </summary>
	public class IncomingReturnedInvoiceListRecord : AccountingDocumentListRecord
	{
		private string outgoingInvoiceCaption;

		protected IncomingReturnedInvoiceListRecord()
		{
		}

		public IncomingReturnedInvoiceListRecord(Guid id, DocumentType type, string number, DateTime? date, string comment, string outgoingInvoiceCaption)
			: base(id, type, number, date, comment, null)
		{
			this.outgoingInvoiceCaption = outgoingInvoiceCaption;
		}

		public string OutgoingInvoiceCaption
		{
			get { return outgoingInvoiceCaption; }
		}
	}
}
