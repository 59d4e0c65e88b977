/*
 * Classifies CallState values by their underlying number: above 120, or OnHold, counts as ended,
 * and 70 through 120 inclusive counts as in a call, so 120 is in a call while 121 is ended.
 */
namespace Brarovo.Softphone.Host.Extensions
{
    using Brarovo.Framework.Common;
    using Brarovo.Softphone.Shared;

    internal static class CallStateExtensions
    {
        public static bool IsCallEnded(this CallState state)
        {
            return (int)state > 120 || state == CallState.OnHold;
        }

        public static bool IsInCall(this CallState state)
        {
            return (int) state <= 120 && (int) state >= 70;
        }

        public static bool IsRinging(this CallState state)
        {
            return state.In(CallState.MakingCall, CallState.AcceptingCall, CallState.CheckingCall, CallState.CallingOut);
        }
    }
}
