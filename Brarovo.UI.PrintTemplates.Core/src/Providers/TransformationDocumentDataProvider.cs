/*
 * Turns transformation documents into printable ModelTransformation models. OnGetDataFromServer
 * keeps only TransformationDocument instances and converts their items with the supplied costs. It
 * also builds one extra record for the document's own product and amount, whose whole cost is the
 * sum of the item costs. That record travels inside the properties, while the item list becomes
 * the Containers key. ConvertToModels fills the item rows and that product record through the same
 * FillDocumentItemByProduct call, using the source store's department for both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Collections;
using Brarovo.Common.Lib.Helpers.Mapping;
using Brarovo.Common.Models.Records;
using Brarovo.UI.PrintTemplates.Models.Documents.Transformation;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.Common.Models.Helpers;
using Brarovo.Common.Extensions;
using Brarovo.Framework.Common.Currency;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /*
	Провайдер данных для генерации объекта документа трансформации.
    */
    public class TransformationDocumentDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, TransformationDocumentProperties>
    {
        /// <summary>
        /// Parameterless form passes no items and no properties to the base and marks the document
        /// as saved.
        /// </summary>
        public TransformationDocumentDataProvider() : this(null, null, true)
        {
        }

        public TransformationDocumentDataProvider(
            List<IncomingDocumentRecord> items, TransformationDocumentProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
        {
            
        }

        #region ITemplateDataProvider Members

        protected override void OnGetDataFromServer(List<Brarovo.Data.AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
            foreach (var document in serverRecords)
            {
                // Documents of any other type are skipped.
                var transformation = document as TransformationDocument;

                if (transformation != null)
                {
                    var properties = new TransformationDocumentProperties()
                    {
                        Number = transformation.DocumentNumber,
                        Datе = transformation.DateIncoming,
                        StoreFrom = transformation.StoreFrom,
                        StoreTo = transformation.StoreTo,
                        Conception = transformation.Conception,
                        Comment = transformation.Comment
                    };

                    // Materialized so that the cost sum below and the stored container use the
                    // same records.
                    var products = ConvertServerItemsToUiItems(transformation.DocItems, costs).ToList();

                    // The record for the document's own product gets a fresh id, the default
                    // product size and amount factor, the document amount and unit, and the
                    // container id read through GetValueOrFakeDefault.
                    var productItem = new IncomingDocumentRecord(
                        new Brarovo.Data.IncomingDocumentItem(
                           Guid.NewGuid(),
                           0,
                           transformation.Product,
                           ProductSizeServerConstants.INSTANCE.DefaultProductSize, 
                           ProductSizeServerConstants.INSTANCE.DefaultAmountFactor,
                           transformation.Amount,
                           transformation.AmountUnit,
                           transformation.ContainerId.GetValueOrFakeDefault(),
                           null));

                    // Its whole cost is the sum of the converted items' whole costs; for example,
                    // items costing 100 and 50 give 150.
                    productItem.CostWhole = products.Sum(item => item.CostWhole);

                    // The unit cost divides that total by the amount and rounds it with
                    // MoneyPrecisionMoneyRound, so with amount 3 the 150 above gives 50. A zero
                    // amount yields 0 instead of dividing by zero.
                    productItem.CostForOne = productItem.Amount != 0
                        ? (decimal) (productItem.CostWhole/productItem.Amount).MoneyPrecisionMoneyRound()
                        : (decimal?) 0;

                    // The record is carried in the properties rather than in the item list, so it
                    // stays out of the item rows and out of the header SumTotal.
                    properties.ProductRecord = productItem;

                    Containers.Add(products, properties);
                }
            }
        }


        public override List<PrintTemplates.Models.Common.IModelTemplate> ConvertToModels()
        {
            var results = new List<PrintTemplates.Models.Common.IModelTemplate>();

            foreach (var container in Containers)
            {
                var result = new ModelTransformation();

                List<IncomingDocumentRecord> itemCollection = container.Key;
                TransformationDocumentProperties propertiesCollection = container.Value;

                result.Properties.Number = propertiesCollection.Number;
                result.Properties.Date = propertiesCollection.Datе;
                result.Properties.Conception = propertiesCollection.Conception.ToModelConception();
                result.Properties.Comment = propertiesCollection.Comment;

                result.Properties.StoreFrom = propertiesCollection.StoreFrom.ToModelStore();
                result.Properties.StoreTo = propertiesCollection.StoreTo.ToModelStore();

                //Добавляем продукты
                foreach (var item in itemCollection)
                {
                    var itemResult = new ModelTransformationItem();

                    // Item departments come from StoreFrom, and a null StoreFrom gives a null
                    // department.
                    FillDocumentItemByProduct(itemResult, item, propertiesCollection.StoreFrom?.GetDepartmentEntity());

                    result.Items.Add(itemResult);

                    // SumTotal covers only the item rows, not ProductInfo.
                    result.Properties.SumTotal += itemResult.SumTotal;
                }

                //Заполняем продукт которым производится трансформация
                result.Properties.ProductInfo = new BaseModelDocumentItem();
                // ProductInfo is filled by the same routine from ProductRecord, with the same
                // StoreFrom department as the items.
                FillDocumentItemByProduct(result.Properties.ProductInfo, propertiesCollection.ProductRecord, propertiesCollection.StoreFrom?.GetDepartmentEntity());

                results.Add(result);
            }

            return results;
        }
        #endregion
    }
}
