/*
 * Describes a preferred dish as an optional id and amount plus its product, product group and
 * product size. Modifiers holds further PreferredDishesItem objects, so one item can form a tree
 * of a dish and its modifiers.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	[DataClass("PreferredDishesItem")]
	public class PreferredDishesItem
	{
		private Guid? id;
		private decimal? amount;
		private Product product;
		private ProductGroup productGroup;
		private ProductSize productSize;
		/// <summary>
		/// Neither constructor sets this, so it is null until the Modifiers setter assigns a list;
		/// code walking the tree must expect null, not only empty lists.
		/// </summary>
		private List<PreferredDishesItem> modifiers;

		protected PreferredDishesItem()
		{
		}

		public PreferredDishesItem(Guid? id, decimal? amount, Product product, ProductGroup productGroup, ProductSize productSize)
		{
			this.id = id;
			this.amount = amount;
			this.product = product;
			this.productGroup = productGroup;
			this.productSize = productSize;
		}

		public Guid? Id
		{
			get { return id; }
			set { id = value; }
		}


		public decimal? Amount
		{
			get { return amount; }
			set { amount = value; }
		}

		public Product Product
		{
			get { return product; }
			set { product = value; }
		}

		public ProductGroup ProductGroup
		{
			get { return productGroup; }
			set { productGroup = value; }
		}

		public ProductSize ProductSize
		{
			get { return productSize; }
			set { productSize = value; }
		}

		public List<PreferredDishesItem> Modifiers
		{
			get { return modifiers; }
			set { modifiers = value; }
		}
	}
}
