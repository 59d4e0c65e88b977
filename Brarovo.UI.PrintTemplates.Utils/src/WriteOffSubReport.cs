/*
 * Turns write-off store transactions, grouped by document id, into a products expense list print
 * factory. GetData hands the map to the virtual CreatePrintTemplateFactory. That method pairs each
 * document's transactions with the matching document info given to the constructor, and turns each
 * transaction into a numbered template line through CreateProductsExpenseListTemplateItem.
 * Subclasses can replace the factory step and still reuse that line builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList;

namespace Brarovo.UI.PrintTemplates.Utils
{
    /// <summary>
    /// Subreport for write-offs
    /// </summary>
    public class WriteOffSubReport : IWriteOffSubReport
    {
        private readonly IEnumerable<ReportDocumentInfo> documentInfos;

        /// <summary>
        /// Constructs instance of <see cref="WriteOffSubReport"/>
        /// </summary>
        /// <param name="documentInfos">Information about write-offs</param>
        public WriteOffSubReport(IEnumerable<ReportDocumentInfo> documentInfos)
        {
            this.documentInfos = documentInfos;
        }

        /// <summary>
        /// Accepts sales documents, outgoing and returned invoices, and write-off documents; Filter
        /// returns this same predicate for each instance.
        /// </summary>
        public static Func<DocumentType, bool> FilterCriteria
        {
            get { return dt => dt == DocumentType.SALES_DOCUMENT || dt == DocumentType.OUTGOING_INVOICE || dt == DocumentType.RETURNED_INVOICE || dt== DocumentType.WRITEOFF_DOCUMENT; }
        }

        public IEnumerable<ReportDocumentInfo> DocumentInfos
        {
            get { return documentInfos; }
        }

        public Func<DocumentType, bool> Filter
        {
            get { return FilterCriteria; }
        }

        public virtual IMultiReportFactory GetData(Dictionary<Guid, List<StoreTransactionInfo>> map)
        {
            return CreatePrintTemplateFactory(map);
        }

        protected virtual ProductsExpenseListMultiReportFactory CreatePrintTemplateFactory(Dictionary<Guid, List<StoreTransactionInfo>> map)
        {
            // Keyed by the header properties, so the order of the documents follows how those
            // properties compare, and Add throws if two documents produce properties that compare
            // equal.
            var preData = new SortedDictionary<ProductsExpenseListTemplateProperties, IEnumerable<ProductsExpenseListTemplateItem>>();
            foreach (var pair in map)
            {
                // Numbering restarts at 1 for each document; the lazy Select below increments
                // index only when ToList runs it, once.
                var index = 0;
                var templateItems = pair.Value.Select(s => CreateProductsExpenseListTemplateItem(++index, s));
                var documentInfo = documentInfos.FirstOrDefault(di => di.Id == pair.Key);
                // Every document id in the map must have a matching info, otherwise the whole
                // factory build fails.
                if (documentInfo == null)
                {
                    throw new BrarovoException(String.Format("No information about {0} document.", pair.Key));
                }
                var properties = new ProductsExpenseListTemplateProperties(PrintTemplateHeaderSettingsHelper.Create(documentInfo.Stores), documentInfo.DocumentNumber,documentInfo.DocumentDateTime);
                preData.Add(properties, templateItems.ToList());
            }
            return new ProductsExpenseListMultiReportFactory(preData);
        }

        protected ProductsExpenseListTemplateItem CreateProductsExpenseListTemplateItem(int num, StoreTransactionInfo info)
        {
            // Unit price is sum divided by amount, rounded to money precision, and zero when the
            // amount is zero, which avoids dividing by zero.
            var sum = info.Amount.GetValueOrFakeDefault() != decimal.Zero
                ? CurrencyHelper.MoneyPrecisionMoneyRound(info.Sum.GetValueOrFakeDefault() / info.Amount.GetValueOrFakeDefault())
                : decimal.Zero;
            // Amount and sum are negated for printing: an amount of -2 with sum -30 prints as 2
            // and 30, with price 15.
            return new ProductsExpenseListTemplateItem(num, info.Product.Num, info.Product.NameLocal, info.Product.MainUnit.NameLocal,
                -info.Amount.GetValueOrFakeDefault(), sum, -info.Sum.GetValueOrFakeDefault());
        }
    }
}
