/*
 * Error codes for the waiter lock device, where NoError is zero so default values mean success.
 */
namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    /// <summary>
    /// Ошибки устройства-блокировщика
    /// </summary>
    internal enum DeviceError
    {
        NoError = 0,
        ResponseTimeout = 1,
        OpenPortFailed = 2,
        WritePortFailed = 3,
        ReadPortFailed = 4,
        InvalidData = 5,
        NotConnected = 6
    }
}
