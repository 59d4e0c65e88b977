/*
 * Base for barcode scanner drivers: subclasses implement Open, Close and Enabled and call
 * OnBarcodeScanned, which forwards the sender, a source name and the code to BarcodeScanned
 * subscribers.
 */
namespace Brarovo.Input.Processors.BarcodeDrivers
{
    /// <summary>
    ///     Сканер штрихкодов
    /// </summary>
    internal abstract class BarcodeDriver
    {
        /// <summary>
        /// Определяет включен ли драйвер
        /// </summary>
        public abstract bool Enabled { get; set; }

        #region Public Methods

        /// <summary>
        /// Подключается к устройству
        /// </summary>
        public abstract void Open();

        /// <summary>
        /// Отключается от устройства
        /// </summary>
        public abstract void Close();

        #endregion

        #region Events

        /// <summary>
        /// Считан код [sender, barcode data]
        /// </summary>
        public event BarcodeScannedHandler BarcodeScanned;

        /// <summary>
        /// Вызывает событие считывания кода
        /// </summary>
        protected void OnBarcodeScanned(object sender, string name, string data)
        {
            // With no subscribers the code is dropped, and handlers run synchronously on the
            // raising thread, which for the COM driver is the serial port's event thread.
            if (BarcodeScanned != null)
            {
                BarcodeScanned(sender, name, data);
            }
        }

        #endregion

        /// <summary>
        /// Представляет метод для обработки события считывания штрихкода.
        /// </summary>
        public delegate void BarcodeScannedHandler(object sender, string name, string data);
    }
}
