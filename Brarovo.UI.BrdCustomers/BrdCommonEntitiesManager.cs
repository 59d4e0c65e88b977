using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// The customers of the directory, as the server keeps them (through the entity cache).
    /// </summary>
    public class BrdCommonEntitiesManager
    {
        public static readonly BrdCommonEntitiesManager Instance = new BrdCommonEntitiesManager();

        /// <summary>
        /// Takes in the customers' changes on the server.
        /// </summary>
        public void UpdateCustomers()
        {
            EntityManager.INSTANCE.Refresh();
        }

        /// <summary>
        /// All the customers, deleted ones too.
        /// </summary>
        public IEnumerable<Customer> GetAllCustomers()
        {
            return EntityManager.INSTANCE.GetAll<Customer>();
        }
    }

    public static class BrdCommonEntitiesHelper
    {
        /// <summary>
        /// Saves the customer on the server; the call takes the change into the directory. A failure is shown.
        /// </summary>
        public static bool Save(Customer customer)
        {
            return new AsyncCallHelper().Call(ServiceClientFactory.CustomerService.SaveCustomer(customer));
        }
    }
}
