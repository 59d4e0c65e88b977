/*
 * Stands in for the server's "customers" service (client: 008's CustomerService, through ServiceClientFactory):
 * the customer directory that the store keeps.
 */
using Brarovo.Data;

namespace BrarovoServer.Services
{
    [Service("customers")]
    public class CustomerService
    {
        private readonly EntityStore store;

        public CustomerService(EntityStore store)
        {
            this.store = store;
        }

        /// <summary>
        /// Keeps a new customer, or the customer's new state.
        /// </summary>
        public Customer SaveCustomer(Customer customer)
        {
            store.Save(customer);
            return customer;
        }
    }
}
