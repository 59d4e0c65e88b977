/*
 * Builds one summary table for a period instead of one per document. Sales from all documents are
 * merged per product into one row, rows are sorted by product name, and a single header is built
 * from the given stores and labelled with the period text.
 */
using System.Collections.Generic;
using System.Linq;
using brarovo.Localization;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Reports.Vintage;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class SalesSubSummaryReport : SalesSubReport
    {
        private readonly IEnumerable<Store> stores;
        private readonly string period;

        public SalesSubSummaryReport(IEnumerable<ReportDocumentInfo> documentInfos, IEnumerable<Store> stores, string period) : base(documentInfos)
        {
            this.stores = stores;
            this.period = period;
        }

        protected override SalesMultiReportFactory CreatePrintTemplateFactory(IEnumerable<DishSale> sales)
        {
            var items = new SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>>();
            // Products are merged only when id, name, number and unit name all match.
            var report = sales.GroupBy(i => new {i.Product.Id, i.Product.NameLocal, i.Product.Num, UnitName = i.Product.MainUnit.NameLocal})
                              .Select(i => {
                                  // The first sale of each group is overwritten with the group
                                  // totals, so the caller's DishSale object is changed.
                                  var sale = i.First();
                                  sale.Amount = i.Sum(s => s.Amount.GetValueOrFakeDefault());
                                  sale.Sum = i.Sum(s => s.Sum.GetValueOrFakeDefault());
                                  sale.SumWithoutNds = i.Sum(s => s.SumWithoutNds.GetValueOrFakeDefault());
                                  sale.Cost = i.Sum(s => s.Cost.GetValueOrFakeDefault());
                                  // Unit prices are then derived from the totals, giving
                                  // amount-weighted averages across the merged sales.
                                  return CreateVintageTemplateItem(sale);
                              })
                              .OrderBy(i => i.ProductName)
                              .ToList();
            var property = new VintageTemplateProperties(PrintTemplateHeaderSettingsHelper.Create(stores), period);
            // Only one key is ever added, so the duplicate-key case of the base class cannot
            // arise.
            items.Add(property, report);
            return new SalesMultiReportFactory(items);
        }
    }
}
