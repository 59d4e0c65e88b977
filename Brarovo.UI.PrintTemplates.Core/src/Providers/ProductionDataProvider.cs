/*
 * Turns production documents fetched from the server into printable production models in two
 * steps. OnGetDataFromServer keeps only ProductionDocument records, copies their header into
 * ProductionProperties and registers the converted line list with those properties as one
 * Containers entry. ConvertToModels then builds one ModelProduction per Containers entry, so it
 * reflects only entries already added there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.Production;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class ProductionDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, ProductionProperties>
    {
        /// <summary>
        /// Chains to the full constructor with no items and no properties, marking the document as
        /// saved.
        /// </summary>
        public ProductionDataProvider()
            : this(null, null, true)
        {
        }

        public ProductionDataProvider(List<IncomingDocumentRecord> items, ProductionProperties properties, bool isSavedDocument)
            : base(items, properties, isSavedDocument)
        {
        }
        
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
            foreach (var serverRecord in serverRecords)
            {
                // Records of any other document type fail the as-cast and are skipped, so only
                // production documents produce Containers entries.
                var document = serverRecord as ProductionDocument;
                if (document != null)
                {
                    var properties = new ProductionProperties
                    {
                        Number = document.DocumentNumber,
                        Date = document.DateIncoming,
                        Conception = document.Conception,
                        Comment = document.Comment,
                        StoreFrom = document.StoreFrom,
                        StoreTo = document.StoreTo,
                    };

                    // Line conversion goes to the base helper with the costs map passed through
                    // unchanged; the result is materialised as the list that Containers.Add takes.
                    var items = ConvertServerItemsToUiItems(document.DocItems, costs).ToList();
                    Containers.Add(items, properties);
                }
            }
        }
        
        public override List<IModelTemplate> ConvertToModels()
        {
            var modelDocuments = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var modelDocument = new ModelProduction();

                var items = container.Key;
                var properties = container.Value;

                // Сначала задаем свойства документу.
                modelDocument.Properties.Number = properties.Number;
                modelDocument.Properties.Date = properties.Date;
                modelDocument.Properties.Conception = Converter.ConverterToEntity.ToModelConception(properties.Conception);
                modelDocument.Properties.Comment = properties.Comment;
                modelDocument.Properties.StoreFrom = Converter.ConverterToEntity.ToModelStore(properties.StoreFrom);
                modelDocument.Properties.StoreTo = Converter.ConverterToEntity.ToModelStore(properties.StoreTo);

                // Теперь добавляем в документ записи.
                foreach (var item in items)
                {
                    var modelItem = new ModelProductionItem();
                    // Each line is filled using the department of the source store, or null when
                    // StoreFrom is null; the amounts are both stores' rests before the document.
                    FillDocumentItemByProduct(modelItem, item, properties.StoreFrom?.GetDepartmentEntity());
                    modelItem.AmountFrom = item.RestInStoreFromBefore;
                    modelItem.AmountTo = item.RestInStoreToBefore;

                    modelDocument.Items.Add(modelItem);

                    // The header total is the running sum of line totals read after each line is
                    // filled: lines of 10 and 5 add 15.
                    modelDocument.Properties.SumTotal += modelItem.SumTotal;
                }

                modelDocuments.Add(modelDocument);
            }

            return modelDocuments;
        }
    }
}
