using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Collections;
using Brarovo.Common.Components;
using Brarovo.Common.Models;
using Brarovo.Data;
using Brarovo.UI.Common;

namespace Brarovo.Common.Lib.Helpers.Mapping
{
    /// <summary>
    /// Makes the lines of an inventory's editor in three steps: the amounts found (second step, after the
    /// document's own lines), then the book balances and costs from the server (third step).
    /// </summary>
    public static class InventoryFormRecordHelper
    {
        /// <summary>
        /// The sum of the shortage: the lines whose amount found is below the book balance (lines at an estimated
        /// cost only when countEstimated says so).
        /// </summary>
        public static decimal GetShortageSum(IEnumerable<InventoryFormRecord> records, Func<bool> countEstimated)
        {
            return -Differences(records, countEstimated).Where(sum => sum < 0).Sum();
        }

        /// <summary>
        /// The sum of the surplus: the lines whose amount found is above the book balance.
        /// </summary>
        public static decimal GetSurplusSum(IEnumerable<InventoryFormRecord> records, Func<bool> countEstimated)
        {
            return Differences(records, countEstimated).Where(sum => sum > 0).Sum();
        }

        private static IEnumerable<decimal> Differences(IEnumerable<InventoryFormRecord> records, Func<bool> countEstimated)
        {
            return records.Where(record => record.FullAdditionCostPrice != null && (!record.FullAdditionCostPrice.Evaluative || countEstimated()))
                .Select(record => record.FullAdditionCostPrice.Value ?? 0);
        }

        /// <summary>
        /// One line per product of the document: the amount found in all its lines, in the package of the first.
        /// </summary>
        public static IEnumerable<InventoryFormRecord> GetSecondStepRecords(IncomingInventory document)
        {
            return document.Items.GroupBy(item => item.Product).Select(lines =>
            {
                var first = lines.First();
                var container = first.Product.GetContainerById(first.ContainerId ?? Guid.Empty);
                var amount = lines.Sum(item => item.Amount);
                return new InventoryFormRecord
                {
                    Product = first.Product,
                    Container = container,
                    Barcode = BarcodeRecord.Find(first.Product, container),
                    ContainerCount = container.PackagesOf(amount),
                    FullAmount = amount,
                    Info = string.Join("; ", lines.Select(item => item.Comment).Where(comment => !string.IsNullOrEmpty(comment)))
                };
            });
        }

        /// <summary>
        /// The costs that the processed document fixed: the cost of a unit of each product it corrected.
        /// </summary>
        public static Dictionary<Product, decimal> GetFixedItemsCosts(AsyncCallHelper<List<StoreTransactionInfo>> helper, Guid documentId)
        {
            if (!helper.Call(ServiceClientFactory.DocumentService.GetDocumentTransactions(documentId)) || helper.Value == null)
            {
                return new Dictionary<Product, decimal>();
            }
            return helper.Value.Where(transaction => transaction.Amount.GetValueOrDefault() != 0)
                .GroupBy(transaction => transaction.Product)
                .ToDictionary(group => group.Key, group => group.Sum(t => t.Sum.GetValueOrDefault()) / group.Sum(t => t.Amount.GetValueOrDefault()));
        }

        /// <summary>
        /// The lines with the book balances of the store before the document and their costs, and a line for each
        /// product that the store holds and the document did not find.
        /// </summary>
        public static IEnumerable<InventoryFormRecord> GetThirdStepRecords(AsyncCallHelper<StoresProductsBalance> balanceHelper,
            AsyncCallHelper<Dictionary<Product, EvaluableDecimalValue>> costHelper, Dictionary<Product, decimal> fixedItemsCosts,
            List<InventoryFormRecord> records, DateTime date, Store store, Guid documentId)
        {
            var result = records.ToList();
            if (!balanceHelper.Call(ServiceClientFactory.StoreService.GetStoresProductsBalance(date, new List<Store> { store }, documentId)))
            {
                return result;
            }
            var balances = balanceHelper.Value.Balances.Where(balance => balance.Store.Equals(store)).ToList();
            foreach (var balance in balances.Where(balance => balance.Amount != 0 && result.All(record => !record.Product.Equals(balance.Product))))
            {
                var container = balance.Product.GetContainerById(Guid.Empty);
                result.Add(new InventoryFormRecord { Product = balance.Product, Container = container, Barcode = BarcodeRecord.Find(balance.Product, container) });
            }
            var costs = costHelper.Call(ServiceClientFactory.StoreService.GetCostPrices(date, result.Select(record => record.Product).ToList()))
                ? costHelper.Value
                : new Dictionary<Product, EvaluableDecimalValue>();
            foreach (var record in result)
            {
                decimal fixedCost;
                var cost = fixedItemsCosts.TryGetValue(record.Product, out fixedCost)
                    ? new EvaluableDecimalValue(false, fixedCost)
                    : costs.ContainsKey(record.Product) ? costs[record.Product] : new EvaluableDecimalValue(true, record.Product.EstimatedPurchasePrice);
                record.BookCount = balances.Where(balance => balance.Product.Equals(record.Product)).Sum(balance => balance.Amount);
                record.CostPrice = cost;
                record.SumBefore = cost.Multiply(record.BookCount);
                record.SumAfter = cost.Multiply(record.FullAmount);
                record.FullAdditionCount = record.FullAmount - record.BookCount;
                record.FullAdditionCostPrice = cost.Multiply(record.FullAdditionCount);
            }
            return result;
        }
    }
}
