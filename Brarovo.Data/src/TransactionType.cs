namespace Brarovo.Data
{
	/// <summary>
	/// The kind of a store transaction, with its short local name.
	/// </summary>
	public class TransactionType
	{
		public static readonly TransactionType INVOICE = new TransactionType("INVOICE", "Inv");
		public static readonly TransactionType OUTGOING_INVOICE = new TransactionType("OUTGOING_INVOICE", "Out inv");
		public static readonly TransactionType SALES = new TransactionType("SALES", "Sale");
		public static readonly TransactionType WRITEOFF = new TransactionType("WRITEOFF", "W/off");
		public static readonly TransactionType TRANSFER = new TransactionType("TRANSFER", "Transf");
		public static readonly TransactionType PRODUCTION = new TransactionType("PRODUCTION", "Prod");
		public static readonly TransactionType TRANSFORMATION = new TransactionType("TRANSFORMATION", "Conv");
		public static readonly TransactionType DISASSEMBLE = new TransactionType("DISASSEMBLE", "Disas");
		public static readonly TransactionType RETURNED_INVOICE = new TransactionType("RETURNED_INVOICE", "Ret");
		public static readonly TransactionType INCOMING_RETURNED_INVOICE = new TransactionType("INCOMING_RETURNED_INVOICE", "Ret in");
		public static readonly TransactionType INVENTORY_CORRECTION = new TransactionType("INVENTORY_CORRECTION", "Inv corr");

		private string name;
		private string localShortName;

		protected TransactionType()
		{
		}

		private TransactionType(string name, string localShortName)
		{
			this.name = name;
			this.localShortName = localShortName;
		}

		public string LocalShortName
		{
			get { return localShortName; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
