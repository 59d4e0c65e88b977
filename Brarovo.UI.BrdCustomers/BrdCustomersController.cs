using System;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common;

namespace Brarovo.UI.BrdCustomers
{
    /// <summary>
    /// Adds and edits customers of the directory through the customer dialog.
    /// </summary>
    public class BrdCustomersController
    {
        /// <summary>
        /// Opens the dialog for a new customer, with the name given; the customer saved, or null.
        /// </summary>
        public Customer AddCustomer(string ownerName)
        {
            var customer = new Customer { Name = ownerName, PersonalDataStatus = PersonalDataStatus.PROVIDED };
            return Edit(customer) ? customer : null;
        }

        /// <summary>
        /// Opens the dialog for the customer; whether the change was saved.
        /// </summary>
        public bool EditRecord(Guid id)
        {
            var customer = EntityManager.INSTANCE.Get<Customer>(id);
            return customer != null && Edit(customer);
        }

        private static bool Edit(Customer customer)
        {
            using (var dialog = new CustomerDialog(customer))
            {
                return dialog.ShowDialog(MainFormInstance.MainForm) == DialogResult.OK && BrdCommonEntitiesHelper.Save(customer);
            }
        }
    }
}
