/*
 * Stands in for the server's "salesReport" service (client: 008's SalesReportService, through
 * ServiceClientFactory): the sales that the server keeps (Sales.cs) by the document they were written into,
 * at the products' cost on the day of the sale (StoreLedger).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("salesReport")]
    public class SalesReportService
    {
        private readonly EntityStore store;

        public SalesReportService(EntityStore store)
        {
            this.store = store;
        }

        public List<DishSale> GetSalesByDocumentIds(List<Guid> documentIds)
        {
            var ledger = new StoreLedger(store);
            return store.All<SaleRecord>()
                .Where(sale => sale.DocumentId != null && documentIds.Contains(sale.DocumentId.Value))
                .GroupBy(sale => new { sale.DocumentId, sale.Product })
                .Select(group => new DishSale(group.Key.DocumentId, group.Key.Product, group.Sum(sale => sale.Amount), group.Sum(sale => sale.Sum),
                    group.Sum(sale => sale.SumWithoutNds), group.Sum(sale => Math.Round(sale.Amount * ledger.CostPrice(sale.Product, sale.CloseTime).Value.Value, 2))))
                .ToList();
        }
    }
}
