/*
 * Drives an external softphone process: commands go out through a ProcessOutputWriter, and the
 * process's parsed output arrives as observables from a ProcessOutputParser. A PhoneState machine
 * is guarded by one lock. Connect and Disconnect set a transitional state, subscribe for the next
 * relevant connection state, wait outside the lock with a timeout, then re-lock to settle the
 * outcome. Call state changes are mapped and forwarded from construction on, while incoming calls
 * are forwarded only after a successful Connect.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Exceptions;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo.Softphone.Host
{
    internal sealed class Phone : DisconnectableMarshalByRefObject, IPhone
    {
        #region Fields

        private readonly ILog log;
        private readonly Subject<IIncomingPhoneCall> incomingCallsSubject;
        private readonly Subject<CallState> callStateSubject;
        private readonly Subject<bool> microphoneStateSubject;
        private readonly CompositeDisposable resources = new CompositeDisposable();
        private readonly object syncObj = new object();
        private readonly ProcessOutputWriter processOutputWriter;
        private readonly ProcessOutputParser parser;
        private readonly TimeSpan connectionTimeout;
        private readonly string address;

        /// <summary>
        /// Starting in Faulted matters because Connect accepts only Faulted, and a successful
        /// Disconnect returns here, so the same instance can reconnect.
        /// </summary>
        private PhoneState currentState = PhoneState.Faulted;

        #endregion

        #region Constructors

        internal Phone(ILog log, ProcessOutputParser parser, ProcessOutputWriter input, PhoneSettings settings)
        {
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }

            this.log = log;
            processOutputWriter = input;
            this.parser = parser;

            // For a ServerAddress of "host" and a Port of 5060 this yields "host:5060", which is
            // passed to every MakeCall.
            address = string.Join(":", settings.ServerAddress, settings.Port);
            incomingCallsSubject = new Subject<IIncomingPhoneCall>();
            callStateSubject = new Subject<CallState>();
            microphoneStateSubject = new Subject<bool>();
            connectionTimeout = settings.ConnectionTimeout;

            // This subscription lives for the object's lifetime. A PhoneCallState with no mapping
            // throws inside Select, which ends callStateSubject with an error for all of its
            // subscribers.
            parser.CallStateChanges
                .Select(state =>
                {
                    log.Debug($"Changing call state to {state}.");
                    return state switch
                    {
                        PhoneCallState.Connecting => CallState.Connecting,
                        PhoneCallState.Confirmed => CallState.Confirmed,
                        PhoneCallState.Disconnected => CallState.Disconnected,
                        _ => throw new ArgumentOutOfRangeException(nameof(state), state, null)
                    };
                })
                .Subscribe(callStateSubject);

            // Sent once at construction, before any Connect or state check.
            input.ListPorts();
        }

        #endregion

        #region Properties

        public PhoneState State
        {
            get => currentState;
            // Assigning the current value is ignored, so the log records only real transitions.
            private set
            {
                if (value == currentState)
                    return;

                log.Debug($"Phone state changed from {currentState} to {value}");
                currentState = value;
            }
        }

        public IObservable<CallState> CallStateChanges => callStateSubject;

        /// <summary>
        /// Each read of this property builds a new wrapped observable over the same subject, and
        /// CatchToLog logs errors under this property's name.
        /// </summary>
        public IObservable<IIncomingPhoneCall> IncomingCalls =>
            incomingCallsSubject.CatchToLog(log, $"{nameof(IncomingCalls)}").RemotableForever();

        public IObservable<bool> MicrophoneMutedChanged => microphoneStateSubject.RemotableForever();

        #endregion

        #region IPhone implementation

        public void Connect()
        {
            Task<PhoneConnectionState> resultTask;

            // The wait task is subscribed while still holding the lock, so a connection state
            // reported right after the switch to Connecting is not missed.
            lock (syncObj)
            {
                CheckState(PhoneState.Faulted);
                State = PhoneState.Connecting;

                log.Debug("Connecting to server...");
                // States other than Running and Closing are skipped, so the first Running or
                // Closing decides the outcome. Connect sends no command itself and only waits for
                // the parser to report.
                resultTask = parser.StateChanges
                    .SkipWhile(state => state.NotIn(PhoneConnectionState.Running, PhoneConnectionState.Closing))
                    .FirstAsync()
                    .ToTask();
            }

            log.Debug("Waiting connection...");

            // The wait runs outside the lock, so Dispose and other callers are not blocked for the
            // whole timeout.
            var isTimedOut = !resultTask.Wait(connectionTimeout);

            lock (syncObj)
            {
                // Dispose may have run during the wait. In that case the method returns silently
                // instead of throwing from CheckState.
                if (Disposed)
                {
                    return;
                }

                // The state is re-checked because another thread could have changed it while the
                // lock was released.
                CheckState(PhoneState.Connecting);

                if (isTimedOut)
                {
                    log.Debug("Connection timed out.");

                    State = PhoneState.Faulted;
                    throw new TimeoutException("Connection timed out.");
                }

                switch (resultTask.Result)
                {
                    case PhoneConnectionState.Initializing:
                    case PhoneConnectionState.Closing:
                        State = PhoneState.Faulted;
                        log.WarnFormat($"Connection failed with status: {resultTask.Result}");
                        throw new ConnectionException("Connection failed", false);
                    case PhoneConnectionState.Running:
                        State = PhoneState.Connected;
                        // Incoming calls are wired only here, so none are surfaced before the
                        // first successful Connect. Each successful Connect adds another
                        // subscription.
                        SubscribeOnIncomingCalls();
                        log.Debug("Connected to server.");
                        break;
                    default:
                        throw new NotSupportedException($"Phone line state {resultTask.Result} isn't supported as connection result");
                }
            }
        }

        /// <summary>
        /// For each parsed incoming call, the ringtone starts first. The call is then wrapped in an
        /// IncomingPhoneCall that carries StopRingtone as its callback, with the caller name as
        /// Party, and is pushed to incomingCallsSubject.
        /// </summary>
        private void SubscribeOnIncomingCalls()
        {
            log.Debug("Subscription to incoming calls");
            parser.IncomingCallChanges
                .Do(call =>
                {
                    log.Debug($"Received incoming call from {call.Name ?? "unknown"} ({call.Number}).");
                    processOutputWriter.PlayRingtone();
                })
                .Select(call => new IncomingPhoneCall(
                    this,
                    call.Number,
                    processOutputWriter.StopRingtone) { Party = call.Name })
                .Where(call => call != null)
                .Subscribe(incomingCallsSubject);
        }

        public void Disconnect(TimeSpan timeout)
        {
            Task<PhoneConnectionState> resultTask;

            lock (syncObj)
            {
                CheckState(PhoneState.Connected);
                State = PhoneState.Disconnecting;

                log.Debug("Disconnecting from server...");
                // This waits for the first state that is neither Initializing nor Running.
                resultTask = parser.StateChanges
                    .SkipWhile(state => state.In(PhoneConnectionState.Initializing, PhoneConnectionState.Running))
                    .FirstAsync()
                    .ToTask();

                // Quit is sent only after the task is subscribed, so even an immediate reply from
                // the process is observed.
                processOutputWriter.Quit();
            }
            log.Debug("Waiting disconnection...");

            var isTimedOut = !resultTask.Wait(timeout);

            lock (syncObj)
            {
                if (Disposed)
                {
                    return;
                }

                // On timeout the state goes back to Connected rather than Faulted, so Disconnect
                // can be retried. Unlike Connect, the timeout is handled before the state check.
                if (isTimedOut)
                {
                    State = PhoneState.Connected;
                    log.Debug("Disconnection timed out.");
                    throw new TimeoutException("Disconnection timed out.");
                }

                CheckState(PhoneState.Disconnecting);

                switch (resultTask.Result)
                {
                    case PhoneConnectionState.Running:
                        State = PhoneState.Connected;
                        log.WarnFormat("Disconnection failed.");
                        throw new ConnectionException("Disconnection failed", false);
                    case PhoneConnectionState.Initializing:
                    case PhoneConnectionState.Closing:
                        // Ending in Faulted puts the phone back in the only state that Connect
                        // accepts.
                        State = PhoneState.Faulted;
                        log.Debug("Disconnected");
                        break;
                    default:
                        throw new NotSupportedException($"Phone line state {resultTask.Result} isn't supported as disconnection result");
                }
            }
        }

        public IOutcomingPhoneCall Call(string number)
        {
            if (number == null)
            {
                throw new ArgumentNullException(nameof(number));
            }

            lock (syncObj)
            {
                // Calling and InCall are both set inside the same lock, so other threads only ever
                // see Connected or InCall. The call object exists before the MakeCall command is
                // written.
                CheckState(PhoneState.Connected);
                State = PhoneState.Calling;

                var outcomingCall = new OutcomingPhoneCall(this, number);
                processOutputWriter.MakeCall(number, address);

                State = PhoneState.InCall;

                return outcomingCall;
            }
        }

        public void HangUp()
        {
            // HangUp and AcceptCall do no state check. They send their command and set the state
            // unconditionally, even after disposal.
            lock (syncObj)
            {
                processOutputWriter.HangUpCall();
                State = PhoneState.Connected;
            }
        }

        public void AcceptCall()
        {
            lock (syncObj)
            {
                processOutputWriter.AnswerCall();
                State = PhoneState.InCall;
            }
        }

        public void EnsureMicrophoneMuted(bool muted)
        {
            // This runs without the lock. Subscribers receive the requested value as soon as the
            // command is written, not a state confirmed by the process.
            processOutputWriter.MakeMicrophoneMuted(muted);
            microphoneStateSubject.OnNext(muted);
        }

        #endregion

        #region Methods

        public override void Dispose()
        {
            // Taking the lock makes any Connect or Disconnect that resumes after its wait observe
            // Disposed and return quietly. The Disposed check makes repeated calls harmless.
            lock (syncObj)
            {
                if (Disposed)
                {
                    return;
                }

                incomingCallsSubject.Dispose();

                resources.Dispose();
                base.Dispose();
            }
        }
        /// <summary>
        /// Passing several states accepts any one of them. For example,
        /// CheckState(PhoneState.Connected) while Faulted throws with the message "Expected states:
        /// Connected, actual state: Faulted". Disposal is checked first, so a disposed phone always
        /// reports ObjectDisposedException.
        /// </summary>
        private void CheckState(params PhoneState[] expectedStates)
        {
            if (Disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            if (State.NotIn(expectedStates))
            {
                throw new InvalidOperationException($"Expected states: {expectedStates.Join(", ", state => state.ToString())}, actual state: {State}");
            }
        }

        #endregion
    }
}
