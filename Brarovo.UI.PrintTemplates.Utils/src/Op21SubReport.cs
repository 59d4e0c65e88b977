/*
 * Turns sales and write-off documents into OP21 print data, where each document becomes one header
 * entry paired with its line items. GetData is the virtual entry point and calls the overridable
 * CreatePrintTemplateFactory. That method flattens every document and dispatches each one by
 * runtime class to a static builder. Each builder reads per-item total costs from the supplied
 * dictionary, keyed by item id. The resulting header/item pairs are gathered into a sorted
 * dictionary and handed to OP21MultiReportFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.OP21;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class Op21SubReport:IDocumentWithCostSubReport
    {
        private readonly Dictionary<DocumentType, List<Guid>> typeIds;

        public Op21SubReport(Dictionary<DocumentType, List<Guid>> typeIds)
        {
            this.typeIds = typeIds;
        }

        /// <summary>
        /// Static so callers can filter document types without an instance; only SALES_DOCUMENT and
        /// WRITEOFF_DOCUMENT pass, the two kinds the builders below handle.
        /// </summary>
        public static Func<DocumentType, bool> FilterCriteria
        {
            get { return dt => (dt == DocumentType.SALES_DOCUMENT || dt == DocumentType.WRITEOFF_DOCUMENT); }
        }

        public Dictionary<DocumentType, List<Guid>> TypeIds
        {
            get { return typeIds; }
        }

        public Func<DocumentType, bool> Filter
        {
            get { return FilterCriteria; }
        }

        public virtual IMultiReportFactory GetData(Dictionary<DocumentType, List<AbstractDocument>> source, Dictionary<Guid, decimal> costs)
        {
            return CreatePrintTemplateFactory(source, costs);
        }

        protected virtual OP21MultiReportFactory CreatePrintTemplateFactory(Dictionary<DocumentType, List<AbstractDocument>> source, Dictionary<Guid, decimal> costs)
        {
            var containers=new SortedDictionary<OP21TemplateProperties,IEnumerable<OP21TemplateItem>>();
            // Documents of all types are flattened into one sequence, and SortedDictionary.Add
            // throws if two documents yield headers that the key ordering treats as equal.
            foreach (var doc in source.Values.SelectMany(v => v))
            {
                var container = GetContainerData(doc, costs);
                containers.Add(container.Key, container.Value);
            }
            return new OP21MultiReportFactory(containers);
        }

        protected KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(AbstractDocument doc, Dictionary<Guid, decimal> costs)
        {
            // Dispatch is by runtime class, not by DocumentType, so any other class ends in the
            // exception below.
            if (doc is SalesDocument) return GetContainerData((SalesDocument)doc, costs);
            if (doc is WriteoffDocument) return GetContainerData((WriteoffDocument)doc, costs);
            throw new BrarovoException(string.Format("Incorrect document type {0}", doc.DocumentType.GetLocalName()));
        }

        static KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(SalesDocument doc, Dictionary<Guid, decimal> costs)
        {
            var containerData = new List<OP21TemplateItem>();
            foreach (var item in doc.Items)
            {
                var container = item.Product.GetContainerById(item.ContainerId.GetValueOrFakeDefault());
                // Packages per line: for example, Amount 12 with a container Count of 4 gives 3,
                // and a zero Count gives 0 instead of dividing by zero.
                var packageAmount = container.Count != 0 ? (item.Amount / container.Count).RoundAmountAsServer() : 0;
                // Items with no entry in costs get a total cost of 0.
                var costPriceSummary = costs.ContainsKey(item.Id) ? costs[item.Id] : 0;
                // Unit cost is the total cost over the amount, for example 150 / 12 = 12.5 after
                // money rounding; a zero amount yields 0, so the decimal division never runs.
                var costPrice = item.Amount != 0
                                    ? CurrencyHelper.MoneyPrecisionMoneyRound(costPriceSummary/item.Amount)
                                    : 0;
                containerData.Add(new OP21TemplateItem(item.Product.NameLocal, item.Product.Num, item.Amount, packageAmount, costPrice, costPriceSummary, item.Price.GetValueOrFakeDefault(), item.Sum.GetValueOrFakeDefault()));
            }
            // The header store is the document's own store when set; otherwise each item's store
            // is used, and items that are not SalesDocumentItem contribute none.
            var accounts = doc.DocStore !=null? (IEnumerable<Store>)new List<Store> { doc.DocStore } : doc.Items.OfType<SalesDocumentItem>().Select(i => i.Store);
            // The final flag is true here and false in the write-off builder.
            var summary = new OP21TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(accounts), doc.DocumentNumber, doc.DateIncoming, string.Empty, true);
            return new KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>(summary, containerData);
        }


        /// <summary>
        /// Applies the same cost rule as the sales builder but records no package amount, price or
        /// sum, and uses the document store as the only store.
        /// </summary>
        static KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>> GetContainerData(WriteoffDocument doc, Dictionary<Guid, decimal> costs)
        {
            var containerData = new List<OP21TemplateItem>();
            foreach (var item in doc.DocItems)
            {
                var costPriceSummary = costs.ContainsKey(item.Id) ? costs[item.Id] : 0;
                var costPrice = item.Amount != 0
                                    ? CurrencyHelper.MoneyPrecisionMoneyRound(costPriceSummary/item.Amount)
                                    : 0;
                containerData.Add(new OP21TemplateItem(item.Product.NameLocal, item.Product.Num, item.Amount, costPrice, costPriceSummary));
            }
            var summary = new OP21TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(new List<Store> { doc.DocStore }), doc.DocumentNumber,doc.DateIncoming, string.Empty, false);
            return new KeyValuePair<OP21TemplateProperties, IEnumerable<OP21TemplateItem>>(summary, containerData);
        }
    }
}
