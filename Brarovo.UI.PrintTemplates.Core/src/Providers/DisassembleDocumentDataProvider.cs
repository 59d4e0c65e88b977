/*
 * Turns disassembly documents loaded from the server into print models. OnGetDataFromServer fills
 * the inherited Containers map, pairing each document's converted component list with its
 * properties, which also carry a record for the product being taken apart. ConvertToModels then
 * walks that map and builds one ModelDisassemble per entry, so an empty map yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents;
using Brarovo.UI.PrintTemplates.Models.Documents.Disassemble;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
	public class DisassembleDocumentDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, DisassembleDocumentProperties>
	{
		public DisassembleDocumentDataProvider() : this(null, null, true)
		{
		}

		public DisassembleDocumentDataProvider(List<IncomingDocumentRecord> items, DisassembleDocumentProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
		{
		}

		protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<Guid, decimal> costs)
		{
			foreach (var record in serverRecords)
			{
				// Records of any other document type are skipped, so a mixed list produces
				// containers only for disassembly documents.
				if (record is DisassembleDocument disassembleDocument)
				{
					var properties = new DisassembleDocumentProperties
					{
						Number = disassembleDocument.DocumentNumber,
						Datе = disassembleDocument.DateIncoming,
						StoreFrom = disassembleDocument.StoreFrom,
						StoreTo = disassembleDocument.StoreTo,
						Conception = disassembleDocument.Conception,
						Comment = disassembleDocument.Comment
					};
					// ToList runs the conversion once, so the cost sum below and the stored
					// container use the same item objects.
					var items = ConvertServerItemsToUiItems(disassembleDocument.DocItems, costs).ToList();
					// The source product becomes a standalone item with the default product size
					// and amount factor, and gets a new Guid on every load.
					var product = new IncomingDocumentItem(
						Guid.NewGuid(), 0, disassembleDocument.Product, ProductSizeServerConstants.INSTANCE.DefaultProductSize, ProductSizeServerConstants.INSTANCE.DefaultAmountFactor,
						disassembleDocument.Amount, disassembleDocument.AmountUnit, disassembleDocument.ContainerId.GetValueOrFakeDefault(), null);
					var incomingDocumentRecord = new IncomingDocumentRecord(product)
					{
						CostWhole = items.Sum(item => item.CostWhole)
					};
					// Unit cost is the summed component cost divided by the product amount,
					// rounded to money precision; e.g. components 40 + 110 = 150 for amount 3
					// gives 50. A zero amount gives zero instead of dividing by zero.
					incomingDocumentRecord.CostForOne = incomingDocumentRecord.Amount != decimal.Zero ? Framework.Common.Currency.CurrencyHelper.MoneyPrecisionMoneyRound(incomingDocumentRecord.CostWhole / incomingDocumentRecord.Amount) : decimal.Zero;
					properties.ProductRecord = incomingDocumentRecord;
					Containers.Add(items, properties);
				}
			}
		}

		public override List<IModelTemplate> ConvertToModels()
		{
			var list = new List<IModelTemplate>();
			foreach (var container in Containers)
			{
				var model = new ModelDisassemble();
				var items = container.Key;
				var properties = container.Value;
				model.Properties.Number = properties.Number;
				model.Properties.Date = properties.Datе;
				model.Properties.Conception = properties.Conception.ToModelConception();
				model.Properties.Comment = properties.Comment;
				model.Properties.StoreFrom = properties.StoreFrom.ToModelStore();
				model.Properties.StoreTo = properties.StoreTo.ToModelStore();
				foreach (var item in items)
				{
					var invoiceItem = new ModelDisassembleItem();
					// The department comes from the source store, and is null when there is no
					// source store.
					FillDocumentItemByProduct(invoiceItem, item, properties.StoreFrom?.DepartmentEntity);
					model.Items.Add(invoiceItem);
					// The total covers only the component lines; the product row filled below is
					// not added to it.
					model.Properties.SumTotal += invoiceItem.SumTotal;
				}
				model.Properties.ProductInfo = new BaseModelDocumentItem();
				FillDocumentItemByProduct(model.Properties.ProductInfo, properties.ProductRecord, properties.StoreFrom?.DepartmentEntity);
				list.Add(model);
			}
			return list;
		}
	}
}
