using System;

using log4net;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.SmartCard;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик жетон-карточек.
    /// </summary>
    public sealed class JettonSmartCardProcessor : Processor
    {
        /// <summary>
        /// Название считывателя карт.
        /// </summary>
        private const string DeviceName = "OMNIKEY CardMan 5x21-CL 0";

        /// <summary>
        /// Обработчик информации со считывателя.
        /// </summary>
        private readonly PCSCSmartCardReader scanner;
        private readonly LogWrapper logWrapper = new LogWrapper(typeof (JettonSmartCardProcessor));
        private readonly ReaderDevice jettonReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.CardReader);

        /// <exception cref="PCSCSmartCardReader.SmartCardReaderNotFoundException">Выбрасывается, если не удалось обнаружить устройство</exception>
        public JettonSmartCardProcessor()
        {
            scanner = new PCSCSmartCardReader(DeviceName);
        }

        private ILog Log
        {
            get { return logWrapper.Log; }
        }

        /// <summary>
        /// Проверка возможности и необходимости запуска обработчика данных на стороне клиента.
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика карт из файла настроек</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <returns>true, если данный обработчик необходимо запустить</returns>
        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            return IsAvailable(DeviceName);
        }

        /// <summary>
        /// Запускает отслеживание карт на устройстве.
        /// </summary>
        public override void Attach()
        {
            scanner.DataEvent += Scanner_DataEvent;
            scanner.ErrorStringEvent += Scanner_ErrorStringEvent;

            scanner.Open();

            try
            {
                scanner.Claim(1000);
                scanner.DeviceEnabled = true;
                scanner.DataEventEnabled = true;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot claim jetton card reader.", e);
            }
        }

        /// <summary>
        /// Останавливает отслеживание карт на устройстве.
        /// </summary>
        public override void Detach()
        {
            scanner.DataEventEnabled = false;
            scanner.DeviceEnabled = false;
            scanner.Release();

            try
            {
                scanner.Close();
                scanner.ErrorStringEvent -= Scanner_ErrorStringEvent;
                scanner.DataEvent -= Scanner_DataEvent;
            }
            catch (Exception e)
            {
                Log.Warn("Cannot release jetton card reader (claimed by another application?).", e);
            }
        }

        /// <summary>
        /// Проверяет наличие устройства в системе.
        /// </summary>
        /// <param name="device">Имя устройства</param>
        /// <returns>true, если к системе подключен указанный считыватель жетон-карт, false - иначе</returns>
        private static bool IsAvailable(string device)
        {
            return PCSCSmartCardReader.IsAvailable(device);
        }

        private void Scanner_DataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            var idString = scanner.CurrentTagIdString;
            var data = new MagnetTrackData(
                jettonReaderDevice, idString, string.Empty, idString + "/", cardType: "jetton");
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
        }

        private void Scanner_ErrorStringEvent(object sender, EventArgs<string> e)
        {
            OnCardRollFailed(this, new EventArgs<object>(e.Value));
        }
    }
}
