/*
 * Chooses the reader implementation from configuration: a non-empty serial port name selects the
 * serial device, and anything else selects the HID device.
 */
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    public static class WaiterLockDeviceFactory
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(WaiterLockDeviceFactory));

        public static IWaiterLockDevice GetWaiterLockDevice(IReaderDevicesConfig readerDevicesConfig)
        {
            var waiterLockDevice = readerDevicesConfig.WaiterLockDevice;
            if (!string.IsNullOrEmpty(waiterLockDevice?.WaiterLockPortName))
            {
                return new WaiterLockSerialDevice(waiterLockDevice.WaiterLockPortName);
            }
            // This is also reached when WaiterLockDevice is null, and that null is passed on
            // unchanged.
            return new WaiterLockHidDevice(waiterLockDevice);
        }
    }
}
