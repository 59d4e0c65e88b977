/*
 * Turns write-off document records into print models for the write-off print templates. The
 * inherited Containers dictionary pairs each list of IncomingDocumentRecord items with its
 * WriteoffProperties. Entries come from the items and properties handed to the constructor, which
 * go to the base class, or from OnGetDataFromServer, which adds one entry per WriteoffDocument
 * received. ConvertToModels walks Containers and builds one ModelWriteoff per entry, copying the
 * header fields, including both stores. Each record is mapped to a ModelWriteoffItem with its
 * amounts, costs and stock levels. The parameterless constructor passes no items or properties and
 * marks the document as saved.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents.Writeoff;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>Класс, который предоставляет данные для шаблонов печати списаний.</summary>
    public class WriteoffDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, WriteoffProperties>
    {
        #region Public methods

        /// <summary>Конструктор для сохраненного документа без записей.</summary>
        public WriteoffDataProvider()
            : this(null, null, true)
        {
        }

        /// <summary>Конструктор.</summary>
        /// <param name="items">Список ингредиентов документа.</param>
        /// <param name="properties">Свойства документа.</param>
        /// <param name="isSavedDocument">Сохраненный ли документ.</param>
        public WriteoffDataProvider(List<IncomingDocumentRecord> items, WriteoffProperties properties, bool isSavedDocument)
            : base(items, properties, isSavedDocument)
        {
        }

        /// <summary>
        /// Builds one model per Containers entry, in the dictionary's enumeration order; an empty
        /// Containers gives an empty list.
        /// </summary>
        public override List<IModelTemplate> ConvertToModels()
        {
            var models = new List<IModelTemplate>();

            foreach (var container in Containers)
            {
                var model = new ModelWriteoff();
                
                // The key is the item list itself, so each list instance stands for a separate
                // document.
                var documentItems = container.Key;
                var properties = container.Value;
                
                model.Properties.Number = properties.Number;
                model.Properties.Date = properties.Datе;
                model.Properties.Conception = properties.Conception.ToModelConception();
                model.Properties.Comment = properties.Comment;
                model.Properties.DefaultStore = properties.DefaultStore.ToModelStore();
                model.Properties.StoreTo = properties.StoreTo.ToModelStore();
                model.Properties.AccountTo = properties.AccountTo.ToModelAccount();

                foreach (var documentItem in documentItems)
                {
                    // Unlike the sales invoice path, the product's department comes from the
                    // document's default store, not from the item; with no default store it is
                    // null.
                    var modelItem = new ModelWriteoffItem
                                    {
                                        Product = documentItem.Product.ToModelProduct(documentItem.ProductSize, properties.DefaultStore?.GetDepartmentEntity()),
                                        Barcode = documentItem.Barcode != null ? documentItem.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null,
                                        Container = documentItem.Container.ToModelContainer(),
                                        MainUnit = documentItem.Product.MainUnit.ToModelMeasureUnit(),
                                        Amount = documentItem.Amount,
                                        ContainerCount = documentItem.ContainerAmount,
                                        CostPrice = new ModelEvaluableDecimalValue { IsEvaluable = false, Value = documentItem.CostForOne },
                                        CostPriceSum = new ModelEvaluableDecimalValue { IsEvaluable = false, Value = documentItem.CostWhole },
                                        SumContainer = documentItem.Price,
                                        AmountFrom = documentItem.RestInStoreFromBefore,
                                        AmountTo = documentItem.RestInStoreToBefore
                                    };

                    model.Items.Add(modelItem);
                    model.Properties.SumTotal += modelItem.SumTotal;
                }

                models.Add(model);
            }

            return models;
        }

        #endregion

        #region Protected methods

        /// <summary>Проверяет загруженные с сервера записи.</summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Проверить аргументы или открытые методы", Justification = "Причина пока неизвестна.")]
        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<System.Guid, decimal> costs)
        {
            foreach (var record in serverRecords)
            {
                // Records that are not WriteoffDocument instances are skipped without error.
                if (record is WriteoffDocument doc)
                {
                    var props = new WriteoffProperties
                                {
                                    Number = doc.DocumentNumber,
                                    Datе = doc.DateIncoming,
                                    Conception = doc.Conception,
                                    Comment = doc.Comment,
                                    DefaultStore = doc.Store,
                                    StoreTo = doc.DocStoreTo,
                                    AccountTo = doc.AccountTo
                                };

                    // Item conversion is left to ConvertServerItemsToUiItems, which receives the
                    // server costs dictionary; ToList materializes the result into a new list that
                    // serves as the dictionary key.
                    var items = ConvertServerItemsToUiItems(doc.DocItems, costs).ToList();

                    // Each server document becomes its own entry, so ConvertToModels produces one
                    // model for it.
                    Containers.Add(items, props);
                }
            }
        }

        #endregion
    }
}
