namespace Brarovo.Data
{
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Интерфейс для отправки событий в сервис доставок
    /// </summary>
    public interface IDeliveryOrderEventsService
    {
        /// <summary>
        /// Оповещает о том, что данный заказ доставки был отображен в интерфейсе клиента
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param>
        System.Threading.Tasks.Task<object> FireDeliveryOrderViewed(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Оповещает о том, что данный заказ доставки был отображен в интерфейсе клиента
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param>
        IServiceMethodCall<object> FireDeliveryOrderViewed(DeliveryOrder deliveryOrder);
        
        /// <summary>
        /// Оповещает о том, что данный заказ доставки был отображен в интерфейсе клиента
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void FireDeliveryOrderViewed(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, System.Action resultHandler);
        
        /// <summary>
        /// Оповестить, о том, что выполнили экспорт в excel.
        /// </summary>
        System.Threading.Tasks.Task<object> FireDeliveryOrdersExcelExported(object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Оповестить, о том, что выполнили экспорт в excel.
        /// </summary>
        IServiceMethodCall<object> FireDeliveryOrdersExcelExported();
        
        /// <summary>
        /// Оповестить, о том, что выполнили экспорт в excel.
        /// </summary>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void FireDeliveryOrdersExcelExported(AsyncErrorHandler errorHandler, System.Action resultHandler);
    }
}
