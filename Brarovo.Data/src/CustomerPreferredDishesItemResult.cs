/*
 * Pairs a PreferredDishesItem with its PreferredDishesItemValues; a list of these pairs forms the
 * preferred dishes part of CustomerOrdersHistoryResult. The public constructor sets both parts at
 * once, and either can be replaced later through its setter. The protected constructor leaves both
 * null.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("CustomerPreferredDishesItemResult")]
	public class CustomerPreferredDishesItemResult
	{
		private PreferredDishesItem preferredDishesItem;
		private PreferredDishesItemValues preferredDishesItemValues;

		protected CustomerPreferredDishesItemResult()
		{
		}

		public CustomerPreferredDishesItemResult(PreferredDishesItem preferredDishesItem, PreferredDishesItemValues preferredDishesItemValues)
		{
			this.preferredDishesItem = preferredDishesItem;
			this.preferredDishesItemValues = preferredDishesItemValues;
		}

		public PreferredDishesItem PreferredDishesItem
		{
			get { return preferredDishesItem; }
			set { preferredDishesItem = value; }
		}

		public PreferredDishesItemValues PreferredDishesItemValues
		{
			get { return preferredDishesItemValues; }
			set { preferredDishesItemValues = value; }
		}
	}
}
