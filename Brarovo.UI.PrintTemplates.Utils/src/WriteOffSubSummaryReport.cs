/*
 * Prints write-offs for a whole period as a single products expense list instead of one list per
 * document. It overrides the factory step of WriteOffSubReport. Transactions from every document
 * are merged per product and turned into lines by the inherited line builder. All lines go under
 * one header built from the given stores and period name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Subreport of write-offs list for summary period
    /// </summary>
    public class WriteOffSubSummaryReport : WriteOffSubReport
    {
        private readonly IEnumerable<Store> stores;
        // User-friendly name for a period
        private readonly string period;

        /// <summary>
        /// Constructs instance of <see cref="WriteOffSubSummaryReport"/>
        /// </summary>
        /// <param name="documentInfos">Information about write-offs</param>
        /// <param name="stores">All stores participating in the document processing</param>
        /// <param name="period">User-friendly name for a period</param>
        public WriteOffSubSummaryReport(IEnumerable<ReportDocumentInfo> documentInfos, IEnumerable<Store> stores, string period)
            : base(documentInfos)
        {
            this.stores = stores;
            this.period = period;
        }

        protected override ProductsExpenseListMultiReportFactory CreatePrintTemplateFactory(Dictionary<Guid, List<StoreTransactionInfo>> map)
        {
            var preData = new SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>>();
            // One counter serves all grouped lines, so numbering runs from 1 to n over the whole
            // period.
            var index = 0;
            // Groups on product id together with name, number and unit name, and sums amount and
            // sum; for example, -1 and -3 with sums -10 and -30 for one product become one line
            // printed as amount 4, price 10, sum 40.
            var items = (from info in map.SelectMany(info => info.Value)
                         group info by new { info.Product.Id, info.Product.NameLocal, info.Product.Num, UnitName = info.Product.MainUnit.NameLocal }
                         into e
                         let amount = e.Sum(l => l.Amount.GetValueOrFakeDefault())
                         let sum = e.Sum(l => l.Sum.GetValueOrFakeDefault())
                         let product = e.First().Product
                         select new StoreTransactionInfo(null, product, amount, sum)).ToList();
            var templateItems = items.Select(s => CreateProductsExpenseListTemplateItem(++index, s));
            // The header does not depend on the map, so an empty map still yields one list, with
            // no lines.
            var properties = new ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettingsHelper.Create(stores), period);
            preData.Add(properties, templateItems.ToList());
            return new ProductsExpenseListMultiReportFactory(preData);
        }
    }
}
