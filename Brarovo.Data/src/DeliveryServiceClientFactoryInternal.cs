using System;
using Microsoft.Practices.Unity;
using Brarovo.Framework.Common;

namespace Brarovo.Data {
    internal class DeliveryServiceClientFactoryInternal : IDeliveryServiceClientFactory {

        private readonly Lazy<ICustomerOrdersHistoryService> customerOrdersHistoryService = new Lazy<ICustomerOrdersHistoryService>(() => new CustomerOrdersHistoryService());
        public ICustomerOrdersHistoryService CustomerOrdersHistoryService { get { return customerOrdersHistoryService.Value; } }
        

        private readonly Lazy<IDeliveryCourierLocationService> deliveryCourierLocationService = new Lazy<IDeliveryCourierLocationService>(() => new DeliveryCourierLocationService());
        public IDeliveryCourierLocationService DeliveryCourierLocationService { get { return deliveryCourierLocationService.Value; } }
        

        private readonly Lazy<IDeliveryOrderEventsService> deliveryOrderEventsService = new Lazy<IDeliveryOrderEventsService>(() => new DeliveryOrderEventsService());
        public IDeliveryOrderEventsService DeliveryOrderEventsService { get { return deliveryOrderEventsService.Value; } }
        

        private readonly Lazy<IDeliveryOrdersDraftService> deliveryOrdersDraftService = new Lazy<IDeliveryOrdersDraftService>(() => new DeliveryOrdersDraftService());
        public IDeliveryOrdersDraftService DeliveryOrdersDraftService { get { return deliveryOrdersDraftService.Value; } }
        

        private readonly Lazy<IDeliveryOrdersLoadingService> deliveryOrdersLoadingService = new Lazy<IDeliveryOrdersLoadingService>(() => new DeliveryOrdersLoadingService());
        public IDeliveryOrdersLoadingService DeliveryOrdersLoadingService { get { return deliveryOrdersLoadingService.Value; } }
        

        private readonly Lazy<IDeliveryOrdersService> deliveryOrdersService = new Lazy<IDeliveryOrdersService>(() => new DeliveryOrdersService());
        public IDeliveryOrdersService DeliveryOrdersService { get { return deliveryOrdersService.Value; } }
        

        private readonly Lazy<IDeliveryStopListService> deliveryStopListService = new Lazy<IDeliveryStopListService>(() => new DeliveryStopListService());
        public IDeliveryStopListService DeliveryStopListService { get { return deliveryStopListService.Value; } }
        

    }

    /// <summary>
    /// ServiceClientFactory for Brarovo.Delivery
    /// </summary>
    public static class DeliveryServiceClientFactory {

        private static IDeliveryServiceClientFactory Instance {
            get { return DiHelper.GetFactoryContainer().Resolve<IDeliveryServiceClientFactory>(); }
        }

        /// <summary>
        /// Registers the one factory of the process in the container that Instance reads.
        /// </summary>
        public static void Register() {
            DiHelper.GetFactoryContainer().RegisterInstance<IDeliveryServiceClientFactory>(new DeliveryServiceClientFactoryInternal());
        }

        /// <summary>
        /// Returns unique instance of &quot;CustomerOrdersHistoryService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static ICustomerOrdersHistoryService CustomerOrdersHistoryService { get { return Instance.CustomerOrdersHistoryService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryCourierLocationService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryCourierLocationService DeliveryCourierLocationService { get { return Instance.DeliveryCourierLocationService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryOrderEventsService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryOrderEventsService DeliveryOrderEventsService { get { return Instance.DeliveryOrderEventsService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryOrdersDraftService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryOrdersDraftService DeliveryOrdersDraftService { get { return Instance.DeliveryOrdersDraftService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryOrdersLoadingService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryOrdersLoadingService DeliveryOrdersLoadingService { get { return Instance.DeliveryOrdersLoadingService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryOrdersService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryOrdersService DeliveryOrdersService { get { return Instance.DeliveryOrdersService; } }

        /// <summary>
        /// Returns unique instance of &quot;DeliveryStopListService&quot; service client.
        /// <p>Last generated on 19.04.2019 17:23:38 (UTC)</p>
        /// </summary>
        public static IDeliveryStopListService DeliveryStopListService { get { return Instance.DeliveryStopListService; } }

    }
}
