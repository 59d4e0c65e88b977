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

		public override string ToString()
		{
			return name;
		}
	}
}
