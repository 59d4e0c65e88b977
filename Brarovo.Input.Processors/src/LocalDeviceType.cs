/*
 * Kinds of local input devices, with fixed values zero through four.
 */
namespace Brarovo.Input.Processors
{
    public enum LocalDeviceType
    {
        Keyboard = 0,
        Scanner = 1,
        Msr = 2,
        CardReader = 3,
        WaiterLock = 4
    }
}
