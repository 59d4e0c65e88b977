/*
 * Stands in for the server's "deliveryOrdersLoading" service (client: 008's DeliveryOrdersLoadingService).
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("deliveryOrdersLoading")]
    public class DeliveryOrdersLoadingService
    {
        private readonly EntityStore store;

        public DeliveryOrdersLoadingService(EntityStore store)
        {
            this.store = store;
        }

        public DeliveryOrdersBrdDataLoadingResponse GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request)
        {
            return Answer(store, request, Filter(store, request));
        }

        /// <summary>
        /// The orders whose delivery date lies in the request's range and that changed after its revision.
        /// </summary>
        internal static IEnumerable<DeliveryOrder> Filter(EntityStore store, DeliveryOrdersBrdDataLoadingRequest request)
        {
            var filter = request.DeliveryOrdersLoadingRequest;
            return store.All<DeliveryOrder>().Where(o => filter == null
                || DeliveryOrdersService.InRange(o.DeliveryDate, filter.DateFrom, filter.DateTo) && store.RevisionOf(o.Id) > filter.Revision);
        }

        /// <summary>
        /// The orders, with the terminals, their exchange states and the stop list where the client's
        /// revision of them is missing or older than the store's.
        /// </summary>
        internal static DeliveryOrdersBrdDataLoadingResponse Answer(EntityStore store, DeliveryOrdersBrdDataLoadingRequest request, IEnumerable<DeliveryOrder> orders)
        {
            var ordersResponse = new DeliveryOrdersLoadingResponse();
            ordersResponse.DeliveryOrders = orders.ToList();
            ordersResponse.ConflictedOrders = new List<DeliveryOrder>();
            var response = new DeliveryOrdersBrdDataLoadingResponse(request.CustomersLocalRevision, request.StreetsLocalRevision, ordersResponse);
            if (!(request.DeliveryTerminalsRevision >= store.Revision))
                response.DeliveryTerminals = store.All<DeliveryTerminal>().ToList();
            if (!(request.DeliveryTerminalsExchangeStatesRevision >= store.Revision))
                response.DeliveryTerminalsExchangeStates = store.All<DeliveryTerminalExchangeState>().ToList();
            if (!(request.DeliveryStopListItemsRevision >= store.Revision))
                response.DeliveryStopListItems = store.All<DeliveryStopListItem>().ToList();
            return response;
        }
    }
}
