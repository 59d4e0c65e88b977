/*
 * Call progress reported by the parser from pjsua's CONNECTING, CONFIRMED and DISCONNECTED lines.
 */
namespace Brarovo.Softphone.Host
{
    internal enum PhoneCallState
    {
        Connecting,
        Confirmed,
        Disconnected
    }
}
