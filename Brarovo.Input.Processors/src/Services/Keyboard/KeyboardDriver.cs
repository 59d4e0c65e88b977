/*
 * Turns raw keystrokes from KeyboardInputService into either card or barcode track data or
 * ordinary keyboard input, deciding per hardware device by typing speed, timeouts and configured
 * reader patterns. Each service event enters OnSignal, which refreshes the device's held buffer
 * and then, under gate, calls ProcessSignal. For a keystroke, ProcessSignal classifies it with
 * GetReaderConfiguration, holds it and starts CardRollTimedOut and ManualTimedOut timers. When a
 * timer fires, CheckBuffer runs CheckCardRolled and then CheckManual, which use IsValidTrack and
 * MatchDeviceOrCreate to release the held keys as a card roll, an error, manual typing or nothing.
 * Calls back into the service are queued in serviceActions and run outside gate, and the public
 * events are raised one after another on a continuation chain.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Win32;
using Brarovo.Framework.Common;
using log4net;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Common.Log;
using Brarovo.Framework.Windows;
using static Brarovo.Framework.Windows.WinApi;
using Brarovo.Front.Localization.Resources;

// ReSharper disable ObjectCreationAsStatement

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    /// Драйвер клавиатуры, реализующий механизм определения ридеров и устройств ввода
    /// </summary>
    public class KeyboardDriver : IDisposable
    {
        // Нижняя граница длины трека, меньше которой не считается трек
        private static readonly int MinTrackLength = 3;

        // символы, которыми может начинаться или оканчиваться трек
        private static readonly char[] PrefixAndSuffixChars = "^$?;=\r\n\t".ToCharArray();

        // символы, которыми может начинаться трек
        private static readonly char[] MsrPrefixChars = "^;?=\t".ToCharArray();

        // символ, которым обозначается распознавание неизвестного символа
        private static readonly char UnknownCharReplacement = '?';

        // Таймаут ожидания ридеров в (мс)
        // = время, в течении которого мы ждем завершения ввода с ридера после нажатия любой кнопки с любого устройства
        // после истечения этого времени мы считаем, что произошла операция ручного ввода
        private static readonly int DefaultCardRollTimeout = 300;

        // допустимое время с момента получения события KeyDown в мс
        // чтобы мы считали этот символ ручным вводом
        private static readonly int ManualInputElaspedTimeout = 700;

        // средний интервал между нажатиями клавиш (<= интервалу) в мс
        // при котором мы считаем, что идет ввод НЕ с клавиатуры
        private static readonly long MaxAverageInterval = 70;

        // если устройство ввода может быть клавиатурой,
        // уменьшим допустимый средний интервал
        // должно быть строго МЕНЬШЕ MaxAverageInterval
        private static readonly long MaxAverageIntervalAmbigious = 40;

        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(KeyboardDriver));

        /// <summary>
        /// Maps each reader type and connection port to a pair of names: the first name, and a
        /// format that takes an ordinal for later duplicates. GetDefaultName throws for any pair
        /// not listed here. There are 18 entries, covering the Keyboard, None and Msr types for
        /// each of the six ports.
        /// </summary>
        private static readonly Dictionary<Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>,
            Pair<string, string>> DeviceNames =
            new Dictionary<Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>, Pair<string, string>>()
            {
                // BardCode PS2
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.Ps2),
                    Tuples.Pair(InputProcessorsLocalResources.Ps2BarcodeName, InputProcessorsLocalResources.Ps2BarcodeNameFormat)
                },
                // BardCode Hid
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.Hid),
                    Tuples.Pair(InputProcessorsLocalResources.HidBarcodeName, InputProcessorsLocalResources.HidBarcodeNameFormat)
                },
                // BardCode Digitizer
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.Digitizer),
                    Tuples.Pair(InputProcessorsLocalResources.BarcodeName, InputProcessorsLocalResources.BarcodeNameFormat)
                },
                // BardCode RemoteTerminal
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.RemoteTerminal),
                    Tuples.Pair(InputProcessorsLocalResources.RdpBarcodeName, InputProcessorsLocalResources.RdpBarcodeNameFormat)
                },
                // BardCode Unknown
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.Unknown),
                    Tuples.Pair(InputProcessorsLocalResources.BarcodeName, InputProcessorsLocalResources.BarcodeNameFormat)
                },
                // BardCode Virtual
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Keyboard, HardwareKeyboardDevice.ConnectionPortType.Virtual),
                    Tuples.Pair(InputProcessorsLocalResources.VirtualBarcodeName, InputProcessorsLocalResources.VirtualBarcodeNameFormat)
                },
                // Keyboard Ps2
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.None, HardwareKeyboardDevice.ConnectionPortType.Ps2),
                    Tuples.Pair(InputProcessorsLocalResources.Ps2KeyboardName, InputProcessorsLocalResources.Ps2KeyboardNameFormat)
                },
                // Keyboard Hid
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.None, HardwareKeyboardDevice.ConnectionPortType.Hid),
                    Tuples.Pair(InputProcessorsLocalResources.HidKeyboardName, InputProcessorsLocalResources.HidKeyboardNameFormat)
                },
                // Keyboard Digitizer
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.None, HardwareKeyboardDevice.ConnectionPortType.Digitizer),
                    Tuples.Pair(InputProcessorsLocalResources.DigitizerKeyboardName, InputProcessorsLocalResources.DigitizerKeyboardNameFormat)
                },
                // Keyboard RemoteTerminal
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.None, HardwareKeyboardDevice.ConnectionPortType.RemoteTerminal),
                    Tuples.Pair(InputProcessorsLocalResources.RdpKeyboardName, InputProcessorsLocalResources.RdpKeyboardNameFormat)
                },
                // Keyboard Unknown
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(ReaderDeviceType.None,
                        HardwareKeyboardDevice.ConnectionPortType.Unknown),
                    Tuples.Pair(InputProcessorsLocalResources.KeyboardName, InputProcessorsLocalResources.KeyboardNameFormat)
                },
                // Keyboard Virtual
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(ReaderDeviceType.None,
                        HardwareKeyboardDevice.ConnectionPortType.Virtual),
                    Tuples.Pair(InputProcessorsLocalResources.VirtualKeyboardName, InputProcessorsLocalResources.VirtualKeyboardNameFormat)
                },
                // MSR Ps2
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Msr, HardwareKeyboardDevice.ConnectionPortType.Ps2),
                    Tuples.Pair(InputProcessorsLocalResources.Ps2MsrName, InputProcessorsLocalResources.Ps2MsrNameFormat)
                },
                // MSR Hid
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Msr, HardwareKeyboardDevice.ConnectionPortType.Hid),
                    Tuples.Pair(InputProcessorsLocalResources.HidMsrName, InputProcessorsLocalResources.HidMsrNameFormat)
                },
                // MSR Digitizer
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Msr, HardwareKeyboardDevice.ConnectionPortType.Digitizer),
                    Tuples.Pair(InputProcessorsLocalResources.MsrName, InputProcessorsLocalResources.MsrNameFormat)
                },
                // MSR RemoteTerminal
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(
                        ReaderDeviceType.Msr, HardwareKeyboardDevice.ConnectionPortType.RemoteTerminal),
                    Tuples.Pair(InputProcessorsLocalResources.RdpMsrName, InputProcessorsLocalResources.RdpMsrNameFormat)
                },
                // MSR Unknown
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(ReaderDeviceType.Msr,
                        HardwareKeyboardDevice.ConnectionPortType.Unknown),
                    Tuples.Pair(InputProcessorsLocalResources.MsrName, InputProcessorsLocalResources.MsrNameFormat)
                },
                // MSR Virtual
                {
                    Tuples.Pair<ReaderDeviceType, HardwareKeyboardDevice.ConnectionPortType>(ReaderDeviceType.Msr,
                        HardwareKeyboardDevice.ConnectionPortType.Virtual),
                    Tuples.Pair(InputProcessorsLocalResources.VirtualMsrName, InputProcessorsLocalResources.VirtualMsrNameFormat)
                }
            };

        /// <summary>
        /// This is a Flags enum, so ReceivedSignals and ProcessedSignals on an input can collect
        /// several signals. CheckCardRolledIfSignaled and CheckManualIfSignaled use those bits to
        /// run each timeout check at most once per input.
        /// </summary>
        [Flags]
        public enum RawSignal
        {
            /// <summary>
            /// Raised from the service's RawInputReceived event for each keystroke.
            /// </summary>
            RawInputReceived = 0x0001,
            /// <summary>
            /// Raised from the service's mouse event with no input attached.
            /// ProcessRawMouseReceivedSignal handles it.
            /// </summary>
            RawMouseReceived = 0x0002,
            /// <summary>
            /// Scheduled by ScheduleCheckBufferSignal after the device's card-roll timeout. It
            /// triggers the after-timeout track check.
            /// </summary>
            CardRollTimedOut = 0x0004,
            /// <summary>
            /// Scheduled after the device's manual or error timeout. ProcessTimeoutSignal also sets
            /// CardRollTimedOut on the input, so the card check still runs first.
            /// </summary>
            ManualTimedOut = 0x0008,
        }

        /// <summary>
        /// Switches that decide how far IsValidTrack and MatchDeviceOrCreate may go: only detecting
        /// a roll in progress, only matching configured readers, or also creating a new reader from
        /// the data.
        /// </summary>
        private sealed class TrackSearchOptions
        {
            /// <summary>
            /// True only for checks started by a timeout signal. When it is false,
            /// MatchDeviceOrCreate never creates a reader, and CheckCardRolled also requires all
            /// keys to be released and no non-toggle modifiers held.
            /// </summary>
            public bool IsAfterTimeout;

            /// <summary>
            /// Set only by CheckCardRolling. IsValidTrack then returns after its speed and device
            /// checks without matching any reader, which is enough to raise CardRolling early.
            /// </summary>
            public bool AllowIncompleteTracks;

            /// <summary>
            /// Lets MatchDeviceOrCreate build a new reader when the buffer ends in at least one
            /// framing character.
            /// </summary>
            public bool AllowNewWithSuffix;

            /// <summary>
            /// Lets MatchDeviceOrCreate build a new reader even when no framing characters end the
            /// buffer.
            /// </summary>
            public bool AllowNewWithoutSuffix;
        }

        /// <summary>
        /// Raised through ScheduleRaiseEventsSerialTask, so handlers run on the continuation chain
        /// and not inside gate. It fires only when the first device starts a roll while no other
        /// device is rolling.
        /// </summary>
        public event EventHandler? CardRolling;

        /// <summary>
        /// Fires only after the last rolling device completes; see OnCardCompleted.
        /// </summary>
        public event EventHandler? CardRollCompleted;

        public event EventHandler<EventArgs<MagnetTrackData>>? CardRollSucceeded;

        public event EventHandler<CardRollFailedEventArgs>? CardRollFailed;

        /// <summary>
        /// Assigning a value goes through SetSearchMode, which can subscribe or unsubscribe service
        /// events, clear caches and reset every device.
        /// </summary>
        public ReaderDeviceSearchMode SearchMode { get => searchMode; set => SetSearchMode(value); }

        /// <summary>
        /// Created on first access. Creating it subscribes to service events and reads the current
        /// hardware device list.
        /// </summary>
        public static KeyboardDriver Instance => instance ?? (instance = new KeyboardDriver());

        /// <summary>
        /// Finds the reader that produced the buffer. It first tries configured mask or regex
        /// readers in configuration order, then configured prefix-suffix readers with the longest
        /// framing first. If none matches, an after-timeout check may build a new prefix-suffix
        /// reader from the buffer's own framing characters. It returns null when nothing matches or
        /// no track characters remain between prefix and suffix.
        /// </summary>
        private MagnetTrackData? MatchDeviceOrCreate(HardwareKeyboardDevice device, TrackSearchOptions searchOptions, IList<RawInputItem> buffer)
        {
            // Readers of type None describe plain keyboards, so only Keyboard and Msr entries
            // bound to this hardware device can be matched.
            var readers = service.ReaderDevicesConfig.KeyboardDevices.Where(reader => device.IsConnectedTo(reader.DeviceId)).
                Where(reader => reader.Type == ReaderDeviceType.Keyboard || reader.Type == ReaderDeviceType.Msr).
                ToList();
            // The raw buffer is translated twice, once with GetTranslatedInputs and once with
            // TranslateInSandbox. Both results are handed to every serializer call below, so masks
            // and tracks are built from the same pair.
            var translatedBuffer = MessageTranslator.GetTranslatedInputs(buffer);
            var translatedBufferInSandbox = MessageTranslator.TranslateInSandbox(buffer);

            IList<TranslatedInput> prefixInputs, suffixInputs, trackInputs;
            IList<TranslatedInput> prefixInputsInSandbox, suffixInputsInSandbox, trackInputsInSandbox;

            // This is true if any held key arrived while another key was still down.
            var hasMultipleKeyPress = buffer.Any(item => item.PressedKeysCount > 1);
            foreach (var reader in readers.Where(reader => reader.SetupMethod != ReaderDeviceSetupMethod.PrefixSuffix))
            {
                // A reader that explicitly disallows multiple pressed keys is skipped when chords
                // occurred. A null setting counts as allowed.
                if (hasMultipleKeyPress && reader.AllowMultiplePressedKeys.HasValue &&
                    !reader.AllowMultiplePressedKeys.Value)
                {
                    continue;
                }

                // The whole buffer is serialized through this reader's mask, and its cached regex
                // matcher picks out the track. The first reader that yields a non-empty capture
                // wins.
                var maskedBuffer = KeyboardInputSerializer.SerializeWithMask(reader, translatedBuffer, translatedBufferInSandbox);
                var rawTrack = GetTrackFilterMatcher(reader).GetCapture(maskedBuffer);
                if (!rawTrack.IsNullOrEmpty())
                {
                    // нашли подходящий
                    var track = KeyboardInputSerializer.UnEscape(rawTrack);
                    // неинициализированные поля ничего не значат так как это будет обработано в FrontGuiClient
                    return new MagnetTrackData(reader, maskedBuffer, string.Empty, track, string.Empty);
                }
            }

            // не смогли найти ридер из числа заранее сконфигурированных,
            // маска и регулярки каждого должны соответствовать потоку ввода

            var readerWithPrefixAndSuffix = readers.
                Where(reader => (hasMultipleKeyPress && reader.AllowMultiplePressedKeys is { } allow ? allow : true)).
                Where(reader => reader.SetupMethod == ReaderDeviceSetupMethod.PrefixSuffix).
                OrderByDescending(reader =>
                {
                    // ридер с более длинными префиксом-суффиксом должен определяться первым
                    var prefixSuffixPair = GetOrDeserializePrefixAndSuffix(reader);

                    // Longer framing sorts first, so a reader with a 2-input prefix and a 1-input
                    // suffix (score 3) is tried before one with only a 1-input suffix, which could
                    // also match the same tail.
                    return prefixSuffixPair.First.Count + prefixSuffixPair.Second.Count;
                }).FirstOrDefault(reader =>
                {
                    // проверка точного совпадения префикса-суффикса
                    var prefixSuffixPair = GetOrDeserializePrefixAndSuffix(reader);
                    // The prefix is compared from the start of the translated buffer. For the
                    // suffix, both sequences are reversed so the comparison runs from the buffer's
                    // end.
                    var readerPrefix = prefixSuffixPair.First; var readerSuffix = prefixSuffixPair.Second;

                    return KeyboardInputSerializer.InputSequenceEqual(readerPrefix, translatedBuffer, true) &&
                            KeyboardInputSerializer.InputSequenceEqual(readerSuffix.AsEnumerable().Reverse(), translatedBuffer.Reverse(), true);
                });

            // buffer содержит not translated input, нужен переведенный
            if (readerWithPrefixAndSuffix != null)
            {
                // префикс-суффик совпадает с одним из заранее сконфигурированных ридеров
                ParseBuffer(readerWithPrefixAndSuffix, translatedBuffer, out prefixInputs, out suffixInputs, out trackInputs);
                // Prefix and suffix lengths come from the reader's stored lists, so both
                // translations are split at the same positions.
                ParseBuffer(readerWithPrefixAndSuffix, translatedBufferInSandbox, out prefixInputsInSandbox,
                    out suffixInputsInSandbox, out trackInputsInSandbox);
            }
            else
            {
                // не смогли найти подходящий ридер
                // создаем новый ридер
                if (!searchOptions.AllowNewWithSuffix && !searchOptions.AllowNewWithoutSuffix)
                {
                    // With neither creation flag set, only configured readers can match, so
                    // unknown data is not a track here.
                    return null;
                }

                if (!searchOptions.IsAfterTimeout)
                {
                    // Immediate checks, made when CardRolledTimeoutInMs is 0, never create
                    // readers; creation waits for a timeout.
                    return null;
                }

                // With no reader, ParseBuffer strips framing characters from both ends. Example:
                // ";12345=6789?\r" gives prefix ";", suffix "?\r" and track "12345=6789", because
                // the inner '=' is not at either edge.
                ParseBuffer(null, translatedBuffer, out prefixInputs, out suffixInputs, out trackInputs);
                ParseBuffer(null, translatedBufferInSandbox, out prefixInputsInSandbox, out suffixInputsInSandbox,
                    out trackInputsInSandbox);

                // In Standard mode, GetTrackSearchOptions clears AllowNewWithoutSuffix for an
                // unconfigured Hid device, so such a device must end its data with a framing
                // character to be taken as a reader.
                if (!searchOptions.AllowNewWithoutSuffix && !suffixInputs.Any())
                {
                    // для некоторых ридеров их невозможно отличить от обычных клавиатур, и следовательно
                    // в этом случае мы уже не можем использовать их в качестве ридеров для карт
                    return null;
                }

                // The reader is only built here. ReleaseInputAsCardRolled later reports it through
                // NotifyDeviceFound when it is not among the device's ConnectedDevices.
                var createdReader = CreateDefaultReaderDevice(device);
                // The prefix and suffix are stored masked. The track is serialized without
                // escaping so ConfigureReaderDevice can test it against barcode formats.
                var maskedPrefix = KeyboardInputSerializer.SerializeWithMask(createdReader, prefixInputs, prefixInputsInSandbox);
                var maskedSuffix = KeyboardInputSerializer.SerializeWithMask(createdReader, suffixInputs, suffixInputsInSandbox);
                var track = KeyboardInputSerializer.SerializeNoEscape(createdReader, trackInputs, trackInputsInSandbox);

                // This fills in the hardware id, the type (Msr or Keyboard), the masked framing, a
                // unique default name and the intercharacter timeout.
                ConfigureReaderDevice(createdReader, device, prefixInputs, maskedPrefix, maskedSuffix, track);

                readerWithPrefixAndSuffix = createdReader;
            }

            // For example, a buffer that holds exactly the reader's prefix followed by its suffix
            // matches the framing but carries no data.
            if (!trackInputs.Any() && !trackInputsInSandbox.Any())
            {
                // префикс и суффикс совпадают с попавшим в буффер потоком,
                // но данных для трека нет
                return null;
            }

            // The track is the middle part between prefix and suffix. The masked inputs cover the
            // whole buffer, framing included.
            var trackData = KeyboardInputSerializer.SerializeNoEscape(readerWithPrefixAndSuffix, trackInputs, trackInputsInSandbox);
            var maskedInputs = KeyboardInputSerializer.SerializeWithMask(readerWithPrefixAndSuffix, translatedBuffer, translatedBufferInSandbox);

            // неинициализированные поля ничего не значат так как это будет обработано в FrontGuiClient
            return new MagnetTrackData(readerWithPrefixAndSuffix, maskedInputs, string.Empty, trackData,
                string.Empty);
        }

        /// <summary>
        /// Builds the matcher once per reader and keeps it in filters under gate. The cache is
        /// emptied on configuration, hardware or search mode changes, so edited readers are
        /// rebuilt.
        /// </summary>
        private TrackFilterMatcher GetTrackFilterMatcher(KeyboardReaderDevice device)
        {
            lock (gate)
            {
                // кэшируем, чтобы не собирать Regex для каждого нажатия
                var matcher = filters.GetOrDefault(device);
                if (matcher is null)
                {
                    matcher = TrackFilterMatcher.CreateFrom(device);
                    filters.Add(device, matcher);
                }
                return matcher;
            }
        }

        /// <summary>
        /// Sets the two per-device timeouts that ScheduleCheckBufferSignal uses. Only connected
        /// entries of a reader type count; plain keyboards (type None) are ignored. The result also
        /// depends on how many inputs are held and on CharCount, so UpdateHoldBufferAndTimeouts
        /// recomputes it after every buffer refresh.
        /// </summary>
        private void GetTimeouts(HardwareKeyboardDevice device)
        {
            // This is the largest IntercharacterTimeout among connected readers. Example: readers
            // with 100 and 250 give 250, and none gives 300. A reader set to 0 alone gives 0,
            // which turns on the immediate check in ProcessRawInputReceivedSignal.
            device.CardRolledTimeoutInMs =
                device.ConnectedDevices.Where(item => item.Type != ReaderDeviceType.None).
                    Select(item => (int)item.IntercharacterTimeout).
                    DefaultIfEmpty(DefaultCardRollTimeout).
                    Max();
            // In Full mode the card-roll wait is never below 300 ms, so a configured 0 or 100
            // becomes 300.
            if (SearchMode == ReaderDeviceSearchMode.Full)
            {
                device.CardRolledTimeoutInMs = Math.Max(DefaultCardRollTimeout, device.CardRolledTimeoutInMs);
            }

            // This is the largest MaxInterval among connected readers. Zero means none is
            // configured and triggers the defaults below.
            device.ManualOrErrorTimeoutInMs =
                device.ConnectedDevices.Where(item => item.Type != ReaderDeviceType.None).
                    Select(item => (int)item.MaxInterval).
                    DefaultIfEmpty(0).
                    Max();

            if (device.ManualOrErrorTimeoutInMs == 0)
            {
                // For ambiguous devices the manual timeout grows with the held buffer: 4 held
                // inputs give 70 ms, 10 give 300 ms and 20 give 400 ms. Short bursts are released
                // as typing quickly, while longer scans get more time.
                if (IsAmbigiousReader(device))
                {
                    if (device.HoldBufferCached.Count <= 6)
                    {
                        device.ManualOrErrorTimeoutInMs = 70;
                    }
                    else if (device.HoldBufferCached.Count <= 12)
                    {
                        device.ManualOrErrorTimeoutInMs = 300;
                    }
                    else
                    {
                        device.ManualOrErrorTimeoutInMs = 400;
                    }
                }
                else
                {
                    // A device that is clearly a keyboard or clearly a reader waits 800 ms before
                    // its held keys are treated as manual input.
                    device.ManualOrErrorTimeoutInMs = 800;
                }
            }

            // Example: a card-roll timeout of 300 and a manual timeout of 70 become 300 and 300
            // once 3 characters are held.
            if (device.CharCount >= MinTrackLength)
            {
                // игнорируем ManualOrErrorTimeout, если ожидаем карту
                device.ManualOrErrorTimeoutInMs = Math.Max(device.ManualOrErrorTimeoutInMs, device.CardRolledTimeoutInMs);
            }
        }

        /// <summary>
        /// Returns the average gap in milliseconds between the buffer's first item and lastInput,
        /// divided by lastInput's index, which is the number of gaps. Example: lastInput at index 4
        /// with 200 ms elapsed gives 50 ms. It returns false, with the average left at 0, when
        /// fewer than 3 gaps exist or the service cannot measure the time, so callers then skip the
        /// speed test.
        /// </summary>
        private bool CalcAverageUiInterval(IList<RawInputItem> buffer, RawInputItem lastInput, out long averageIntervalInMs)
        {
            averageIntervalInMs = 0;

            var lastIndex = buffer.IndexOf(lastInput);
            // если lastInput не позволяет нам собрать трек
            // принимаем во внимание весь буфер
            var lastIndexOrAll = lastIndex >= 0 ? lastIndex : buffer.Count;

            // When lastInput is not in the buffer, the whole buffer count is used as the divisor
            // instead.
            if (lastIndexOrAll < 3)
            {
                return false;
            }

            if (!KeyboardInputService.TryGetUiIntervalInMilliseconds(buffer.First(), lastInput, out var elapsedInterval))
            {
                return false;
            }

            // Integer division drops the remainder, so 200 ms over 3 gaps gives 66.
            averageIntervalInMs = elapsedInterval / lastIndexOrAll;
            return true;
        }

        /// <summary>
        /// A device is ambiguous in Full mode, in a remote session, on a Virtual port, with nothing
        /// configured, or with two or more connected entries that are neither all keyboards nor all
        /// readers. GetTimeouts gives ambiguous devices shorter manual timeouts.
        /// </summary>
        private bool IsAmbigiousReader(HardwareKeyboardDevice device)
        {
            return SearchMode == ReaderDeviceSearchMode.Full ||
                    OverrideWithUseFullSearchMode(device) ||
                    device.ConnectedDevices.Count == 0 ||
                    (device.ConnectedDevices.Count >= 2 && !device.IsKeyboardsAll && !device.IsReadersAll);
        }

        /// <summary>
        /// Decides whether the held inputs up to lastInput form track data. It rejects the input
        /// when lastInput is not held, any earlier item is manual-only, there are fewer than 3
        /// characters, or the typing is slower than allowed. Incomplete checks stop there. Full
        /// checks also require all keys released, note a layout error and then ask
        /// MatchDeviceOrCreate for a reader. errorDescription may be set even when the result is
        /// true.
        /// </summary>
        private bool IsValidTrack(IList<RawInputItem> buffer, RawInputItem lastInput, TrackSearchOptions searchOptions,
            [NotNullWhen(true)] out MagnetTrackData? trackData, out string errorDescription)
        {
            trackData = null;
            errorDescription = string.Empty;

            var lastIndex = buffer.IndexOf(lastInput);
            if (lastIndex < 0)
            {
                // значение lastInput не было помещено в буфер, отменяем валидацию
                return false;
            }

            // Only items up to and including lastInput are matched. Later items already belong to
            // the next sequence.
            var takeBuffer = buffer.Take(lastIndex + 1).ToList();
            var device = lastInput.Device;

            if (takeBuffer.Any(item => item.IsManualOnly))
            {
                return false;
            }

            if (takeBuffer.Count(item => item.TranslatedInput.IsNotEmpty()) < MinTrackLength)
            {
                return false;
            }

            // The average uses lastInput's own limit, which GetReaderConfiguration set from the
            // connected readers or from 40 or 70 ms.
            if (CalcAverageUiInterval(buffer, lastInput, out var averageIntervalInMs) && averageIntervalInMs > lastInput.MaxAverageInterval)
            {
                // слишком медленный ввод для карты
                return false;
            }

            if (searchOptions.AllowIncompleteTracks)
            {
                // This pattern matches a non-null device whose IsReadersAll is true. Such a device
                // with at least one connected entry is taken as rolling without the chord test.
                if (device is
                    {
                        IsReadersAll: true
                    } &&
                    device.ConnectedDevices.Any())
                {
                    return true;
                }
                // For other devices, a roll is reported only when no key in the sequence was
                // pressed together with another.
                return takeBuffer.All(item => item.PressedKeysCount <= 1);
            }

            // точный ввод проверяется только при отпущенных клавишах
            if (lastInput.PressedKeysCount != 0)
            {
                return false;
            }

            // если входящие данные невозможно распознать в текущей раскладке, то выставим ошибку

            var unknownVirtualKeyCode = takeBuffer.Any(item => item.VirtualKeyCodeInCurrentLayout == VirtualKeyCode.PACKET &&
                                                               item.AsciiChar == UnknownCharReplacement &&
                                                               item.UnicodeChar != UnknownCharReplacement);

            // Matching still runs. CheckCardRolled later sees the non-empty description and
            // releases the keys as an error instead of a success.
            if (unknownVirtualKeyCode)
            {
                errorDescription = InputProcessorsLocalResources.ErrorUnknownLayout;
            }

            // This is the largest gap between neighbouring items of the whole buffer. Zip pairs
            // each item with the one before it, and a buffer of one item gives 0. It is used only
            // in the trace message.
            var maxElapsedInCurrentBuffer = buffer.Skip(1).Zip(buffer, (first, second) => first.UiStopwatchElapsed - second.UiStopwatchElapsed).
                DefaultIfEmpty().
                Max();
            // The tried buffer is the truncated takeBuffer, so later inputs never become part of
            // this track.
            trackData = MatchDeviceOrCreate(device, searchOptions, takeBuffer);

            // Log-10172, Log-10160
            if (trackData is not null && Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
            {
                Log.Trace($"Barcode scanned: averageInterval={averageIntervalInMs}, maxInterval={maxElapsedInCurrentBuffer}");
            }

            return trackData is not null;
        }

        /// <summary>
        /// Returns true when the input must bypass reader detection and be treated as typing. The
        /// tests run in order: manual-only key codes, KeyUps of cancelled KeyDowns, chords on
        /// devices whose readers forbid them, the typing window after manual input, slow average
        /// speed, modifier taps and auto-repeat, and finally whether every configured prefix fails
        /// to match.
        /// </summary>
        private bool CheckManualOnly(RawInputItem input)
        {
            if (input.IsManualOnlyVirtualCode)
            {
                // alt-tab, ctrl-f, etc
                return true;
            }

            // This keeps a KeyDown and its KeyUp on the same path, so a key that went out as
            // typing is also released as typing.
            if (!input.IsKeyDown && input.ReverseInput != null)
            {
                // KeyUp, есть input.ReverseInput
                if (input.ReverseInput.IsManualOnly || input.ReverseInput.Handlers.Any())
                {
                    // в предыдущем тике uncheckModifier отменил KeyDown,
                    // мы должны отменить KeyUp для сохранения нормального состояния клавиши
                    return true;
                }
            }

            // GetCheckBuffer throws for inputs that are neither reader nor advisory.
            // ProcessRawInputReceivedSignal returns before calling this for such inputs.
            var buffer = GetCheckBuffer(input);

            var hardwareDevice = input.Device;
            // A null AllowMultiplePressedKeys counts as not allowed here, unlike in
            // MatchDeviceOrCreate, where a null setting lets a reader through.
            if (!hardwareDevice.ConnectedDevices.Any(device => device.AllowMultiplePressedKeys.GetValueOrDefault()) &&
                hardwareDevice.IsKeyboardAny && input.PressedKeysCount > 1)
            {
                // Все устройства заявили, что не могут работать с multiplePressedKeys
                return true;
            }

            // Within 700 ms after printable keys were released as typing, further keys from the
            // same device stay typing, so a typist's next key is not held back.
            if (hardwareDevice.ManualInputElasped.IsRunning &&
                hardwareDevice.ManualInputElasped.ElapsedMilliseconds < ManualInputElaspedTimeout)
            {
                return true;
            }

            if (CalcAverageUiInterval(buffer, input, out var averageIntervalInMs) && averageIntervalInMs > input.MaxAverageInterval)
            {
                // слишком медленный ввод для карты
                return true;
            }

            // This is the second-to-last entry of the device's ReceivedInputs, or null when it has
            // fewer than two.
            var previousInput = hardwareDevice.ReceivedInputs.SkipLast(1).LastOrDefault();
            if (previousInput is not null)
            {
                // A KeyUp that reverses the previous KeyDown of a non-toggle modifier is a lone
                // modifier tap. Shift is excluded because a Shift tap can change the layout.
                if (!input.IsKeyDown &&
                    input.IsNoToggleModifier &&
                    RawInputItem.IsReverse(input, previousInput) &&
                    input.VirtualKeyCodeInCurrentLayout != VirtualKeyCode.SHIFT) // изменение раскладки
                {
                    // modifiers, KeyUp, является reverse parn KeyDown
                    return true;
                }

                // A repeated KeyDown of the same non-toggle modifier is auto-repeat from a held
                // key.
                if (input.IsKeyDown &&
                    previousInput.IsKeyDown &&
                    input.VirtualKeyCodeInCurrentLayout == previousInput.VirtualKeyCodeInCurrentLayout &&
                    input.IsNoToggleModifier)
                {
                    // modifiers, one more keyDown, hardwareDevice suppress repeat keys
                    return true;
                }
            }

            if (!input.SearchAsReaderAdvisory)
            {
                // Neither creation flag is set here in Standard mode for a configured device
                // outside remote sessions and Virtual ports. That is the only case where the
                // prefix test below runs.
                var searchOptions = GetTrackSearchOptions(input.Device, isAdvisory: false, isAfterTimeout: true);
                if (!searchOptions.AllowNewWithSuffix && !searchOptions.AllowNewWithoutSuffix)
                {
                    // все ридеры устройства совпадают с консольной клавиатурой (та же маска и префикс-суффикс),
                    // данные не могут содержать ничего, кроме ввода с клавиатуры

                    var translatedInput = buffer.Concat(new [] { input }).ToList();
                    // All is true, making the input manual-only, when every configured Keyboard or
                    // Msr reader has a prefix that the sandbox translation of the held keys plus
                    // this input does not match. A device with no such reader configured also gets
                    // true.
                    var readers = service.ReaderDevicesConfig.KeyboardDevices.
                        Where(reader => hardwareDevice.IsConnectedTo(reader.DeviceId)).
                        Where(reader => reader.Type == ReaderDeviceType.Keyboard || reader.Type == ReaderDeviceType.Msr).
                            ToList().
                            All(reader =>
                    {
                        var prefixSuffixPair = GetOrDeserializePrefixAndSuffix(reader);
                        var prefixInputs = prefixSuffixPair.First; var suffixInputs = prefixSuffixPair.Second;

                        // One reader without a prefix makes All false, so this device's keys are
                        // never decided as typing by this test.
                        if (!prefixInputs.Any())
                        {
                            // require manual key-pressing for emunerate foreground console keyboard
                            return false;
                        }

                        // проверка точного совпадения префикса-суффикса
                        var inputsInSandbox = MessageTranslator.TranslateInSandbox(translatedInput);

                        // Each time, the whole held sequence plus the new input is translated in
                        // the sandbox and compared from its start with the reader's prefix.
                        return !KeyboardInputSerializer.InputSequenceEqual(prefixInputs, inputsInSandbox, true);
                    });

                    return readers;
                }
            }

            return false;
        }

        /// <summary>
        /// Runs after every held keystroke to raise CardRolling as soon as the data looks fast and
        /// long enough, before any timeout fires. It does nothing while the device is already
        /// marked as rolling.
        /// </summary>
        private void CheckCardRolling(RawInputItem input)
        {
            lock (gate)
            {
                if (input.Device.CardRollInProgress)
                {
                    return;
                }

                var buffer = GetCheckBuffer(input);
                var lastInput = buffer.LastOrDefault();
                if (lastInput == null)
                {
                    return;
                }

                // The incomplete-track options stop IsValidTrack before any reader matching, so no
                // reader is created or matched here.
                if (IsValidTrack(buffer, lastInput, new TrackSearchOptions { AllowIncompleteTracks = true }, out var trackData, out var _))
                {
                    OnCardRolling(input.Device);
                }
            }
        }

        /// <summary>
        /// Accepts a held sequence as a track. It is called immediately when the device's card-roll
        /// timeout is 0, and otherwise when the CardRollTimedOut signal fires. It filters out
        /// manual-only, chorded and modifier-held input, clears the buffer when the device is not
        /// accessible, and on a valid match releases the keys as success or as an error.
        /// </summary>
        private void CheckCardRolled(RawInputItem input, TrackSearchOptions searchOptions)
        {
            if (disposed)
            {
                return;
            }

            // do not check manual only
            if (input.IsManualOnly)
            {
                return;
            }

            // check direct input only
            if (!searchOptions.IsAfterTimeout)
            {
                // Immediate checks need every key up and no non-toggle modifier down, because a
                // track that is still being typed must not be accepted early.
                if (input.PressedKeysCount != 0)
                {
                    return;
                }

                if ((input.DeviceModifiers & KeyModifiers.NoToggleModifiers) != 0)
                {
                    return;
                }
            }

            var buffer = GetCheckBuffer(input);

            // The input may already have been released by an earlier check of the same buffer.
            if(!buffer.Contains(input))
            {
                return;
            }

            var lastInput = buffer.LastOrDefault();
            if (lastInput == null)
            {
                return;
            }

            // Alt, Ctrl or Win held means a shortcut, never reader data, in both immediate and
            // after-timeout checks.
            if ((input.DeviceModifiers & KeyModifiers.Menu) != 0 ||
                (input.DeviceModifiers & KeyModifiers.Control) != 0 ||
                (input.DeviceModifiers & KeyModifiers.Win) != 0)
            {
                // check not-manual only
                return;
            }

            if (searchOptions.IsAfterTimeout && lastInput != input)
            {
                // нельзя ровняться на input, так как стримы событий с устройств могут быть перепутаны
                return;
            }

            // The pending timers are cancelled and everything up to this input is released
            // silently, so the device's held keys are not left stuck.
            if (!input.Device.HasAccess(this))
            {
                // очищаем буфер, если нельзя
                CancelCheckBufferSignal(input);
                ReleaseInputSilently(input);
                return;
            }

            // On failure the input stays held. The ManualTimedOut check then decides what happens
            // to it.
            if (!IsValidTrack(buffer, input, searchOptions, out var trackData, out var errorDescription))
            {
                return;
            }

            // check direct-look-ahead to end of track data signaled
            CancelCheckBufferSignal(input);

            // Only reader-searched inputs produce track data. A layout error found by IsValidTrack
            // turns the result into CardRollFailed.
            if (input.SearchAsReader)
            {
                if (errorDescription.IsNullOrEmpty())
                {
                    ReleaseInputAsCardRolled(input, searchOptions.IsAfterTimeout, trackData);
                }
                else
                {
                    ReleaseInputAsError(input, errorDescription);
                }

                return;
            }

            // An advisory match cannot be consumed as a card, so it is reported as a reader
            // configuration error.
            if (input.SearchAsReaderAdvisory)
            {
                ReleaseInputAsError(input, InputProcessorsLocalResources.ErrorReaderConfig);
            }
        }

        /// <summary>
        /// Runs when ManualTimedOut fires, or after CardRollTimedOut in the same CheckBuffer call,
        /// and releases held keys that did not become a track. A buffer that still matches a
        /// configured reader is reported as an error. Otherwise the keys go out as typing when the
        /// device is searched as a keyboard, or are dropped silently.
        /// </summary>
        private void CheckManual(RawInputItem input)
        {
            if (disposed)
            {
                return;
            }

            var buffer = GetCheckBuffer(input);

            var lastInput = buffer.LastOrDefault();
            if (lastInput == null)
            {
                return;
            }

            // У нас два буфера (для readers и для advisory), поэтому лучше удостовериться, что текуший буфер содержит input
            if (!buffer.Contains(input))
            {
                // The input is not held, so everything currently held is released silently and the
                // pending timers are cancelled.
                CancelCheckBufferSignal(input);
                ReleaseInputSilently(lastInput);
                return;
            }

            if (!input.Device.HasAccess(this))
            {
                // очищаем буфер, если нельзя
                CancelCheckBufferSignal(input);
                ReleaseInputSilently(lastInput);
                return;
            }

            // A manual-only item held later in the buffer extends what this release consumes.
            var manualOnlyInput = buffer.LastOrDefault(item => item.IsManualOnly);
            if (manualOnlyInput == null)
            {
                // если буфер не содержит IsManualOnly поле,
                // проверяем, является ли input последним в буфере
                if (lastInput != input)
                    {
                        // A newer input arrived after this one, and that input's own timers will
                        // handle the buffer.
                        return;
                    }
            }

            // IsAfterTimeout stays false, so MatchDeviceOrCreate only matches configured readers
            // here. A match means data from a known reader reached the manual timeout without
            // being accepted, and it is reported as ErrorReaderConfig.
            if (input.SearchAsReader || input.SearchAsReaderAdvisory)
            {
                // try to search error track data
                var searchOptions = new TrackSearchOptions { AllowNewWithSuffix = true };
                if (IsValidTrack(buffer, input, searchOptions, out var _, out var _))
                {
                    CancelCheckBufferSignal(input);
                    ReleaseInputAsError(lastInput, InputProcessorsLocalResources.ErrorReaderConfig);

                    return;
                }
            }

            // check direct-look-ahead to end of non track data signaled
            CancelCheckBufferSignal(input);

            // release as is
            // если буфер содержит IsManualOnly после input, используем его, иначе - input
            var manualInput = manualOnlyInput != null && buffer.IndexOf(manualOnlyInput) > buffer.IndexOf(input)
                ? manualOnlyInput
                : input;

            // Keys are released up to the KeyUp that pairs with the last KeyDown, so no key is
            // left logically pressed.
            if (input.SearchAsKeyboard)
            {
                ReleaseInputAsManual(GetNextMatchingInput(buffer, manualInput));
                return;
            }

            // игнорируем, если устройство не ищется как клавиатура
            ReleaseInputSilently(GetNextMatchingInput(buffer, manualInput));
        }

        /// <summary>
        /// Reader-searched inputs use the device's HoldBufferCached, which is refreshed from the
        /// service before and after each signal. Advisory inputs share one list that the driver
        /// keeps for all devices.
        /// </summary>
        private IList<RawInputItem> GetCheckBuffer(RawInputItem input)
        {
            if (input.SearchAsReader)
            {
                return input.Device.HoldBufferCached;
            }

            if (input.SearchAsReaderAdvisory)
            {
                return advisoryNonBlockingInputs;
            }

            throw new InvalidOperationException("Input not tracked");
        }

        /// <summary>
        /// A key counts as a printable character when it arrived as a PACKET, or when it translates
        /// to a letter or digit whose default-layout key code is alphanumeric. Modifiers and
        /// control keys therefore never start the manual typing window.
        /// </summary>
        private static bool IsChar(RawInputItem item)
        {
            if (item.VirtualKeyCodeInCurrentLayout == VirtualKeyCode.PACKET)
                return true;

            return Char.IsLetterOrDigit(item.TranslatedInput.CharCode) &&
                   Keys.IsAlphaNumericVirtualCode(item.VirtualKeyCodeInDefaultLayout);
        }

        /// <summary>
        /// Deserializes a reader's masked prefix and suffix once and caches the pair per reader
        /// under gate. ClearCachedData empties the cache when configuration or search mode changes.
        /// </summary>
        public Pair<List<TranslatedInput>, List<TranslatedInput>> GetOrDeserializePrefixAndSuffix(KeyboardReaderDevice device)
        {
            lock (gate)
            {
                if (!cachedDeserializedData.TryGetValue(device, out var cachedData))
                {
                    var prefixInputs = KeyboardInputSerializer.DeserializeWithMask(device.MaskedPrefix).ToList();
                    var suffixInputs = KeyboardInputSerializer.DeserializeWithMask(device.MaskedSuffix).ToList();

                    cachedData = Tuples.Pair(prefixInputs, suffixInputs);
                    cachedDeserializedData.Add(device, cachedData);
                }

                return cachedData;
            }
        }

        /// <summary>
        /// SearchMode is set through SetSearchMode, which may subscribe and reset devices.
        /// Subscribe is then a no-op if already subscribed. The remote-session flag and the initial
        /// device list follow.
        /// </summary>
        private KeyboardDriver()
        {
            service = KeyboardInputService.Instance;
            SearchMode = ReaderDeviceSearchMode.Standard;
            Subscribe();
            UpdateIsRemoteSession();
            lock (gate)
            {
                hardwareDevices = service.EnumerateHardwareKeyboardDevices().Cast<HardwareKeyboardDevice>();
            }
        }

        /// <summary>
        /// Session switches, such as connecting over a remote desktop, change whether
        /// OverrideWithUseFullSearchMode forces the extended search.
        /// </summary>
        private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
        {
            UpdateIsRemoteSession();
        }

        /// <summary>
        /// A non-zero result means the process runs in a remote session.
        /// </summary>
        private void UpdateIsRemoteSession()
        {
            isRemoteSession = WinApi.GetSystemMetrics(4096 // SM_REMOTESESSION
            ) != 0;
        }

        /// <summary>
        /// Setting the current value does nothing. Off unsubscribes from all input events. Any
        /// other mode clears the matcher and prefix-suffix caches before subscribing. Every real
        /// change ends with ResetAllDevices on the service.
        /// </summary>
        private void SetSearchMode(ReaderDeviceSearchMode value)
        {
            if (searchMode == value)
            {
                return;
            }

            searchMode = value;

            if (value == ReaderDeviceSearchMode.Off)
            {
                Unsubscribe();
            }
            else
            {
                lock (gate)
                {
                    ClearCachedData();
                }
                Subscribe();
            }

            service.ResetAllDevices();
        }

        /// <summary>
        /// Repeated calls do nothing. After the flag is set, OnSignal, CheckCardRolled and
        /// CheckManual return at once, so pending timers that still fire have no effect.
        /// </summary>
        public void Dispose()
        {
            lock (gate)
            {
                if (disposed)
                {
                    return;
                }

                // Unsubscribe for all emits during release
                Unsubscribe();

                disposed = true;
            }
        }

        /// <summary>
        /// This caches the deserialized prefix and suffix lists per reader for
        /// GetOrDeserializePrefixAndSuffix.
        /// </summary>
        private readonly Dictionary<KeyboardReaderDevice, Pair<List<TranslatedInput>, List<TranslatedInput>>> cachedDeserializedData =
            new Dictionary<KeyboardReaderDevice, Pair<List<TranslatedInput>, List<TranslatedInput>>>();

        /// <summary>
        /// It guards the caches, hardwareDevices, the roll flags, the event chain and all of
        /// ProcessSignal. Service calls are deferred to serviceActions so they run after this lock
        /// is released.
        /// </summary>
        private readonly object gate = new object();

        private ReaderDeviceSearchMode searchMode;

        /// <summary>
        /// This is true while any hardware device has CardRollInProgress. It keeps CardRolling and
        /// CardRollCompleted paired across devices.
        /// </summary>
        private bool cardRollInProgress;

        private bool disposed;

        /// <summary>
        /// Advisory inputs are only recorded here and never held at the service, so their keys
        /// still reach the application while the driver watches them.
        /// </summary>
        private readonly List<RawInputItem> advisoryNonBlockingInputs = new List<RawInputItem>();

        private readonly KeyboardInputService service;

        private static KeyboardDriver? instance;

        /// <summary>
        /// This caches the regex matchers per reader for GetTrackFilterMatcher.
        /// </summary>
        private readonly Dictionary<KeyboardReaderDevice, TrackFilterMatcher> filters = new Dictionary<KeyboardReaderDevice, TrackFilterMatcher>();

        /// <summary>
        /// This lets Subscribe and Unsubscribe be called repeatedly without adding or removing
        /// handlers twice.
        /// </summary>
        private bool subscribed;

        private bool isRemoteSession;

        /// <summary>
        /// ProcessRawMouseReceivedSignal uses this to pick the buffer a mouse event should flush.
        /// </summary>
        private RawInputItem? lastReceivedInput;

        /// <summary>
        /// OnCardCompleted, OnCardRollSucceeded and OnCardRollFailed scan this list to recompute
        /// cardRollInProgress.
        /// </summary>
        private IEnumerable<HardwareKeyboardDevice> hardwareDevices;

        /// <summary>
        /// This is the tail of the continuation chain that raises public events in order.
        /// </summary>
        private Task raiseEventsSerialTask = Task.CompletedTask;

        /// <summary>
        /// Service calls collected while gate is held. DequeueAndInvokeServiceActions runs them in
        /// order outside the lock.
        /// </summary>
        private readonly ConcurrentQueue<Action> serviceActions = new ConcurrentQueue<Action>();

        private void Service_RawInputReceived(object sender, EventArgs<IRawInputItem> e)
        {
            // The driver works only with RawInputItem, the concrete type behind IRawInputItem.
            var input = (RawInputItem)e.Value;
            OnSignal(RawSignal.RawInputReceived, input, CancellationToken.None);
        }

        private void Service_RawMouseReceived(object sender, EventArgs<RawMouse> e)
        {
            // Mouse activity carries no keystroke, so the signal has no input.
            OnSignal(RawSignal.RawMouseReceived, null, CancellationToken.None);
        }

        /// <summary>
        /// Matchers are rebuilt for the new device set. The device list is stored lazily, so it is
        /// enumerated each time a roll flag is recomputed.
        /// </summary>
        private void Service_HardwareDevicesChanged(object sender, EventArgs<IReadOnlyList<IHardwareKeyboardDevice>> e)
        {
            lock (gate)
            {
                filters.Clear();
                hardwareDevices = e.Value.Select(val => (HardwareKeyboardDevice)val);
            }
        }

        /// <summary>
        /// Configuration edits can change readers' masks, regexes and framing, so both caches are
        /// dropped.
        /// </summary>
        private void Service_ConfigChanged(object sender, EventArgs<IReaderDevicesConfig> e)
        {
            Log.Info($"{nameof(Service_ConfigChanged)}");

            lock (gate)
            {
                ClearCachedData();
            }
        }

        /// <summary>
        /// Callers must hold gate, because the dictionaries are also read under that lock.
        /// </summary>
        private void ClearCachedData()
        {
            filters.Clear();
            cachedDeserializedData.Clear();

            // Log-10160
            if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
            {
                Log.Trace($"Cleared cached data");
            }
        }

        /// <summary>
        /// A reader input is added to the local buffer at once, so the checks later in the same
        /// ProcessSignal call see it. The service is asked to hold it only when the queued action
        /// runs. Advisory inputs are only recorded locally.
        /// </summary>
        private void HoldInput(RawInputItem input)
        {
            if (input.SearchAsReader)
            {
                EnqueueServiceAction(() =>
                {
                    service.HoldInput(this);
                });
                input.Device.HoldBufferCached.Add(input);
            }
            else if (input.SearchAsReaderAdvisory)
            {
                advisoryNonBlockingInputs.Add(input);
            }
        }

        /// <summary>
        /// Marks the whole buffer as handled so pending timers skip it. For reader inputs it
        /// releases them at the service, resets the device and empties the local buffer. It then
        /// raises CardRollFailed with the description.
        /// </summary>
        private void ReleaseInputAsError(RawInputItem input, string errorDescription)
        {
            input.Handled = true;
            foreach (var item in GetCheckBuffer(input))
            {
                item.Handled = true;
            }

            if (input.SearchAsReader)
            {
                EnqueueServiceAction(() =>
                {
                    service.ReleaseInput(this, input, true, null);
                    service.ResetDevice(input.Device);
                });
                input.Device.HoldBufferCached.Clear();
            }
            else if (input.SearchAsReaderAdvisory)
            {
                advisoryNonBlockingInputs.Clear();
            }

            OnCardRollFailed(new CardRollFailedEventArgs(errorDescription), input.Device);
        }

        /// <summary>
        /// resetDevice is the check's IsAfterTimeout. An after-timeout match clears the whole
        /// buffer and resets the device. An immediate match removes only the items up to this
        /// input, so keys that arrived after the track stay held for the next check.
        /// </summary>
        private void ReleaseInputAsCardRolled(RawInputItem input, bool resetDevice, MagnetTrackData trackData)
        {
            input.Handled = true;
            var buffer = GetCheckBuffer(input);
            foreach (var item in buffer)
            {
                item.Handled = true;
            }

            if (resetDevice)
            {
                buffer.Clear();
            }
            else
            {
                // remove consumed buffer and preceding
                KeyboardBuffer.RemoveUntil(buffer, input, true);
            }

            if (input.SearchAsReader)
            {
                // A reader built by MatchDeviceOrCreate, or a configured one not yet bound to this
                // device, is announced to the service before the keys are released.
                if(trackData.ReaderDevice != null && input.Device.ConnectedDevices.All(reader => reader != trackData.ReaderDevice))
                {
                    // Устройство не внесено в список найденных ридеров для данного устройства ввода
                    Log.Info($"New device found: {trackData.ReaderDevice.Name}, type={trackData.ReaderDevice.Type}, " +
                        $"hardwareId={trackData.ReaderDevice.DeviceId}");

                    EnqueueServiceAction(() =>
                    {
                        service.NotifyDeviceFound(this, trackData.ReaderDevice);
                    });
                }

                EnqueueServiceAction(() =>
                {
                    service.ReleaseInput(this, input, true, trackData.ReaderDevice);
                });

                if (resetDevice)
                {
                    EnqueueServiceAction(() =>
                    {
                        service.ResetDevice(input.Device);
                    });
                }

                // Success is raised only for reader-searched inputs. Advisory matches only end the
                // roll state.
                OnCardRollSucceeded(trackData, input.Device);
            }
            else if (input.SearchAsReaderAdvisory)
            {
                OnCardCompleted(input.Device);
            }
        }

        /// <summary>
        /// Releases the held keys as typing up to lastInput. If any printable key was among them,
        /// it restarts the device's typing window. When the device is searched as a keyboard, it
        /// registers the device as a keyboard and asks the service to pass the held keys on. It
        /// always ends the device's roll state and trims the buffer.
        /// </summary>
        private void ReleaseInputAsManual(RawInputItem lastInput)
        {
            lastInput.Handled = true;
            var buffer = GetCheckBuffer(lastInput);
            var bufferContains = buffer.Contains(lastInput);

            // When lastInput is held, the whole buffer is checked for printable keys. Otherwise
            // only lastInput is checked.
            var validChar = bufferContains ?
                // Буфер содержит lastInput, проверяем, есть ли в нем печатные символы
                buffer.Any(IsChar) :
                // Буфер не содержит lastInput, в таком случае проверяем только lastInput
                IsChar(lastInput);

            if (validChar)
            {
                // CheckManualOnly reads this stopwatch to keep the next 700 ms of keys as typing.
                lastInput.Device.ManualInputElasped.Restart();
            }

            OnCardCompleted(lastInput.Device);

            if (lastInput.SearchAsKeyboard)
            {
                // устройство ввода добавляется в список клавиатур
                GetOrAddKeyboard(lastInput.Device, out var keyboard, out var isNewKeyboard);

                // A new keyboard is announced only after it typed at least one printable key.
                if (isNewKeyboard && validChar)
                {
                    EnqueueServiceAction(() =>
                    {
                        service.NotifyDeviceFound(this, keyboard);
                    });
                    Log.Info("New keyboard found: id=" + keyboard.DeviceId);
                }

                // KeyReleased only
                if (bufferContains && lastInput.SearchAsReader)
                {
                    // Only reader-searched inputs were held at the service, so only they need a
                    // release. The false flag and the keyboard entry are passed through as shown.
                    EnqueueServiceAction(() =>
                    {
                        service.ReleaseInput(this, lastInput, false, keyboard);
                    });
                }
            }

            // remove consumed buffer and preceding
            KeyboardBuffer.RemoveUntil(buffer, lastInput, true);
        }

        /// <summary>
        /// Drops held keys without raising success or failure and without marking them handled. It
        /// does nothing when lastInput is not held. Reader inputs are still released at the
        /// service, and the buffer is trimmed up to lastInput.
        /// </summary>
        private void ReleaseInputSilently(RawInputItem lastInput)
        {
            var buffer = GetCheckBuffer(lastInput);
            if (!buffer.Contains(lastInput))
            {
                return;
            }

            OnCardCompleted(lastInput.Device);

            if (lastInput.SearchAsReader)
            {
                EnqueueServiceAction(() =>
                {
                    service.ReleaseInput(this, lastInput, false, null);
                });
            }

            // remove consumed buffer and preceding
            KeyboardBuffer.RemoveUntil(buffer, lastInput, true);
        }

        /// <summary>
        /// Find down-up matching input for lastInput
        /// </summary>
        private static RawInputItem GetNextMatchingInput(IList<RawInputItem> buffer, RawInputItem lastInput)
        {
            // Inputs that are not held, and KeyUps, are released as they are. Only a held KeyDown
            // looks for its KeyUp.
            if (!buffer.Contains(lastInput))
            {
                return lastInput;
            }

            if (!lastInput.IsKeyDown)
            {
                return lastInput;
            }

            // match down-up pair
            return KeyboardBuffer.FindMatchingUpDown(buffer, lastInput).LastOrDefault() ?? lastInput;
        }

        /// <summary>
        /// Reads the hold buffer from the service before taking gate, then, under gate, replaces
        /// the cache, counts the characters and recomputes the timeouts in one step, so
        /// ProcessSignal never sees a new buffer with old timeouts.
        /// </summary>
        private void UpdateHoldBufferAndTimeouts(HardwareKeyboardDevice device)
        {
            var holdBuffer = service.GetHoldBuffer(this, device).Cast<RawInputItem>().ToList();

            // need to lock all caches in single scope
            lock (gate)
            {
                device.HoldBufferCached = holdBuffer;
                device.CharCount = device.HoldBufferCached.Count(item => item.TranslatedInput.IsNotEmpty());

                GetTimeouts(device);
            }
        }

        /// <summary>
        /// Remote sessions and Virtual ports force the extended search. IsAmbigiousReader and
        /// GetTrackSearchOptions both call this.
        /// </summary>
        private bool OverrideWithUseFullSearchMode(IHardwareKeyboardDevice device)
        {
            if (isRemoteSession)
            {
                // on remote connection we use the extended search only
                return true;
            }

            // virtual hardwareDevice do not generate any keyboard input as HID do,
            // use the extended search
            return ((HardwareKeyboardDevice)device).ConnectionPort == HardwareKeyboardDevice.ConnectionPortType.Virtual;
        }

        /// <summary>
        /// Handlers are attached once under gate. SystemEvents.SessionSwitch is a static event, so
        /// the driver stays referenced until Unsubscribe.
        /// </summary>
        private void Subscribe()
        {
            lock (gate)
            {
                if (subscribed)
                {
                    return;
                }

                service.RawInputReceived += Service_RawInputReceived;
                service.RawMouseReceived += Service_RawMouseReceived;
                service.HardwareDevicesChanged += Service_HardwareDevicesChanged;
                service.ConfigChanged += Service_ConfigChanged;

                SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

                subscribed = true;
            }
        }

        /// <summary>
        /// This detaches everything Subscribe attached, so SetSearchMode with Off or Dispose stops
        /// all new signals.
        /// </summary>
        private void Unsubscribe()
        {
            lock (gate)
            {
                if (!subscribed)
                {
                    return;
                }

                service.RawInputReceived -= Service_RawInputReceived;
                service.RawMouseReceived -= Service_RawMouseReceived;
                service.HardwareDevicesChanged -= Service_HardwareDevicesChanged;
                service.ConfigChanged -= Service_ConfigChanged;

                SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;

                subscribed = false;
            }
        }

        /// <summary>
        /// Read configured reader devices for hardwareDevice input
        /// </summary>
        private void GetReaderConfiguration(RawInputItem input)
        {
            // Sets the three search flags and the speed limit on each keystroke, and these decide
            // which buffer holds the input and how it is checked.
            var device = input.Device;
            var connectionPort = device.ConnectionPort;

            // A device with no focused window gets all three flags false, so
            // ProcessRawInputReceivedSignal ignores the input.
            if (!input.IsKeyboardFocusActive)
            {
                // на этом устройстве нет foreground окна,
                // input игнорируется полностью
                input.SearchAsKeyboard = false;
                input.SearchAsReader = false;
                input.SearchAsReaderAdvisory = false;
                return;
            }

            // search as reader if set
            var useMixSearch = input.Device.ConnectionPort != HardwareKeyboardDevice.ConnectionPortType.Unknown &&
                !device.ConnectedDevices.Any();


            // A known port with no configured devices is searched both as keyboard and as reader,
            // and so are Full mode and any device with a keyboard entry. Ps2, remote terminal and
            // Virtual ports always count as keyboards.
            input.SearchAsKeyboard =
                searchMode == ReaderDeviceSearchMode.Full || useMixSearch ||
                device.IsKeyboardAny ||
                connectionPort == HardwareKeyboardDevice.ConnectionPortType.RemoteTerminal ||
                connectionPort == HardwareKeyboardDevice.ConnectionPortType.Virtual ||
                // по умолчанию PS2 - это клавиатура
                // на этих устройствах по спецификации можно нажимать больше одной логической клавиши
                connectionPort == HardwareKeyboardDevice.ConnectionPortType.Ps2;

            // Reader search needs Full mode, an unconfigured known port, a configured reader entry
            // or a Virtual port. Otherwise only advisory watching is possible.
            input.SearchAsReader =
                searchMode == ReaderDeviceSearchMode.Full || useMixSearch ||
                device.IsReadersAny ||
                // virtual port means Rdp connection and hotkeys to change keyboard layout
                connectionPort == HardwareKeyboardDevice.ConnectionPortType.Virtual;

            // advisory mode do filter Hid and Unknown devices
            input.SearchAsReaderAdvisory =
                !input.SearchAsReader &&
                input.Device.ConnectionPort != HardwareKeyboardDevice.ConnectionPortType.Hid &&
                input.Device.ConnectionPort != HardwareKeyboardDevice.ConnectionPortType.Unknown;

            // This is the largest MaxAverageInterval among connected readers, and 0 when none sets
            // it.
            input.MaxAverageInterval = device.ConnectedDevices.
                Where(item => item.Type != ReaderDeviceType.None).
                Select(item => (int)item.MaxAverageInterval).
                DefaultIfEmpty(0).
                Max();

            if (input.MaxAverageInterval == 0)
            {
                // Example: an unconfigured Ps2 keyboard also searched as a keyboard gets 40 ms,
                // while a device searched only as a reader gets 70 ms.
                input.MaxAverageInterval = input.SearchAsKeyboard ? MaxAverageIntervalAmbigious : MaxAverageInterval;
            }
        }

        /// <summary>
        /// Chooses how freely MatchDeviceOrCreate may create readers. Advisory checks may create a
        /// reader only with a suffix, and immediate checks may not create one. Full mode allows
        /// both kinds. Configured devices allow creation with a suffix only in remote sessions or
        /// on Virtual ports. Unconfigured devices always allow it with a suffix, and without one
        /// unless the port is Hid.
        /// </summary>
        private TrackSearchOptions GetTrackSearchOptions(HardwareKeyboardDevice device, bool isAdvisory,
            bool isAfterTimeout)
        {
            var options = new TrackSearchOptions { IsAfterTimeout = isAfterTimeout };

            // The advisory branch ignores isAfterTimeout. MatchDeviceOrCreate still refuses to
            // create a reader on immediate checks.
            if (isAdvisory)
            {
                options.AllowNewWithSuffix = true;
                return options;
            }

            if (!isAfterTimeout)
            {
                return options;
            }

            if (SearchMode == ReaderDeviceSearchMode.Full)
            {
                options.AllowNewWithSuffix = true;
                options.AllowNewWithoutSuffix = true;
                return options;
            }

            if (device.ConnectedDevices.Any())
            {
                options.AllowNewWithSuffix = OverrideWithUseFullSearchMode(device);

                return options;
            }
            else
            {
                // usb ридер не сконфигурирован, ищем стандартный
                options.AllowNewWithSuffix = true;
                // A Hid device cannot be told apart from a keyboard without a terminating suffix,
                // while other ports may match on speed alone.
                options.AllowNewWithoutSuffix = device.ConnectionPort != HardwareKeyboardDevice.ConnectionPortType.Hid;

                return options;
            }
        }

        /// <summary>
        /// Each action is chained after the previous one, so handlers run one after another in the
        /// order they were scheduled. A ContinueWith without options runs even when the previous
        /// handler threw.
        /// </summary>
        private void ScheduleRaiseEventsSerialTask(Action action)
        {
            lock (gate)
            {
                // every ContinueWith task is not attached to parent and have no worry of parent exceptions
                raiseEventsSerialTask = raiseEventsSerialTask.ContinueWith(_ => action());
            }
        }

        /// <summary>
        /// Marks the device as rolling each time. CardRolling is scheduled only on the switch from
        /// no device rolling, so a second device starting a roll raises nothing.
        /// </summary>
        private void OnCardRolling(HardwareKeyboardDevice hardwareDevice)
        {
            lock (gate)
            {
                hardwareDevice.CardRollInProgress = true;

                if (cardRollInProgress)
                {
                    return;
                }

                // Log-10160
                if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
                {
                    Log.Trace($"{nameof(OnCardRolling)}");
                }

                ScheduleRaiseEventsSerialTask(() => CardRolling?.Invoke(this, EventArgs.Empty));

                cardRollInProgress = true;
            }
        }

        /// <summary>
        /// Clears the device's flag. CardRollCompleted is raised only if a roll was in progress and
        /// no other device is still rolling.
        /// </summary>
        private void OnCardCompleted(HardwareKeyboardDevice hardwareDevice)
        {
            lock (gate)
            {
                hardwareDevice.CardRollInProgress = false;

                if (!cardRollInProgress)
                {
                    return;
                }

                // Log-10160
                if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
                {
                    Log.Trace($"{nameof(OnCardCompleted)}");
                }

                cardRollInProgress = hardwareDevices.Any(hd => hd.CardRollInProgress);
                if (!cardRollInProgress)
                {
                    ScheduleRaiseEventsSerialTask(() => CardRollCompleted?.Invoke(this, EventArgs.Empty));
                }
            }
        }

        /// <summary>
        /// Logs the masked Track2 and raises success. The aggregate flag is recomputed without
        /// raising CardRollCompleted.
        /// </summary>
        private void OnCardRollSucceeded(MagnetTrackData trackData, HardwareKeyboardDevice hardwareDevice)
        {
            Log.Debug($"{nameof(OnCardRollSucceeded)}: {CardUtils.MaskCardTrack(trackData.Track2)}, reader={trackData.ReaderDevice?.Name}");

            lock (gate)
            {
                hardwareDevice.CardRollInProgress = false;

                ScheduleRaiseEventsSerialTask(() => CardRollSucceeded?.Invoke(this, new EventArgs<MagnetTrackData>(trackData)));
                cardRollInProgress = hardwareDevices.Any(hd => hd.CardRollInProgress);
            }
        }

        /// <summary>
        /// Clears the device's roll flag, raises CardRollFailed, and recomputes the aggregate flag
        /// the same way as success.
        /// </summary>
        private void OnCardRollFailed(CardRollFailedEventArgs e, HardwareKeyboardDevice hardwareDevice)
        {
            Log.Debug($"{nameof(OnCardRollFailed)}: {e.Message}");

            lock (gate)
            {
                hardwareDevice.CardRollInProgress = false;

                ScheduleRaiseEventsSerialTask(() => CardRollFailed?.Invoke(this, e));
                cardRollInProgress = hardwareDevices.Any(hd => hd.CardRollInProgress);
            }
        }

        /// <summary>
        /// Returns the first name not used by any configured device. The bare name is tried first,
        /// then the format with 2, 3 and so on. Example: if the bare name and the format with 2 are
        /// both taken, the format with 3 is returned. A type and port pair not in DeviceNames
        /// throws.
        /// </summary>
        private string GetDefaultName(ReaderDeviceType type, HardwareKeyboardDevice hardwareDevice)
        {
            var key = Tuples.Pair(type, hardwareDevice.ConnectionPort);

            if (!DeviceNames.TryGetValue(key, out var namePair))
            {
                throw new ArgumentOutOfRangeException();
            }

            string deviceName;
            var ordinal = 0;
            do
            {
                ordinal++;
                deviceName = ordinal == 1 ? namePair.First : string.Format(namePair.Second, ordinal);
            } while (!service.ReaderDevicesConfig.KeyboardDevices.All(readerDevice => readerDevice.Name != deviceName));

            return deviceName;
        }

        /// <summary>
        /// Builds a plain-keyboard entry of type None with empty framing and a 200 ms
        /// intercharacter timeout. GetOrAddKeyboard returns it when the device has no keyboard
        /// entry yet.
        /// </summary>
        private KeyboardReaderDevice CreateRecommendedKeyboardDevice(IHardwareKeyboardDevice hardwareDevice)
        {
            return new KeyboardReaderDevice
            {
                Id = Guid.NewGuid(),
                Type = ReaderDeviceType.None,
                IsAutoSettings = true,
                Name = GetDefaultName(ReaderDeviceType.None,(HardwareKeyboardDevice)hardwareDevice),
                DeviceId = hardwareDevice.HardwareId,
                DeviceName = hardwareDevice.DeviceDescription,
                Prefix = string.Empty,
                Suffix = string.Empty,
                Mask = string.Empty,
                Regex = string.Empty,
                IntercharacterTimeout = 200,
                SetupMethod = ReaderDeviceSetupMethod.PrefixSuffix
            };
        }

        private static bool IsPrefixOrSuffixInput(TranslatedInput input)
        {
            // Keys without a character count as framing, so leading or trailing modifiers also
            // become part of a new reader's prefix or suffix.
            return input.CharCode == '\0' || PrefixAndSuffixChars.Contains(input.CharCode);
        }


        private static bool IsMsrPrefix(TranslatedInput input)
        {
            // Unlike framing in general, a key without a character never marks an Msr prefix.
            return input.CharCode != '\0' && MsrPrefixChars.Contains(input.CharCode);
        }

        /// <summary>
        /// Splits a translated buffer into prefix, track and suffix. A configured reader supplies
        /// the lengths from its stored framing, and only prefix-suffix readers are allowed. Without
        /// a reader, framing characters are stripped from both ends. The track is what lies between
        /// them.
        /// </summary>
        private void ParseBuffer(KeyboardReaderDevice? device, IList<TranslatedInput> buffer,
            out IList<TranslatedInput> prefixInputs, out IList<TranslatedInput> suffixInputs, out IList<TranslatedInput> trackInputs)
        {
            if (device != null)
            {
                if (device.SetupMethod != ReaderDeviceSetupMethod.PrefixSuffix)
                {
                    throw new InvalidOperationException("Prefix/Suffix setup method expected");
                }
                prefixInputs = GetOrDeserializePrefixAndSuffix(device).First;
                suffixInputs = GetOrDeserializePrefixAndSuffix(device).Second;
            }
            else
            {
                prefixInputs = buffer.TakeWhile(IsPrefixOrSuffixInput).ToList();
                suffixInputs = buffer.Reverse().TakeWhile(IsPrefixOrSuffixInput).Reverse().ToList();
            }

            // If prefix and suffix overlap, the count is negative and Take returns nothing.
            // Example: "\r\n" gives a prefix and a suffix of 2 each, so the track is empty.
            trackInputs = buffer.Skip(prefixInputs.Count).Take(buffer.Count - prefixInputs.Count - suffixInputs.Count).ToList();
        }

        private static KeyboardReaderDevice CreateDefaultReaderDevice(IHardwareKeyboardDevice hardwareDevice)
        {
            // Virtual devices get lower-case conversion and all others upper-case. Type, name and
            // framing are filled in later by ConfigureReaderDevice.
            return new KeyboardReaderDevice
            {
                Id = Guid.NewGuid(),
                IsAutoSettings = true,
                CaseConversion = hardwareDevice.IsVirtual ?
                    ReaderDeviceCaseConversion.AllLowerCase :
                    ReaderDeviceCaseConversion.AllUpperCase,
                Mask = string.Empty,
                Regex = string.Empty,
                SetupMethod = ReaderDeviceSetupMethod.PrefixSuffix
            };
        }

        /// <summary>
        /// Binds the reader to the hardware and classifies it. A track that passes none of the
        /// barcode checks and has a prefix containing an Msr character such as ';' makes an Msr,
        /// and anything else makes a Keyboard. An empty suffix sets a 200 ms intercharacter timeout
        /// and a suffix sets 0.
        /// </summary>
        private void ConfigureReaderDevice(KeyboardReaderDevice reader, IHardwareKeyboardDevice hardwareDevice,
            IEnumerable<TranslatedInput> prefixInputs, string maskedPrefix, string maskedSuffix, string track)
        {
            reader.DeviceId = hardwareDevice.HardwareId;
            reader.DeviceName = hardwareDevice.DeviceDescription;

            var isValidBarcode = BarcodeEan13.IsValid(track) || BarcodePdf417.IsEgaisMark(track) || BarcodeDataMatrix.IsEgaisMark(track) || BarcodeDataMatrix.IsMark(track) || QrCodeFz54.IsValid(track) || BarcodeCode128.IsUkraineMark(track);

            reader.Type = isValidBarcode == false && prefixInputs.Any(IsMsrPrefix) ? ReaderDeviceType.Msr : ReaderDeviceType.Keyboard;

            reader.Prefix = maskedPrefix;
            reader.Suffix = maskedSuffix;
            // The name depends on the type, so it must be chosen after Type is set.
            reader.Name = GetDefaultName(reader.Type, (HardwareKeyboardDevice)hardwareDevice);

            // the reader factory-default emulate keyboard with suffix Enter, and should be validated by that suffix
            reader.IntercharacterTimeout = string.IsNullOrEmpty(maskedSuffix) ? 200u : 0;
        }

        /// <summary>
        /// Finds the device's configured type-None entry, or builds a new one that is only returned
        /// with isNewKeyboard set.
        /// </summary>
        private void GetOrAddKeyboard(HardwareKeyboardDevice hardwareDevice, out KeyboardReaderDevice keyboard, out bool isNewKeyboard)
        {
            isNewKeyboard = false;

            // find out connected keyboard
            keyboard = service.ReaderDevicesConfig.KeyboardDevices.FirstOrDefault(device =>
                    device.Type == ReaderDeviceType.None &&
                    hardwareDevice.IsConnectedTo(device.DeviceId));

            if (keyboard != null)
            {
                // default keyboard is found
                return;
            }

            // append default keyboard
            isNewKeyboard = true;
            keyboard = CreateRecommendedKeyboardDevice(hardwareDevice);
        }

        /// <summary>
        /// Entry point for every signal, both from service events and from timers. Service actions
        /// are run before taking gate, so the hold buffer and timeouts are fresh, and again after
        /// it, so holds, releases and new timers queued during processing take effect.
        /// </summary>
        private void OnSignal(RawSignal signal, RawInputItem? input, CancellationToken token)
        {
            if (disposed)
            {
                return;
            }

            if (token.IsCancellationRequested)
            {
                return;
            }

            // The refresh is queued, and it runs in the drain just below.
            if (input is not null)
            {
                EnqueueServiceAction(() =>
                {
                    UpdateHoldBufferAndTimeouts(input.Device);
                });
            }

            DequeueAndInvokeServiceActions();

            lock (gate)
            {
                // Off is checked under the lock because SetSearchMode can change it from another
                // thread after events were already delivered.
                if (SearchMode == ReaderDeviceSearchMode.Off)
                {
                    return;
                }

                ProcessSignal(signal, input);
            }

            // A second refresh picks up the holds and releases queued during processing and
            // recomputes the timeouts for the next signal.
            if (input is not null)
            {
                EnqueueServiceAction(() =>
                {
                    UpdateHoldBufferAndTimeouts(input.Device);
                });
            }

            DequeueAndInvokeServiceActions();
        }

        private void EnqueueServiceAction(Action action)
        {
            serviceActions.Enqueue(action);
        }

        /// <summary>
        /// Locking the queue lets only one thread drain it at a time, so service calls run in the
        /// order they were queued. Actions added while draining are run in the same loop.
        /// </summary>
        private void DequeueAndInvokeServiceActions()
        {
            lock (serviceActions)
            {
                while (serviceActions.TryDequeue(out Action action))
                {
                    action.Invoke();
                }
            }
        }

        /// <summary>
        /// Records the signal on the input before dispatching. Keystroke and timeout signals throw
        /// ArgumentNullException without an input, and unknown values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void ProcessSignal(RawSignal signal, RawInputItem? input)
        {
            if (input is not null)
            {
                // Log-10160
                if (Log.Logger.IsEnabledFor(log4net.Core.Level.Trace))
                {
                    Log.Trace($"{nameof(ProcessSignal)} input.Id={input.Id}, {nameof(signal)}={signal}");
                }

                input.ReceivedSignals |= signal;
            }

            switch (signal)
            {
                case RawSignal.RawInputReceived:
                    ProcessRawInputReceivedSignal(input ?? throw new ArgumentNullException(nameof(input)));
                    return;
                case RawSignal.RawMouseReceived:
                    ProcessRawMouseReceivedSignal();
                    return;
                case RawSignal.CardRollTimedOut:
                case RawSignal.ManualTimedOut:
                    ProcessTimeoutSignal(input ?? throw new ArgumentNullException(nameof(input)), signal);
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(signal), signal, null);
            }
        }

        /// <summary>
        /// Handles one keystroke. It classifies the key, cancels older timers, releases manual-only
        /// keys or holds the rest, may check a track immediately, checks for a roll in progress and
        /// starts new timers. Each new key restarts the device's timeouts.
        /// </summary>
        private void ProcessRawInputReceivedSignal(RawInputItem input)
        {
            if (SearchMode == ReaderDeviceSearchMode.Off)
            {
                return;
            }

            var hardwareDevice = input.Device;

            // This must run first, because every later step reads the flags it sets.
            GetReaderConfiguration(input);
            if (!input.SearchAsReader && !input.SearchAsReaderAdvisory)
            {
                return;
            }

            lastReceivedInput = input;

            // The previous input's timers and any timers already on this input are cancelled, so
            // only the newest key of a device counts down.
            CancelCheckBufferSignal(hardwareDevice.PriorInput);
            CancelCheckBufferSignal(input);

            hardwareDevice.PriorInput = input;

            // The key is not held when the device is not accessible, and no timers are started for
            // it.
            if (!hardwareDevice.HasAccess(this))
            {
                // нельзя работать с этим устройством
                return;
            }

            var buffer = GetCheckBuffer(input);

            input.IsManualOnly = CheckManualOnly(input);
            if (input.IsManualOnly)
            {
                if (input.SearchAsKeyboard)
                {
                    // A manual-only key flushes the device's held keys up to the last one held, or
                    // only itself when nothing is held.
                    ReleaseInputAsManual(buffer.LastOrDefault() ?? input);
                }
                else
                {
                    ReleaseInputSilently(buffer.LastOrDefault() ?? input);
                }
            }
            else
            {
                HoldInput(input);
            }

            // если таймаут ридера не задан, проверяем трек сразу
            if (!input.IsManualOnly && hardwareDevice.CardRolledTimeoutInMs == 0 && input.SearchAsReader)
            {
                // single apply emit cardTrackData
                var trackSearchOptions = GetTrackSearchOptions(input.Device, input.SearchAsReaderAdvisory, isAfterTimeout: false);

                // With a card-roll timeout of 0 the track is checked at once. If that consumed the
                // input, no roll state or timers are needed.
                CheckCardRolled(input, trackSearchOptions);
                if (input.Handled)
                {
                    return;
                }
            }

            // This may raise CardRolling early for the held sequence.
            CheckCardRolling(input);

            // This starts timers for any input that is still unhandled, manual-only ones included.
            ScheduleCheckBufferSignal(input);
        }


        /// <summary>
        /// A mouse event flushes a held buffer that contains only keys without characters, such as
        /// lone modifiers, so they are not held indefinitely. A buffer with characters keeps
        /// waiting for its timers.
        /// </summary>
        private void ProcessRawMouseReceivedSignal()
        {
            if (lastReceivedInput == null)
            {
                return;
            }

            var buffer = GetCheckBuffer(lastReceivedInput);
            if (!buffer.Any())
            {
                return;
            }

            if (buffer.Any(item => item.TranslatedInput.CharCode != '\0'))
            {
                // в буфере есть символы, не сбрасываем
                return;
            }

            ReleaseInputSilently(buffer.Last());
        }

        /// <summary>
        /// Manual timeouts can fire first. Example: an ambiguous device holding 4 inputs waits 70
        /// ms for the manual timeout but 300 ms for the card roll. Setting the card bit lets
        /// CheckBuffer try the track check before releasing the keys as typing.
        /// </summary>
        private void ProcessTimeoutSignal(RawInputItem input, RawSignal signal)
        {
            if (signal == RawSignal.ManualTimedOut)
            {
                input.ReceivedSignals |= RawSignal.CardRollTimedOut;
            }

            CheckBuffer(input);
        }

        private static void CancelCheckBufferSignal(RawInputItem? input)
        {
            // Cancelling the token stops both timers of that input. Their continuations and
            // OnSignal check the token.
            if (input != null && input.CheckBufferCts != null)
            {
                input.CheckBufferCts.Cancel();
            }
        }

        /// <summary>
        /// Does nothing for handled inputs or inputs whose timers were cancelled. Otherwise the
        /// track check runs before the manual check, and the manual check is skipped if the track
        /// check consumed the input.
        /// </summary>
        private void CheckBuffer(RawInputItem input)
        {
            if (input.Handled)
            {
                return;
            }

            if (input.CheckBufferCts != null && input.CheckBufferCts.IsCancellationRequested)
            {
                return;
            }

            if (!input.IsManualOnly)
            {
                CheckCardRolledIfSignaled(input, RawSignal.CardRollTimedOut);
            }

            if (!input.Handled)
            {
                CheckManualIfSignaled(input, RawSignal.ManualTimedOut);
            }
        }

        /// <summary>
        /// Runs the after-timeout track check only if this signal arrived and was not processed
        /// before, so each input is checked at most once.
        /// </summary>
        private void CheckCardRolledIfSignaled(RawInputItem input, RawSignal signal)
        {
            if (input.Handled ||
                (input.ReceivedSignals & signal) == 0 ||
                (input.ProcessedSignals & signal) != 0)
            {
                return;
            }

            var searchOptions = GetTrackSearchOptions(input.Device, input.SearchAsReaderAdvisory, isAfterTimeout: true);
            CheckCardRolled(input, searchOptions);

            input.ProcessedSignals |= RawSignal.CardRollTimedOut;
        }

        /// <summary>
        /// The manual check runs at most once per input, and only after the ManualTimedOut signal
        /// arrived.
        /// </summary>
        private void CheckManualIfSignaled(RawInputItem input, RawSignal signal)
        {
            if (input.Handled ||
                (input.ReceivedSignals & signal) == 0 ||
                (input.ProcessedSignals & signal) != 0)
            {
                return;
            }

            CheckManual(input);
            input.ProcessedSignals |= RawSignal.ManualTimedOut;
        }

        /// <summary>
        /// Each input gets its own cancellation source, shared by both timers. Manual-only inputs
        /// get only the manual timer. A device timeout of 0 uses 300 ms for the card timer, because
        /// the immediate check already ran.
        /// </summary>
        private void ScheduleCheckBufferSignal(RawInputItem input)
        {
            if (input.Handled)
            {
                return;
            }

            input.CheckBufferCts = new CancellationTokenSource();
            if (!input.IsManualOnly)
            {
                var timeout = input.Device.CardRolledTimeoutInMs == 0 ? DefaultCardRollTimeout : input.Device.CardRolledTimeoutInMs;
                ScheduleSignal(RawSignal.CardRollTimedOut, input, timeout, input.CheckBufferCts.Token);
            }

            var interval = input.Device.ManualOrErrorTimeoutInMs;
            ScheduleSignal(RawSignal.ManualTimedOut, input, interval, input.CheckBufferCts.Token);
        }

        /// <summary>
        /// Starting the delay is queued as a service action, so the service is called outside gate.
        /// When the delay ends without being cancelled, the signal re-enters OnSignal with the same
        /// token. NotOnCanceled skips the continuation when the delay task itself is cancelled.
        /// </summary>
        private void ScheduleSignal(RawSignal signal, RawInputItem input, int interval, CancellationToken token)
        {
            EnqueueServiceAction(() =>
            {
                try
                {
                    service.RunUiDelayTask(interval, token).ContinueWith(_ =>
                    {
                        if (token.IsCancellationRequested)
                        {
                            return;
                        }

                        OnSignal(signal, input, token);
                    }, TaskContinuationOptions.NotOnCanceled);
                }
                catch (ObjectDisposedException)
                {
                    //task delay was canceled by ResetDevice before KeyboardDriver would be disposed
                }

            });
        }
    }
}
