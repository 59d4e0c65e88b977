/*
 * Stands in for the server's "stores" service (client: Brarovo.Data's StoreService): balances, costs and the
 * goods move report, from the documents kept in the store (StoreLedger).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Collections;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace BrarovoServer.Services
{
    [Service("stores")]
    public class StoreService
    {
        private readonly EntityStore store;

        public StoreService(EntityStore store)
        {
            this.store = store;
        }

        public StoresProductsBalance GetStoresProductsBalance(DateTime date, List<Store> stores, Guid? excludedDocumentId)
        {
            var ledger = new StoreLedger(store);
            return new StoresProductsBalance(ledger.Balances(date, stores, excludedDocumentId).Select(balance =>
                new StoreProductBalance(balance.Key.Key, balance.Key.Value, balance.Value, Math.Round(balance.Value * ledger.CostPrice(balance.Key.Value, date).Value.Value, 2))));
        }

        public Dictionary<Product, EvaluableDecimalValue> GetCostPrices(DateTime date, List<Product> products)
        {
            var ledger = new StoreLedger(store);
            return products.Distinct().ToDictionary(product => product, product => ledger.CostPrice(product, date));
        }

        /// <summary>
        /// Per product: the balance at the start of the first day and the end of the last, and what each kind of
        /// document moved in between (VAT from the invoices' lines), at cost.
        /// </summary>
        public List<GoodsMoveRecord> GetGoodsMoveReport(DateTime dateFrom, DateTime dateTo, List<Store> stores)
        {
            var ledger = new StoreLedger(store);
            var end = dateTo.Date.AddDays(1);
            var start = ledger.Balances(dateFrom.Date, stores, null);
            var finish = ledger.Balances(end, stores, null);
            var moves = ledger.Documents.Where(d => d.DateIncoming >= dateFrom.Date && d.DateIncoming < end)
                .SelectMany(d => ledger.Movements(d).Where(m => stores.Contains(m.Store)).Select(m => new { Document = d, Movement = m })).ToList();
            var products = start.Keys.Concat(finish.Keys).Select(key => key.Value).Concat(moves.Select(move => move.Movement.Product)).Distinct();
            return products.Select(product =>
            {
                var cost = ledger.CostPrice(product, dateTo).Value.Value;
                Func<decimal, GoodsMoveRecord.DataContainer> balance = amount => new GoodsMoveRecord.DataContainer(amount, 0, Math.Round(amount * cost, 2));
                Func<Func<AbstractDocument, StoreLedger.Movement, bool>, GoodsMoveRecord.DataContainer> moved = kind =>
                {
                    var lines = moves.Where(move => move.Movement.Product.Equals(product) && kind(move.Document, move.Movement)).ToList();
                    var nds = lines.Select(move => move.Document).OfType<AbstractInvoice>().SelectMany(invoice => invoice.Items)
                        .Where(item => lines.Any(move => move.Movement.ItemId == item.Id)).Sum(item => (item.Sum ?? 0) - (item.SumWithoutNds ?? item.Sum ?? 0));
                    var amount = lines.Sum(move => move.Movement.Amount);
                    return new GoodsMoveRecord.DataContainer(amount, nds, Math.Round(amount * cost, 2));
                };
                return new GoodsMoveRecord(product, product.DefaultSalePrice ?? 0,
                    balance(stores.Sum(s => start.GetOrDefault(StoreLedger.Key(s, product)))),
                    balance(stores.Sum(s => finish.GetOrDefault(StoreLedger.Key(s, product)))),
                    moved((d, m) => d is IncomingInvoice || d is ReturnedInvoice),
                    moved((d, m) => d is AbstractOutgoingDocument || d is IncomingReturnedInvoice),
                    moved((d, m) => d is InternalTransfer),
                    moved((d, m) => d is WriteoffDocument),
                    moved((d, m) => d is IncomingInventory && m.Amount > 0),
                    moved((d, m) => d is IncomingInventory && m.Amount < 0));
            }).OrderBy(record => record.Product.NameLocal).ToList();
        }
    }
}
