namespace Brarovo.Data
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Черновики заказов доставки.
    /// </summary>
    public interface IDeliveryOrdersDraftService
    {
        /// <summary>
        /// Загружает черновики заказа.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(System.Nullable<System.Guid> deliveryOrderId, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Загружает черновики заказа.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        IServiceMethodCall<System.Collections.Generic.ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(System.Nullable<System.Guid> deliveryOrderId);
        
        /// <summary>
        /// Загружает черновики заказа.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void LoadDeliveryOrderDraft(System.Nullable<System.Guid> deliveryOrderId, AsyncErrorHandler errorHandler, System.Action<System.Collections.Generic.ICollection<DeliveryOrderDraft>> resultHandler);
        
        /// <summary>
        /// Загружает черновики заказов.
        /// </summary>
        /// <param name="deliveryOrderIds">Идентификаторы заказов.</param>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(System.Collections.Generic.ICollection<System.Guid> deliveryOrderIds, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Загружает черновики заказов.
        /// </summary>
        /// <param name="deliveryOrderIds">Идентификаторы заказов.</param>
        IServiceMethodCall<System.Collections.Generic.ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(System.Collections.Generic.ICollection<System.Guid> deliveryOrderIds);
        
        /// <summary>
        /// Загружает черновики заказов.
        /// </summary>
        /// <param name="deliveryOrderIds">Идентификаторы заказов.</param>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void LoadDeliveryOrdersDraft(System.Collections.Generic.ICollection<System.Guid> deliveryOrderIds, AsyncErrorHandler errorHandler, System.Action<System.Collections.Generic.ICollection<DeliveryOrderDraft>> resultHandler);
        
        /// <summary>
        /// Удаление черновиков заказов.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        System.Threading.Tasks.Task<System.Collections.Generic.ICollection<System.Guid>> DeleteDeliveryOrderDrafts(System.Nullable<System.Guid> deliveryOrderId, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Удаление черновиков заказов.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        IServiceMethodCall<System.Collections.Generic.ICollection<System.Guid>> DeleteDeliveryOrderDrafts(System.Nullable<System.Guid> deliveryOrderId);
        
        /// <summary>
        /// Удаление черновиков заказов.
        /// </summary>
        /// <param name="deliveryOrderId">Идентификатор заказа.</param>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void DeleteDeliveryOrderDrafts(System.Nullable<System.Guid> deliveryOrderId, AsyncErrorHandler errorHandler, System.Action<System.Collections.Generic.ICollection<System.Guid>> resultHandler);
    }
}
