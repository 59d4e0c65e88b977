using System.Collections.Generic;

namespace Brarovo.Data
{
	/// <summary>
	/// A sum or price that may be an estimate (evaluative) where the real one is not known.
	/// </summary>
	public class EvaluableDecimalValue
	{
		private bool evaluative;
		private decimal? value;

		protected EvaluableDecimalValue()
		{
		}

		public EvaluableDecimalValue(bool evaluative, decimal? value)
		{
			this.evaluative = evaluative;
			this.value = value;
		}

		public bool Evaluative
		{
			get { return evaluative; }
		}

		public decimal? Value
		{
			get { return value; }
		}

		public static decimal? GetNullableDecimal(EvaluableDecimalValue value)
		{
			return value == null ? null : value.value;
		}

		public EvaluableDecimalValue Multiply(decimal factor)
		{
			return new EvaluableDecimalValue(evaluative, value * factor);
		}

		public EvaluableDecimalValue Divide(decimal divisor)
		{
			return new EvaluableDecimalValue(evaluative, value / divisor);
		}
	}

	/// <summary>
	/// The server's constants of product sizes: the size of a product that has none, and its amount factor.
	/// </summary>
	public class ProductSizeServerConstants
	{
		private ProductSize defaultProductSize;
		private decimal defaultAmountFactor = 1;

		protected ProductSizeServerConstants()
		{
		}

		public ProductSize DefaultProductSize
		{
			get { return defaultProductSize; }
		}

		public decimal DefaultAmountFactor
		{
			get { return defaultAmountFactor; }
		}

		private static readonly ProductSizeServerConstants instance = new ProductSizeServerConstants();

		public static ProductSizeServerConstants INSTANCE
		{
			get { return instance; }
		}
	}

	/// <summary>
	/// What a document did to a store: an amount of a product in or out (negative) and its sum at cost.
	/// </summary>
	public class StoreTransactionInfo
	{
		private Store store;
		private Product product;
		private decimal? amount;
		private decimal? sum;

		protected StoreTransactionInfo()
		{
		}

		public StoreTransactionInfo(Store store, Product product, decimal? amount, decimal? sum)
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

		public decimal? Amount
		{
			get { return amount; }
		}

		public decimal? Sum
		{
			get { return sum; }
		}
	}
}
