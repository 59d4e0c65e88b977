using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.Parsec;
using Brarovo.Input.Processors.Services.Pos;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace InputProcessors.Tests
{
    /// <summary>
    /// The POS, PC/SC, Parsec and Z-reader processors as the front's Loader creates them, on their
    /// libraries' stand-ins, and the Loader itself.
    /// </summary>
    public class DeviceReadersTests
    {
        public DeviceReadersTests()
        {
            Directory.CreateDirectory(Path.Combine(Devices.Folder, "pcsc"));
        }

        private static BlockingCollection<MagnetTrackData> Attach<T>(CardReaderSettings settings, out T processor, out BlockingCollection<object> failed)
            where T : Processor
        {
            processor = Loader.GetFrontProcessors().OfType<T>().Single();
            Assert.True(processor.CheckIsActive(settings, settings));
            processor.Configurate(settings, settings);
            var read = new BlockingCollection<MagnetTrackData>();
            var failures = failed = new BlockingCollection<object>();
            processor.CardRollSucceeded += (s, e) => read.Add(e.Value);
            processor.CardRollFailed += (s, e) => failures.Add(e.Value);
            processor.Attach();
            return read;
        }

        [Fact]
        public void PosMsrAndScannerGiveTheirSwipeAndScanAndTheDeviceErrorFails()
        {
            var msr = Devices.Put("pos/Msr/TestMsr", string.Empty);
            var scanner = Devices.Put("pos/Scanner/TestScanner", string.Empty);
            var settings = new CardReaderSettings();
            settings.PosDevices.Add(new ReaderDevice { Type = ReaderDeviceType.CardReader, DeviceId = "TestMsr" });
            settings.PosDevices.Add(new ReaderDevice { Type = ReaderDeviceType.Barcode, DeviceId = "TestScanner" });
            POSProcessor pos;
            BlockingCollection<object> failed;
            var read = Attach(settings, out pos, out failed);
            try
            {
                File.AppendAllText(msr, "%B4111^DOE/JOHN^2512?|;4111=2512?|\n");
                var swipe = read.Next();
                Assert.Equal(new[] { "%B4111^DOE/JOHN^2512?", ";4111=2512?", "" }, new[] { swipe.Track1, swipe.Track2, swipe.Track3 });
                File.AppendAllText(scanner, "4601234567890\n");
                var scan = read.Next();
                Assert.Equal(new[] { "4601234567890", "barcode" }, new[] { scan.Track2, scan.Track3 });
                File.AppendAllText(msr, "!jammed\n");
                Assert.Equal("The card could not be read", failed.Next());
                pos.Detach();
                pos.Attach();
                File.AppendAllText(scanner, "5901234123457\n");
                Assert.Equal("5901234123457", read.Next().Track2);
                Assert.False(read.TryTake(out _, 500));
            }
            finally
            {
                pos.Detach();
            }
        }

        [Fact]
        public void InstalledPosDevicesAreListed()
        {
            Devices.Put("pos/Scanner/TestScanner", string.Empty);
            Assert.Contains("TestScanner", SystemPosDevice.EnumerateDevices(LocalDeviceType.Scanner).Select(d => d.ServiceObjectName));
        }

        [Fact]
        public void PcscReaderGivesTheUidOfTheCardPutOnIt()
        {
            var reader = Devices.Put("pcsc/ACS ACR122U 0", string.Empty);
            PCSCGeneralCardProcessor pcsc;
            BlockingCollection<object> failed;
            var read = Attach(new CardReaderSettings { PCSCCardReaderName = "ACS ACR122U 0" }, out pcsc, out failed);
            try
            {
                File.WriteAllText(reader, "04A1B2C3D4E5F6");
                var card = read.Next();
                Assert.Equal(new[] { "04A1B2C3D4E5F6/", "jetton" }, new[] { card.Track2, card.CardType });
            }
            finally
            {
                pcsc.Detach();
            }
        }

        [Fact]
        public void ParsecGivesTheCardCodeInHexOrDecimalAsSet()
        {
            var card = Devices.Put("prx08", string.Empty);
            foreach (var hex in new[] { true, false })
            {
                var settings = new CardReaderSettings { ParsecReaderEnabled = true, ParsecReaderHex = hex };
                var parsec = Loader.GetFrontProcessors().OfType<ParsecProcessor>().Single();
                // The Parsec library is 32-bit only, so a 64-bit process never runs it: attached here all the same.
                Assert.False(parsec.CheckIsActive(settings, settings));
                var read = new BlockingCollection<string>();
                parsec.CardRollSucceeded += (s, e) => read.Add(e.Value.Track2);
                parsec.Attach();
                try
                {
                    File.WriteAllText(card, "0A1B2C3D");
                    Assert.Equal(hex ? "0A1B2C3D" : "169552957", read.Next());
                }
                finally
                {
                    parsec.Detach();
                }
            }
        }

        [Fact]
        public void ZReaderGivesTheCardPutOnIt()
        {
            var card = Devices.Put("zreader", string.Empty);
            ZReaderProcessor zReader;
            BlockingCollection<object> failed;
            var read = Attach(new CardReaderSettings { ZReaderEnabled = true }, out zReader, out failed);
            try
            {
                File.WriteAllText(card, "00A1B2C3D4");
                Assert.Equal("00A1B2C3D4", read.Next().Track2);
            }
            finally
            {
                zReader.Detach();
            }
        }

        [Fact]
        public void LoaderCreatesTheSetsAndLeavesOutAProcessorWhoseConstructorFails()
        {
            Assert.Equal(
                new[] { "ParsecProcessor", "BarcodeProcessor", "ComCardProcessor", "JettonSmartCardProcessor", "KeyboardReadersProcessor",
                    "KodosRDProcessor", "POSProcessor", "ProximusRDProcessor" },
                Loader.GetBackOfficeProcessors().Select(p => p.GetType().Name));
            Assert.Equal(10, Loader.GetFrontProcessors().Count());

            var log = new MemoryAppender();
            BasicConfigurator.Configure(log);
            Directory.Delete(Path.Combine(Devices.Folder, "pcsc"), true);
            try
            {
                var front = Loader.GetFrontProcessors().Select(p => p.GetType().Name).ToList();
                Assert.Equal(9, front.Count);
                Assert.DoesNotContain("JettonSmartCardProcessor", front);
                Assert.Contains(log.GetEvents(), e => e.RenderedMessage == "Error loading processor JettonSmartCardProcessor");
            }
            finally
            {
                log4net.LogManager.ResetConfiguration();
            }
        }
    }
}
