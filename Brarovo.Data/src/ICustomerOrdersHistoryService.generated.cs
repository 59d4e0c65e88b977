namespace Brarovo.Data
{
    using System;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// История заказов клиента
    /// </summary>
    public interface ICustomerOrdersHistoryService
    {
        /// <summary>
        /// Загружает историю заказов на доставку клиента (не более 20 последних заказов)
        /// </summary>
        /// <param name="customerId">Идентификатор клиента</param>
        System.Threading.Tasks.Task<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(System.Nullable<System.Guid> customerId, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Загружает историю заказов на доставку клиента (не более 20 последних заказов)
        /// </summary>
        /// <param name="customerId">Идентификатор клиента</param>
        IServiceMethodCall<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(System.Nullable<System.Guid> customerId);
        
        /// <summary>
        /// Загружает историю заказов на доставку клиента (не более 20 последних заказов)
        /// </summary>
        /// <param name="customerId">Идентификатор клиента</param>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void LoadCustomerOrdersHistory(System.Nullable<System.Guid> customerId, AsyncErrorHandler errorHandler, System.Action<CustomerOrdersHistoryResult> resultHandler);
    }
}
