using System;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    ///<summary>
    ///представляет интерфейс физического устройства-блокировщика для официантов
    ///</summary>
    public interface IWaiterLockDevice : IDisposable
    {        
        /// <summary>
        /// Запуск (возобновление) работы.
        /// </summary>
        void Start();

        /// <summary>
        /// Временная остановка работы без потери рабочих параметров.
        /// </summary>
        void Pause();

        /// <summary>
        /// Наблюдаемый статус устройства.
        /// </summary>
        IObservable<Pair<bool, string>> DeviceStatusObservable { get; }
    }
}
