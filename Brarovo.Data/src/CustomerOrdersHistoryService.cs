/*
 * Acts as a client for one remote method, "loadCustomerOrdersHistory" of the
 * "customerOrdersHistory" service. The constructor builds a single RemoteMethodCaller and declares
 * its one argument. Three overloads then pass the customer id through that caller. They differ
 * only in how the result arrives: a call object, callbacks, or a Task with an optional timeout.
 */
using System;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data {
    internal class CustomerOrdersHistoryService : ICustomerOrdersHistoryService {
        private readonly RemoteMethodCaller loadCustomerOrdersHistoryCaller;

        internal CustomerOrdersHistoryService() {
            loadCustomerOrdersHistoryCaller = new RemoteMethodCaller("customerOrdersHistory", "loadCustomerOrdersHistory");
            // Every overload passes a one-element array holding customerId, matching this single
            // declared argument. A null id is still sent as that element.
            loadCustomerOrdersHistoryCaller.AddArg("customerId", typeof(Nullable<Guid>));
        }

        /// <summary>
        /// Loads orders history for customer
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Nullable<Guid> customerId) {
            return loadCustomerOrdersHistoryCaller.CreateCall<CustomerOrdersHistoryResult>(new object[]{customerId});
        }

        /// <summary>
        /// Loads orders history for customer
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void LoadCustomerOrdersHistory(Nullable<Guid> customerId, AsyncErrorHandler errorHandler, Action<CustomerOrdersHistoryResult> resultHandler) {
            loadCustomerOrdersHistoryCaller.CallAsync<CustomerOrdersHistoryResult>(new object[]{customerId}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Loads orders history for customer
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Nullable<Guid> customerId, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            // If requestTimeout is omitted, null is passed on to Call.
            return loadCustomerOrdersHistoryCaller.Call<CustomerOrdersHistoryResult>(new object[]{customerId}, asyncState, requestTimeout);
        }

    }
}
