/*
 * Merges every item of every given document into a single TORG-16 form with one row per product.
 * The header comes from the stores and period passed to the constructor, not from the documents.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Data;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.Torg16;
using Brarovo.UI.PrintTemplates.Data.WriteOff;

namespace Brarovo.UI.PrintTemplates.Utils
{
	public class Torg16SubSummaryReport : Torg16SubReport
	{
		readonly IEnumerable<Store> stores;
		readonly string period;

		public Torg16SubSummaryReport(
			Dictionary<DocumentType, List<Guid>> typeIds,
			IEnumerable<Store> stores,
			string period
			) : base(typeIds)
		{
			this.stores = stores;
			this.period = period;
		}

		protected override Torg16MultiReportFactory CreatePrintTemplateFactory(
			Dictionary<DocumentType, List<AbstractDocument>> source,
			Dictionary<Guid, decimal> costs)
		{
			// The counter is shared across groups, so rows are numbered in group order.
			var itemCounter = 0;
			var items =
				source.Values.SelectMany(v => v)
					.SelectMany(d => d.DocItems)
					.GroupBy(i => new
						{
							ProductId = i.Product.Id,
							ProductName = i.Product.NameLocal,
							ProductCode = i.Product.Num,
							ProductMainUnit = i.Product.MainUnit.NameLocal
						})
					.Select(
						i =>
						{
							// For example, items with amounts 2 and 3 and costs 10 and 20 give
							// amount 5, sum 30 and unit cost 6. Missing costs count as 0, and a
							// zero total amount gives a unit cost of 0.
							var itemAmount = i.Sum(a => a.Amount);
							var itemSum = i.Sum(item => costs.ContainsKey(item.Id) ? costs[item.Id] : 0);
                            var itemOne = itemAmount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(itemSum / itemAmount) : 0;

							return new WriteOffTemplateItem(++itemCounter,
							                                i.Key.ProductCode,
							                                i.Key.ProductName,
							                                i.Key.ProductMainUnit,
							                                itemAmount,
							                                itemOne,
							                                itemSum
								);
						}
					)
					.ToList();

			var totalSum = items.Sum(i => i.CostWhole);

			var properties = new WriteOffTemplateProperties(
					PrintTemplateHeaderSettingsHelper.Create(stores),
					CurrencyHelper.CreateCurrencyStr(totalSum),
					period
					);

			var templateData = new SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>>
				{{properties, items}};

			return new Torg16MultiReportFactory(templateData);
		}
	}
}
