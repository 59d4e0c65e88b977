namespace Brarovo.Data
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    
    /// <summary>
    /// Сервис для работы с данными о местоположении курьеров
    /// </summary>
    public interface IDeliveryCourierLocationService
    {
        /// <summary>
        /// Возвращает информацию о текущих курьерах, находящихся в демо-режиме
        /// </summary>
        System.Threading.Tasks.Task<DeliveryCourierDemoInfo> GetCouriersDemoInfo(object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Возвращает информацию о текущих курьерах, находящихся в демо-режиме
        /// </summary>
        IServiceMethodCall<DeliveryCourierDemoInfo> GetCouriersDemoInfo();
        
        /// <summary>
        /// Возвращает информацию о текущих курьерах, находящихся в демо-режиме
        /// </summary>
        /// <param name="errorHandler">Чем вызывать в случае проблем</param>
        /// <param name="resultHandler">Куда нужно передать результат операции</param>
        void GetCouriersDemoInfo(AsyncErrorHandler errorHandler, System.Action<DeliveryCourierDemoInfo> resultHandler);
        
        System.Threading.Tasks.Task<System.Collections.Generic.List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(System.Collections.Generic.Dictionary<string, bool> courier, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        IServiceMethodCall<System.Collections.Generic.List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(System.Collections.Generic.Dictionary<string, bool> courier);
        
        void LoadAllOnlineCourierLocations(System.Collections.Generic.Dictionary<string, bool> courier, AsyncErrorHandler errorHandler, System.Action<System.Collections.Generic.List<DeliveryCourierLocationsPackage>> resultHandler);
        
        /// <summary>
        /// Загрузка истории геопозиции курьеров, начиная с начала дня
        /// </summary>
        /// <param name="date">Начало дня. Если null, то будет загружена история за день до вызова метода</param>
        System.Threading.Tasks.Task<System.Collections.Generic.List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, System.Nullable<System.DateTime> date, object asyncState, System.Nullable<System.TimeSpan> requestTimeout = null);
        
        /// <summary>
        /// Загрузка истории геопозиции курьеров, начиная с начала дня
        /// </summary>
        /// <param name="date">Начало дня. Если null, то будет загружена история за день до вызова метода</param>
        IServiceMethodCall<System.Collections.Generic.List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, System.Nullable<System.DateTime> date);
        
        /// <summary>
        /// Загрузка истории геопозиции курьеров, начиная с начала дня
        /// </summary>
        /// <param name="date">Начало дня. Если null, то будет загружена история за день до вызова метода</param>
        void LoadCourierLocationsDaily(User courier, System.Nullable<System.DateTime> date, AsyncErrorHandler errorHandler, System.Action<System.Collections.Generic.List<DeliveryCourierLocation>> resultHandler);
    }
}
