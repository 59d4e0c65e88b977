using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.BarcodeDrivers;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик считывателя карт, подключенного к COM-порту и передающего номер карты строкой.
    /// </summary>
    public sealed class ComCardProcessor : ComPortProcessor
    {
        protected override string GetPortName(ICardReaderConfig cardReaderConfig)
        {
            return cardReaderConfig.ComCardReaderPortName;
        }

        protected override MagnetTrackData CreateTrackData(ReaderDevice readerDevice, string name, string data)
        {
            return new MagnetTrackData(readerDevice, data, string.Empty, data, string.Empty);
        }
    }
}
