/*
 * Stands in for the server's "deliveryOrders" service (client: 008's DeliveryOrdersService).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("deliveryOrders")]
    public class DeliveryOrdersService
    {
        private readonly EntityStore store;

        public DeliveryOrdersService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// An order that is neither closed nor cancelled.
        /// </summary>
        internal static bool IsActive(AbstractDeliveryOrder order)
        {
            return order.DeliveryStatus != DeliveryStatus.CLOSED && order.DeliveryStatus != DeliveryStatus.CANCELLED;
        }

        internal static bool InRange(DateTime date, DateTime? from, DateTime? to)
        {
            return (from == null || date >= from) && (to == null || date <= to);
        }

        public DeliveryOrderSaveResult SaveDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            var stored = store.Get<DeliveryOrder>(deliveryOrder.Id);
            if (stored != null && !IsActive(stored))
            {
                return Conflict(stored);
            }
            store.Save(deliveryOrder);
            return new DeliveryOrderSaveResult(false, null);
        }

        public DeliveryOrderSaveResult CancelDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            var stored = Find(deliveryOrder.Id);
            if (!IsActive(stored))
            {
                return Conflict(stored);
            }
            stored.DeliveryStatus = DeliveryStatus.CANCELLED;
            store.Save(stored);
            return new DeliveryOrderSaveResult(false, null);
        }

        public DeliveryOrder AssignOperator(User deliveryOperator, Guid? deliveryId)
        {
            var order = Find(deliveryId.Value);
            order.Courier = deliveryOperator;
            store.Save(order);
            return order;
        }

        public void ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders)
        {
            foreach (var order in deliveryOrders.Select(o => Find(o.Id)))
            {
                order.DeliveryStatus = DeliveryStatus.CLOSED;
                store.Save(order);
            }
        }

        /// <summary>
        /// Stores both orders as given; the drafts of each old order id of idMappings go to the new id.
        /// </summary>
        public DeliveryOrderSaveResult MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings)
        {
            store.Save(orderToOldTerminal.Value);
            store.Save(orderToNewTerminal.Value);
            foreach (var draft in store.All<DeliveryOrderDraft>())
            {
                Guid newId;
                if (idMappings.TryGetValue(draft.DeliveryOrder.Id, out newId))
                {
                    draft.DeliveryOrder = Find(newId);
                }
            }
            return new DeliveryOrderSaveResult(false, null);
        }

        public DeliveryOrdersBrdDataLoadingResponse LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId)
        {
            var orders = deliveryOrderId == null
                ? DeliveryOrdersLoadingService.Filter(store, request)
                : new[] { Find(deliveryOrderId.Value) };
            return DeliveryOrdersLoadingService.Answer(store, request, orders);
        }

        public DeliveryOrdersBrdDataLoadingResponse LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone)
        {
            return DeliveryOrdersLoadingService.Answer(store, request, DeliveryOrdersLoadingService.Filter(store, request).Where(o => o.PhoneNumber == phone));
        }

        /// <summary>
        /// The split parent of the order (or the order itself) with all orders split off from it.
        /// </summary>
        public ICollection<DeliveryOrder> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder)
        {
            var parentId = Find(deliveryOrder.Id).SplitParentId ?? deliveryOrder.Id;
            return store.All<DeliveryOrder>().Where(o => o.Id == parentId || o.SplitParentId == parentId).ToList();
        }

        public Dictionary<DeliveryTerminal, int> GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, DateTime? dateFrom, DateTime? dateTo)
        {
            return terminals.ToDictionary(terminal => terminal, terminal => store.All<DeliveryOrder>()
                .Count(o => IsActive(o) && terminal.Equals(o.DeliveryTerminal) && InRange(o.DeliveryDate, dateFrom, dateTo)));
        }

        private DeliveryOrder Find(Guid id)
        {
            var order = store.Get<DeliveryOrder>(id);
            if (order == null)
            {
                throw new KeyNotFoundException("No delivery order " + id);
            }
            return order;
        }

        private static DeliveryOrderSaveResult Conflict(DeliveryOrder stored)
        {
            return new DeliveryOrderSaveResult(true, "The order " + stored.DeliveryNumber + " is already " + stored.DeliveryStatus);
        }
    }
}
