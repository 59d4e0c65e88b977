/*
 * Builds print models for internal transfers. OnGetDataFromServer takes each InternalTransfer
 * among the server documents, turns its items into UI records, and stores them with the header
 * properties in Containers. ConvertToModels then walks Containers and produces one
 * ModelInternalTransfer per pair.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
	public class InternalTransferDataProvider : DocumentTemplateDataProvider<IncomingDocumentRecord, InternalTransferProperties>
	{
		/// <summary>
		/// Passes no items or properties and marks the document as saved.
		/// </summary>
		public InternalTransferDataProvider() : this(null, null, true)
		{
		}

		public InternalTransferDataProvider(List<IncomingDocumentRecord> items, InternalTransferProperties properties, bool isSavedDocument) : base(items, properties, isSavedDocument)
		{
		}

		protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords, Dictionary<System.Guid, decimal> costs)
		{
			foreach (var item in serverRecords)
			{
				// Documents of any other type are skipped, so a mixed list yields containers only
				// for internal transfers.
				if (!(item is InternalTransfer serverRecord))
					continue;
				
				var properties = new InternalTransferProperties
				{
					Number = serverRecord.DocumentNumber,
					Date = serverRecord.DateIncoming,
					Conception = serverRecord.Conception,
					Comment = serverRecord.Comment,
					StoreFrom = serverRecord.StoreFrom,
					StoreTo = serverRecord.StoreTo
				};
				var items = ConvertServerItemsToUiItems(serverRecord.DocItems, costs).ToList();
				Containers.Add(items, properties);
			}
		}

		public override List<PrintTemplates.Models.Common.IModelTemplate> ConvertToModels()
		{
			var templates = new List<PrintTemplates.Models.Common.IModelTemplate>();
			foreach (var container in Containers)
			{
				var template = new ModelInternalTransfer();
				var incomingDocumentRecords = container.Key;
				var properties = container.Value;
				template.Properties.Number = properties.Number;
				template.Properties.Date = properties.Date;
				template.Properties.Conception = properties.Conception.ToModelConception();
				template.Properties.Comment = properties.Comment;

				template.Properties.StoreFrom = properties.StoreFrom.ToModelStore();
				template.Properties.StoreTo = properties.StoreTo.ToModelStore();

				foreach (var incomingDocumentRecord in incomingDocumentRecords)
				{
					var modelItem = new ModelInternalTransferItem();

					// Product data for each row is resolved against the department of the sending
					// store, and null is passed when StoreFrom is null.
					FillDocumentItemByProduct(modelItem, incomingDocumentRecord, properties.StoreFrom?.GetDepartmentEntity());

					// Both amounts are the stock rests in each store before the transfer.
					modelItem.AmountFrom = incomingDocumentRecord.RestInStoreFromBefore;
					modelItem.AmountTo = incomingDocumentRecord.RestInStoreToBefore;

					template.Items.Add(modelItem);
					// Row totals are added to the header total, so rows of 10 and 15 raise it by
					// 25.
					template.Properties.SumTotal += modelItem.SumTotal;
				}

				templates.Add(template);
			}

			return templates;
		}
	}
}
