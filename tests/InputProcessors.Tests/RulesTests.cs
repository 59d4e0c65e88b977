using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using Brarovo.Input.Processors.Services.Keyboard;
using Brarovo.Input.Processors.WaiterLockProcessor;
using Xunit;

namespace InputProcessors.Tests
{
    /// <summary>
    /// The rules the readers rest on: the keyboard mask format, track filters, key translation and the
    /// waiter lock's events.
    /// </summary>
    public class RulesTests
    {
        [Fact]
        public void MaskFormatNamesKeysInBracketsAndEscapesBrackets()
        {
            var inputs = KeyboardInputSerializer.DeserializeWithMask(@";1\[?[CR][Control+X]").ToList();
            Assert.Equal(new[] { ";", "1", "[", "?", "\r", "\0", "\0" }, inputs.Select(i => i.CharCode.ToString()));
            Assert.Equal("X", inputs.Last().MaskedChar);
            Assert.Equal(@";1\[?[CR][Control+X]", KeyboardInputSerializer.SerializeWithMask(null, inputs, inputs));
            Assert.Equal("1[2]", KeyboardInputSerializer.UnEscape(@"1\[2\]"));
            var plus = KeyboardInputSerializer.DeserializeWithMask("a+b").ToList();
            Assert.Equal("a+b", KeyboardInputSerializer.SerializeWithMask(null, plus, plus));
        }

        [Theory]
        [InlineData("[[CR]]", "Brackets [ ] must not be nested")]
        [InlineData("[CR", "A closing bracket ] is missing")]
        [InlineData("a]", "The prefix or suffix is not valid: a]")]
        [InlineData(@"\a", @"The prefix or suffix is not valid: \a")]
        [InlineData("[Foo]", "Unknown key: Foo")]
        [InlineData("[Control+]", "A key name is empty")]
        public void MaskFormatErrorsAreReported(string mask, string message)
        {
            Assert.Equal(message, Assert.Throws<BrarovoException>(() => KeyboardInputSerializer.Validate(mask)).Message);
        }

        [Fact]
        public void ReplaceCharsAndCaseConversionShapeTheTrack()
        {
            var reader = new KeyboardReaderDevice
            {
                CaseConversion = ReaderDeviceCaseConversion.ToUpper,
                ReplaceChars = new List<ReplaceChar> { new ReplaceChar { OldValue = "[Tab]", NewValue = "=" } }
            };
            var inputs = KeyboardInputSerializer.DeserializeWithMask("ab[Tab]c").ToList();
            Assert.Equal("AB=C", KeyboardInputSerializer.SerializeNoEscape(reader, inputs, inputs));
        }

        [Fact]
        public void TrackFiltersCutTheTrackByPrefixAndSuffixMaskOrRegex()
        {
            Assert.Equal("1234=25", Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Automatic, Prefix = ";", Suffix = "?[CR]" }, ";1234=25?[CR]"));
            Assert.Null(Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Automatic, Prefix = ";", Suffix = "?[CR]" }, "%1234=25?[CR]"));
            Assert.Equal("1234", Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Mask, Mask = ";{track}=*" }, ";1234=25?[CR]"));
            Assert.Null(Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Mask, Mask = ";{track}=*" }, "%1234^25?[CR]"));
            Assert.Equal("1234", Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Regex, Regex = @"^;(?<track>\d+)=" }, ";1234=25?[CR]"));
            Assert.Equal("3132", Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Regex, Regex = @"^;(?<trackBin>\d+)=" }, ";12=25?[CR]"));
            Assert.Equal("A1B2", Capture(new KeyboardReaderDevice { SetupMethod = ReaderDeviceSetupMethod.Regex, Regex = "^@(?<hexId>[0-9A-F]+)" }, "@A1B2?"));
        }

        [Fact]
        public void InvalidMasksAndRegexesAreRejected()
        {
            Assert.Equal("The reader's mask is not valid", Assert.Throws<BrarovoException>(() => TrackFilterMatcher.ValidateMask(";{track")).Message);
            Assert.Equal("The reader's regular expression is not valid", Assert.Throws<BrarovoException>(() => TrackFilterMatcher.ValidateRegex("(?<track>")).Message);
        }

        [Fact]
        public void KeysTranslateWithShiftCapsLockAndAltNumpad()
        {
            var translated = MessageTranslator.TranslateInSandbox(new[]
            {
                Key(0x2A, WinApi.VirtualKeyCode.SHIFT, true), Key(0x1E, WinApi.VirtualKeyCode.KEY_A, true), Key(0x1E, WinApi.VirtualKeyCode.KEY_A, false),
                Key(0x02, WinApi.VirtualKeyCode.KEY_1, true), Key(0x02, WinApi.VirtualKeyCode.KEY_1, false), Key(0x2A, WinApi.VirtualKeyCode.SHIFT, false),
                Key(0x3A, WinApi.VirtualKeyCode.CAPITAL, true), Key(0x3A, WinApi.VirtualKeyCode.CAPITAL, false),
                Key(0x30, WinApi.VirtualKeyCode.KEY_B, true), Key(0x30, WinApi.VirtualKeyCode.KEY_B, false),
                Key(0x38, WinApi.VirtualKeyCode.MENU, true), Key(0x49, WinApi.VirtualKeyCode.NUMPAD9, true), Key(0x49, WinApi.VirtualKeyCode.NUMPAD9, false),
                Key(0x47, WinApi.VirtualKeyCode.NUMPAD7, true), Key(0x47, WinApi.VirtualKeyCode.NUMPAD7, false), Key(0x38, WinApi.VirtualKeyCode.MENU, false)
            });
            Assert.Equal("A!Ba", new string(translated.Select(t => t.CharCode).ToArray()));
        }

        [Fact]
        public void WaiterLockEventsFollowTheDeviceStatus()
        {
            var device = new FakeWaiterLock();
            var events = new List<IWaiterLockEvent>();
            new WaiterLockProcessor(device).WaiterLockEvents.Subscribe(events.Add);
            device.Status.OnNext(Tuples.Pair(true, "424A378ED5E6"));
            device.Status.OnNext(Tuples.Pair(true, "000000000000"));
            device.Status.OnNext(Tuples.Pair(true, "424A378ED5E6"));
            device.Status.OnNext(Tuples.Pair(true, "0102030405FF"));
            device.Status.OnNext(Tuples.Pair(false, (string)null));
            Assert.Equal(new[] { "in 424A378ED5E6", "out", "in 424A378ED5E6", "out", "in 0102030405FF", "error" }, events.Select(e =>
                e is KeyInsertedEvent inserted ? "in " + inserted.KeyId : e is PollErrorEvent ? "error" : "out"));
        }

        private static string Capture(KeyboardReaderDevice reader, string maskedInput)
        {
            return TrackFilterMatcher.CreateFrom(reader).GetCapture(maskedInput);
        }

        private static RawInputItem Key(ushort scanCode, WinApi.VirtualKeyCode virtualKey, bool isKeyDown)
        {
            var data = new WinApi.NativeRawInput();
            data.Header.Type = WinApi.RawInputDeviceType.Keyboard;
            data.Data.Keyboard.MakeCode = scanCode;
            data.Data.Keyboard.VKey = virtualKey;
            data.Data.Keyboard.Flags = isKeyDown ? WinApi.RawInputScanCodeFlags.Make : WinApi.RawInputScanCodeFlags.Break;
            RawInputItem input;
            Assert.True(RawInputItem.GetKeyboardInput(data, out input));
            return input;
        }

        private sealed class FakeWaiterLock : IWaiterLockDevice
        {
            public readonly Subject<Pair<bool, string>> Status = new Subject<Pair<bool, string>>();

            public IObservable<Pair<bool, string>> DeviceStatusObservable => Status;

            public void Start()
            {
            }

            public void Pause()
            {
            }

            public void Dispose()
            {
            }
        }
    }
}
