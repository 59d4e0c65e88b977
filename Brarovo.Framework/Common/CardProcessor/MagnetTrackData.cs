namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// What a processor read: the reader, the raw input and the tracks. Track2 carries the card
    /// number or the code; for barcodes Track1 names the source and Track3 is "barcode".
    /// </summary>
    public class MagnetTrackData
    {
        public MagnetTrackData(ReaderDevice readerDevice, string rawData, string track1, string track2,
            string track3 = null, string receivedData = null, string cardType = null)
        {
            ReaderDevice = readerDevice;
            RawData = rawData;
            Track1 = track1;
            Track2 = track2;
            Track3 = track3;
            ReceivedData = receivedData;
            CardType = cardType;
        }

        public ReaderDevice ReaderDevice { get; private set; }

        public string RawData { get; private set; }

        public string Track1 { get; private set; }

        public string Track2 { get; private set; }

        public string Track3 { get; private set; }

        /// <summary>
        /// The data as the device sent it, where the processor passes it.
        /// </summary>
        public string ReceivedData { get; private set; }

        public string CardType { get; private set; }
    }
}
