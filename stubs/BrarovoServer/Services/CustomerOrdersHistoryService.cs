/*
 * Stands in for the server's "customerOrdersHistory" service (client: 008's CustomerOrdersHistoryService).
 */
using System;
using System.Linq;
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("customerOrdersHistory")]
    public class CustomerOrdersHistoryService
    {
        private readonly EntityStore store;

        public CustomerOrdersHistoryService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// The customer's last 20 delivery orders, newest first, and the products of their items that are not
        /// deleted, the most often ordered first.
        /// </summary>
        public CustomerOrdersHistoryResult LoadCustomerOrdersHistory(Guid? customerId)
        {
            var result = new CustomerOrdersHistoryResult();
            result.DeliveryOrders.AddRange(store.All<DeliveryOrder>()
                .Where(o => o.Customer != null && o.Customer.Id == customerId)
                .OrderByDescending(o => o.CreatedTime)
                .Take(20));
            result.CustomerPreferredDishes.AddRange(result.DeliveryOrders
                .SelectMany(o => o.Items)
                .Where(i => !i.Deleted)
                .GroupBy(i => i.Product)
                .OrderByDescending(g => g.Count())
                .Select(g => new CustomerPreferredDishesItemResult(
                    new PreferredDishesItem(g.Key.Id, null, g.Key, null, null),
                    new PreferredDishesItemValues(g.Count(), g.Sum(i => i.Amount), g.Sum(i => i.Sum)))));
            return result;
        }
    }
}
