using System;
using System.Reactive.Linq;
using Ozeki.VoIP;

namespace Brarovo.Softphone.Host.Extensions
{
    /// <summary>
    /// The Ozeki SDK's events as observables.
    /// </summary>
    internal static class OzekiObservableExtensions
    {
        public static IObservable<CallStateChange> CallStateObservable(this IPhoneCall call)
        {
            return Observable
                .FromEventPattern<CallStateChangedArgs>(h => call.CallStateChanged += h, h => call.CallStateChanged -= h)
                .Select(e => new CallStateChange(e.EventArgs));
        }

        public static IObservable<RegState> StateObservable(this IPhoneLine phoneLine)
        {
            return Observable
                .FromEventPattern<RegistrationStateChangedArgs>(h => phoneLine.RegistrationStateChanged += h, h => phoneLine.RegistrationStateChanged -= h)
                .Select(e => e.EventArgs.State);
        }

        public static IObservable<IPhoneCall> IncomingCallObservable(this ISoftPhone softPhone)
        {
            return Observable
                .FromEventPattern<VoIPEventArgs<IPhoneCall>>(h => softPhone.IncomingCall += h, h => softPhone.IncomingCall -= h)
                .Select(e => e.EventArgs.Item);
        }
    }

    /// <summary>
    /// A change of an Ozeki call's state, in the softphone's call states (the two share their numbers).
    /// </summary>
    internal sealed class CallStateChange
    {
        public CallStateChange(CallStateChangedArgs args)
        {
            PrevState = (Shared.CallState)(int)args.PrevState;
            State = (Shared.CallState)(int)args.State;
            Reason = args.Reason;
            Error = args.Error;
            StatusCode = args.StatusCode;
        }

        public Shared.CallState PrevState { get; }

        public Shared.CallState State { get; }

        public string Reason { get; }

        public string Error { get; }

        public int StatusCode { get; }
    }
}
