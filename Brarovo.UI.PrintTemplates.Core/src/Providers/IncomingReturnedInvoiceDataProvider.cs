/*
 * Builds print models for incoming returned invoices. Once the base class has fetched documents,
 * OnGetDataFromServer keeps only IncomingReturnedInvoice documents. It stores each one in
 * Containers, with its converted item records as the key and its properties as the value. The
 * properties combine document fields with the outgoing-invoice caption from the matching list
 * record. ConvertToModels then turns each container into a ModelIncomingReturnedInvoice,
 * converting properties and items and adding up the total sum. When the data comes from the
 * server, FillData has to run before ConvertToModels, or there are no containers to convert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingReturnedInvoice;
using Brarovo.Framework.Common;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class IncomingReturnedInvoiceDataProvider : DocumentTemplateDataProvider<AbstractInvoiceRecord,IncomingReturnedInvoiceProperties>
    {
        /// <summary>
        /// Creates the provider with no items and no properties, marked as a saved document, so its
        /// data has to come from SetServerRecords and FillData.
        /// </summary>
        public IncomingReturnedInvoiceDataProvider() : this(null, null, true) { }

        public IncomingReturnedInvoiceDataProvider(List<AbstractInvoiceRecord> items, IncomingReturnedInvoiceProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
        {
        }

        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords,Dictionary<Guid,decimal> costs)
        {
            // GetItems is the key selector and GetProperties is the value selector. Each call
            // returns a new list, so every returned invoice becomes its own entry even when two
            // documents have the same items.
            Containers.AddRange(serverRecords.OfType<IncomingReturnedInvoice>().ToDictionary(GetItems, GetProperties));
        }

        private IncomingReturnedInvoiceProperties GetProperties(IncomingReturnedInvoice document)
        {
            // The list record is matched by document id. If no list record matches, or the match
            // is a different record type, the invoice text is left empty.
            var record = ServerRecords.FirstOrDefault(rec => rec.DocumentID.GetValueOrDefault() == document.Id) as IncomingReturnedInvoiceListRecord;
            string outgoingInvoiceText = record != null ? record.OutgoingInvoiceCaption : String.Empty;
            return new IncomingReturnedInvoiceProperties()
            {
                Number = document.DocumentNumber,
                Date = document.DateIncoming,
                Conception = document.Conception,
                Comment = document.Comment,
                DefaultStore = document.DefaultStore,
                InvoiceText = outgoingInvoiceText,
                Supplier = document.Supplier,
                AccountTo = document.AccountTo,
                RevenueAccount = document.RevenueAccount,
                Iban = document.JurPerson == null ? String.Empty : document.JurPerson.Iban,
                SwiftBic = document.JurPerson == null ? String.Empty : document.JurPerson.SwiftBic,
                RegistrationNumber = document.JurPerson == null ? String.Empty : document.JurPerson.RegistrationNumber
            };
        }

        private List<AbstractInvoiceRecord> GetItems(IncomingReturnedInvoice document)
        {
            // Only items of type IncomingReturnedInvoiceItem are converted, and other item types
            // in the document are ignored.
            var result = new List<AbstractInvoiceRecord>();
            foreach(var item in document.Items.OfType<IncomingReturnedInvoiceItem>())
            {
                // A missing numeric value counts as 0. The VAT sum is derived rather than read:
                // Sum 120 with SumWithoutNds 100 gives NDSSum 20. IncomePriceSum is the income
                // price times the amount, so 2.5 × 4 gives 10. The container is looked up by
                // ContainerId, or by the default id when the item has no container.
                var record = new AbstractInvoiceRecord
                {
                    AmountInMeasureUnit = item.Amount,
                    InvoiceProduct = item.Product,
                    NDSPercent = item.NdsPercent ?? 0,
                    Price = item.Price ?? 0,
                    RecordDiscount = item.DiscountSum ?? 0,
                    RecordStore = item.Store,
                    SumWithoutNDS = item.SumWithoutNds ?? 0,
                    RecordSum = item.Sum ?? 0,
                    NDSSum = (item.Sum ?? 0) - (item.SumWithoutNds ?? 0),
                    Item = item,
                    ProductContainer = item.Product.GetContainerById(item.ContainerId.GetValueOrDefault()),
                    IncomePricePerUnit = item.IncomePrice,
                    IncomePriceSum = item.IncomePrice * item.Amount,
                    CustomsDeclarationNumber = item.CustomsDeclarationNumber
                };
                // Turns the amount in measure units into a count of containers. For example, 12
                // units with a container Count of 6 gives 2.
                record.AmountInContainer = record.AmountInMeasureUnit / record.ProductContainer.Count;
                result.Add(record);
            }
            return result;
        }

        public override List<Models.Common.IModelTemplate> ConvertToModels()
        {
            var templates = new List<Models.Common.IModelTemplate>();
            // Each container produces exactly one template, in the order Containers enumerates.
            foreach (var record in Containers)
            {
                var template = new ModelIncomingReturnedInvoice();
                ConvertProperties(template, record.Value);
                ConvertItems(template, record.Key);
                templates.Add(template);
            }
            return templates;
        }

        private void ConvertProperties(Models.Documents.IncomingReturnedInvoice.ModelIncomingReturnedInvoice model, IncomingReturnedInvoiceProperties properties)
        {
            model.Properties.Number = properties.Number;
            model.Properties.Date = properties.Date;
            model.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
            model.Properties.Comment = properties.Comment;
            model.Properties.DefaultStore = ConverterToEntity.ToModelStore(properties.DefaultStore);
            model.Properties.AccountTo = ConverterToEntity.ToModelAccount(properties.AccountTo);
            model.Properties.RevenueAccount = ConverterToEntity.ToModelAccount(properties.RevenueAccount);
            model.Properties.Supplier = ConverterToEntity.ToModelUser(properties.Supplier);
            model.Properties.Invoice = properties.InvoiceText;
            model.Properties.Iban = properties.Iban;
            model.Properties.SwiftBic = properties.SwiftBic;
            model.Properties.RegistrationNumber = properties.RegistrationNumber;
        }

        private void ConvertItems(Models.Documents.IncomingReturnedInvoice.ModelIncomingReturnedInvoice model, IEnumerable<AbstractInvoiceRecord> items)
        {
            foreach (var item in items)
            {
                var templateItem = new ModelIncomingReturnedInvocieItem
                {
                    Product = ConverterToEntity.ToModelProduct(item.Product, item.Product.DefaultSize, item.Store?.GetDepartmentEntity()),
                    Store = ConverterToEntity.ToModelStore(item.Store),
                    Barcode = item.BarCode != null ? ConverterToEntity.ToModelBarcodeContainer(item.BarCode.BarcodeContainer) : null,
                    Container = ConverterToEntity.ToModelContainer(item.ProductContainer),
                    MainUnit = ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit),
                    ContainerCount = item.AmountInContainer,
                    Amount = item.Amount,
                    SumContainer = item.Price,
                    SumTotal = item.RecordSum,
                    SumWithoutNds = item.SumWithoutNDS,
                    NdsPercent = item.NDSPercent,
                    NdsSum = item.NDSSum,
                    CostPrice = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice),
                    CostPriceSum = new Models.Entity.ModelEvaluableDecimalValue
                    {
                        IsEvaluable = false,
                        Value = item.CostPriceSummary
                    },
                    AmountBefore = item.RemainsBefore,
                    AmountAfter = item.RemainsAfter,
                    Discount = item.RecordDiscount,
                    IncomePricePerUnit = item.IncomePricePerUnit,
                    IncomePriceSum = item.IncomePriceSum
                };
                model.Items.Add(templateItem);
                // The invoice total adds up each item's SumTotal on top of whatever value the
                // model already held. For example, items of 100 and 50 add 150.
                model.Properties.SumTotal += templateItem.SumTotal;
            }
        }
    }
}
