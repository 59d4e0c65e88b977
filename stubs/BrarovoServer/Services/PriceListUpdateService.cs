/*
 * Stands in for the server's "priceListUpdate" service (client: Brarovo.Data's PriceListUpdateService): the price
 * list of the departments from the price-list items kept in the store. A full update (revision -1, or another
 * day than the known one) holds every item; an incremental one the items saved since the known revision, and
 * the ids of those deleted since. For each product's size in a department (and menu change) the item in force on
 * the target day comes; one that ended before it comes as expired, one that starts later not at all.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("priceListUpdate")]
    public class PriceListUpdateService
    {
        private readonly EntityStore store;

        public PriceListUpdateService(EntityStore store)
        {
            this.store = store;
        }

        public PriceListUpdateDto GetPriceListUpdateFlushed(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments)
        {
            return GetPriceListUpdate(knownRevision, knownDate, targetDay, onlyIncluded, departments, null);
        }

        public PriceListUpdateDto GetPriceListUpdate(int knownRevision, DateTime? knownDate, DateTime targetDay, bool onlyIncluded, HashSet<DepartmentEntity> departments, HashSet<Product> products)
        {
            var full = knownRevision < 0 || knownDate == null || knownDate.Value.Date != targetDay.Date;
            var update = new PriceListUpdateDto(full ? PriceListUpdateType.Full : PriceListUpdateType.Incremental, store.Revision, targetDay.Date);
            var items = store.All<PriceListItem>()
                .Where(item => (departments == null || departments.Contains(item.Department)) && (products == null || products.Contains(item.Product))
                    && (!onlyIncluded || item.Included) && (full || store.RevisionOf(item.Id) > knownRevision));
            foreach (var item in items)
            {
                if (item.Deleted)
                {
                    if (!full)
                        update.DeletedItemIds.Add(item.Id);
                    continue;
                }
                if (item.DateFrom.Date > targetDay.Date)
                    continue;
                (item.DateTo.Date < targetDay.Date ? update.ExpiredPrices : update.CurrentPrices)[item.Key] = item.ToDto();
                if (item.ScheduledDocument != null)
                    update.Documents[item.ScheduledDocument.Id] = item.ScheduledDocument.ToDto();
            }
            return update;
        }
    }
}
