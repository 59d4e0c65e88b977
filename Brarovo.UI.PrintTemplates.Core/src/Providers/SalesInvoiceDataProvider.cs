/*
 * Turns sales invoice records into print models for the sales invoice print templates. The
 * inherited Containers dictionary pairs each list of InvoiceRecord items with its
 * SalesInvoiceProperties. Entries come from the items and properties handed to the constructor,
 * which go to the base class, or from OnGetDataFromServer, which adds one entry per SalesDocument
 * received. ConvertToModels then walks Containers and builds one ModelSalesInvoice per entry. It
 * copies the header fields, maps each record to a ModelSalesInvoiceItem and sums the line totals
 * into the header. The parameterless constructor passes no items or properties and marks the
 * document as saved.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>Класс, который предоставляет данные для шаблонов печати расходных накладных.</summary>
    public class SalesInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, SalesInvoiceProperties>
    {
        #region Public methods

        /// <summary>Конструктор для сохраненного документа без записей.</summary>
        public SalesInvoiceDataProvider()
            : this(null, null, true)
        {
        }
        
        /// <summary>Конструктор.</summary>
        /// <param name="items">Список ингредиентов документа.</param>
        /// <param name="properties">Свойства документа.</param>
        /// <param name="isSavedDocument">Сохраненный ли документ.</param>
        public SalesInvoiceDataProvider(List<InvoiceRecord> items, SalesInvoiceProperties properties, bool isSavedDocument)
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
                var model = new ModelSalesInvoice();
                
                // The key is the item list itself, so each list instance stands for a separate
                // document.
                var documentItems = container.Key;
                var properties = container.Value;
                
                model.Properties.Number = properties.Number;
                model.Properties.Date = properties.Date;
                model.Properties.Conception = properties.Conception.ToModelConception();
                model.Properties.Comment = properties.Comment;
                model.Properties.DefaultStore = properties.DefaultStore.ToModelStore();
                model.Properties.AccountRevenue = properties.AccountRevenue.ToModelAccount();
                model.Properties.AccountTo = properties.AccountTo.ToModelAccount();

                foreach (var documentItem in documentItems)
                {
                    // The product model takes the department of the item's own store; a record
                    // with no store passes null for the department.
                    var modelItem = new ModelSalesInvoiceItem
                                    {
                                        Product = documentItem.Product.ToModelProduct(documentItem.ProductSize, documentItem.Store?.GetDepartmentEntity())
                                    };

                    modelItem.Store = documentItem.Store.ToModelStore();
                    // A record without a barcode gets a null barcode model instead of a call
                    // through a null object.
                    modelItem.Barcode = documentItem.Barcode != null ? documentItem.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null;
                    modelItem.Container = documentItem.Container.ToModelContainer();
                    modelItem.MainUnit = documentItem.Product.MainUnit.ToModelMeasureUnit();

                    // Record and model names differ: PackageAmount is the container count, InCount
                    // the amount, Price the per-container sum and InPrice the line total.
                    modelItem.ContainerCount = documentItem.PackageAmount;
                    modelItem.Amount = documentItem.InCount;
                    modelItem.SumContainer = documentItem.Price;
                    modelItem.SumTotal = documentItem.InPrice;
                    modelItem.SumWithoutNds = documentItem.SummWithoutNDS;
                    modelItem.NdsPercent = documentItem.Nds;
                    modelItem.NdsSum = documentItem.NDSSumm;
                    modelItem.CostPrice = documentItem.CostPrice.ToModelEvaluableDecimalValue();
                    modelItem.CostPriceSum = documentItem.CostPriceSummary.ToModelEvaluableDecimalValue();
                    modelItem.AmountBefore = documentItem.ChangeBefore;
                    modelItem.AmountAfter = documentItem.ChangeAfter;
                    modelItem.Discount = documentItem.Discount;
                    
                    model.Items.Add(modelItem);
                    // The header total is the running sum of line totals, so lines of 150 and 250
                    // give a SumTotal of 400.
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
                // Records that are not SalesDocument instances are skipped without error.
                if (record is SalesDocument doc)
                {
                    var props = new SalesInvoiceProperties
                                {
                                    Number = doc.DocumentNumber,
                                    Date = doc.DateIncoming,
                                    Conception = doc.Conception,
                                    Comment = doc.Comment,
                                    DefaultStore = doc.DefaultStore,
                                    AccountRevenue = doc.RevenueAccount,
                                    AccountTo = doc.AccountTo
                                };

                    var items = new List<InvoiceRecord>();
                    // A single BindingList per document is passed to every record built for that
                    // document.
                    var tempItems = new BindingList<InvoiceRecord>();

                    // Only items of type SalesDocumentItem are converted, and each record also
                    // receives the document's supplier.
                    foreach (var item in doc.Items.OfType<SalesDocumentItem>())
                    {
                        items.Add(new InvoiceRecord(item, doc.Supplier, tempItems));
                    }

                    // Each server document is added under a new list, so ConvertToModels turns it
                    // into its own model.
                    Containers.Add(items, props);
                }
            }
        }

        #endregion
    }
}
