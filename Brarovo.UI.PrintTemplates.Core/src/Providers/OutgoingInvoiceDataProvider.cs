/*
 * Builds print models for outgoing invoices. OnGetDataFromServer turns each OutgoingInvoice into
 * header properties and InvoiceRecord rows and stores the pair in Containers. ConvertToModels maps
 * each pair into a ModelOutgoingInvoice and adds the buyer balance from the injected
 * IBuyersBalances and a sale price for each row. Sale prices come from GetAllPrices, which makes
 * one batch query per department and date pair. Both GetAllPrices and the row lookup pick the
 * department through DepartmentSelector, so their keys match. BeforeBuildReport asks the same
 * balance source to update.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
	public class OutgoingInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, OutgoingInvoiceProperties>, IBeforeBuildReport
	{
		/// <summary>
		/// Balance source that is queried once per invoice in ConvertToModels and refreshed by
		/// BeforeBuildReport.
		/// </summary>
		private readonly IBuyersBalances buyersBalances;

		public OutgoingInvoiceDataProvider(IBuyersBalances buyersBalances) : this(null, null, buyersBalances, true) { }

		public OutgoingInvoiceDataProvider(List<InvoiceRecord> items, OutgoingInvoiceProperties properties, IBuyersBalances buyersBalances, bool isSavedDocument) : base(items, properties, isSavedDocument)
		{
			this.buyersBalances = buyersBalances;
		}

		protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
		{
			foreach (var item in serverRecords)
			{
				if (!(item is OutgoingInvoice serverRecord))
					continue;

				// Only OutgoingInvoiceItem entries are kept, so items of other types appear
				// neither in the rows nor in the store list.
				var details = serverRecord.Items.OfType<OutgoingInvoiceItem>().ToList();

				// ListOfStores is made from the distinct non-null row stores, ordered by name and
				// joined by AsString. Buyer is taken from Supplier. The three bank fields become
				// empty strings when JurPerson is null.
				var properties = new OutgoingInvoiceProperties
				{
					Number = serverRecord.DocumentNumber,
					Date = serverRecord.DateIncoming,
					Conception = serverRecord.Conception,
					Comment = serverRecord.Comment,
					BuyerType = serverRecord.RevenueDebitAccount.Type.CounteragentType,
					Buyer = serverRecord.Supplier,
					DefaultStore = serverRecord.DefaultStore,
					ListOfStores = details.Where(i => i.Store != null).Select(x => x.Store).Distinct().OrderByNameLocal().AsString(),
					AccountRevenue = serverRecord.RevenueAccount,
					AccountTo = serverRecord.AccountTo,
					Iban = serverRecord.JurPerson == null ? string.Empty : serverRecord.JurPerson.Iban,
					SwiftBic = serverRecord.JurPerson == null ? string.Empty : serverRecord.JurPerson.SwiftBic,
					RegistrationNumber = serverRecord.JurPerson == null ? string.Empty : serverRecord.JurPerson.RegistrationNumber,
					DueDate = serverRecord.DueDate,
					PaymentDate = serverRecord.ManualPaymentDate
				};

				var invoiceRecords = new List<InvoiceRecord>();
				// A new list is created for each invoice and handed to every row built from that
				// invoice, so rows share it only within one invoice.
				var persistentInvoiceRecords = new BindingList<InvoiceRecord>();
				foreach (var detail in details)
				{
					invoiceRecords.Add(new InvoiceRecord(detail, serverRecord.Supplier, persistentInvoiceRecords));
				}
				Containers.Add(invoiceRecords, properties);
			}
		}

		public override List<IModelTemplate> ConvertToModels()
		{
			var templates = new List<IModelTemplate>();
			// All prices are fetched before the loop, so each row below only reads from a
			// dictionary.
			var allPrices = GetAllPrices();

			foreach (var container in Containers)
			{
				var template = new ModelOutgoingInvoice();
				var records = container.Key;
				var properties = container.Value;
				template.Properties.Number = properties.Number;
				template.Properties.Date = properties.Date;
				template.Properties.Conception = properties.Conception.ToModelConception();
				template.Properties.Comment = properties.Comment;

				template.Properties.DefaultStore = properties.DefaultStore.ToModelStore();
				template.Properties.ListOfStores = properties.ListOfStores;

				template.Properties.BuyerType = properties.BuyerType.ToModelCounteragentType();
				template.Properties.Buyer = properties.Buyer.ToModelUser();
				template.Properties.BuyerBalance = GetBuyerBalance(properties.Buyer, properties.Date);

				template.Properties.AccountRevenue = properties.AccountRevenue.ToModelAccount();
				template.Properties.AccountTo = properties.AccountTo.ToModelAccount();

				template.Properties.Iban = properties.Iban;
				template.Properties.SwiftBic = properties.SwiftBic;
				template.Properties.RegistrationNumber = properties.RegistrationNumber;
				template.Properties.DueDate = properties.DueDate;
				template.Properties.PaymentDate = properties.PaymentDate;

				foreach (var invoiceRecord in records)
				{
					// The key matches the one built in GetAllPrices. Rows whose department was
					// null were skipped there, so they get an empty dictionary here and
					// ProductSalePrice falls to 0.
					var prices = allPrices.GetOrDefault((DepartmentSelector(properties, invoiceRecord), properties.Date), new Dictionary<ProductSizeKey, decimal>());
					var key = new ProductSizeKey(invoiceRecord.Product, invoiceRecord.ProductSize);
					// SumContainer takes Price and SumTotal takes InPrice. The barcode model is
					// built only when the row has a barcode.
					var modelItemPosition = new ModelOutgoingInvoiceItem
					{
						Product = invoiceRecord.Product.ToModelProduct(invoiceRecord.ProductSize, invoiceRecord.Store?.GetDepartmentEntity()),
						ProductSize = invoiceRecord.ProductSize.ToModelProductSize(),
						Store = invoiceRecord.Store.ToModelStore(),
						Barcode = invoiceRecord.Barcode != null ? invoiceRecord.Barcode.BarcodeContainer.ToModelBarcodeContainer() : null,
						Container = invoiceRecord.Container.ToModelContainer(),
						MainUnit = invoiceRecord.Product.MainUnit.ToModelMeasureUnit(),
						ContainerCount = invoiceRecord.PackageAmount,
						Amount = invoiceRecord.InCount,
						PriceWithoutVat = invoiceRecord.PriceWithoutVat,
						SumContainer = invoiceRecord.Price,
						SumTotal = invoiceRecord.InPrice,
						SumWithoutNds = invoiceRecord.SummWithoutNDS,
						NdsPercent = invoiceRecord.Nds,
						NdsSum = invoiceRecord.NDSSumm,
						CostPrice = invoiceRecord.CostPrice.ToModelEvaluableDecimalValue(),
						CostPriceSum = invoiceRecord.CostPriceSummary.ToModelEvaluableDecimalValue(),
						AmountBefore = invoiceRecord.ChangeBefore,
						AmountAfter = invoiceRecord.ChangeAfter,
						Discount = invoiceRecord.Discount,
						Comment = invoiceRecord.Comment,
						ProductSalePrice = prices.GetOrDefault(key, 0m)
					};
					template.Items.Add(modelItemPosition);
					// The header total is a running sum of the row SumTotal values.
					template.Properties.SumTotal += modelItemPosition.SumTotal;
				}
				templates.Add(template);
			}
			return templates;
		}

		private Dictionary<(DepartmentEntity, DateTime), Dictionary<ProductSizeKey, decimal>> GetAllPrices()
		{
			// Collects the distinct product and size keys needed for each department and date
			// pair.
			var keysByDepartmentAndDate = new Dictionary<(DepartmentEntity, DateTime), HashSet<ProductSizeKey>>();
			foreach (var container in Containers)
			{
				var records = container.Key;
				var properties = container.Value;
				var date = properties.Date;
				foreach (var invoiceRecord in records)
				{
					var key = (DepartmentSelector(properties, invoiceRecord), date);
					// Rows whose department is null from both the default store and their own
					// store get no price query.
					if (key.Item1 == null)
						continue;
					// The set is created the first time a pair is seen. A product and size
					// repeated in several rows or invoices with the same pair is stored once. For
					// example, two invoices on one date in one department that share a product
					// produce a single key.
					if (!keysByDepartmentAndDate.ContainsKey(key))
					{
						keysByDepartmentAndDate[key] = new HashSet<ProductSizeKey>();
					}
					keysByDepartmentAndDate[key].Add(new ProductSizeKey(invoiceRecord.Product, invoiceRecord.ProductSize));
				}
			}

			// Makes one GetPricesForCategory call for each pair, passing its key set, the
			// department, null and the date.
			return keysByDepartmentAndDate.ToDictionary(entry => entry.Key, entry => PriceListItemRepositoryInstance.INSTANCE.GetPricesForCategory(entry.Value, entry.Key.Item1, null, entry.Key.Item2));
		}

		private decimal GetBuyerBalance(User buyer, DateTime date)
		{
			return buyersBalances.GetBuyerBalance(buyer, date);
		}

		/// <summary>
		/// The default store's department takes priority. A row's own store department is used only
		/// when the invoice has no default store or that store has no department, so with a default
		/// store set, every row maps to the same department.
		/// </summary>
		public DepartmentEntity DepartmentSelector(OutgoingInvoiceProperties properties, InvoiceRecord item)
		{
			return properties.DefaultStore?.DepartmentEntity ?? item.Store?.DepartmentEntity;
		}
		
		/// <summary>
		/// Refreshes the buyer balances held by the balance source that GetBuyerBalance queries.
		/// </summary>
		public void BeforeBuildReport()
		{
			buyersBalances.UpdateBalances();
		}
	}
}
