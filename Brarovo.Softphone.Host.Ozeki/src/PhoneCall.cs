/*
 * Wraps an Ozeki call as a shared call object and drives the phone's audio devices from the call's
 * state changes. The constructor turns the call's state events into one published stream and
 * connects it at once. Three subscriptions then react to it: the first in-call state connects the
 * audio; an end after talking began disconnects the audio and ends the call; an end before talking
 * ends the call only while the phone is still Calling. Every connection and subscription goes into
 * one composite disposable, which Dispose releases after the derived class's Terminate.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using log4net;
using Ozeki.VoIP;
using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Exceptions;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;
using CallState = Brarovo.Softphone.Shared.CallState;
using IPhoneCall = Ozeki.VoIP.IPhoneCall;

namespace Brarovo.Softphone.Host
{
    internal abstract class PhoneCall : DisconnectableMarshalByRefObject, Shared.IPhoneCall
    {
        private readonly CompositeDisposable resources = new CompositeDisposable();
        private readonly ILog log;

        /// <summary>
        /// All four arguments are required; callDirection is used only as the prefix of the debug
        /// log line.
        /// </summary>
        protected PhoneCall(Phone phone, IPhoneCall call, string callDirection, ILog log)
        {
            if (phone == null)
            {
                throw new ArgumentNullException(nameof(phone));
            }
            if (call == null)
            {
                throw new ArgumentNullException(nameof(call));
            }
            if (callDirection == null)
            {
                throw new ArgumentNullException(nameof(callDirection));
            }
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }

            Phone = phone;
            Call = call;
            this.log = log;

            // Publish lets the three subscriptions below and outside StateChanges subscribers
            // share one upstream subscription, so each transition is logged once.
            var stateChanges = call
                .CallStateObservable()
                .Do(e => this.log.Debug($"{callDirection} call “{CallId}” switched from {e.PrevState} to {e.State} state, reason={e.Reason}, error={e.Error}, code={e.StatusCode}"))
                .Select(e => e.State)
                .Publish();
            AddDisposable(stateChanges.Connect());
            StateChangesInternal = stateChanges;

            // Разрешаем проигрывать ringtone/ringback после подключения звуковых устройств к вызову.
            AddDisposable(StateChangesInternal.Where(state => state.IsInCall()).Take(1).Subscribe(_ =>
            {
                try
                {
                    phone.ActivateAudioDevices();
                    phone.ConnectAudioDevices(call);
                    phone.EnsureMicrophoneMuted(false);
                }
                catch (MediaException)
                {
                    // Если не смогли добавить микрофон - тут же его и сбрасываем, иначе точно окажемся в необрабатываемом состоянии (нельзя отключить микрофон)
                    log.Debug("Force call end because audio devices are not initialized.");
                    // Terminate is supplied by the derived class.
                    Terminate();
                }
            }));

            // Отключаем звуковые устройства, потому что можно сразу отклонить звонок или на той стороне сразу отменили звонок
            AddDisposable(StateChangesInternal.SkipWhile(state => !state.IsInCall()).Where(state => state.IsCallEnded()).Subscribe(_ =>
            {
                // SkipWhile passes every state from the first in-call one onward, so this runs
                // only for an end after talking began.
                phone.DisconnectAudioDevices();
                phone.EndCall();
            }));
            // Отмена/отклонение до начала разговора, не купили микрофон
            AddDisposable(StateChangesInternal.TakeWhile(state => !state.IsInCall()).Where(state => state.IsCallEnded()).Subscribe(_ =>
            {
                // TakeWhile completes at the first in-call state, so this sees only an end before
                // talking began.
                if (phone.State == PhoneState.Calling)
                {
                    phone.EndCall();
                }
            }));
        }

        protected abstract void Terminate();

        public override void Dispose()
        {
            // A repeated Dispose is a no-op. Terminate runs while the state subscriptions are
            // still held in resources.
            if (Disposed)
            {
                return;
            }
            Terminate();
            resources.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Outside callers get the shared stream passed through CatchToLog and RemotableForever,
        /// while derived classes use StateChangesInternal directly.
        /// </summary>
        public IObservable<CallState> StateChanges => StateChangesInternal.CatchToLog(log, nameof(StateChanges)).RemotableForever();

        protected IObservable<CallState> StateChangesInternal { get; }

        public string Party => Call.OtherParty.GetFormattedString();

        public string UserName => Call.OtherParty.UserName;

        public string CallId => Call.CallID;

        protected IPhoneCall Call { get; }

        protected Phone Phone { get; }

        /// <summary>
        /// Each resource added here is disposed together with the others in Dispose.
        /// </summary>
        protected void AddDisposable<T>(T resource) where T : IDisposable
        {
            resources.Add(resource);
        }
    }
}
