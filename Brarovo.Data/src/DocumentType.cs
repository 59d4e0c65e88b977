namespace Brarovo.Data
{
	/// <summary>
	/// The kind of a document of the store (invoices, transfers); its values stand by name, as on the server.
	/// </summary>
	public class DocumentType
	{
		public static readonly DocumentType INCOMING_INVOICE = new DocumentType("INCOMING_INVOICE");
		public static readonly DocumentType OUTGOING_INVOICE = new DocumentType("OUTGOING_INVOICE");
		public static readonly DocumentType INTERNAL_TRANSFER = new DocumentType("INTERNAL_TRANSFER");
		public static readonly DocumentType SALES_DOCUMENT = new DocumentType("SALES_DOCUMENT");
		public static readonly DocumentType WRITEOFF_DOCUMENT = new DocumentType("WRITEOFF_DOCUMENT");
		public static readonly DocumentType PRODUCTION_DOCUMENT = new DocumentType("PRODUCTION_DOCUMENT");
		public static readonly DocumentType TRANSFORMATION_DOCUMENT = new DocumentType("TRANSFORMATION_DOCUMENT");
		public static readonly DocumentType DISASSEMBLE_DOCUMENT = new DocumentType("DISASSEMBLE_DOCUMENT");
		public static readonly DocumentType RETURNED_INVOICE = new DocumentType("RETURNED_INVOICE");
		public static readonly DocumentType INCOMING_RETURNED_INVOICE = new DocumentType("INCOMING_RETURNED_INVOICE");
		public static readonly DocumentType INCOMING_INVENTORY = new DocumentType("INCOMING_INVENTORY");

		private string name;

		protected DocumentType()
		{
		}

		private DocumentType(string name)
		{
			this.name = name;
		}

		public override bool Equals(object obj)
		{
			var other = obj as DocumentType;
			return other != null && other.name == name;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode();
		}

		public static bool operator ==(DocumentType left, DocumentType right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(DocumentType left, DocumentType right)
		{
			return !Equals(left, right);
		}

		public override string ToString()
		{
			return name;
		}
	}
}
