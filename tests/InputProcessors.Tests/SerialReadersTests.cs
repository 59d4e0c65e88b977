using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.WaiterLockProcessor;
using Xunit;

namespace InputProcessors.Tests
{
    /// <summary>
    /// The serial readers as the back office's Loader creates them, on pseudo-terminal pairs.
    /// </summary>
    public class SerialReadersTests
    {
        public SerialReadersTests()
        {
            Assert.NotNull(Devices.Folder);
        }

        private static BlockingCollection<string> Attach<T>(CardReaderSettings settings, out T processor) where T : Processor
        {
            processor = Loader.GetBackOfficeProcessors().OfType<T>().Single();
            Assert.True(processor.CheckIsActive(settings, settings));
            processor.Configurate(settings, settings);
            var read = new BlockingCollection<string>();
            processor.CardRollSucceeded += (s, e) => read.Add(string.Join("|", e.Value.Track1, e.Value.Track2, e.Value.Track3));
            processor.CardRollFailed += (s, e) => read.Add("failed: " + e.Value);
            processor.Attach();
            return read;
        }

        [Theory]
        [InlineData("ID?", "#*", "ID:0042#17")]
        [InlineData("ID(", ")", "ID(0042)")]
        public void KodosGivesTheCardBetweenItsWildcardPrefixAndSuffixAndFailsOnNoCard(string prefix, string suffix, string line)
        {
            using (var pty = new Pty())
            {
                KodosRDProcessor kodos;
                var read = Attach(new CardReaderSettings { KodosPortName = pty.PortName, KodosPrefix = prefix, KodosSuffix = suffix }, out kodos);
                try
                {
                    pty.Send(line + "\r\n");
                    Assert.Equal("|0042|", read.Next());
                    pty.Send("No Card\r\n");
                    Assert.Equal("failed: The card could not be read", read.Next());
                }
                finally
                {
                    kodos.Detach();
                }
            }
        }

        [Fact]
        public void ProximusGivesTheCodeAfterItsMarkers()
        {
            using (var pty = new Pty())
            {
                ProximusRDProcessor proximus;
                var read = Attach(new CardReaderSettings { ProximusPortName = pty.PortName, ProximusDataLength = 8 }, out proximus);
                try
                {
                    pty.Send("/#F02#C40F29738B/\r\n");
                    Assert.Equal("|0F29738B|", read.Next());
                }
                finally
                {
                    proximus.Detach();
                }
            }
        }

        [Fact]
        public void SerialBarcodeScannerReadsACodeEndedByCrAndFailsOnTimeoutAndOverflow()
        {
            using (var pty = new Pty())
            {
                BarcodeProcessor scanner;
                var read = Attach(new CardReaderSettings { BarcodeScannerPortName = pty.PortName }, out scanner);
                try
                {
                    pty.Send("4601234567890\r");
                    Assert.Equal("<ComDriver portName=" + pty.PortName + "/>|4601234567890|barcode", read.Next());
                    pty.Send("46012");
                    Assert.Equal("failed: The barcode was not read completely in time", read.Next(5000));
                    pty.Send(new string('7', 3000));
                    Assert.Equal("failed: The barcode is too long for the scanner's buffer", read.Next());
                }
                finally
                {
                    scanner.Detach();
                }
            }
        }

        [Fact]
        public void SerialCardReaderReadsACardEndedByLf()
        {
            using (var pty = new Pty())
            {
                ComCardProcessor reader;
                var read = Attach(new CardReaderSettings { ComCardReaderPortName = pty.PortName }, out reader);
                try
                {
                    pty.Send("CARD0042\n");
                    Assert.Equal("|CARD0042|", read.Next());
                }
                finally
                {
                    reader.Detach();
                }
            }
        }

        [Fact]
        public void SerialWaiterLockReportsKeyInsertedExtractedAndPollErrors()
        {
            using (var pty = new Pty())
            {
                var frame = Frame(0x42, 0x4A, 0x37, 0x8E, 0xD5, 0xE6);
                new Thread(() =>
                {
                    var request = new byte[1];
                    try
                    {
                        while (pty.Device.Read(request, 0, 1) == 1)
                        {
                            if (request[0] == 0x31)
                            {
                                pty.Device.Write(frame, 0, frame.Length);
                                pty.Device.Flush();
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                }) { IsBackground = true }.Start();

                var settings = new CardReaderSettings { WaiterLockDevice = new WaiterLockDevice { WaiterLockPortName = pty.PortName } };
                using (var waiterLock = new WaiterLockProcessor(WaiterLockDeviceFactory.GetWaiterLockDevice(settings)))
                {
                    var events = new BlockingCollection<IWaiterLockEvent>();
                    waiterLock.WaiterLockEvents.Subscribe(events.Add);
                    waiterLock.Start();
                    Assert.Equal("424A378ED5E6", ((KeyInsertedEvent)events.Next()).KeyId);
                    frame = Frame(0, 0, 0, 0, 0, 0);
                    Assert.Same(KeyExtractedEvent.Instance, events.Next());
                    frame[8] ^= 1;
                    Assert.Same(PollErrorEvent.Instance, events.Next());
                    frame = Frame(0x42, 0x4A, 0x37, 0x8E, 0xD5, 0xE6);
                    Assert.IsType<KeyInsertedEvent>(events.Next());
                }
            }
        }

        [Fact]
        public void SerialWaiterLockOnAMissingPortReportsAPollError()
        {
            var settings = new CardReaderSettings { WaiterLockDevice = new WaiterLockDevice { WaiterLockPortName = "/dev/no-such-port" } };
            using (var waiterLock = new WaiterLockProcessor(WaiterLockDeviceFactory.GetWaiterLockDevice(settings)))
            {
                var events = new BlockingCollection<IWaiterLockEvent>();
                waiterLock.WaiterLockEvents.Subscribe(events.Add);
                waiterLock.Start();
                Assert.Same(PollErrorEvent.Instance, events.Next());
            }
        }

        /// <summary>
        /// The lock's answer: start flag, the six key bytes, stop flag, their XOR.
        /// </summary>
        private static byte[] Frame(params byte[] key)
        {
            return new byte[] { 2 }.Concat(key).Concat(new byte[] { 3, key.Aggregate((a, b) => (byte)(a ^ b)) }).ToArray();
        }
    }
}
