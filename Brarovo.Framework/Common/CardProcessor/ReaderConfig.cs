using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// Settings of the card readers that are set by hand (ports, reader names).
    /// </summary>
    public interface ICardReaderConfig
    {
        string KodosPortName { get; }

        string KodosPrefix { get; }

        string KodosSuffix { get; }

        string ProximusPortName { get; }

        int? ProximusDataLength { get; }

        string PCSCCardReaderName { get; }

        byte? PCSCCardUIDLength { get; }

        bool ParsecReaderEnabled { get; }

        bool ParsecReaderHex { get; }

        string BarcodeScannerPortName { get; }

        string ComCardReaderPortName { get; }

        bool ZReaderEnabled { get; }
    }

    /// <summary>
    /// The reader devices: POS devices, keyboard readers (also those found automatically) and the waiter lock.
    /// </summary>
    public interface IReaderDevicesConfig
    {
        IEnumerable<ReaderDevice> PosDevices { get; }

        List<KeyboardReaderDevice> KeyboardDevices { get; }

        WaiterLockDevice WaiterLockDevice { get; set; }

        void Save();
    }

    /// <summary>
    /// Both configurations, kept in one XML settings file.
    /// </summary>
    [XmlRoot("CardReaders")]
    public class CardReaderSettings : ICardReaderConfig, IReaderDevicesConfig
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(CardReaderSettings));

        private string fileName;

        public string KodosPortName { get; set; }

        public string KodosPrefix { get; set; } = string.Empty;

        public string KodosSuffix { get; set; } = string.Empty;

        public string ProximusPortName { get; set; }

        public int? ProximusDataLength { get; set; }

        public string PCSCCardReaderName { get; set; }

        public byte? PCSCCardUIDLength { get; set; }

        public bool ParsecReaderEnabled { get; set; }

        public bool ParsecReaderHex { get; set; }

        public string BarcodeScannerPortName { get; set; }

        public string ComCardReaderPortName { get; set; }

        public bool ZReaderEnabled { get; set; }

        public List<ReaderDevice> PosDevices { get; set; } = new List<ReaderDevice>();

        IEnumerable<ReaderDevice> IReaderDevicesConfig.PosDevices => PosDevices;

        public List<KeyboardReaderDevice> KeyboardDevices { get; set; } = new List<KeyboardReaderDevice>();

        public WaiterLockDevice WaiterLockDevice { get; set; }

        /// <summary>
        /// Reads the settings file; a missing file gives empty settings that Save creates.
        /// </summary>
        public static CardReaderSettings Load(string fileName)
        {
            var settings = new CardReaderSettings();
            if (File.Exists(fileName))
            {
                using (var stream = File.OpenRead(fileName))
                {
                    settings = (CardReaderSettings)Serializer.Deserialize(stream);
                }
            }

            settings.fileName = fileName;
            return settings;
        }

        public void Save()
        {
            lock (Serializer)
            {
                using (var stream = File.Create(fileName))
                {
                    Serializer.Serialize(stream, this);
                }
            }
        }
    }
}
