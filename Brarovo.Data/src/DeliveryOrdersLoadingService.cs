using System;
using System.Threading.Tasks;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data {
    internal class DeliveryOrdersLoadingService : IDeliveryOrdersLoadingService {
        private readonly RemoteMethodCaller getAllDeliveryOrdersBrdDataCaller;

        internal DeliveryOrdersLoadingService() {
            getAllDeliveryOrdersBrdDataCaller = new RemoteMethodCaller("deliveryOrdersLoading", "getAllDeliveryOrdersBrdData");
            getAllDeliveryOrdersBrdDataCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
        }

        /// <summary>
        /// Gets all information about delivery orders or a subset of them.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request) {
            return getAllDeliveryOrdersBrdDataCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(new object[]{request});
        }

        /// <summary>
        /// Gets all information about delivery orders or a subset of them.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler) {
            getAllDeliveryOrdersBrdDataCaller.CallAsync<DeliveryOrdersBrdDataLoadingResponse>(new object[]{request}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Gets all information about delivery orders or a subset of them.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return getAllDeliveryOrdersBrdDataCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[]{request}, asyncState, requestTimeout);
        }
    }
}
