using System;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Представляет устройство клавиатуры
    /// </summary>
    public interface IHardwareKeyboardDevice
    {
        /// <summary>
        /// Дескриптор данного устройства клавиатуры.
        /// </summary>
        IntPtr Handle { get; }

        /// <summary>
        /// Уникальный идентификатор данного устройства.
        /// </summary>
        string HardwareId { get; }

        /// <summary>
        /// Описание устройства
        /// </summary>
        string DeviceDescription { get; }

        /// <summary>
        /// Идентификатор вендора, производителя устройства.
        /// </summary>
        uint VendorId { get; }

        /// <summary>
        /// Идентификатор продукта
        /// </summary>
        uint ProductId { get; }

        /// <summary>
        /// Признак виртуального устройства
        /// </summary>
        bool IsVirtual { get; }

        /// <summary>
        /// Возвращает значение, указывающее, связано ли данное устройство клавиатуры с устройством с указанным идентификатором.
        /// </summary>
        /// <param name="deviceId">Идентификатор устройства для проверки</param>
        /// <returns>
        /// <c>true</c> если данное устройство клавиатуры связано с устройством с указанным идентификатором устройства, в противном случае — <c>false</c>.
        /// </returns>
        bool IsConnectedTo(string deviceId);

        /// <summary>
        /// Возвращает значение указывающее, имеет ли отправитель доступ к сигналам от устройства.
        /// </summary>
        /// <param name="sender">Отправитель для проверки</param>
        /// <returns>
        /// <c>true</c> если отправитель имеет доступ к сигналам от данного устройства, в противном случае — <c>false</c>.
        /// </returns>
        bool HasAccess(object sender);
    }
}
