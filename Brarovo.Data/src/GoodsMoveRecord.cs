namespace Brarovo.Data
{
	/// <summary>
	/// A product's line of the goods move report of a period: its balance at the start and end, and what
	/// invoices, sales, transfers, write-offs and inventories moved (amount, VAT and sum of each).
	/// </summary>
	public class GoodsMoveRecord
	{
		private Product product;
		private decimal salePrice;
		private DataContainer remainsStart;
		private DataContainer remainsEnd;
		private DataContainer invoice;
		private DataContainer sale;
		private DataContainer transfer;
		private DataContainer writeoff;
		private DataContainer inventoryExcess;
		private DataContainer inventoryShortage;

		protected GoodsMoveRecord()
		{
		}

		public GoodsMoveRecord(Product product, decimal salePrice, DataContainer remainsStart, DataContainer remainsEnd, DataContainer invoice,
			DataContainer sale, DataContainer transfer, DataContainer writeoff, DataContainer inventoryExcess, DataContainer inventoryShortage)
		{
			this.product = product;
			this.salePrice = salePrice;
			this.remainsStart = remainsStart;
			this.remainsEnd = remainsEnd;
			this.invoice = invoice;
			this.sale = sale;
			this.transfer = transfer;
			this.writeoff = writeoff;
			this.inventoryExcess = inventoryExcess;
			this.inventoryShortage = inventoryShortage;
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal SalePrice
		{
			get { return salePrice; }
		}

		public DataContainer RemainsStart
		{
			get { return remainsStart; }
		}

		public DataContainer RemainsEnd
		{
			get { return remainsEnd; }
		}

		public DataContainer Invoice
		{
			get { return invoice; }
		}

		public DataContainer Sale
		{
			get { return sale; }
		}

		public DataContainer Transfer
		{
			get { return transfer; }
		}

		public DataContainer Writeoff
		{
			get { return writeoff; }
		}

		public DataContainer InventoryExcess
		{
			get { return inventoryExcess; }
		}

		public DataContainer InventoryShortage
		{
			get { return inventoryShortage; }
		}

		public class DataContainer
		{
			private decimal? amount;
			private decimal? nds;
			private decimal? sum;

			protected DataContainer()
			{
			}

			public DataContainer(decimal? amount, decimal? nds, decimal? sum)
			{
				this.amount = amount;
				this.nds = nds;
				this.sum = sum;
			}

			public decimal? Amount
			{
				get { return amount; }
			}

			public decimal? Nds
			{
				get { return nds; }
			}

			public decimal? Sum
			{
				get { return sum; }
			}
		}
	}
}
