using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// An assembly chart (technological card): the ingredients of a product and the way it is made, in force from a day.
	/// </summary>
	public class AssemblyChart : CachedEntity
	{
		private Product product;
		private DateTime dateFrom;
		private decimal assembledAmount;
		private string technologyDescription;
		private string appearance;
		private string organoleptic;
		private string outputComment;
		private List<AssemblyChartItem> items = new List<AssemblyChartItem>();

		protected AssemblyChart()
		{
		}

		public Product Product
		{
			get { return product; }
		}

		public DateTime DateFrom
		{
			get { return dateFrom; }
		}

		public decimal AssembledAmount
		{
			get { return assembledAmount; }
		}

		public string TechnologyDescription
		{
			get { return technologyDescription; }
		}

		public string Appearance
		{
			get { return appearance; }
		}

		public string Organoleptic
		{
			get { return organoleptic; }
		}

		public string OutputComment
		{
			get { return outputComment; }
		}

		public List<AssemblyChartItem> Items
		{
			get { return items; }
		}
	}

	/// <summary>
	/// An ingredient of an assembly chart: its gross amount (in), after cold processing (middle) and net (out), for the chart's assembled amount.
	/// </summary>
	public class AssemblyChartItem : Entity
	{
		private Product product;
		private decimal amountIn;
		private decimal amountMiddle;
		private decimal amountOut;

		protected AssemblyChartItem()
		{
		}

		public Product Product
		{
			get { return product; }
		}

		public decimal AmountIn
		{
			get { return amountIn; }
		}

		public decimal AmountMiddle
		{
			get { return amountMiddle; }
		}

		public decimal AmountOut
		{
			get { return amountOut; }
		}
	}
}
