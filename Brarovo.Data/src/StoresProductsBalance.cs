using System.Collections.Generic;
using Brarovo.Data;

// The server's balances of products in stores, in the namespace that the readers of them import.

namespace Brarovo.Common.Collections
{
	/// <summary>
	/// The amount of a product in a store and its sum at cost.
	/// </summary>
	public class StoreProductBalance
	{
		private Store store;
		private Product product;
		private decimal amount;
		private decimal sum;

		protected StoreProductBalance()
		{
		}

		public StoreProductBalance(Store store, Product product, decimal amount, decimal sum)
		{
			this.store = store;
			this.product = product;
			this.amount = amount;
			this.sum = sum;
		}

		public Store Store
		{
			get { return store; }
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal Amount
		{
			get { return amount; }
		}

		public decimal Sum
		{
			get { return sum; }
		}
	}

	/// <summary>
	/// The balances of products in stores on a date.
	/// </summary>
	public class StoresProductsBalance
	{
		private List<StoreProductBalance> balances = new List<StoreProductBalance>();

		protected StoresProductsBalance()
		{
		}

		public StoresProductsBalance(IEnumerable<StoreProductBalance> balances)
		{
			this.balances.AddRange(balances);
		}

		public List<StoreProductBalance> Balances
		{
			get { return balances; }
		}
	}
}
