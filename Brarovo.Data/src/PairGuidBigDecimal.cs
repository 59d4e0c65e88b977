/*
 * Pairs a product with an optional decimal value.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("PairGuidBigDecimal")]
	public class PairGuidBigDecimal
	{
		private Product product;
		private decimal? value;

		protected PairGuidBigDecimal()
		{
		}

		public PairGuidBigDecimal(Product product, decimal? value)
		{
			this.product = product;
			this.value = value;
		}

		public Product Product
		{
			get { return product; }
			set { product = value; }
		}


		public decimal? Value
		{
			get { return value; }
			// In the setter, plain value is the incoming argument, so this.value is needed to
			// reach the field; in the getter there is no such argument, so value is the field
			// itself.
			set { this.value = value; }
		}
	}
}
