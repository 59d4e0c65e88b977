using System;
using System.Threading.Tasks;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data {
    internal class DeliveryOrderEventsService : IDeliveryOrderEventsService {
        private readonly RemoteMethodCaller fireDeliveryOrderViewedCaller;

        private readonly RemoteMethodCaller fireDeliveryOrdersExcelExportedCaller;

        internal DeliveryOrderEventsService() {
            fireDeliveryOrderViewedCaller = new RemoteMethodCaller("deliveryOrderEventsService", "fireDeliveryOrderViewed");
            fireDeliveryOrderViewedCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
            fireDeliveryOrdersExcelExportedCaller = new RemoteMethodCaller("deliveryOrderEventsService", "fireDeliveryOrdersExcelExported");
        }

        /// <summary>
        /// Raise view event for delivery order and it's customer.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<object> FireDeliveryOrderViewed(DeliveryOrder deliveryOrder) {
            return fireDeliveryOrderViewedCaller.CreateCall<object>(new object[]{deliveryOrder});
        }

        /// <summary>
        /// Raise export to excel event.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<object> FireDeliveryOrdersExcelExported() {
            return fireDeliveryOrdersExcelExportedCaller.CreateCall<object>(new object[]{});
        }

        /// <summary>
        /// Raise view event for delivery order and it's customer.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void FireDeliveryOrderViewed(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action resultHandler) {
            fireDeliveryOrderViewedCaller.CallAsync(new object[]{deliveryOrder}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Raise export to excel event.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void FireDeliveryOrdersExcelExported(AsyncErrorHandler errorHandler, Action resultHandler) {
            fireDeliveryOrdersExcelExportedCaller.CallAsync(new object[]{}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Raise view event for delivery order and it's customer.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<object> FireDeliveryOrderViewed(DeliveryOrder deliveryOrder, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return fireDeliveryOrderViewedCaller.Call<object>(new object[]{deliveryOrder}, asyncState, requestTimeout);
        }

        /// <summary>
        /// Raise export to excel event.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<object> FireDeliveryOrdersExcelExported(object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return fireDeliveryOrdersExcelExportedCaller.Call<object>(new object[]{}, asyncState, requestTimeout);
        }
    }
}
