using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.Services.Keyboard;
using Brarovo.Input.Processors.WaiterLockProcessor;
using Xunit;

namespace InputProcessors.Tests
{
    /// <summary>
    /// A window with a focused text box on its own UI thread, and the keyboard input service set up on
    /// it with reader settings from a file, as the program does.
    /// </summary>
    public sealed class KeyboardFixture : IDisposable
    {
        public KeyboardFixture()
        {
            SettingsFile = Path.Combine(Devices.Folder, "CardReaders.xml");
            Settings = CardReaderSettings.Load(SettingsFile);
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Form = new Form();
                Box = new TextBox();
                Form.Controls.Add(Box);
                Form.Shown += (s, e) =>
                {
                    Box.Focus();
                    UiDispatcher.Initialize();
                    KeyboardInputService.Instance.Configurate(Settings, true);
                    ready.Set();
                };
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(ready.Wait(10000));
            Assert.True(SpinWait.SpinUntil(() =>
            {
                try
                {
                    KeyboardInputService.Instance.RunUiDelayTask(0, CancellationToken.None);
                    return true;
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }, 5000));
        }

        public string SettingsFile { get; private set; }

        public CardReaderSettings Settings { get; private set; }

        public Form Form { get; private set; }

        public TextBox Box { get; private set; }

        public string TakeText()
        {
            return (string)Form.Invoke((Func<string>)(() =>
            {
                var text = Box.Text;
                Box.Text = string.Empty;
                return text;
            }));
        }

        public void Dispose()
        {
            Form.Invoke((Action)Form.Close);
        }
    }

    [CollectionDefinition("Keyboard")]
    public class KeyboardCollection : ICollectionFixture<KeyboardFixture>
    {
    }

    /// <summary>
    /// Keyboard-emulating readers (KeyboardReadersProcessor as the back office's Loader creates it) and
    /// the keyboard-emulating waiter lock, on virtual raw-input keyboards.
    /// </summary>
    [Collection("Keyboard")]
    public class KeyboardReadersTests
    {
        private readonly KeyboardFixture fixture;

        public KeyboardReadersTests(KeyboardFixture fixture)
        {
            this.fixture = fixture;
        }

        private BlockingCollection<object> Attach(out KeyboardReadersProcessor processor)
        {
            processor = Loader.GetBackOfficeProcessors().OfType<KeyboardReadersProcessor>().Single();
            Assert.True(processor.CheckIsActive(fixture.Settings, fixture.Settings));
            processor.Configurate(fixture.Settings, fixture.Settings);
            var read = new BlockingCollection<object>();
            processor.CardRollSucceeded += (s, e) => read.Add(e.Value);
            processor.CardRollFailed += (s, e) => read.Add(e.Value);
            processor.Attach();
            return read;
        }

        /// <summary>
        /// The settings file as it stands, or nothing while the program is still writing it.
        /// </summary>
        private string SettingsText()
        {
            try
            {
                return File.ReadAllText(fixture.SettingsFile);
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        [Fact]
        public void ASwipeGivesTheTrackNotKeystrokesAndTheReaderFoundIsSaved()
        {
            KeyboardReadersProcessor processor;
            var read = Attach(out processor);
            try
            {
                var device = WinApi.AddKeyboardDevice(@"\\?\HID#VID_0C2E&PID_0200#7&1&0000");
                WinApi.TypeText(device, ";1234567890123456=25121010000000000000?\r");
                var card = (MagnetTrackData)read.Next();
                Assert.Equal("1234567890123456=25121010000000000000", card.Track2);
                Assert.Equal(ReaderDeviceType.Msr, card.ReaderDevice.Type);
                Assert.True(SpinWait.SpinUntil(() => SettingsText().Contains("VID_0C2E"), 5000));
                Thread.Sleep(1000);
                Assert.Equal(string.Empty, fixture.TakeText());
            }
            finally
            {
                processor.Detach();
            }
        }

        [Fact]
        public void AScannerFoundOnItsFirstCodeReadsTheNextCodesAsBarcodes()
        {
            KeyboardReadersProcessor processor;
            var read = Attach(out processor);
            try
            {
                var device = WinApi.AddKeyboardDevice(@"\\?\HID#VID_05E0&PID_1200#7&4&0000");
                foreach (var code in new[] { "4601234567893", "5901234123457", "4006381333931" })
                {
                    WinApi.TypeText(device, code + "\r");
                    var barcode = Assert.IsType<MagnetTrackData>(read.Next());
                    Assert.Equal(code, barcode.Track2);
                    Assert.Equal("barcode", barcode.Track3);
                }
                Thread.Sleep(1000);
                Assert.Equal(string.Empty, fixture.TakeText());
            }
            finally
            {
                processor.Detach();
            }
        }

        [Fact]
        public void TypingOnAKeyboardStaysKeystrokes()
        {
            KeyboardReadersProcessor processor;
            var read = Attach(out processor);
            try
            {
                var device = WinApi.AddKeyboardDevice(@"\\?\HID#VID_046D&PID_C31C#7&2&0000");
                foreach (var key in "Hello, World")
                {
                    WinApi.TypeText(device, key.ToString());
                    Thread.Sleep(250);
                }
                Thread.Sleep(1500);
                Assert.Equal("Hello, World", fixture.TakeText());
                Assert.Empty(read);
            }
            finally
            {
                processor.Detach();
            }
        }

        [Fact]
        public void ACodeFromAKeyboardNotSetUpAsAReaderFails()
        {
            var ps2 = @"\\?\ACPI#PNP0303#4&1&0#{884b96c3-56ef-11d1-bc8c-00a0c91405dd}";
            var device = WinApi.AddKeyboardDevice(ps2);
            fixture.Settings.KeyboardDevices.Add(new KeyboardReaderDevice
            {
                Id = Guid.NewGuid(), Type = ReaderDeviceType.None, DeviceId = ps2, Name = "PS/2 keyboard", Prefix = string.Empty,
                Suffix = "[CR]", Mask = string.Empty, Regex = string.Empty, SetupMethod = ReaderDeviceSetupMethod.PrefixSuffix
            });
            KeyboardInputService.Instance.Configurate(fixture.Settings, true);
            KeyboardReadersProcessor processor;
            var read = Attach(out processor);
            try
            {
                WinApi.TypeText(device, "4601234567890\r");
                Assert.Equal("A card was read by a reader that is not set up: check the reader settings", read.Next());
            }
            finally
            {
                processor.Detach();
                // A keyboard's keys are not held: they reach the text box all the same.
                Thread.Sleep(1000);
                fixture.TakeText();
            }
        }

        [Fact]
        public void KeyboardWaiterLockReportsKeyInsertedAndExtracted()
        {
            using (var waiterLock = new WaiterLockProcessor(WaiterLockDeviceFactory.GetWaiterLockDevice(fixture.Settings)))
            {
                var events = new BlockingCollection<IWaiterLockEvent>();
                waiterLock.WaiterLockEvents.Subscribe(events.Add);
                waiterLock.Start();
                var device = WinApi.AddKeyboardDevice(@"\\?\HID#VID_1667&PID_0009#7&3&0000");
                WinApi.TypeText(device, "A@424a378ed5e6?");
                Assert.Equal("424A378ED5E6", ((KeyInsertedEvent)events.Next()).KeyId);
                WinApi.TypeText(device, "U@cdefghijklmn?");
                Assert.Same(KeyExtractedEvent.Instance, events.Next());
                Assert.Equal(@"\\?\HID#VID_1667&PID_0009#7&3&0000", fixture.Settings.WaiterLockDevice.DeviceId);
            }
        }
    }
}
