/*
 * Turns dish sales into Vintage print-template rows, one table per document. Sales are grouped by
 * document id, and each group is matched to its ReportDocumentInfo, whose stores give the header
 * and whose date labels the table. Each sale becomes a row of unit prices, VAT and margin figures.
 * FilterCriteria states which document types feed the report. Subclasses override
 * CreatePrintTemplateFactory to regroup the sales while reusing CreateVintageTemplateItem.
 */
using System;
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
    public class SalesSubReport : ISalesSubReport
    {
        private readonly IEnumerable<ReportDocumentInfo> documentInfos;

        public SalesSubReport(IEnumerable<ReportDocumentInfo> documentInfos) {
            this.documentInfos = documentInfos;
        }

        /// <summary>
        /// Accepts sales documents, outgoing and returned invoices, and write-offs; Filter exposes
        /// this same static predicate on an instance.
        /// </summary>
        public static Func<DocumentType, bool> FilterCriteria => dt => dt == DocumentType.SALES_DOCUMENT || 
                                                                       dt == DocumentType.OUTGOING_INVOICE || dt == DocumentType.RETURNED_INVOICE || 
                                                                       dt == DocumentType.WRITEOFF_DOCUMENT;

        public IEnumerable<ReportDocumentInfo> DocumentInfos => documentInfos;

        public Func<DocumentType, bool> Filter => FilterCriteria;

        public virtual IMultiReportFactory GetData(IEnumerable<DishSale> sales)
        {
            return CreatePrintTemplateFactory(sales);
        }

        protected virtual SalesMultiReportFactory CreatePrintTemplateFactory(IEnumerable<DishSale> sales)
        {
            var items = new SortedDictionary<VintageTemplateProperties, IEnumerable<VintageTemplateItem>>();

            foreach (var group in sales.GroupBy(s => s.DocumentId.GetValueOrFakeDefault())) {
                // Lazy projection, evaluated by the ToList call when the entry is added.
                var templateItems = group.Select(CreateVintageTemplateItem);
                var info = documentInfos.FirstOrDefault(di => di.Id == group.Key);
                // Every document present in the sales must have matching info, otherwise the whole
                // report fails.
                if (info == null) {
                    throw new BrarovoException(string.Format("No information about {0} document.", group.Key));
                }
                var property = new VintageTemplateProperties(PrintTemplateHeaderSettingsHelper.Create(info.Stores), info.DocumentDateTime);
                // SortedDictionary.Add throws if an equal properties key is already present.
                items.Add(property, templateItems.ToList());
            }
            return new SalesMultiReportFactory(items);
        }

        protected VintageTemplateItem CreateVintageTemplateItem(DishSale sale) {
            // Per-unit sale and cost prices, rounded to money precision; a zero amount yields zero
            // instead of dividing by zero.
            var sPr = sale.Amount.GetValueOrFakeDefault() != decimal.Zero ? (sale.Sum.GetValueOrFakeDefault()/sale.Amount.GetValueOrFakeDefault()).MoneyPrecisionMoneyRound() : decimal.Zero;
            var bPr = sale.Amount.GetValueOrFakeDefault() != decimal.Zero ?(sale.Cost.GetValueOrFakeDefault()/sale.Amount.GetValueOrFakeDefault()).MoneyPrecisionMoneyRound() : decimal.Zero;
            var sum = sale.Sum.GetValueOrFakeDefault();
            // Example: amount 2, sum 120, sum without VAT 100, cost 60 gives sPr 60, bPr 30, iva
            // 20, mPr 100, mSum 40, mkp 0.67, sSum 60, mrk 1.
            var iva = sale.Sum.GetValueOrFakeDefault() - sale.SumWithoutNds.GetValueOrFakeDefault();
            var mPr = sum - iva;
            var bSum = sale.Cost.GetValueOrFakeDefault();
            var mSum = mPr - bSum;
            // mkp is the margin net of VAT over cost and mrk the VAT-inclusive margin over cost;
            // both are zero when cost is zero.
            var mkp = bSum != decimal.Zero ? mSum / bSum : decimal.Zero;
            var sSum = sum - bSum;
            var mrk = bSum != decimal.Zero? sSum / bSum : decimal.Zero;

            return new VintageTemplateItem(
                           sale.Product.Num,
                           sale.Product.NameLocal,
                           sale.Product.MainUnit.NameLocal,
                           sale.Amount.GetValueOrFakeDefault(),
                           sPr,
                           mPr,
                           iva,
                           sum,
                           bPr,
                           bSum,
                           mSum,
                           mkp,
                           sSum,
                           mrk);
        }
    }
}
