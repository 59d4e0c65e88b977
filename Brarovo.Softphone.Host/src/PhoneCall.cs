/*
 * Represents one call and ties the ringtone and microphone to the phone's call-state stream. The
 * constructor shares the phone's state changes among its subscriptions and exposes them as
 * StateChanges. The first in-call state stops the ringtone and unmutes the microphone, and the
 * first ended state stops the ringtone again. Dispose stops the ringtone, lets the subclass
 * terminate the call, then releases the subscriptions.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo.Softphone.Host
{
    internal abstract class PhoneCall : DisconnectableMarshalByRefObject, IPhoneCall
    {
        #region Fields

        /// <summary>
        /// Holds the Connect handle and both subscriptions, so Dispose releases them together.
        /// </summary>
        private readonly CompositeDisposable resources = new CompositeDisposable();
        protected readonly Phone Phone;
        private readonly Action stopRingtoneCallback;

        #endregion

        #region Constructors

        protected PhoneCall(Phone phone, string number, Action stopRingtone)
        {
            Phone = phone;
            UserName = number;
            stopRingtoneCallback = stopRingtone;

            // Publish makes the handlers below and StateChanges share one upstream subscription.
            // Nothing flows until Connect is called on the next line.
            var sharedState = phone.CallStateChanges.Publish();
            resources.Add(sharedState.Connect());

            resources.Add(sharedState
                .Where(state => state.IsInCall())
                .Take(1)
                .Subscribe(_ =>
                {
                    stopRingtoneCallback?.Invoke();
                    phone.EnsureMicrophoneMuted(false);
                }));

            // With no ringtone callback there is nothing to stop when the call ends, so this
            // subscription is skipped.
            if (stopRingtoneCallback != null)
            {
                resources.Add(sharedState
                    .Where(state => state.IsCallEnded())
                    .Take(1)
                    .Subscribe(_ => stopRingtoneCallback()));
            }

            StateChanges = sharedState.RemotableForever();
        }

        #endregion

        #region IPhoneCall implementation

        public IObservable<CallState> StateChanges { get; }

        #endregion

        #region Methods

        public override void Dispose()
        {
            if (Disposed)
            {
                return;
            }

            // The subscriptions are disposed only after Terminate returns, so they are still
            // active while the subclass terminates the call.
            TerminalInternal();

            resources.Dispose();
            base.Dispose();
        }

        #endregion

        #region Properties

        public string Party { get; set; }

        public string UserName { get; }

        public string CallId { get; set; }
        protected abstract void Terminate();

        private void TerminalInternal()
        {
            stopRingtoneCallback?.Invoke();
            Terminate();
        }

        #endregion
    }
}
