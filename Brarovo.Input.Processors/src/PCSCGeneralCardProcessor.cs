using System;

using log4net;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.SmartCard;

namespace Brarovo.Input.Processors
{
    public sealed class PCSCGeneralCardProcessor : Processor
    {
        private string deviceName;
        private byte uidLength;
        private PCSCSmartCardReader scanner;
        private readonly LogWrapper logWrapper = new LogWrapper(typeof (PCSCGeneralCardProcessor));
        private readonly ReaderDevice pcscReaderDevice = ReaderDevice.CreateDevice(ReaderDeviceType.CardReader);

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
            return IsAvailable(cardReaderConfig.PCSCCardReaderName);
        }

        /// <summary>
        /// Конфигурация обработчика чтения данных карт
        /// </summary>
        /// <param name="cardReaderConfig">Конфигурация обработчика устройств считывания карт</param>
        /// <param name="readerDevicesConfig">Конфигурация обработчика устройств считывания карт</param>
        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            deviceName = cardReaderConfig.PCSCCardReaderName;
            uidLength = cardReaderConfig.PCSCCardUIDLength ?? (byte) 4;
            scanner = new PCSCSmartCardReader(deviceName, uidLength);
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
                Log.Warn("Cannot claim pcsc card reader.", e);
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
                Log.Warn("Cannot release pcsc card reader (claimed by another application?).", e);
            }
        }

        /// <summary>
        /// Проверяет наличие устройства в системе.
        /// </summary>
        /// <param name="device">Имя устройства</param>
        /// <returns>true, если к системе подключен указанный считыватель карт, false - иначе</returns>
        private static bool IsAvailable(string device)
        {
            return (!string.IsNullOrEmpty(device) && PCSCSmartCardReader.IsAvailable(device));
        }

        private void Scanner_DataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            var idString = scanner.CurrentTagIdString;
            var data = new MagnetTrackData(
                pcscReaderDevice, idString, string.Empty, idString + "/", cardType: "jetton");
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
        }

        private void Scanner_ErrorStringEvent(object sender, EventArgs<string> e)
        {
            OnCardRollFailed(this, new EventArgs<object>(e.Value));
        }
    }
}
