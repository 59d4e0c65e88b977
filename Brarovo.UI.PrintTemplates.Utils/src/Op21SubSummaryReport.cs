/*
 * Collapses the items of every sales and write-off document into one summary page for the given
 * stores and period. It reuses the base per-document builder, discards each document's header, and
 * merges items by product name and number. The resulting factory therefore holds exactly one
 * header entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.OP21;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Op21SubSummaryReport : Op21SubReport
    {
        private readonly IEnumerable<Store> stores;
        private readonly string period;

        public Op21SubSummaryReport(Dictionary<DocumentType,List<Guid>> typeIds, IEnumerable<Store> stores, string period) : base(typeIds)
        {
            this.stores = stores;
            this.period = period;
        }

        protected override OP21MultiReportFactory CreatePrintTemplateFactory(Dictionary<DocumentType, List<AbstractDocument>> source, Dictionary<Guid, decimal> costs)
        {
            // Grouping on an anonymous type compares both fields by value, so a product name
            // paired with different numbers stays in separate rows.
            var data = source.Values.SelectMany(v => v).SelectMany(d => GetContainerData(d, costs).Value)
                .GroupBy(i => new {ProductName = i.Product, ProductNum = i.ProductCode}, (i, list)=>
                    {
                        var packageAmount = list.Sum(a => a.PackageAmount);
                        var amountInMeasureUnit = list.Sum(a => a.AmountInMeasureUnit);
                        var costPriceSummary = list.Sum(a => a.CostPriceSummary);
                        // Package cost is the summed CostPriceSummary over the summed
                        // PackageAmount. The second average divides summed CostWhole by summed
                        // AmountInMeasureUnit: for example, 100 and 50 over 10 and 5 gives 150 /
                        // 15 = 10. Either average falls to 0 when its denominator sums to zero.
                        var packageCostPrice = packageAmount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(costPriceSummary / packageAmount) : 0;
                        var costWhole = list.Sum(item => item.CostWhole);
                        var costSummary = amountInMeasureUnit != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(costWhole/amountInMeasureUnit) : 0;
                        return new OP21TemplateItem(i.ProductName, i.ProductNum, amountInMeasureUnit, packageAmount, costSummary, costWhole, packageCostPrice, costPriceSummary);
                    })
                .ToList();
            // With a single key, the sorted dictionary cannot hit a duplicate here, unlike the
            // base version.
            var summary = new OP21TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(stores), period);
            var containers = new SortedDictionary<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>
            {
                {summary, data}
            };
            return new OP21MultiReportFactory(containers);
        }
    }
}
