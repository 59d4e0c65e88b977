/*
 * Stands in for the server's "export" service (client: 008's ExportService, through TransferServiceClientFactory).
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("export")]
    public class ExportService
    {
        private readonly EntityStore store;

        public ExportService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// The external documents of the filter's kinds dated on its days, processed ones only if it says so,
        /// of the stores of its codes, oldest first.
        /// </summary>
        public List<ExternalDocument> ExportDocuments(DocumentExportFilter filter)
        {
            return store.All<ExternalDocument>()
                .Where(d => filter.Types.Contains(d.Type)
                    && d.Date >= filter.DateFrom.Date && d.Date < filter.DateTo.Date.AddDays(1)
                    && (!filter.ProcessedOnly || d.Proccessed == true)
                    && filter.StoreCodesFilter.Contains(d.StoreCode))
                .OrderBy(d => d.Date)
                .ToList();
        }
    }
}
