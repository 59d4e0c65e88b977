/*
 * Holds one poll result of the lock key reader: either a device error or the raw key bytes, never
 * both. DeviceStatusComparer decides when two results count as the same, so a stream of repeated
 * polls can be reduced to real changes. ToString gives the text that is written to the log.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    internal struct DeviceStatus
    {
        /// <summary>
        /// Error-only status; KeyNumber stays null.
        /// </summary>
        public DeviceStatus(DeviceError error)
        {
            Error = error;
            KeyNumber = null;
        }

        /// <summary>
        /// A read without error; the code treats an all-zero array as no key inserted.
        /// </summary>
        public DeviceStatus(byte[] keyNumber)
        {
            Error = DeviceError.NoError;
            KeyNumber = keyNumber;
        }

        public bool HasError => Error != DeviceError.NoError;

        public byte[] KeyNumber { get; }

        public DeviceError Error { get; }

        public override string ToString()
        {
            switch (Error)
            {
                case DeviceError.NoError:
                {
                    // A missing array, or one holding only zero bytes such as the six zeros in
                    // WaiterLockDeviceBase, reads as no key. Any non-zero byte means a key is
                    // present.
                    return KeyNumber == null || !KeyNumber.Any(x => x != 0) ? "Key not inserted" : "Key inserted";
                }

                case DeviceError.ResponseTimeout:
                {
                    return "Response timed out";
                }

                case DeviceError.OpenPortFailed:
                {
                    return "Failed to open port";
                }

                case DeviceError.WritePortFailed:
                {
                    return "Failed to send request";
                }

                case DeviceError.ReadPortFailed:
                {
                    return "Failed to read response";
                }

                case DeviceError.InvalidData:
                {
                    return "Failed to parse data";
                }

                case DeviceError.NotConnected:
                {
                    return "Device is not connected";
                }

                default:
                {
                    return "Unknown status";
                }
            }
        }
    }

    internal sealed class DeviceStatusComparer : IEqualityComparer<DeviceStatus>
    {
        public static readonly IEqualityComparer<DeviceStatus> Instance = new DeviceStatusComparer();

        private DeviceStatusComparer()
        {
        }

        /// <summary>
        /// An error never matches a success. Two successes match only on equal key bytes, and two
        /// errors compare by error kind alone.
        /// </summary>
        public bool Equals(DeviceStatus x, DeviceStatus y)
        {
            if (x.HasError != y.HasError)
            {
                return false;
            }

            if (!x.HasError)
            {
                return x.KeyNumber.SequenceEqual(y.KeyNumber);
            }

            return x.Error == y.Error;
        }

        public int GetHashCode(DeviceStatus obj)
        {
            // A constant hash agrees with Equals for every pair, which matters because Equals
            // ignores the key bytes of error statuses.
            return 0;
        }
    }
}
