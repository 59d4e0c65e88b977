/*
 * Turns the OP6 OLAP rows into one net movement list per store, instead of one list per source and
 * destination pair. For each distinct non-empty store id that appears as a source or a
 * destination, it takes the rows that involve that store and sums their amounts by product and
 * payment type. It then emits one group keyed by that store with an empty second id. The base
 * CreatePrintTemplateFactory treats an empty second id as no destination, so it skips the
 * department check and hands each group to ExtraOP6ReportFactory.
 */
namespace Brarovo.UI.PrintTemplates.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Framework.Common;
    using PrintTemplates.Reports.OP6;
    using Brarovo.Common.Data;
    using Brarovo.Data;

    public class ExtraOp6OlapReport : Op6OlapReport
    {
        public ExtraOp6OlapReport(Guid sessionId, DateTime sessionDateTime) : base(sessionId, sessionDateTime)
        {
        }

        protected override System.Collections.Generic.IEnumerable<System.Linq.IGrouping<Pair<Guid, Guid>, OP6TemplateItem>> GetOp6Data(Report source)
        {
            var dataStoreFrom = source.Data.Select(p => new Guid(p[StoreFromId].ToString()));
            // Rows with no destination map to Guid.Empty, and the Where below drops that value, so
            // it never becomes a store of its own.
            var dataStoreTo = source.Data.Select(p => p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty);

            var result = new System.Collections.Generic.List<IGrouping<Pair<Guid, Guid>, OP6TemplateItem>>();
            foreach (var storeId in dataStoreFrom.Union(dataStoreTo).Where(s => s != Guid.Empty))
            {
                var template = source.Data.Select(p => new
                                                      {
                                                          StoreFromId = new Guid(p[StoreFromId].ToString()),
                                                          StoreToId = p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty,
                                                          ProductName = p[DishName].ToString(),
                                                          ProductCode = p[DishCode] != null ? p[DishCode].ToString() : "",
                                                          ProductMeasureUnit = p[DishMeasureUnit].ToString(),
                                                          PaymentType = GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                                                          Amount = Convert.ToDecimal(p[DishAmountInt])
                                                      })
                    .Where(i => i.StoreFromId == storeId || i.StoreToId == storeId)
                    .GroupBy(i => new { i.ProductName, i.ProductCode, i.ProductMeasureUnit, i.PaymentType }, 
                                (i, list) => 
                                    new OP6TemplateItem(
                                    i.ProductName, i.ProductCode, i.ProductMeasureUnit, i.PaymentType, list.Where(a => a.StoreToId == storeId).Sum(a => a.Amount) - list.Where(a => a.StoreFromId == storeId).Sum(a => a.Amount)));

                // Every item gets the same key, so this yields exactly one group per store. That
                // group is never empty, because storeId was taken from at least one row.
                result.AddRange(template.GroupBy(i => new Pair<Guid, Guid>(storeId, Guid.Empty), i => i));
            }
            return result;
        }

        protected override Brarovo.UI.PrintTemplates.Reports.OP6.OP6MultiReportFactory GetPrintTemplateFactory(SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            return new ExtraOP6ReportFactory(report);
        }
    }
}
