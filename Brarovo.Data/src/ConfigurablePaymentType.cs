using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A payment type of the cash register whose payments make a document of the store (a write-off for
	/// staff meals, a transfer, ...) through its document processor.
	/// </summary>
	public class ConfigurablePaymentType : CachedEntity
	{
		private string name;
		private AbstractDocumentProcessor documentProcessor;

		protected ConfigurablePaymentType()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public AbstractDocumentProcessor DocumentProcessor
		{
			get { return documentProcessor; }
		}
	}

	/// <summary>
	/// Makes the document of a payment type's payments, in a conception.
	/// </summary>
	public abstract class AbstractDocumentProcessor : Entity
	{
		private Conception conception;

		protected AbstractDocumentProcessor()
		{
		}

		public Conception Conception
		{
			get { return conception; }
		}
	}

	public class SalesDocumentProcessor : AbstractDocumentProcessor
	{
	}

	public class OutgoingInvoiceDocumentProcessor : AbstractDocumentProcessor
	{
	}

	public class WriteoffDocumentProcessor : AbstractDocumentProcessor
	{
	}

	public class InternalTransferProcessor : AbstractDocumentProcessor
	{
	}

	public class ProductionDocumentProcessor : AbstractDocumentProcessor
	{
	}

	/// <summary>
	/// Makes a transformation document that adds the goods to the store or takes them from it.
	/// </summary>
	public class TransformationDocumentProcessor : AbstractDocumentProcessor
	{
		private ItemOperation operation;

		public ItemOperation Operation
		{
			get { return operation; }
		}
	}

	public enum ItemOperation
	{
		ADDITION,
		SUBSTRACTION
	}

	/// <summary>
	/// An organization of the state register of alcohol (EGAIS).
	/// </summary>
	public class EgaisOrganizationEntity : CachedEntity
	{
		private string fullName;

		protected EgaisOrganizationEntity()
		{
		}

		public string FullName
		{
			get { return fullName; }
		}
	}
}
