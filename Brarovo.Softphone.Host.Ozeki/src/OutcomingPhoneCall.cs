/*
 * Wraps an outgoing Ozeki call, starting the ringback tone when the call enters a ringing state
 * and stopping it when it leaves. Only changes of the ringing flag reach the two shared
 * subscriptions, which AddDisposable keeps with the call.
 */
using System;
using System.Reactive.Linq;

using log4net;

using Ozeki.VoIP;

using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;

namespace Brarovo.Softphone.Host
{
    internal sealed class OutcomingPhoneCall : PhoneCall, IOutcomingPhoneCall
    {
        public OutcomingPhoneCall(Phone phone, Ozeki.VoIP.IPhoneCall call, ILog log)
            : base(phone, call, "Outcoming", log)
        {
            var ringingStateChanges = StateChangesInternal
                .DistinctUntilChanged(state => state.IsRinging())
                .Publish()
                .RefCount();

            AddDisposable(
                ringingStateChanges
                    .Where(state => state.IsRinging())
                    .Subscribe(_ => phone.PlayRingback(call))
            );
            AddDisposable(
                ringingStateChanges
                    .Where(state => !state.IsRinging())
                    .Subscribe(state => phone.StopRingback())
            );
        }

        protected override void Terminate()
        {
            // An outgoing call is ended by hanging up in every state, with no reject branch.
            Call.HangUp();
        }
    }
}
