/*
 * Stands in for the server's "deliveryOrdersDraft" service (client: 008's DeliveryOrdersDraftService).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("deliveryOrdersDraft")]
    public class DeliveryOrdersDraftService
    {
        private readonly EntityStore store;

        public DeliveryOrdersDraftService(EntityStore store)
        {
            this.store = store;
        }

        public ICollection<DeliveryOrderDraft> LoadDeliveryOrderDraft(Guid? deliveryOrderId)
        {
            return LoadDeliveryOrdersDraft(new[] { deliveryOrderId.Value });
        }

        public ICollection<DeliveryOrderDraft> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds)
        {
            return store.All<DeliveryOrderDraft>().Where(d => deliveryOrderIds.Contains(d.DeliveryOrder.Id)).ToList();
        }

        /// <summary>
        /// Removes the order's drafts and gives their ids.
        /// </summary>
        public ICollection<Guid> DeleteDeliveryOrderDrafts(Guid? deliveryOrderId)
        {
            var ids = LoadDeliveryOrderDraft(deliveryOrderId).Select(d => d.Id).ToList();
            ids.ForEach(store.Remove);
            return ids;
        }
    }
}
