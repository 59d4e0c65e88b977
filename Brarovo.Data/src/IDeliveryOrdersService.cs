using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// <para>Сервис доставок для TPL.</para>
    /// <para>Соблюдён принцип CQS для всех изменений состояния (см. http://en.wikipedia.org/wiki/Command-query_separation).</para>
    /// <para>Через специальный метод-запрос <see cref="LoadDeliveryOrder"/> сервер рассылает открытые доставки 
    /// соединению, которое запросило.</para>
    /// <para>В процессе выполнения команд сервер рассылает событии об обработке заказов.</para>
    /// </summary>
    public interface IDeliveryOrdersService
    {
        /// <summary>
        /// Назначить на доставку курьера. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        System.Threading.Tasks.Task<DeliveryOrder> AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// Асинхронный подход через Task Parallel Library.
        /// </summary>
        System.Threading.Tasks.Task<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Принудительно закрывает заказы на доставку. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        System.Threading.Tasks.Task<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <returns>терминалы с количествами</returns>        
        System.Threading.Tasks.Task<Dictionary<DeliveryTerminal, int>> GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        System.Threading.Tasks.Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        System.Threading.Tasks.Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        System.Threading.Tasks.Task<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Переносит доставочный заказ в новый терминал. Асинхронный подход через Task Parallel Library.
        /// </summary>
        System.Threading.Tasks.Task<DeliveryOrderSaveResult> MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Сохраняет заказ доставки. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        System.Threading.Tasks.Task<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null);

        /// <summary>
        /// Назначить на доставку курьера.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrder> AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId);

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// </summary>
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder);

        /// <summary>
        /// Принудительно закрывает заказы на доставку.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders);

        /// <returns>терминалы с количествами</returns>        
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<Dictionary<DeliveryTerminal, int>> GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo);

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId);

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone);

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder);

        /// <summary>
        /// Переносит доставочный заказ в новый терминал.
        /// </summary>
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrderSaveResult> MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings);

        /// <summary>
        /// Сохраняет заказ доставки.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        IServiceMethodCall<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder);

        /// <summary>
        /// Назначить на доставку курьера.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId, AsyncErrorHandler errorHandler, Action<DeliveryOrder> resultHandler);

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// </summary>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void CancelDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler);

        /// <summary>
        /// Принудительно закрывает заказы на доставку.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, AsyncErrorHandler errorHandler, Action resultHandler);

        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        /// <returns>терминалы с количествами</returns>        
        void GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo, AsyncErrorHandler errorHandler, Action<Dictionary<DeliveryTerminal, int>> resultHandler);

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrder>> resultHandler);

        /// <summary>
        /// Переносит доставочный заказ в новый терминал.
        /// </summary>
        void MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler);

        /// <summary>
        /// Сохраняет заказ доставки.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        void SaveDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler);
    }
} // namespace Brarovo.Data
