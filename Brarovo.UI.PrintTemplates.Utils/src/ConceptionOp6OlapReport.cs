/*
 * Restricts an OP6 OLAP report to the payment types of one conception, or keeps all of them when
 * no conception id is given. Each raw OLAP row becomes a signed item, and the items are grouped by
 * conception name. Each group is then padded with zero rows for that conception's payment types
 * that had no data. CreatePrintTemplateFactory runs these steps in order (GetConceptionData, then
 * GetRemainingPaymentTypes and AddBlankPaymentTypes) and passes the sorted result to
 * ConceptionOP6ReportFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.UI.PrintTemplates.Reports.OP6;

namespace Brarovo.UI.PrintTemplates.Utils
{
	// ReSharper disable once UnusedMember.Global
	public class ConceptionOp6OlapReport : Op6OlapReport
	{
		/// <summary>
		/// Guid.Empty means no conception filter; the two-argument constructor leaves it that way.
		/// </summary>
		readonly Guid conceptionId = Guid.Empty;

		public ConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime) : base(sessionId, sessionDateTime)
		{
		}

		public ConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime, Guid conceptionId)
			: base(sessionId, sessionDateTime)
		{
			this.conceptionId = conceptionId;
		}

		protected override IEnumerable<ConfigurablePaymentType> ConfigurablePaymentTypes
		{
			get
			{
				// A payment type whose processor has no conception maps to Guid.Empty, so it
				// survives only when no filter is set.
				return
					conceptionId == Guid.Empty
						? base.ConfigurablePaymentTypes
						: base.ConfigurablePaymentTypes
							.Where(pt => GetConceptionId(pt) == conceptionId);
			}
		}

		protected string GetConceptionName(string paymentTypeId)
		{
			return GetConceptionName(GetConfigurablePaymentType(paymentTypeId));
		}

		protected string GetConceptionName(ConfigurablePaymentType paymentType)
		{
			var processor = (AbstractDocumentProcessor) paymentType.DocumentProcessor;
			var conception = processor.Conception;
			// Payment types without a conception return an empty name, so their rows are grouped
			// under the "" key in GetConceptionData.
			return conception == null ? "" : conception.NameLocal;
		}

		protected Guid GetConceptionId(ConfigurablePaymentType paymentType)
		{
			var processor = (AbstractDocumentProcessor) paymentType.DocumentProcessor;
			var conception = processor.Conception;
			return conception == null ? Guid.Empty : conception.Id;
		}

		/// <summary>
		/// Picks the sign of the amount from the processor type. For example, 5 on a sales
		/// processor returns -5, and 5 on a production processor stays 5. Any other processor type
		/// throws.
		/// </summary>
		protected decimal GetAmountByPaymentTypeOperation(string paymentTypeId, decimal value)
		{
			var processor = (AbstractDocumentProcessor)GetConfigurablePaymentType(paymentTypeId).DocumentProcessor;

			if (processor is SalesDocumentProcessor
				|| processor is OutgoingInvoiceDocumentProcessor
				|| processor is WriteoffDocumentProcessor
				|| processor is InternalTransferProcessor)
				return value*-1;

			if (processor is ProductionDocumentProcessor)
				return value;

			if (processor is TransformationDocumentProcessor)
			{
				var dp = (TransformationDocumentProcessor)processor;
				// Subtracting transformations are negated; every other operation keeps the value.
				return dp.Operation == ItemOperation.SUBSTRACTION ? value*-1 : value;
			}

			throw new BrarovoException(
				string.Format("Unknown DocumentProcessor type {0}", processor.GetType().Name));
		}

		protected override OP6MultiReportFactory CreatePrintTemplateFactory(Report source)
		{
			// The sorted dictionary orders the conception groups before they reach the factory.
			var reportData = new SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>>();

			var data = GetConceptionData(source);
			AddBlankPaymentTypes(data, GetRemainingPaymentTypes(source));

			foreach (var key in data.Keys)
				reportData[key] = data[key];

			return GetPrintTemplateFactory(reportData);
		}

		protected virtual Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> GetConceptionData(Report source)
		{
			// StoreFromId must be present in every row, while StoreToID and DishCode may be null.
			// Rows failing ContainsSameDepartment are dropped before grouping by conception name.
			return
				((List<Dictionary<string, object>>) source.Data).Select(
					p =>
						new
						{
							StoreFrom =
								EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreFromId].ToString())),
							StoreTo =
								p[StoreToID] != null
									? EntityManager.INSTANCE.Get<Store>(new Guid(p[StoreToID].ToString()))
									: null,
							Conception =
								GetConceptionName(p[NonCashPaymentTypeId].ToString()),
							Item =
								new OP6TemplateItem(
									p[DishName].ToString(),
									p[DishCode] != null ? p[DishCode].ToString() : "",
									p[DishMeasureUnit].ToString(),
									GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
									GetAmountByPaymentTypeOperation(p[NonCashPaymentTypeId].ToString(),
									                                Convert.ToDecimal(p[DishAmountInt]))
									)
						}).Where(i => ContainsSameDepartment(i.StoreFrom, i.StoreTo))
						.GroupBy(i => i.Conception)
						.Select(
							i =>
							{
								// The header is built only from the source store of the group's
								// first row, dated with sessionDateTime.
								var properties =
									new OP6TemplateProperties(
										PrintTemplateHeaderSettingsHelper.Create(new List<Store>
											{i.First().StoreFrom}),
										"",
										"",
										sessionDateTime,
										i.Key);

								return
									new KeyValuePair<OP6TemplateProperties, List<OP6TemplateItem>>(properties,
									                                                               i.Select(j => j.Item)
									                                                               	.ToList());
							}
						).ToDictionary(p => p.Key, p => p.Value);
		}

		/// <summary>
		/// Returns the filtered payment types referenced by no row. Rows later dropped by the
		/// department check still count as referenced here.
		/// </summary>
		protected IEnumerable<ConfigurablePaymentType> GetRemainingPaymentTypes(Report source)
		{
			return
				ConfigurablePaymentTypes.Except(
					((List<Dictionary<string, object>>) source.Data).Select(
						p => GetConfigurablePaymentType(p[NonCashPaymentTypeId].ToString())));
		}

		/// <summary>
		/// For every group, each distinct product (name, code and unit) gets one zero-amount item
		/// per data-less payment type whose conception name equals the group key. For example, 2
		/// products and 3 such types add 6 rows.
		/// </summary>
		protected void AddBlankPaymentTypes(
			Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> data,
			IEnumerable<ConfigurablePaymentType> typesWithoutData)
		{
			foreach (var key in data.Keys)
			{
				var items = data[key];

				// ToList snapshots the distinct products so that items can be appended while
				// looping.
				foreach (
					var item in
						items.Select(i => new {i.ProductName, i.ProductCode, i.ProductUnit})
							.Distinct()
							.ToList())
					foreach (
						var paymentType in
							typesWithoutData.Where(p => GetConceptionName(p) == key.Conception))
						items.Add(
							new OP6TemplateItem(
								item.ProductName,
								item.ProductCode,
								item.ProductUnit,
								paymentType.NameLocal,
								paymentType.Id.ToString(),
								paymentType.NameLocal,
								0m,
								0
								)
							);
			}
		}

		protected override OP6MultiReportFactory GetPrintTemplateFactory(
			SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
		{
			return new ConceptionOP6ReportFactory(report);
		}
	}
}
