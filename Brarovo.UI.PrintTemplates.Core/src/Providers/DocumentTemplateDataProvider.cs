/*
 * Abstract base for print-template providers that pull extra data (documents, item costs, prices)
 * from the server for a batch of document list records. A caller first hands over list records
 * with SetServerRecords, then calls FillData, which fetches the full documents and their item
 * costs synchronously through DocumentService and passes both to the OnGetDataFromServer override.
 * Subclasses use that hook to fill Containers, whose keys are record collections and whose values
 * are property objects. ConvertServerItemsToUiItems and FillDocumentItemByProduct help turn server
 * items into UI records and UI records into template items. GetPrices reads Containers to look up
 * prices once per department and date pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.Framework.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public abstract class DocumentTemplateDataProvider<TRecord,TProperties> : TemplateDataProvider<TRecord, TProperties>, IDocumentTemplateDataProvider where TRecord : class where TProperties : class
    {
        /// <summary> Записи с сервера для получения доп. данных (цены и ... ) </summary>
        protected List<AbstractDocumentListRecord> ServerRecords { get; set; }

        /// <summary>
        /// Reports 0 both when no records were set and when an empty list was set.
        /// </summary>
        public int ServerRecordsCount => ServerRecords?.Count ?? 0;
        public bool IsSavedDocument { get; }

        protected DocumentTemplateDataProvider(List<TRecord> items, TProperties properties, bool isSavedDocument) : base(items, properties)
        {
            IsSavedDocument = isSavedDocument;
        }

        protected virtual void OnGetDataFromServer(List<AbstractDocument> serverRecords,Dictionary<Guid,decimal> costs) { }

        public void SetServerRecords(List<AbstractDocumentListRecord> records)
        {
            ServerRecords = records;
        }

        public virtual void FillData()
        {
            // Until SetServerRecords is called with a non-null list, FillData does nothing and
            // Containers stays as the constructor left it.
            if (ServerRecords != null)
            {
                GetDataFromServer();
            }
        }

        private void GetDataFromServer()
        {
            // An empty list ends here, so neither service call is made and the hook is never
            // invoked.
            if (!ServerRecords.Any()) return;
            // Null list records are skipped, so the id list can be shorter than ServerRecords.
            List<Guid> ids = (from uiRecord in ServerRecords where uiRecord != null select uiRecord.DocumentID.GetValueOrFakeDefault()).ToList();
            // The document type for the whole batch comes from the first list record.
            var serverRecords = ServiceClientFactory.DocumentService.GetDocuments(ServerRecords[0].Type, ids).CallSync();
            if (serverRecords == null) return;
            Dictionary<Guid, decimal> costs = ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(serverRecords.Select(doc => doc.Id).ToList()).CallSync();
            // If either call returns null, the subclass hook is skipped and no containers are
            // added.
            if (costs == null) return;
            OnGetDataFromServer(serverRecords, costs);
        }

        protected IEnumerable<IncomingDocumentRecord> ConvertServerItemsToUiItems(IEnumerable<IncomingDocumentItem> serverItems, Dictionary<Guid, decimal> costs)
        {
            var records = new List<IncomingDocumentRecord>();
            foreach (var serverItem in serverItems)
            {
                // Items that are null or have no product produce no record, so the result can be
                // shorter than the input.
                if (serverItem == null || serverItem.Product == null)
                {
                    continue;
                }
                var record = new IncomingDocumentRecord(serverItem);
                // Cost fields are filled only when the costs map holds the item id and the amount
                // is non-zero, which avoids dividing by zero. For example, a cost of 150 for an
                // amount of 4 gives CostForOne 37.5 (after MoneyPrecisionMoneyRound) and CostWhole
                // 150. Otherwise the record keeps the cost values it got from its constructor.
                if (costs.ContainsKey(serverItem.Id) && serverItem.Amount != decimal.Zero)
                {
                    record.CostForOne = CurrencyHelper.MoneyPrecisionMoneyRound((costs[serverItem.Id] / serverItem.Amount));
                    record.CostWhole = costs[serverItem.Id];
                }
                records.Add(record);
            }
            return records;
        }
        
        public void FillDocumentItemByProduct(BaseModelDocumentItem item, IncomingDocumentRecord record, DepartmentEntity department)
        {
            // When the record has no size, the product's default size is used.
            item.Product = ConverterToEntity.ToModelProduct(record.Product, record.ProductSize ?? record.Product.DefaultSize,department);
            item.Barcode = record.Barcode != null ? ConverterToEntity.ToModelBarcodeContainer(record.Barcode.BarcodeContainer) : null;
            item.Container = ConverterToEntity.ToModelContainer(record.Container);
            item.MainUnit = ConverterToEntity.ToModelMeasureUnit(record.Product.MainUnit);
            item.Amount = record.Amount;
            item.ContainerCount = record.ContainerAmount;
            // Cost values are copied as fixed figures, with IsEvaluable set to false.
            item.CostPrice = new Models.Entity.ModelEvaluableDecimalValue
            {
                IsEvaluable = false,
                Value = record.CostForOne
            };
            item.CostPriceSum = new Models.Entity.ModelEvaluableDecimalValue
            {
                IsEvaluable = false,
                Value = record.CostWhole
            };
            item.SumContainer = record.Price;
        }

        public Dictionary<(DepartmentEntity department, DateTime date), Dictionary<ProductSizeKey, decimal>> GetPrices(
            Func<TProperties,DepartmentEntity> departmentSelector, 
            Func<TProperties, DateTime> dateSelector, 
            Func<TRecord,Product> productSelector, 
            Func<TRecord, ProductSize> productSizeSelector)
        {
            // Containers are grouped by the (department, date) pair that the selectors take from
            // each container's properties. Every record in a group becomes a ProductSizeKey, and
            // the hash set drops duplicates. For example, two invoices for the same department and
            // date that both list one product size produce a single key and one price lookup. Each
            // lookup forces a new price-list session.
            return Containers.GroupBy(c => (departmentSelector(c.Value), dateSelector(c.Value))).Select(g =>
            {
                var products = g.SelectMany(q => q.Key.Select(w => new ProductSizeKey(productSelector(w),productSizeSelector(w)))).ToHashSet();
                return (g.Key.Item1, g.Key.Item2, products);
            }).ToDictionary(q => (q.Item1, q.Item2), q => PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(q.products, q.Item1, null, q.Item2, PriceListUpdateCallType.FORCED_NEW_SESSION));
        }
    }
}
