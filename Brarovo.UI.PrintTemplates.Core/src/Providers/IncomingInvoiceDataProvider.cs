/*
 * Turns incoming invoices loaded from the server into print models. OnGetDataFromServer copies
 * each invoice's header fields into properties, wraps every IncomingInvoiceItem in an
 * InvoiceRecord, and stores that list against the properties in the inherited Containers map.
 * ConvertToModels then loads sale prices once through GetPrices using the four selector methods.
 * It builds one ModelIncomingInvoice per container, giving each line a sale price looked up by
 * department, date, product and size, and keeping a running total.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
	public class IncomingInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, IncomingInvoiceProperties>
	{
		public IncomingInvoiceDataProvider() : this(null, null, true)
		{
		}

		public IncomingInvoiceDataProvider(List<InvoiceRecord> items, IncomingInvoiceProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
		{
		}

		protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
		{
			foreach (var record in serverRecords)
			{
				// Documents that are not incoming invoices are skipped.
				if (record is IncomingInvoice incomingInvoice)
				{
					// When the invoice has no JurPerson, the IBAN, SWIFT/BIC and registration
					// number fields become empty strings rather than null.
					var properties = new IncomingInvoiceProperties
					{
						Number = incomingInvoice.DocumentNumber,
						Date = incomingInvoice.DateIncoming,
						Conception = incomingInvoice.Conception,
						IncomingNumber = incomingInvoice.IncomingDocumentNumber,
						Comment = incomingInvoice.Comment,
						Supplier = incomingInvoice.Supplier,
						DefaultStore = incomingInvoice.DefaultStore,
						Employee = incomingInvoice.EmployeePassToAccount,
						InvoiceText = incomingInvoice.Invoice,
						DateFrom = incomingInvoice.IncomingDate,
						DateDue = incomingInvoice.DueDate,
						TransportInvoiceNumber = incomingInvoice.TransportInvoiceNumber,
						Iban = incomingInvoice.JurPerson == null ? string.Empty : incomingInvoice.JurPerson.Iban,
						SwiftBic = incomingInvoice.JurPerson == null ? string.Empty : incomingInvoice.JurPerson.SwiftBic,
						RegistrationNumber = incomingInvoice.JurPerson == null ? string.Empty : incomingInvoice.JurPerson.RegistrationNumber
					};
					var items = new List<InvoiceRecord>();
					// A fresh empty list is made per invoice and handed to each of its records;
					// this method adds nothing to it.
					var bindingList = new BindingList<InvoiceRecord>();
					// OfType drops any item that is not an IncomingInvoiceItem.
					foreach (var item in incomingInvoice.Items.OfType<IncomingInvoiceItem>())
					{
						items.Add(new InvoiceRecord(item, incomingInvoice.Supplier, bindingList));
					}
					Containers.Add(items, properties);
				}
			}
		}

		public override List<IModelTemplate> ConvertToModels()
		{
			var list = new List<IModelTemplate>();
			// Prices are fetched once for all containers. The result is keyed by a department and
			// date pair, each mapping product size keys to a sale price, as the lookups below use
			// it.
			var prices = GetPrices(DepartmentSelector, DateSelector, ProductSelector, ProductSizeSelector);
			foreach (var container in Containers)
			{
				var model = new ModelIncomingInvoice();
				var items = container.Key;
				var properties = container.Value;
				model.Properties.Number = properties.Number;
				model.Properties.Date = properties.Date;
				model.Properties.Conception = properties.Conception.ToModelConception();
				model.Properties.IncomingNumber = properties.IncomingNumber;
				model.Properties.Comment = properties.Comment;
				model.Properties.Supplier = properties.Supplier.ToModelUser();
				model.Properties.DefaultStore = properties.DefaultStore.ToModelStore();
				model.Properties.Employee = properties.Employee.ToModelUser();
				model.Properties.InvoiceText = properties.InvoiceText;
				// Missing incoming or due dates become DateTime.MaxValue, because the model fields
				// take a non-null date.
				model.Properties.DateFrom = properties.DateFrom ?? DateTime.MaxValue;
				model.Properties.DateDue = properties.DateDue ?? DateTime.MaxValue;
				model.Properties.TransportInvoiceNumber = properties.TransportInvoiceNumber;
				model.Properties.Iban = properties.Iban;
				model.Properties.SwiftBic = properties.SwiftBic;
				model.Properties.RegistrationNumber = properties.RegistrationNumber;
				// An invoice whose department and date have no price entry gets an empty map, so
				// every line's ProductSalePrice falls back to zero.
				var pairs = prices.GetOrDefault((DepartmentSelector(properties), DateSelector(properties)), new Dictionary<ProductSizeKey, decimal>());
				foreach (var item in items)
				{
					// The key is built with the same selectors passed to GetPrices, so it matches
					// the stored price keys.
					var key = new ProductSizeKey(ProductSelector(item), ProductSizeSelector(item));
					// A null ActualAmount prints as 0, and a missing barcode leaves Barcode null.
					// With no store, the product is converted with a null department.
					var invoiceItem = new ModelIncomingInvoiceItem
					{
						Product = item.Product.ToModelProduct(item.Product.DefaultSize, item.Store?.GetDepartmentEntity()),
						Store = item.Store.ToModelStore(),
						Barcode = item.Barcode != null ? item.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null,
						Container = item.Container.ToModelContainer(),
						MainUnit = item.Product.MainUnit.ToModelMeasureUnit(),
						ContainerCount = item.PackageAmount,
						Amount = item.InCount,
						ActualAmount = item.ActualAmount ?? 0,
						PriceWithoutVat = item.PriceWithoutVat,
						SumContainer = item.Price,
						SumTotal = item.InPrice,
						SumWithoutNds = item.SummWithoutNDS,
						NdsPercent = item.Nds,
						NdsSum = item.NDSSumm,
						CostPrice = item.CostPrice.ToModelEvaluableDecimalValue(),
						CostPriceSum = item.CostPriceSummary.ToModelEvaluableDecimalValue(),
						AmountBefore = item.ChangeBefore,
						AmountAfter = item.ChangeAfter,
						Discount = item.Discount,
						ProductSalePrice = pairs.GetOrDefault(key, decimal.Zero),
						SupplierProduct = item.SupplierProduct.ToModelProduct(item.Product.DefaultSize, item.Store?.GetDepartmentEntity())
					};
					model.Items.Add(invoiceItem);
					// The invoice total adds up each line's SumTotal, which is taken from the
					// record's InPrice.
					model.Properties.SumTotal += invoiceItem.SumTotal;
				}
				list.Add(model);
			}
			return list;
		}

		/// <summary>
		/// Used both as the department selector for GetPrices and to build the lookup key, so
		/// prices are resolved through the invoice's default store.
		/// </summary>
		public DepartmentEntity DepartmentSelector(IncomingInvoiceProperties properties)
		{
			return properties.DefaultStore.DepartmentEntity;
		}

		public DateTime DateSelector(IncomingInvoiceProperties properties)
		{
			return properties.Date;
		}

		public Product ProductSelector(InvoiceRecord record)
		{
			return record.Product;
		}

		/// <summary>
		/// Sale prices are always looked up for the product's default size, not for any size the
		/// line may carry.
		/// </summary>
		public ProductSize ProductSizeSelector(InvoiceRecord record)
		{
			return record.Product.DefaultSize;
		}
	}
}
