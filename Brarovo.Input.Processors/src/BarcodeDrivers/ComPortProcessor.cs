using System;

using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    /// <summary>
    /// Обработчик данных устройства, подключенного к COM-порту через <see cref="BarcodeComDriver"/>.
    /// </summary>
    public abstract class ComPortProcessor : Processor
    {
        private BarcodeComDriver driver;

        /// <summary>
        /// Имя COM-порта из настроек.
        /// </summary>
        protected abstract string GetPortName(ICardReaderConfig cardReaderConfig);

        /// <summary>
        /// Данные, считанные с устройства.
        /// </summary>
        protected abstract MagnetTrackData CreateTrackData(ReaderDevice readerDevice, string name, string data);

        public override bool CheckIsActive(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            return !string.IsNullOrEmpty(GetPortName(cardReaderConfig));
        }

        public override void Configurate(ICardReaderConfig cardReaderConfig, IReaderDevicesConfig readerDevicesConfig)
        {
            driver = new BarcodeComDriver(GetPortName(cardReaderConfig));
        }

        public override void Attach()
        {
            driver.CardRollStarted += Driver_CardRollStarted;
            driver.CardRollCompleted += Driver_CardRollCompleted;
            driver.CardRollFailed += Driver_CardRollFailed;
            driver.BarcodeScanned += Driver_BarcodeScanned;
            driver.Open();
        }

        public override void Detach()
        {
            driver.Close();
            driver.CardRollStarted -= Driver_CardRollStarted;
            driver.CardRollCompleted -= Driver_CardRollCompleted;
            driver.CardRollFailed -= Driver_CardRollFailed;
            driver.BarcodeScanned -= Driver_BarcodeScanned;
        }

        private void Driver_CardRollStarted(object sender, EventArgs e)
        {
            OnCardRollStarted(this, e);
        }

        private void Driver_CardRollCompleted(object sender, EventArgs e)
        {
            OnCardRollCompleted(this, e);
        }

        private void Driver_CardRollFailed(object sender, EventArgs<object> e)
        {
            OnCardRollFailed(this, e);
        }

        private void Driver_BarcodeScanned(object sender, string name, string data)
        {
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(CreateTrackData((ReaderDevice)sender, name, data)));
        }
    }
}
