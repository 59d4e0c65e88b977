/*
 * Wraps an incoming Ozeki call, driving the ringtone from the call's state stream and choosing
 * between rejecting and hanging up when it ends. The base PhoneCall supplies the state stream, the
 * Phone and the call, and AddDisposable keeps the two ringtone subscriptions.
 */
using System;
using System.Reactive.Linq;
using log4net;
using Ozeki.VoIP;
using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;

namespace Brarovo.Softphone.Host
{
    internal sealed class IncomingPhoneCall : PhoneCall, IIncomingPhoneCall
    {
        public IncomingPhoneCall(Phone phone, Ozeki.VoIP.IPhoneCall call, ILog log)
            : base(phone, call, "Incoming", log)
        {
            // Only changes of the ringing flag pass: a ringing, ringing, answered sequence yields
            // the first and the third state, so the ringtone starts once and stops once; Publish
            // and RefCount share one source subscription between both handlers.
            var ringingStateChanges = StateChangesInternal
                .DistinctUntilChanged(state => state.IsRinging())
                .Publish()
                .RefCount();

            AddDisposable(
                ringingStateChanges
                    .Where(state => state.IsRinging())
                    .Subscribe(_ => phone.PlayRingtone(call))
            );
            AddDisposable(
                ringingStateChanges
                    .Where(state => !state.IsRinging())
                    .Subscribe(state => phone.StopRingtone())
            );
        }

        public void Accept()
        {
            // The Phone is told of the acceptance before the call itself is answered.
            Phone.AcceptCall(this);
            Call.Answer();
        }

        protected override void Terminate()
        {
            // A call still ringing is rejected; once past ringing it is hung up instead.
            if (Ozeki.VoIP.CallStateEx.IsRinging(Call.CallState))
                Call.Reject();
            else
                Call.HangUp();
        }
    }
}
