using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;
using Brarovo.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Генерируемый код. Implementation of <see cref="IDeliveryOrdersService"/>.
    /// </summary>
    internal class DeliveryOrdersService : IDeliveryOrdersService
    {
        /* Private members */

        private readonly RemoteMethodCaller assignOperatorCaller;
        private readonly RemoteMethodCaller cancelDeliveryOrderCaller;
        private readonly RemoteMethodCaller forceCloseDeliveriesCaller;
        private readonly RemoteMethodCaller getActiveDeliveriesCountByTerminalsCaller;
        private readonly RemoteMethodCaller loadDeliveryOrderCaller;
        private readonly RemoteMethodCaller loadDeliveryOrdersByPhoneCaller;
        private readonly RemoteMethodCaller loadSplitDeliveryOrdersCaller;
        private readonly RemoteMethodCaller moveDeliveryOrderToNewTerminalCaller;
        private readonly RemoteMethodCaller saveDeliveryOrderCaller;

        /* Constructor */

        internal DeliveryOrdersService()
        {
            this.assignOperatorCaller = new RemoteMethodCaller("deliveryOrders", "assignOperator");
            this.assignOperatorCaller.AddArg("deliveryOperator", typeof(User));
            this.assignOperatorCaller.AddArg("deliveryId", typeof(System.Nullable<Guid>));
            this.cancelDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "cancelDeliveryOrder");
            this.cancelDeliveryOrderCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
            this.forceCloseDeliveriesCaller = new RemoteMethodCaller("deliveryOrders", "forceCloseDeliveries");
            this.forceCloseDeliveriesCaller.AddArg("deliveryOrders", typeof(ICollection<DeliveryOrder>));
            this.getActiveDeliveriesCountByTerminalsCaller = new RemoteMethodCaller("deliveryOrders", "getActiveDeliveriesCountByTerminals");
            this.getActiveDeliveriesCountByTerminalsCaller.AddArg("terminals", typeof(ICollection<DeliveryTerminal>));
            this.getActiveDeliveriesCountByTerminalsCaller.AddArg("dateFrom", typeof(Nullable<DateTime>));
            this.getActiveDeliveriesCountByTerminalsCaller.AddArg("dateTo", typeof(Nullable<DateTime>));
            this.loadDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "loadDeliveryOrder");
            this.loadDeliveryOrderCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
            this.loadDeliveryOrderCaller.AddArg("deliveryOrderId", typeof(System.Nullable<Guid>));
            this.loadDeliveryOrdersByPhoneCaller = new RemoteMethodCaller("deliveryOrders", "loadDeliveryOrdersByPhone");
            this.loadDeliveryOrdersByPhoneCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
            this.loadDeliveryOrdersByPhoneCaller.AddArg("phone", typeof(string));
            this.loadSplitDeliveryOrdersCaller = new RemoteMethodCaller("deliveryOrders", "loadSplitDeliveryOrders");
            this.loadSplitDeliveryOrdersCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
            this.moveDeliveryOrderToNewTerminalCaller = new RemoteMethodCaller("deliveryOrders", "moveDeliveryOrderToNewTerminal");
            this.moveDeliveryOrderToNewTerminalCaller.AddArg("orderToNewTerminal", typeof(ByValue<DeliveryOrder>));
            this.moveDeliveryOrderToNewTerminalCaller.AddArg("orderToOldTerminal", typeof(ByValue<DeliveryOrder>));
            this.moveDeliveryOrderToNewTerminalCaller.AddArg("idMappings", typeof(Dictionary<Guid, Guid>));
            this.saveDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "saveDeliveryOrder");
            this.saveDeliveryOrderCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
        }

        /* IDeliveryOrdersService members */

        /// <summary>
        /// Назначить на доставку курьера.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrder> AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId)
        {
            return this.assignOperatorCaller.CreateCall<DeliveryOrder>(deliveryOperator, deliveryId);
        }

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// </summary>
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            return this.cancelDeliveryOrderCaller.CreateCall<DeliveryOrderSaveResult>(deliveryOrder);
        }

        /// <summary>
        /// Принудительно закрывает заказы на доставку.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders)
        {
            return this.forceCloseDeliveriesCaller.CreateCall<object>(deliveryOrders);
        }

        /// <returns>терминалы с количествами</returns>
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<Dictionary<DeliveryTerminal, int>> GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo)
        {
            return this.getActiveDeliveriesCountByTerminalsCaller.CreateCall<Dictionary<DeliveryTerminal, int>>(terminals, dateFrom, dateTo);
        }

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId)
        {
            return this.loadDeliveryOrderCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(request, deliveryOrderId);
        }

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone)
        {
            return this.loadDeliveryOrdersByPhoneCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(request, phone);
        }

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder)
        {
            return this.loadSplitDeliveryOrdersCaller.CreateCall<ICollection<DeliveryOrder>>(deliveryOrder);
        }

        /// <summary>
        /// Переносит доставочный заказ в новый терминал.
        /// </summary>
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrderSaveResult> MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings)
        {
            return this.moveDeliveryOrderToNewTerminalCaller.CreateCall<DeliveryOrderSaveResult>(orderToNewTerminal, orderToOldTerminal, idMappings);
        }

        /// <summary>
        /// Сохраняет заказ доставки.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        /// <exception cref="ServerFault">При обращении возникли исключительные ситуации (тип <see cref="FaultException"/>).</exception> 
        public IServiceMethodCall<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            return this.saveDeliveryOrderCaller.CreateCall<DeliveryOrderSaveResult>(deliveryOrder);
        }

        /// <summary>
        /// Назначить на доставку курьера.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId, AsyncErrorHandler errorHandler, Action<DeliveryOrder> resultHandler)
        {
            this.assignOperatorCaller.CallAsync<DeliveryOrder>(new object[] { deliveryOperator, deliveryId }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// </summary>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void CancelDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler)
        {
            this.cancelDeliveryOrderCaller.CallAsync<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Принудительно закрывает заказы на доставку.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, AsyncErrorHandler errorHandler, Action resultHandler)
        {
            this.forceCloseDeliveriesCaller.CallAsync(new object[] { deliveryOrders }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        /// <returns>терминалы с количествами</returns>
        public void GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo, AsyncErrorHandler errorHandler, Action<Dictionary<DeliveryTerminal, int>> resultHandler)
        {
            this.getActiveDeliveriesCountByTerminalsCaller.CallAsync<Dictionary<DeliveryTerminal, int>>(new object[] { terminals, dateFrom, dateTo }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler)
        {
            this.loadDeliveryOrderCaller.CallAsync<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, deliveryOrderId }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler)
        {
            this.loadDeliveryOrdersByPhoneCaller.CallAsync<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, phone }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrder>> resultHandler)
        {
            this.loadSplitDeliveryOrdersCaller.CallAsync<ICollection<DeliveryOrder>>(new object[] { deliveryOrder }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Переносит доставочный заказ в новый терминал.
        /// </summary>
        public void MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler)
        {
            this.moveDeliveryOrderToNewTerminalCaller.CallAsync<DeliveryOrderSaveResult>(new object[] { orderToNewTerminal, orderToOldTerminal, idMappings }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Сохраняет заказ доставки.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        /// <param name="errorHandler">Чем вызывать в случае проблем</param> 
        /// <param name="resultHandler">Куда нужно передать результат операции</param> 
        public void SaveDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler)
        {
            this.saveDeliveryOrderCaller.CallAsync<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, resultHandler, errorHandler, (IDeserializationContext)null);
        }

        /// <summary>
        /// Назначить на доставку курьера. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOperator">Курьер (null - снятие курьера с доставки)</param> 
        /// <param name="deliveryId">Идентификатор доставочного заказа</param> 
        public System.Threading.Tasks.Task<DeliveryOrder> AssignOperator(User deliveryOperator, System.Nullable<Guid> deliveryId, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.assignOperatorCaller.Call<DeliveryOrder>(new object[] { deliveryOperator, deliveryId }, asyncState, requestTimeout);
        }

        /// <summary>
        /// <para>Отменяет заказ доставки.</para>
        /// <para>Обрабатывает заказ согласно текущему статусу.</para>
        /// Асинхронный подход через Task Parallel Library.
        /// </summary>
        public System.Threading.Tasks.Task<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.cancelDeliveryOrderCaller.Call<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Принудительно закрывает заказы на доставку. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrders">Заказы</param> 
        public System.Threading.Tasks.Task<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.forceCloseDeliveriesCaller.Call<object>(new object[] { deliveryOrders }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <returns>терминалы с количествами</returns>
        public System.Threading.Tasks.Task<Dictionary<DeliveryTerminal, int>> GetActiveDeliveriesCountByTerminals(ICollection<DeliveryTerminal> terminals, System.Nullable<DateTime> dateFrom, System.Nullable<DateTime> dateTo, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.getActiveDeliveriesCountByTerminalsCaller.Call<Dictionary<DeliveryTerminal, int>>(new object[] { terminals, dateFrom, dateTo }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Загружает список заказов для работы с курьерами с учетом фильтров и пагинации. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="deliveryOrderId">Идентификатор заказа для загрузки (null, если нужно загрузить несколько заказов)</param> 
        public System.Threading.Tasks.Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, System.Nullable<Guid> deliveryOrderId, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.loadDeliveryOrderCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, deliveryOrderId }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Загружает заказы с учетом фильтров, пагинации и поиска по телефону клиента Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="request">Запрос на получение данных</param> 
        /// <param name="phone">Телефон клиента</param> 
        public System.Threading.Tasks.Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.loadDeliveryOrdersByPhoneCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, phone }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Загружает родительский заказ на доставку и дочерние заказы вместе с этим заказом, в случае если это не рефунд.
        /// В случае если заказ является рефунд заказом, то загружает родительский заказ на доставку для рефунда, если у него есть БРД заказы на доставку для рефунда. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrder">Родительский (split), дочерний(последующие split заказы) или обычный заказ.</param> 
        public System.Threading.Tasks.Task<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.loadSplitDeliveryOrdersCaller.Call<ICollection<DeliveryOrder>>(new object[] { deliveryOrder }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Переносит доставочный заказ в новый терминал. Асинхронный подход через Task Parallel Library.
        /// </summary>
        public System.Threading.Tasks.Task<DeliveryOrderSaveResult> MoveDeliveryOrderToNewTerminal(ByValue<DeliveryOrder> orderToNewTerminal, ByValue<DeliveryOrder> orderToOldTerminal, Dictionary<Guid, Guid> idMappings, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.moveDeliveryOrderToNewTerminalCaller.Call<DeliveryOrderSaveResult>(new object[] { orderToNewTerminal, orderToOldTerminal, idMappings }, asyncState, requestTimeout);
        }

        /// <summary>
        /// Сохраняет заказ доставки. Асинхронный подход через Task Parallel Library.
        /// </summary>
        /// <param name="deliveryOrder">Заказ</param> 
        public System.Threading.Tasks.Task<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState, System.Nullable<TimeSpan> requestTimeout = null)
        {
            return this.saveDeliveryOrderCaller.Call<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, asyncState, requestTimeout);
        }
    }
} // namespace Brarovo.Data
