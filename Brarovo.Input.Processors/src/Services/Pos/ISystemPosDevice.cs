namespace Brarovo.Input.Processors.Services.Pos
{
    /// <summary>
    /// Системное POS-устройство
    /// </summary>
    public interface ISystemPosDevice
    {
        /// <summary>
        /// Системное имя объекта
        /// </summary>
        string ServiceObjectName { get; }

        /// <summary>
        /// Наименование производителя устройства
        /// </summary>
        string ManufacturerName { get; }

        /// <summary>
        /// Описание устройства. Указывается производителем.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Описание устройства из таблицы устройств
        /// </summary>
        string HardwareDescription { get; }

        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        string HardwareId { get; }
    }

    /// <summary>Событие "Сканирование штрихкода"</summary>
    /// <param name="sender">Устройство, вызвавшее событие</param>
    /// <param name="barcode">Штрихкод</param>
    public delegate void BarcodeScannedDelegate(object sender, string barcode);

    /// <summary>Событие "Ошибка сканера штрихкодов"</summary>
    /// <param name="sender">Устройство, вызвавшее событие</param>
    public delegate void BarcodeErrorDelegate(object sender);
}
