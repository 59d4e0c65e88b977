/*
 * Builds one TORG-16 write-off form per sales, outgoing-invoice or write-off document. Filter and
 * TypeIds tell the caller which document types and ids to load. GetData then receives the loaded
 * documents and a cost map keyed by item id, and turns each document into a header plus numbered,
 * costed rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Framework.Common.Currency;
using Brarovo.UI.PrintTemplates.Documents.Torg16;
using Brarovo.UI.PrintTemplates.Data.WriteOff;

namespace Brarovo.UI.PrintTemplates.Utils
{
	public class Torg16SubReport : IDocumentWithCostSubReport
	{
		readonly Dictionary<DocumentType, List<Guid>> typeIds;

		public Torg16SubReport(Dictionary<DocumentType, List<Guid>> typeIds)
		{
			this.typeIds = typeIds;
		}

		/// <summary>
		/// This shared predicate is also returned by the instance Filter property.
		/// </summary>
		public static Func<DocumentType, bool> FilterCriteria
		{
			get
			{
				return
					dt =>
						dt == DocumentType.SALES_DOCUMENT
					    || dt == DocumentType.OUTGOING_INVOICE
					    || dt == DocumentType.WRITEOFF_DOCUMENT;
			}
		}

		public Dictionary<DocumentType, List<Guid>> TypeIds
		{
			get
			{
				return typeIds;
			}
		}

		public Func<DocumentType, bool> Filter
		{
			get
			{
				return FilterCriteria;
			}
		}

		public virtual IMultiReportFactory GetData(
			Dictionary<DocumentType, List<AbstractDocument>> source,
			Dictionary<Guid, decimal> costs)
		{
			return CreatePrintTemplateFactory(source, costs);
		}

		protected virtual Torg16MultiReportFactory CreatePrintTemplateFactory(
			Dictionary<DocumentType, List<AbstractDocument>> source,
			Dictionary<Guid, decimal> costs)
		{
			var templateData = new SortedDictionary<WriteOffTemplateProperties, IEnumerable<WriteOffTemplateItem>>();

			foreach (var document in source.Values.SelectMany(v => v))
			{
				var items = new List<WriteOffTemplateItem>();
				// Row numbering restarts at 1 for each document.
				var itemCounter = 0;
				foreach (var i in document.DocItems)
				{
					// Items absent from the cost map cost 0. A zero amount gives a unit cost of 0
					// instead of dividing; for example, a cost of 90 over an amount of 4 gives
					// 22.5 before rounding.
					var costWhole = costs.ContainsKey(i.Id) ? costs[i.Id] : 0;
					var costOne = i.Amount != 0 ? CurrencyHelper.MoneyPrecisionMoneyRound(costWhole / i.Amount) : 0;

					items.Add(
						new WriteOffTemplateItem(
							++itemCounter,
							i.Product.Num,
							i.Product.NameLocal,
							i.Product.MainUnit.NameLocal,
							i.Amount,
							costOne,
							costWhole
							)
						);
				}
				// The document total adds the unrounded whole costs, not the rounded unit costs
				// times amounts.
				var sumCost = items.Sum(i => i.CostWhole);

				Account account;
				IEnumerable<Store> stores;
                // Outgoing documents take AccountTo, and use the default store if one is set or
                // else the distinct stores of their items. Write-offs use their own account and
                // store. Any other type throws.
                if (document.DocumentType == DocumentType.SALES_DOCUMENT || document.DocumentType == DocumentType.OUTGOING_INVOICE)
                {
                    var defStore = ((AbstractOutgoingDocument)document).DefaultStore;
                    var doc = (AbstractOutgoingDocument) document;
                    account = ((AbstractOutgoingDocument)document).AccountTo;
                    stores = defStore == null
                                 ? doc.Items.Select(i => i.Store).Distinct()
                                 : new List<Store> { defStore };
                }
                else if (document.DocumentType == DocumentType.WRITEOFF_DOCUMENT)
                {
                    account = document.DocAccount;
                    stores = new List<Store> { document.DocStore };
                }
                else
                {
                    throw new Framework.Common.BrarovoException(
                        string.Format("Incorrect document type {0}", document.DocumentType.GetLocalName()));
                }

				// A null account prints as empty name and code.
				var properties = new WriteOffTemplateProperties(
						PrintTemplateHeaderSettingsHelper.Create(stores),
						CurrencyHelper.CreateCurrencyStr(sumCost),
						account != null ? account.ToString() : "",
                        account != null ? account.Code : "",
						document.DocumentNumber,
						document.DateIncoming,
						stores.Select(s => s.NameLocal),
						document.Comment,
                        ""
						);

				// Add throws if two documents produce properties that the dictionary's ordering
				// treats as equal.
				templateData.Add(properties, items);
			}

			return new Torg16MultiReportFactory(templateData);
		}
	}
}
