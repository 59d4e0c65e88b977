/*
 * Stands in for the server's "olapReport" service (client: 008's OlapReportService, through
 * ServiceClientFactory): the sales cube over the sales that the server keeps (Sales.cs), grouped by the
 * fields asked for, the aggregate fields summed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Brarovo.Common.Data;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("olapReport")]
    public class OlapReportService
    {
        /// <summary>
        /// The fields of the sales cube: the value of each for a sale.
        /// </summary>
        private static readonly Dictionary<string, Func<SaleRecord, object>> salesFields = new Dictionary<string, Func<SaleRecord, object>>
        {
            { "SessionID", sale => sale.Session.Id },
            { "SessionNum", sale => sale.Session.Number },
            { "OpenDate", sale => sale.Session.OpenDate },
            { "Store.Id", sale => sale.Store.Id },
            { "StoreTo.Id", sale => sale.StoreTo == null ? (object)null : sale.StoreTo.Id },
            { "DishName", sale => sale.Product.NameLocal },
            { "DishCode", sale => sale.Product.Num },
            { "DishMeasureUnit", sale => sale.Product.MainUnit.NameLocal },
            { "NonCashPaymentType.Id", sale => sale.PaymentType == null ? (object)null : sale.PaymentType.Id },
            { "HourClose", sale => sale.CloseTime.Hour },
            { "DishAmountInt", sale => sale.Amount },
            { "DishSumInt", sale => sale.Sum }
        };

        private readonly EntityStore store;

        public OlapReportService(EntityStore store)
        {
            this.store = store;
        }

        public Report BuildReport(OlapReports report, DateInterval period, List<string> rowFields, List<string> colFields, List<string> aggregateFields, Dictionary<string, FilterCriteria> filters)
        {
            var keys = rowFields.Concat(colFields).ToList();
            var unknown = keys.Concat(aggregateFields).Concat(filters.Keys).FirstOrDefault(field => !salesFields.ContainsKey(field));
            if (unknown != null)
                throw new ArgumentException("No field " + unknown + " in the " + report + " report");
            var sales = store.All<SaleRecord>()
                .Where(sale => period == null || ((period.From == null || sale.CloseTime >= period.From) && (period.To == null || sale.CloseTime < period.To)))
                .Where(sale => filters.All(filter => ((FilterIncludeValuesCriteria)filter.Value).Values.Contains(Text(salesFields[filter.Key](sale)))));
            return new Report(sales
                .GroupBy(sale => string.Join("\n", keys.Select(key => Text(salesFields[key](sale)))))
                .Select(group =>
                {
                    var row = keys.ToDictionary(key => key, key => salesFields[key](group.First()));
                    foreach (var field in aggregateFields)
                        row[field] = group.Sum(sale => Convert.ToDecimal(salesFields[field](sale), CultureInfo.InvariantCulture));
                    return row;
                })
                .ToList());
        }

        private static string Text(object value)
        {
            return value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}
