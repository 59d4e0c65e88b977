/*
 * Registration lifecycle of the pjsua process as the parser sees it.
 */
namespace Brarovo.Softphone.Host
{
    internal enum PhoneConnectionState
    {
        Initializing,
        Running,
        Closing
    }
}
