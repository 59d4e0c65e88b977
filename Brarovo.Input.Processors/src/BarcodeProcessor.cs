using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors.BarcodeDrivers;

namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Обработчик сканера штрихкодов, подключенного к COM-порту.
    /// </summary>
    public sealed class BarcodeProcessor : ComPortProcessor
    {
        protected override string GetPortName(ICardReaderConfig cardReaderConfig)
        {
            return cardReaderConfig.BarcodeScannerPortName;
        }

        protected override MagnetTrackData CreateTrackData(ReaderDevice readerDevice, string name, string data)
        {
            return new MagnetTrackData(readerDevice, data, name, data, "barcode");
        }
    }
}
