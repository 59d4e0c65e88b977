/*
 * Holds the figures attached to one preferred dish: a count, an optional total amount and total
 * sum, and a list of per-product modifier totals.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("PreferredDishesItemValues")]
	public class PreferredDishesItemValues
	{
		/// <summary>
		/// A plain int, so it reads 0 rather than null after the parameterless constructor, unlike
		/// the nullable totals.
		/// </summary>
		private int count;
		private decimal? totalAmount;
		/// <summary>
		/// Neither constructor sets this; it stays null until ModifiersTotalAmount is assigned.
		/// </summary>
		private List<PairGuidBigDecimal> modifiersTotalAmount;
		private decimal? totalSum;

		public PreferredDishesItemValues()
		{
		}

		public PreferredDishesItemValues(int count, decimal? totalAmount, decimal? totalSum)
		{
			this.count = count;
			this.totalAmount = totalAmount;
			this.totalSum = totalSum;
		}

		public int Count
		{
			get { return count; }
			set { count = value; }
		}

		public decimal? TotalAmount
		{
			get { return totalAmount; }
			set { totalAmount = value; }
		}

		public List<PairGuidBigDecimal> ModifiersTotalAmount
		{
			get { return modifiersTotalAmount; }
			set { modifiersTotalAmount = value; }
		}

		public decimal? TotalSum
		{
			get { return totalSum; }
			set { totalSum = value; }
		}
	}
}
