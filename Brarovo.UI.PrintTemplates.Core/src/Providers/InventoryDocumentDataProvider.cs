/*
 * Turns saved inventory documents into printable inventory models. OnGetDataFromServer keeps only
 * IncomingInventory documents. For each one it builds the item rows through the staged
 * InventoryFormRecordHelper calls in GenerateItems, totals shortage and surplus over those rows,
 * and stores the rows with their header in Containers. ConvertToModels then walks Containers and
 * copies each header into a ModelInventory. It turns each row into a ModelInventoryItem whose
 * excess or shortage side is chosen by comparing the counted quantity with the book quantity, and
 * it adds every item total to the header total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Collections;
using Brarovo.Common.Lib.Helpers.Mapping;
using Brarovo.Common.Models.Records;
using Brarovo.UI.PrintTemplates.Models.Documents.Inventory;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.Common.Models.Helpers;
using Brarovo.Common.Extensions;
using Brarovo.Common.Components;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /*
	Провайдер данных для генерации объекта документа инвентаризации.
    */
    public class InventoryDocumentDataProvider : DocumentTemplateDataProvider<InventoryFormRecord, InventoryDocumentProperties>
    {
        /// <summary>
        /// Parameterless form passes no items and no properties to the base and marks the document
        /// as saved.
        /// </summary>
        public InventoryDocumentDataProvider() : this(null, null, true)
        {
        }

        public InventoryDocumentDataProvider(
            List<InventoryFormRecord> items, InventoryDocumentProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
        {
            
        }

        #region ITemplateDataProvider Members

        protected override void OnGetDataFromServer(List<Brarovo.Data.AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
            foreach (var document in serverRecords)
            {
                // Documents of any other type in the list are skipped without error.
                var inventory = document as IncomingInventory;

                if (inventory != null)
                {
                    inventory.BugFixInventory();

                    // Rows are materialized once so that the same list feeds both sums below and
                    // becomes the key stored in Containers.
                    var items = GenerateItems(inventory).ToList();

                    // Shortage and surplus sums are computed over the generated rows with a
                    // condition that always returns true.
                    var properties = new InventoryDocumentProperties()
                    {
                        Number = inventory.DocumentNumber,
                        Datе = inventory.DateIncoming,
                        Store = inventory.Store,
                        Conception = inventory.Conception,
                        Comment = inventory.Comment,
                        ShortageAccount = inventory.AccountShortage,
                        ShortageSum = InventoryFormRecordHelper.GetShortageSum(items, () => true),
                        SurplusAccount = inventory.AccountSurplus,
                        SurplusSum = InventoryFormRecordHelper.GetSurplusSum(items, () => true)
                    };

                    // Each accepted document adds its own entry, keyed by its own row list.
                    Containers.Add(items, properties);
                }
            }
        }

        /// <summary>
        /// Builds rows in stages. Second-step records come from the document, fixed item costs are
        /// looked up by document id, and third-step records combine both with the document date,
        /// store and id. Rows with no Product are dropped, which ConvertToModels relies on, since
        /// it reads Product and Product.MainUnit without null checks.
        /// </summary>
        private IEnumerable<InventoryFormRecord> GenerateItems(IncomingInventory document)
        {
            // Materialized because the same list is handed to the third stage as input.
            var secondStepItems = InventoryFormRecordHelper
                .GetSecondStepRecords(document)
                .ToList();

            var fixedItemsCosts = InventoryFormRecordHelper
                .GetFixedItemsCosts(new AsyncCallHelper<List<StoreTransactionInfo>>(), document.Id);

            var thirdStepItems = InventoryFormRecordHelper
                .GetThirdStepRecords(new AsyncCallHelper<StoresProductsBalance>(),
                new AsyncCallHelper<Dictionary<Product, EvaluableDecimalValue>>(), fixedItemsCosts,
                secondStepItems, document.DateIncoming, document.Store, document.Id)
                .Where(r => r.Product != null);

            var result = thirdStepItems.ToList();

            return result;
        }

        public override List<PrintTemplates.Models.Common.IModelTemplate> ConvertToModels()
        {
            var results = new List<PrintTemplates.Models.Common.IModelTemplate>();

            foreach (var container in Containers)
            {
                var result = new ModelInventory();

                List<InventoryFormRecord> itemCollection = container.Key;
                InventoryDocumentProperties propertiesCollection = container.Value;

                result.Properties.Number = propertiesCollection.Number;
                result.Properties.Date = propertiesCollection.Datе;
                result.Properties.Conception = propertiesCollection.Conception.ToModelConception();
                result.Properties.Comment = propertiesCollection.Comment;
                result.Properties.DefaultStore = propertiesCollection.Store.ToModelStore();

                result.Properties.ShortageAccount = propertiesCollection.ShortageAccount.ToModelAccount();
                result.Properties.ShortageSum = propertiesCollection.ShortageSum;
                result.Properties.SurplusAccount = propertiesCollection.SurplusAccount.ToModelAccount();
                result.Properties.SurplusSum = propertiesCollection.SurplusSum;

                //Добавляем продукты
                foreach (var item in itemCollection)
                {
                    // A row counts as excess when the counted quantity differs from the book count
                    // and exceeds it, and as shortage when it is below. When the two are equal,
                    // the sign of the addition cost decides, and zero counts as excess. For
                    // example, FullAmount 12 against BookCount 10 gives excess, and 8 against 10
                    // gives shortage.
                    var hasExcess = item.FullAmount.CompareTo(item.BookCount) != 0 
                        ? item.FullAmount.CompareTo(item.BookCount) > 0
                        : item.FullAdditionCostPrice.Value.GetValueOrFakeDefault() >= 0;

                    // Only one of Excess and Shortage is filled, and the other stays an empty
                    // CountSumValue. Shortage negates the addition count and cost, so an addition
                    // of -2 prints as 2. A missing barcode stays null, and the before and after
                    // sums fall back to their default value when absent.
                    var itemResult = new ModelInventoryItem()
                    {   
                        Product = item.Product.ToModelProduct(item.ProductSize, propertiesCollection.Store?.GetDepartmentEntity()),
                        Barcode = item.Barcode != null ? item.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null,
                        Container = item.Container.ToModelContainer(),
                        ContainerCount = item.ContainerCount,
                        MainUnit = item.Product.MainUnit.ToModelMeasureUnit(),
                        CostPrice = item.CostPrice.ToModelEvaluableDecimalValue(),
                        Comment = item.Info,
                        ActualRemain = new ModelInventoryItem.CountSumValue(item.FullAmount,
                        EvaluableDecimalValue.GetNullableDecimal(item.SumAfter).GetValueOrDefault()),
                        ExpectedRemain = new ModelInventoryItem.CountSumValue(item.BookCount,
                        EvaluableDecimalValue.GetNullableDecimal(item.SumBefore).GetValueOrDefault()),
                        Excess = hasExcess ? new ModelInventoryItem.CountSumValue(item.FullAdditionCount,
                        item.FullAdditionCostPrice.Value.GetValueOrFakeDefault()) : new ModelInventoryItem.CountSumValue(),
                        Shortage = !hasExcess ? new ModelInventoryItem.CountSumValue(-item.FullAdditionCount,
                        -item.FullAdditionCostPrice.Value.GetValueOrFakeDefault()) : new ModelInventoryItem.CountSumValue(),
                    };

                    result.Items.Add(itemResult);

                    // The header total is the running sum of every item's SumTotal.
                    result.Properties.SumTotal += itemResult.SumTotal;
                }

                results.Add(result);
            }

            return results;
        }
        #endregion
    }
}
