/*
 * Turns returned invoices fetched from the server into printable returned-invoice models.
 * OnGetDataFromServer keeps only ReturnedInvoice records. It builds header properties from the
 * document, its legal entity and a matching entry in ServerRecords, rebuilds each
 * ReturnedInvoiceItem as an AbstractInvoiceRecord, and adds the line list with its properties to
 * Containers. ConvertToModels then creates one ModelReturnedInvoice per Containers entry,
 * converting entities through ConverterToEntity and summing line totals into the header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class ReturnedInvoiceDataProvider : DocumentTemplateDataProvider<AbstractInvoiceRecord, ReturnedInvoiceProperties>
    {
        /// <summary>
        /// Chains to the full constructor with no items and no properties, marking the document as
        /// saved.
        /// </summary>
        public ReturnedInvoiceDataProvider()
            : this(null, null, true)
        {
        }

        public ReturnedInvoiceDataProvider(List<AbstractInvoiceRecord> items, ReturnedInvoiceProperties properties, bool isSavedDocument)
            : base(items, properties, isSavedDocument)
        {
        }

        protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
        {
            foreach (var serverRecord in serverRecords)
            {
                var document = serverRecord as ReturnedInvoice;
                if (document != null)
                {
                    // The related incoming invoice caption comes from the list record whose
                    // DocumentID, flattened with GetValueOrFakeDefault, equals this document's Id;
                    // with no match the text is an empty string.
                    var csid = serverRecord.Id;
                    var listRecord = ServerRecords
                        .FirstOrDefault(x => x.DocumentID.GetValueOrFakeDefault() == csid);
                    var incomingInvoiceCaptionString = listRecord != null ? listRecord.IncomingInvoiceCaptionString : "";

                    // The IBAN, SWIFT/BIC and registration number fall back to empty strings when
                    // the document has no JurPerson.
                    var properties = new ReturnedInvoiceProperties
                    {
                        Number = document.DocumentNumber,
                        Date = document.DateIncoming,
                        Conception = document.Conception,
                        Comment = document.Comment,
                        DefaultStore = document.DefaultStore,
                        InvoiceText = incomingInvoiceCaptionString,
                        Supplier = document.Supplier,
                        AccountTo = document.AccountTo,
                        Iban = document.JurPerson == null ? string.Empty : document.JurPerson.Iban,
                        SwiftBic = document.JurPerson == null ? string.Empty : document.JurPerson.SwiftBic,
                        RegistrationNumber = document.JurPerson == null ? string.Empty : document.JurPerson.RegistrationNumber
                    };

                    var items = new List<AbstractInvoiceRecord>();

                    // Only ReturnedInvoiceItem lines are converted; items of other types in
                    // document.Items are left out.
                    foreach (var invoiceItem in document.Items.OfType<ReturnedInvoiceItem>())
                    {
                        // Nullable price, discount and sum values are flattened with
                        // GetValueOrFakeDefault. The VAT sum is derived as Sum minus
                        // SumWithoutNds, so a line with Sum 120 and SumWithoutNds 100 gets NDSSum
                        // 20. The container is looked up on the product by ContainerId.
                        var invoiceRecord = new AbstractInvoiceRecord
                        {
                            AmountInMeasureUnit = invoiceItem.Amount,
                            InvoiceProduct = invoiceItem.Product,
                            NDSPercent = invoiceItem.NdsPercent.GetValueOrFakeDefault(),
                            Price = invoiceItem.Price.GetValueOrFakeDefault(),
                            RecordDiscount = invoiceItem.DiscountSum.GetValueOrFakeDefault(),
                            RecordStore = invoiceItem.Store,
                            SumWithoutNDS = invoiceItem.SumWithoutNds.GetValueOrFakeDefault(),
                            RecordSum = invoiceItem.Sum.GetValueOrFakeDefault(),
                            NDSSum = invoiceItem.Sum.GetValueOrFakeDefault() - invoiceItem.SumWithoutNds.GetValueOrFakeDefault(),
                            Item = invoiceItem,
                            ProductContainer = invoiceItem.Product.GetContainerById(invoiceItem.ContainerId.GetValueOrFakeDefault()),
                            CustomsDeclarationNumber = invoiceItem.CustomsDeclarationNumber
                        };
                        // The quantity in containers is the amount in measure units divided by the
                        // container's Count: 12 units in a container with Count 6 give 2. It
                        // follows the initializer because it needs ProductContainer to be set.
                        invoiceRecord.AmountInContainer = invoiceRecord.AmountInMeasureUnit / invoiceRecord.ProductContainer.Count;

                        items.Add(invoiceRecord);
                    }

                    // The rebuilt line list and its header properties become one entry, which
                    // ConvertToModels turns into one printable document.
                    Containers.Add(items, properties);
                }
            }
        }
        
        public override List<IModelTemplate> ConvertToModels()
        {
            var modelDocuments = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                var modelDocument = new ModelReturnedInvoice();

                var items = container.Key;
                var properties = container.Value;

                // Сначала задаем свойства документу.
                modelDocument.Properties.Number = properties.Number;
                modelDocument.Properties.Date = properties.Date;
                modelDocument.Properties.Conception = Converter.ConverterToEntity.ToModelConception(properties.Conception);
                modelDocument.Properties.Comment = properties.Comment;
                // Entity-valued header fields (conception, store, account, supplier) go through
                // ConverterToEntity; the invoice caption, bank fields and registration number are
                // copied as plain strings.
                modelDocument.Properties.DefaultStore = Converter.ConverterToEntity.ToModelStore(properties.DefaultStore);
                modelDocument.Properties.AccountTo = Converter.ConverterToEntity.ToModelAccount(properties.AccountTo);
                modelDocument.Properties.Supplier = Converter.ConverterToEntity.ToModelUser(properties.Supplier);

                modelDocument.Properties.Invoice = properties.InvoiceText;
                modelDocument.Properties.Iban = properties.Iban;
                modelDocument.Properties.SwiftBic = properties.SwiftBic;
                modelDocument.Properties.RegistrationNumber = properties.RegistrationNumber;
                
                // Теперь добавляем в документ записи.
                foreach (var item in items)
                {
                    // The product is converted with its default size and the department of the
                    // line's store, or null when the store is null. Barcode stays null when the
                    // record has no BarCode. The stored Price goes to SumContainer and RecordSum
                    // to SumTotal. CostPriceSum is marked not evaluable and carries
                    // CostPriceSummary as is.
                    var modelItem = new ModelReturnedInvoiceItem
                    {
                        Product = Converter.ConverterToEntity.ToModelProduct(item.Product, item.Product.DefaultSize, item.Store?.GetDepartmentEntity()),
                        Store = Converter.ConverterToEntity.ToModelStore(item.Store),
                        Barcode = item.BarCode != null ? Converter.ConverterToEntity.ToModelBarcodeContainer(item.BarCode.BarcodeContainer) : null,
                        Container = Converter.ConverterToEntity.ToModelContainer(item.ProductContainer),
                        MainUnit = Converter.ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit),
                        ContainerCount = item.AmountInContainer,
                        Amount = item.Amount,
                        PriceWithoutVat = item.PriceWithoutVat,
                        SumContainer = item.Price,
                        SumTotal = item.RecordSum,
                        SumWithoutNds = item.SumWithoutNDS,
                        NdsPercent = item.NDSPercent,
                        NdsSum = item.NDSSum,
                        CostPrice = Converter.ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice),
                        CostPriceSum = new ModelEvaluableDecimalValue
                        {
                            IsEvaluable = false,
                            Value = item.CostPriceSummary
                        },
                        AmountBefore = item.RemainsBefore,
                        AmountAfter = item.RemainsAfter,
                        Discount = item.RecordDiscount
                    };

                    modelDocument.Items.Add(modelItem);

                    // The header total accumulates each line's SumTotal, that is its RecordSum:
                    // lines of 50 and 30 add 80.
                    modelDocument.Properties.SumTotal += modelItem.SumTotal;
                }

                modelDocuments.Add(modelDocument);
            }

            return modelDocuments;
        }
    }
}
