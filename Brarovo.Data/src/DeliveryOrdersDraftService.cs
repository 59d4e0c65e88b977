using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;

namespace Brarovo.Data {
    internal class DeliveryOrdersDraftService : IDeliveryOrdersDraftService {
        private readonly RemoteMethodCaller deleteDeliveryOrderDraftsCaller;

        private readonly RemoteMethodCaller loadDeliveryOrderDraftCaller;

        private readonly RemoteMethodCaller loadDeliveryOrdersDraftCaller;

        internal DeliveryOrdersDraftService() {
            deleteDeliveryOrderDraftsCaller = new RemoteMethodCaller("deliveryOrdersDraft", "deleteDeliveryOrderDrafts");
            deleteDeliveryOrderDraftsCaller.AddArg("deliveryOrderId", typeof(Nullable<Guid>));
            loadDeliveryOrderDraftCaller = new RemoteMethodCaller("deliveryOrdersDraft", "loadDeliveryOrderDraft");
            loadDeliveryOrderDraftCaller.AddArg("deliveryOrderId", typeof(Nullable<Guid>));
            loadDeliveryOrdersDraftCaller = new RemoteMethodCaller("deliveryOrdersDraft", "loadDeliveryOrdersDraft");
            loadDeliveryOrdersDraftCaller.AddArg("deliveryOrderIds", typeof(ICollection<Guid>));
        }

        /// <summary>
        /// Deletes delivery order drafts
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<ICollection<Guid>> DeleteDeliveryOrderDrafts(Nullable<Guid> deliveryOrderId) {
            return deleteDeliveryOrderDraftsCaller.CreateCall<ICollection<Guid>>(new object[]{deliveryOrderId});
        }

        /// <summary>
        /// Loads list of drafts for delivery order
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Nullable<Guid> deliveryOrderId) {
            return loadDeliveryOrderDraftCaller.CreateCall<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderId});
        }

        /// <summary>
        /// Loads list of orders drafts for list of orders
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds) {
            return loadDeliveryOrdersDraftCaller.CreateCall<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderIds});
        }

        /// <summary>
        /// Deletes delivery order drafts
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void DeleteDeliveryOrderDrafts(Nullable<Guid> deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<Guid>> resultHandler) {
            deleteDeliveryOrderDraftsCaller.CallAsync<ICollection<Guid>>(new object[]{deliveryOrderId}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Loads list of drafts for delivery order
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void LoadDeliveryOrderDraft(Nullable<Guid> deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler) {
            loadDeliveryOrderDraftCaller.CallAsync<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderId}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Loads list of orders drafts for list of orders
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public void LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler) {
            loadDeliveryOrdersDraftCaller.CallAsync<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderIds}, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// Deletes delivery order drafts
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<ICollection<Guid>> DeleteDeliveryOrderDrafts(Nullable<Guid> deliveryOrderId, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return deleteDeliveryOrderDraftsCaller.Call<ICollection<Guid>>(new object[]{deliveryOrderId}, asyncState, requestTimeout);
        }

        /// <summary>
        /// Loads list of drafts for delivery order
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Nullable<Guid> deliveryOrderId, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return loadDeliveryOrderDraftCaller.Call<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderId}, asyncState, requestTimeout);
        }

        /// <summary>
        /// Loads list of orders drafts for list of orders
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, object asyncState, Nullable<TimeSpan> requestTimeout = null) {
            return loadDeliveryOrdersDraftCaller.Call<ICollection<DeliveryOrderDraft>>(new object[]{deliveryOrderIds}, asyncState, requestTimeout);
        }
    }
}
