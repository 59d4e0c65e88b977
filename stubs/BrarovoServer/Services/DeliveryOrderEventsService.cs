/*
 * Stands in for the server's "deliveryOrderEventsService" service (client: 008's DeliveryOrderEventsService):
 * the events go to the store's event list and the console.
 */
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("deliveryOrderEventsService")]
    public class DeliveryOrderEventsService
    {
        private readonly EntityStore store;

        public DeliveryOrderEventsService(EntityStore store)
        {
            this.store = store;
        }

        public void FireDeliveryOrderViewed(DeliveryOrder deliveryOrder)
        {
            store.AddEvent("Delivery order " + deliveryOrder.DeliveryNumber + " viewed");
        }

        public void FireDeliveryOrdersExcelExported()
        {
            store.AddEvent("Delivery orders exported to Excel");
        }
    }
}
