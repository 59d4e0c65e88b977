namespace Brarovo.Data
{
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Сервис загрузки данных БРД заказов доставок.
    /// </summary>
    public interface IDeliveryOrdersLoadingService
    {
        /// <summary>
        /// Получение для одного БРД заказа доставки
        /// </summary>
        System.Threading.Tasks.Task<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Получение для одного БРД заказа доставки
        /// </summary>
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request);
        
        /// <summary>
        /// Получение для одного БРД заказа доставки
        /// </summary>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, AsyncErrorHandler errorHandler, System.Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);
    }
}
