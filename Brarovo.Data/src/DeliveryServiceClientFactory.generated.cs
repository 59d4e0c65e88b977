namespace Brarovo.Data
{
    /// <summary>
    /// Фабрика для создания экземпляров сервисов
    /// </summary>
    public interface IDeliveryServiceClientFactory
    {
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="ICustomerOrdersHistoryService"/>
        /// </summary>
        ICustomerOrdersHistoryService CustomerOrdersHistoryService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryCourierLocationService"/>
        /// </summary>
        IDeliveryCourierLocationService DeliveryCourierLocationService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryOrderEventsService"/>
        /// </summary>
        IDeliveryOrderEventsService DeliveryOrderEventsService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryOrdersDraftService"/>
        /// </summary>
        IDeliveryOrdersDraftService DeliveryOrdersDraftService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryOrdersLoadingService"/>
        /// </summary>
        IDeliveryOrdersLoadingService DeliveryOrdersLoadingService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryOrdersService"/>
        /// </summary>
        IDeliveryOrdersService DeliveryOrdersService
        {
            get;
        }
        
        /// <summary>
        /// Свойство, возвращающее реализацию сервиса <see cref="IDeliveryStopListService"/>
        /// </summary>
        IDeliveryStopListService DeliveryStopListService
        {
            get;
        }
    }
}
