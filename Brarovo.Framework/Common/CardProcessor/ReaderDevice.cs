using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// Kinds of reader devices. A plain keyboard is None; a keyboard-emulating barcode reader is
    /// Keyboard, which is also read under the name Barcode.
    /// </summary>
    public enum ReaderDeviceType
    {
        None,
        Keyboard,
        Barcode = Keyboard,
        Msr,
        CardReader,
        Parsec,
        Com,
        WaiterLock
    }

    /// <summary>
    /// How the track is cut out of a keyboard reader's input. Readers found automatically are set
    /// up by their prefix and suffix, which is the automatic method.
    /// </summary>
    public enum ReaderDeviceSetupMethod
    {
        Automatic,
        PrefixSuffix = Automatic,
        KeyboardEvent = Automatic,
        Mask,
        Regex
    }

    public enum ReaderDeviceCaseConversion
    {
        NoNeed,
        ToUpper,
        AllUpperCase = ToUpper,
        ToLower,
        AllLowerCase = ToLower,
        Sandbox
    }

    /// <summary>
    /// A device that reads cards or codes.
    /// </summary>
    [XmlInclude(typeof(KeyboardReaderDevice))]
    [XmlInclude(typeof(WaiterLockDevice))]
    public class ReaderDevice
    {
        public Guid Id { get; set; }

        public ReaderDeviceType Type { get; set; }

        /// <summary>
        /// The device's system id: a POS service object name, a raw-input device path or a port name.
        /// </summary>
        public string DeviceId { get; set; }

        public string Name { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// The device was found and set up automatically.
        /// </summary>
        public bool IsAutoSettings { get; set; }

        public static ReaderDevice CreateDevice(ReaderDeviceType type)
        {
            return new ReaderDevice { Id = Guid.NewGuid(), Type = type };
        }
    }

    /// <summary>
    /// A keyboard-emulating reader (or a plain keyboard) on one raw-input keyboard device.
    /// </summary>
    public class KeyboardReaderDevice : ReaderDevice
    {
        /// <summary>
        /// Prefix and suffix in the mask format ([CR], [Control+X], ...).
        /// </summary>
        public string Prefix { get; set; }

        public string Suffix { get; set; }

        public string Mask { get; set; }

        public string Regex { get; set; }

        public string MaskedPrefix => Prefix ?? string.Empty;

        public string MaskedSuffix => Suffix ?? string.Empty;

        public ReaderDeviceSetupMethod SetupMethod { get; set; }

        public ReaderDeviceCaseConversion CaseConversion { get; set; }

        public uint IntercharacterTimeout { get; set; }

        public uint MaxInterval { get; set; }

        public uint MaxAverageInterval { get; set; }

        public bool? AllowMultiplePressedKeys { get; set; }

        public List<ReplaceChar> ReplaceChars { get; set; }
    }

    /// <summary>
    /// A waiter lock: a serial one (port name) or a keyboard-emulating one (device id and patterns).
    /// </summary>
    public class WaiterLockDevice : ReaderDevice
    {
        public string WaiterLockPortName { get; set; }

        public string WaiterLockKeyInsertedPattern { get; set; }

        public string WaiterLockKeyRemovedPattern { get; set; }
    }

    /// <summary>
    /// Replaces input that matches OldValue (in the mask format) with NewValue.
    /// </summary>
    public class ReplaceChar
    {
        public string OldValue { get; set; }

        public string NewValue { get; set; }
    }
}
