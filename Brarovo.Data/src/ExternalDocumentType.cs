namespace Brarovo.Data
{
	/// <summary>
	/// The kind of a document exported to an outer accounting system; a kind that stands for a document of the
	/// store names its <see cref="NativeType"/>. Its values stand by name, as on the server.
	/// </summary>
	public class ExternalDocumentType
	{
		public static readonly ExternalDocumentType CASH_FLOW = new ExternalDocumentType("CASH_FLOW", null);
		public static readonly ExternalDocumentType PROFIT_TAKING_DOCUMENT = new ExternalDocumentType("PROFIT_TAKING_DOCUMENT", null);
		public static readonly ExternalDocumentType EMPLOYEE_TIME_ACCOUNTING = new ExternalDocumentType("EMPLOYEE_TIME_ACCOUNTING", null);
		public static readonly ExternalDocumentType SESSION_ORDERS = new ExternalDocumentType("SESSION_ORDERS", null);
		public static readonly ExternalDocumentType INCOMING_INVOICE = new ExternalDocumentType("INCOMING_INVOICE", DocumentType.INCOMING_INVOICE);
		public static readonly ExternalDocumentType OUTGOING_INVOICE = new ExternalDocumentType("OUTGOING_INVOICE", DocumentType.OUTGOING_INVOICE);
		public static readonly ExternalDocumentType INTERNAL_TRANSFER = new ExternalDocumentType("INTERNAL_TRANSFER", DocumentType.INTERNAL_TRANSFER);

		public static readonly ExternalDocumentType[] Values =
		{
			CASH_FLOW, PROFIT_TAKING_DOCUMENT, EMPLOYEE_TIME_ACCOUNTING, SESSION_ORDERS, INCOMING_INVOICE, OUTGOING_INVOICE, INTERNAL_TRANSFER
		};

		private string name;
		private DocumentType nativeType;

		protected ExternalDocumentType()
		{
		}

		private ExternalDocumentType(string name, DocumentType nativeType)
		{
			this.name = name;
			this.nativeType = nativeType;
		}

		public DocumentType NativeType
		{
			get { return nativeType; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as ExternalDocumentType;
			return other != null && other.name == name;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}

		public override string ToString()
		{
			return name;
		}
	}
}
