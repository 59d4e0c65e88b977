/*
 * The stores' goods as the server's documents move them: each document's movements (a product's amount into a
 * store, or out of it when negative), the balances they add up to, and the cost of a product's unit (the
 * average price of the incoming invoices up to a day; the product's estimated purchase price, as an estimate,
 * where none is). An inventory moves the difference between the amounts found and the book balance. Dishes are
 * not kept in stores: only accountable products move.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;

namespace BrarovoServer
{
    public sealed class StoreLedger
    {
        private readonly EntityStore store;

        public StoreLedger(EntityStore store)
        {
            this.store = store;
        }

        public sealed class Movement
        {
            public Movement(Guid itemId, Store store, Product product, decimal amount)
            {
                ItemId = itemId;
                Store = store;
                Product = product;
                Amount = amount;
            }

            public Guid ItemId { get; private set; }

            public Store Store { get; private set; }

            public Product Product { get; private set; }

            public decimal Amount { get; private set; }
        }

        public IEnumerable<AbstractDocument> Documents
        {
            get { return store.All<AbstractDocument>().OrderBy(document => document.DateIncoming); }
        }

        public IEnumerable<Movement> Movements(AbstractDocument document)
        {
            return AllMovements(document).Where(movement => movement.Product.Type == null || movement.Product.Type.Accountable);
        }

        /// <summary>
        /// The movements of each line of the document, of goods kept in stock or not (dishes).
        /// </summary>
        public IEnumerable<Movement> AllMovements(AbstractDocument document)
        {
            var invoice = document as AbstractInvoice;
            if (invoice != null)
            {
                var sign = document is IncomingInvoice || document is IncomingReturnedInvoice ? 1 : -1;
                return invoice.Items.Select(item => new Movement(item.Id, item.Store ?? invoice.DefaultStore, item.Product, sign * item.Amount));
            }
            var transfer = document as InternalTransfer;
            if (transfer != null)
            {
                return transfer.DocItems.SelectMany(item => new[]
                {
                    new Movement(item.Id, transfer.StoreFrom, item.Product, -item.Amount),
                    new Movement(item.Id, transfer.StoreTo, item.Product, item.Amount)
                });
            }
            var writeoff = document as WriteoffDocument;
            if (writeoff != null)
            {
                return writeoff.DocItems.Select(item => new Movement(item.Id, writeoff.Store, item.Product, -item.Amount));
            }
            var production = document as ProductionDocument;
            if (production != null)
            {
                return production.DocItems.Select(item => new Movement(item.Id, production.StoreTo, item.Product, item.Amount));
            }
            var transformation = document as TransformationDocument;
            if (transformation != null)
            {
                return transformation.DocItems.Select(item => new Movement(item.Id, transformation.StoreFrom, item.Product, -item.Amount))
                    .Concat(new[] { new Movement(transformation.Id, transformation.StoreTo, transformation.Product, transformation.Amount) });
            }
            var disassemble = document as DisassembleDocument;
            if (disassemble != null)
            {
                return disassemble.DocItems.Select(item => new Movement(item.Id, disassemble.StoreTo, item.Product, item.Amount))
                    .Concat(new[] { new Movement(disassemble.Id, disassemble.StoreFrom, disassemble.Product, -disassemble.Amount) });
            }
            var inventory = document as IncomingInventory;
            if (inventory != null)
            {
                var found = inventory.Items.Where(item => item.Product != null).GroupBy(item => item.Product).ToDictionary(group => group.Key, group => group.Sum(item => item.Amount));
                var book = Balances(inventory.DateIncoming, new[] { inventory.Store }, inventory.Id);
                return found.Keys.Union(book.Keys.Select(key => key.Value))
                    .Select(product => new Movement(inventory.Id, inventory.Store, product,
                        found.GetOrDefault(product) - book.GetOrDefault(Key(inventory.Store, product))));
            }
            return Enumerable.Empty<Movement>();
        }

        public static KeyValuePair<Store, Product> Key(Store store, Product product)
        {
            return new KeyValuePair<Store, Product>(store, product);
        }

        /// <summary>
        /// The amount of each product in the stores before the date, leaving out one document (or none).
        /// </summary>
        public Dictionary<KeyValuePair<Store, Product>, decimal> Balances(DateTime date, IEnumerable<Store> stores, Guid? excludedDocumentId)
        {
            var storeList = stores.ToList();
            return Documents.Where(document => document.DateIncoming < date && document.Id != excludedDocumentId)
                .SelectMany(Movements)
                .Where(movement => storeList.Contains(movement.Store))
                .GroupBy(movement => Key(movement.Store, movement.Product))
                .ToDictionary(group => group.Key, group => group.Sum(movement => movement.Amount));
        }

        public EvaluableDecimalValue CostPrice(Product product, DateTime date)
        {
            var items = Documents.OfType<IncomingInvoice>().Where(invoice => invoice.DateIncoming <= date)
                .SelectMany(invoice => invoice.Items).Where(item => item.Product.Equals(product) && item.Sum != null).ToList();
            var amount = items.Sum(item => item.Amount);
            return amount != 0
                ? new EvaluableDecimalValue(false, Math.Round(items.Sum(item => item.Sum.Value) / amount, 4))
                : new EvaluableDecimalValue(true, product.EstimatedPurchasePrice ?? 0);
        }

        /// <summary>
        /// The cost of each line of the document (by the line's id): its amount at the product's cost on the day.
        /// </summary>
        public Dictionary<Guid, decimal> ItemsCosts(AbstractDocument document)
        {
            return Movements(document).Where(movement => movement.Amount != 0 && movement.ItemId != document.Id)
                .GroupBy(movement => movement.ItemId)
                .ToDictionary(group => group.Key, group => Math.Round(Math.Abs(group.First().Amount) * CostPrice(group.First().Product, document.DateIncoming).Value.Value, 2));
        }

        public List<StoreTransactionInfo> Transactions(AbstractDocument document)
        {
            return Movements(document).Where(movement => movement.Amount != 0)
                .Select(movement => new StoreTransactionInfo(movement.Store, movement.Product, movement.Amount,
                    Math.Round(movement.Amount * CostPrice(movement.Product, document.DateIncoming).Value.Value, 2)))
                .ToList();
        }
    }
}
