/*
 * Defines the contract for a service that receives raw keyboard and mouse input and tells physical
 * keyboards apart through EnumerateHardwareKeyboardDevices. It also holds the reader device
 * configuration, which Configurate replaces and ConfigChanged announces. While input is held, a
 * sender calls HoldInput, reads what was captured per device with GetHoldBuffer, and ends the hold
 * with ReleaseInput, passing the last raw item, whether it was handled and the matching reader
 * device. NotifyDeviceFound is the entry point that leads to ReaderDeviceFound, and RunUiDelayTask
 * lets callers wait on the service's own dispatcher with cancellation.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using static Brarovo.Framework.Windows.WinApi;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    ///     Сервис, обслуживающий входящие от клавиатуры сигналы
    /// </summary>
    public interface IKeyboardInputService : IDisposable
    {
        /// <summary>
        ///     Возникает при получении сырых данных
        /// </summary>
        event EventHandler<EventArgs<IRawInputItem>> RawInputReceived;

        /// <summary>
        ///     Возникает при получении сырых данных с мыши
        /// </summary>
        event EventHandler<EventArgs<RawMouse>> RawMouseReceived;

        /// <summary>
        ///     Возникает при нажатии клавиши
        /// </summary>
        event EventHandler<EventArgs<IRawInputItem>> KeyPressed;

        /// <summary>
        /// Возникает при изменении найденных клавиатур
        /// </summary>
        event EventHandler<EventArgs<IReadOnlyList<IHardwareKeyboardDevice>>> HardwareDevicesChanged;

        /// <summary>
        /// Возникает при изменении конфига ридеров
        /// </summary>
        event EventHandler<EventArgs<IReaderDevicesConfig>> ConfigChanged;

        /// <summary>
        /// Возникает при нахождении нового ReaderDevice
        /// </summary>
        event EventHandler<EventArgs<ReaderDevice>> ReaderDeviceFound;

        /// <summary>
        /// Сконфигурировать процессор ввода
        /// </summary>
        /// <param name="readerDevicesConfig">Параметры</param>
        /// <param name="toBlockOnHold">Заблокировать на время удержания буфера?</param>
        void Configurate(IReaderDevicesConfig readerDevicesConfig, bool toBlockOnHold);

        /// <summary>
        /// Уведомить об обнаружении устройства
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <param name="device">Найденное устройство</param>
        void NotifyDeviceFound(object sender, ReaderDevice device);

        /// <summary>
        ///  Получить информацию о найденных устройствах
        /// </summary>
        IReadOnlyList<IHardwareKeyboardDevice> EnumerateHardwareKeyboardDevices();

        /// <summary>
        /// Registers the sender for exclusive access to the given keyboard device; the device's
        /// HasAccess(sender) answers per sender whether its signals may be received.
        /// </summary>
        void RegisterExclusiveAccess(object sender, IHardwareKeyboardDevice device);

        /// <summary>
        /// Ends a registration made with RegisterExclusiveAccess, and takes the same sender and
        /// device.
        /// </summary>
        void UnRegisterExclusiveAccess(object sender, IHardwareKeyboardDevice device);

        /// <summary>
        /// Удерживать ввод
        /// </summary>
        /// <param name="sender">Отправитель запроса.</param>
        void HoldInput(object sender);

        /// <summary>
        /// Отпустить удержанный ввод
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="lastRawInput">The last raw input.</param>
        /// <param name="handled">The handled.</param>
        /// <param name="readerDevice">The reader device.</param>
        void ReleaseInput(object sender, IRawInputItem lastRawInput, bool handled, ReaderDevice readerDevice);

        /// <summary>
        /// Получить буфер удержанного ввода
        /// </summary>
        /// <param name="sender">Отправитель запроса.</param>
        /// <param name="device">The device.</param>
        /// <returns>
        /// IReadOnlyList{IRawInputItem}.
        /// </returns>
        IReadOnlyList<IRawInputItem> GetHoldBuffer(object sender, IHardwareKeyboardDevice device);

        /// <summary>
        /// Запустить задачу с использованием диспатчера обработчика ввода.
        /// </summary>
        /// <param name="delayInMs">Задержка задачи в миллисекундах</param>
        /// <param name="cancellationToken">Токен отмены задачи.</param>
        Task RunUiDelayTask(int delayInMs, CancellationToken cancellationToken);

        /// <summary>
        /// Получить конфигурацию ридера
        /// </summary>
        IReaderDevicesConfig ReaderDevicesConfig { get; }
    }
}
