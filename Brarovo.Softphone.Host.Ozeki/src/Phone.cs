/*
 * Wraps a SIP soft phone from the VoIP library as a single-line IPhone and tracks its state in a
 * lock-guarded state machine. The states run Disconnected → Connecting → Connected → Calling →
 * InCall and back, and every public or internal operation first checks that the current state is
 * one it accepts. Connect and Disconnect change the state under the lock, wait outside it for the
 * line's registration state, then take the lock again to settle the result. Once connected,
 * incoming calls from the library are filtered, wrapped and pushed into a subject. The call
 * wrapper objects drive the audio and state transitions through the internal methods.
 */
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using log4net;
using Ozeki.Common;
using Ozeki.VoIP;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Host.Extensions;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Exceptions;
using Brarovo.Softphone.Shared.Extensions;
using Brarovo.Softphone.Shared.Hosting;
using ISoftPhone = Ozeki.VoIP.ISoftPhone;

namespace Brarovo.Softphone.Host
{
    internal sealed class Phone : DisconnectableMarshalByRefObject, IPhone
    {
        /// <summary>
        /// Owned by this instance: the audio devices are disposed in Dispose, and their mute
        /// changes are exposed through MicrophoneMutedChanged.
        /// </summary>
        private readonly AudioDevices audioDevices;
        private readonly ISoftPhone phone;
        private readonly IPhoneLine phoneLine;
        /// <summary>
        /// Guards currentState and every call into the phone, line and audio devices, so the state
        /// checks and transitions happen as one step.
        /// </summary>
        private readonly object syncObj = new object();
        private readonly ILog log;
        /// <summary>
        /// Receives the accepted incoming calls from the subscription made on a successful Connect;
        /// callers see it only through IncomingCalls.
        /// </summary>
        private readonly Subject<IIncomingPhoneCall> incomingCalls;
        private readonly TimeSpan connectionTimeout;
        /// <summary>
        /// Null until the first successful Connect; it is replaced on each later successful Connect
        /// and disposed in Dispose.
        /// </summary>
        private IDisposable incomingCallsSubscription;

        private PhoneState currentState = PhoneState.Disconnected;

        /// <exception cref="ArgumentNullException"><paramref name="phone"/> and so on are null.</exception>
        internal Phone(
            [NotNull] ISoftPhone phone,
            [NotNull] SIPAccount account,
            [NotNull] AudioDevices audioDevices,
            [NotNull] PhoneSettings settings,
            [NotNull] ILog log)
        {
            // Each argument is checked in turn, so the first null one is the one named in the
            // exception; the NAT settings are checked after that.
            if (phone == null)
            {
                throw new ArgumentNullException(nameof(phone));
            }
            if (account == null)
            {
                throw new ArgumentNullException(nameof(account));
            }
            if (audioDevices == null)
            {
                throw new ArgumentNullException(nameof(audioDevices));
            }
            if (settings == null)
            {
                throw new ArgumentNullException(nameof(settings));
            }
            if (log == null)
            {
                throw new ArgumentNullException(nameof(log));
            }
            // STUN and TURN need a server, so for example Stun with an empty address is rejected
            // here.
            if (settings.NatTraversalMethod.In(NatTraversalMethod.Stun, NatTraversalMethod.Turn) && settings.NatTraversalServerAddress.IsNullOrEmpty())
            {
                throw new ArgumentException($"{nameof(settings.NatTraversalMethod)}={settings.NatTraversalMethod}, but natTraversalServerAddress is empty.", nameof(settings));
            }
            // With no traversal method and auto-detect off, a server address would be ignored, so
            // it is rejected; for example None, UseAutoNatDetect false and a non-empty address
            // throws.
            if (settings.NatTraversalMethod == NatTraversalMethod.None && !settings.UseAutoNatDetect && !settings.NatTraversalServerAddress.IsNullOrEmpty())
            {
                throw new ArgumentException($"{nameof(settings.NatTraversalMethod)} is none, but natTraversalServerAddress={settings.NatTraversalServerAddress}", nameof(settings));
            }

            this.phone = phone;
            this.log = log;
            this.audioDevices = audioDevices;
            connectionTimeout = settings.ConnectionTimeout;

            // Turns on every audio codec the phone reports as disabled, so the line can negotiate
            // with any of them.
            foreach (var codec in phone.Codecs.Where(codec => codec.MediaType == Ozeki.Media.CodecMediaType.Audio && !codec.Enabled))
            {
                phone.EnableCodec(codec.PayloadType);
            }

            var lineConfiguration = new PhoneLineConfiguration(account);
            // The overload that takes only the method is used for None, because in that case the
            // server address and auto-detect flag are not used.
            var nat = (settings.NatTraversalMethod == NatTraversalMethod.None)
                ? new Ozeki.Network.NatConfiguration(settings.NatTraversalMethod)
                : new Ozeki.Network.NatConfiguration(settings.NatTraversalMethod, settings.NatTraversalServerAddress, settings.UseAutoNatDetect);
            lineConfiguration.NatConfig = nat;
            lineConfiguration.ExpirationTime = settings.ExpirationTime;
            lineConfiguration.KeepAliveMode = settings.KeepAliveMode;
            lineConfiguration.KeepAliveInterval = settings.KeepAliveInterval;
            // Any other transport value leaves the configuration's default transport unchanged.
            if (settings.TransportProtocol == TransportProtocol.Tls)
            {
                lineConfiguration.TransportType = Ozeki.Network.TransportType.Tls;
            }

            phoneLine = phone.CreatePhoneLine(lineConfiguration);
            // The line is created once here and kept for the object's whole life; Connect and
            // Disconnect only register and unregister it.
            phoneLine.SourceIdentifier = new InviteCallSourceIdentifier();

            incomingCalls = new Subject<IIncomingPhoneCall>();
        }

        /// <summary>
        /// Repeat calls return at once because Disposed is checked under the lock. The subscription
        /// is disposed first so no incoming call is pushed into the subject after it has been
        /// disposed.
        /// </summary>
        public override void Dispose()
        {
            lock (syncObj)
            {
                if (Disposed)
                {
                    return;
                }

                incomingCallsSubscription?.Dispose();
                phoneLine.Dispose();
                audioDevices.Dispose();
                phone.Close();
                incomingCalls.Dispose();
                base.Dispose();
            }
        }

        /// <summary>
        /// Reads are not locked; writes happen only inside the lock and are logged only when the
        /// value actually changes.
        /// </summary>
        public PhoneState State
        {
            get { return currentState; }
            private set
            {
                if (value == currentState)
                {
                    return;
                }
                log.Debug($"Phone state changed from {currentState} to {value}");
                currentState = value;
            }
        }

        /// <summary>
        /// Callers subscribe to the wrapped subject, never to the library's observable directly, so
        /// they keep their subscription across reconnects.
        /// </summary>
        public IObservable<IIncomingPhoneCall> IncomingCalls => incomingCalls.CatchToLog(log, nameof(IncomingCalls)).RemotableForever();

        /// <exception cref="ObjectDisposedException">Object is already disposed.</exception>
        public IObservable<bool> MicrophoneMutedChanged => audioDevices.MicrophoneMutedChangedObservable.CatchToLog(log, nameof(MicrophoneMutedChanged)).RemotableForever();

        /// <summary>
        /// Подключаемся к серверу.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет подключиться.</exception>
        /// <exception cref="TimeoutException">По каким-то причинам операция подключения слишком долго не заканчивается.</exception>
        /// <exception cref="ConnectionException">Подключение не удалось.</exception>
        public void Connect()
        {
            // Connect is allowed only from Disconnected. The registration result is awaited
            // outside the lock so that other calls, such as Dispose, are not blocked while the
            // server answers.
            bool isTimedout;
            Task<RegState> resultingRegState;
            lock (syncObj)
            {
                CheckState(PhoneState.Disconnected);
                State = PhoneState.Connecting;
                log.Debug("Connecting to server...");
                // ToTask subscribes at once, so the awaited state is watched from before
                // RegisterPhoneLine; intermediate states are skipped and the task completes with
                // the first success or error.
                resultingRegState = phoneLine.StateObservable().SkipWhile(state => state.NotIn(RegState.RegistrationSucceeded, RegState.Error)).FirstAsync().ToTask();
                try
                {
                    phone.RegisterPhoneLine(phoneLine);
                }
                catch (VoIPException ex)
                {
                    log.WarnFormat("Connection failed: {0}", ex.Message);
                    State = PhoneState.Disconnected;
                    // Rolls the line back to unregistered before reporting the failure, so a later
                    // Connect starts from a clean line.
                    phone.UnregisterPhoneLine(phoneLine);
                    throw new ConnectionException(ex.Message, false);
                }
            }

            // A registry failure is treated the same as running out of time. For example, with a
            // 10-second ConnectionTimeout and no answer from the server, Wait returns false after
            // 10 seconds and this is true.
            isTimedout = !resultingRegState.Wait(connectionTimeout) || phoneLine.RegistrationInfo.Error == RegError.RegistryFail;
            lock (syncObj)
            {
                // Dispose may have run during the wait; in that case the method returns without
                // throwing or changing state.
                if (Disposed)
                {
                    return;
                }
                // Throws if another thread moved the state away from Connecting during the
                // unlocked wait.
                CheckState(PhoneState.Connecting);
                if (isTimedout)
                {
                    log.Debug("Connection timed out");
                    State = PhoneState.Disconnected;
                    phone.UnregisterPhoneLine(phoneLine);
                    throw new TimeoutException("Connection timed out.");
                }
                switch (resultingRegState.Result)
                {
                    case RegState.RegistrationSucceeded:
                        State = PhoneState.Connected;
                        // Incoming calls are wired only after a successful registration.
                        SubscribOnIncomingCalls();
                        log.Debug("Connected to server");
                        return;
                    case RegState.Error:
                        State = PhoneState.Disconnected;
                        log.WarnFormat("Connection failed: {0}, {1}", phoneLine.RegistrationInfo.Error, phoneLine.RegistrationInfo.ReasonPhrase);
                        throw new ConnectionException(phoneLine.RegistrationInfo.ReasonPhrase, false);
                    default:
                        throw new NotSupportedException($"Phone line state {resultingRegState.Result} isn't supported as connection result");
                }
            }
        }

        /// <summary>
        /// Builds the pipeline that turns library calls into IncomingPhoneCall objects and forwards
        /// them to the incomingCalls subject.
        /// </summary>
        private void SubscribOnIncomingCalls()
        {
            // Drops any subscription left from an earlier connection so that each call is
            // delivered only once.
            incomingCallsSubscription?.Dispose();
            incomingCallsSubscription = phone
                .IncomingCallObservable()
                .Do(call => log.Debug($"Incoming call “{call.CallID}” from {call.OtherParty.GetFormattedString()}, operator has {call.PhoneLine.PhoneCalls.Count()} calls."))
                .Select(call =>
                {
                    // The count includes the new call, so a value other than 1 means the line
                    // already has a call; that call is mapped to null and removed by the Where
                    // below.
                    if (call.PhoneLine.PhoneCalls.Count() != 1)
                    {
                        log.Debug("Skip call “" + call.CallID + "”.");
                        return null;
                    }
                    log.Debug("Accepting call “" + call.CallID + "”.");
                    return new IncomingPhoneCall(this, call, log);
                })
                .Where(call => call != null)
                .Subscribe(incomingCalls);
        }

        /// <summary>
        /// Отключаемся от сервера.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет отключиться.</exception>
        /// <exception cref="TimeoutException">По каким-то причинам операция отключения слишком долго не заканчивается.</exception>
        /// <exception cref="ConnectionException">Отключение не удалось.</exception>
        public void Disconnect(TimeSpan timeout)
        {
            // Allowed only from Connected. It mirrors Connect: the line is unregistered under the
            // lock, the result is awaited outside it, and the outcome is applied under the lock
            // again.
            bool isTimedout;
            Task<RegState> resultingRegState;
            lock (syncObj)
            {
                CheckState(PhoneState.Connected);
                State = PhoneState.Disconnecting;
                log.Debug("Disconnecting from server...");
                // Completes on the first NotRegistered or Error state, and is set up before the
                // unregister call below.
                resultingRegState = phoneLine.StateObservable().SkipWhile(state => state.NotIn(RegState.NotRegistered, RegState.Error)).FirstAsync().ToTask();
                // If the line is not currently registered, no unregister is sent, and the wait
                // then depends on the line reporting NotRegistered or Error.
                if (phoneLine.RegState == RegState.RegistrationSucceeded)
                {
                    phone.UnregisterPhoneLine(phoneLine);
                }
            }

            // A registry failure counts as a timeout here too; on timeout the phone goes back to
            // Connected and the line stays as it was.
            isTimedout = !resultingRegState.Wait(timeout) || phoneLine.RegistrationInfo.Error == RegError.RegistryFail;
            lock (syncObj)
            {
                if (Disposed)
                {
                    return;
                }
                // A timeout is handled before the state check, so it always reports
                // TimeoutException and restores Connected.
                if (isTimedout)
                {
                    State = PhoneState.Connected;
                    log.Debug("Disconnection timed out");
                    throw new TimeoutException("Disconnection timed out.");
                }
                CheckState(PhoneState.Disconnecting);
                switch (resultingRegState.Result)
                {
                    case RegState.NotRegistered:
                        State = PhoneState.Disconnected;
                        log.Debug("Disconnected");
                        return;
                    case RegState.Error:
                        // A failed unregistration leaves the phone in Connected, so Disconnect can
                        // be tried again.
                        State = PhoneState.Connected;
                        log.WarnFormat("Connection failed: {0}, {1}", phoneLine.RegistrationInfo.Error, phoneLine.RegistrationInfo.ReasonPhrase);
                        throw new ConnectionException(phoneLine.RegistrationInfo.ReasonPhrase, false);
                    default:
                        throw new NotSupportedException($"Phone line state {resultingRegState.Result} isn't supported as disconnection result");
                }
            }
        }
        /// <summary>
        /// Создание исходящего вызова.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Звонок уже идёт.</exception>
        /// <exception cref="ConnectionException">Соединение отсутствует.</exception>
        public IOutcomingPhoneCall Call(string number)
        {
            // A null number is rejected before the lock is taken; any other string is passed to
            // the dial parameters unchecked.
            if (number == null)
            {
                throw new ArgumentNullException(nameof(number));
            }
            lock (syncObj)
            {
                try
                {
                    // When not connected, this reports a ConnectionException instead of the
                    // InvalidOperationException that CheckState would throw.
                    if (State != PhoneState.Connected)
                    {
                        log.Warn($"Cannot call to {number}, current state is {State}");
                        throw new ConnectionException("Underlying connection is not ready.", true);
                    }
                    CheckState(PhoneState.Connected);
                    // The state becomes Calling before the call starts; OutcomingPhoneCall then
                    // moves it on through the internal audio and EndCall methods.
                    State = PhoneState.Calling;
                    log.InfoFormat("Calling to “{0}”...", number);
                    var destination = new DialParameters(number) { CallType = CallType.Audio };
                    var call = phone.CreateCallObject(phoneLine, destination);
                    call.Start();
                    return new OutcomingPhoneCall(this, call, log);
                }
                catch (VoIPException ex)
                {
                    log.WarnFormat("Connection failed when call: {0}", ex.Message);
                    // A library failure while dialling is treated as a lost connection: the line
                    // is unregistered and the state falls to Disconnected.
                    State = PhoneState.Disconnected;
                    phone.UnregisterPhoneLine(phoneLine);
                    throw new ConnectionException(ex.Message, false);
                }
            }
        }

        /// <exception cref="ObjectDisposedException">Object is disposed.</exception>
        /// <exception cref="InvalidOperationException">Object is in invalid state.</exception>
        internal void PlayRingtone(ICall call)
        {
            // A ringtone is accepted only in Connected, that is before AcceptCall has moved the
            // state to Calling.
            lock (syncObj)
            {
                CheckState(PhoneState.Connected);
                audioDevices.PlayRingtone(call);
                log.Info("Activated ringtone.");
            }
        }
        /// <exception cref="ObjectDisposedException">Object is disposed.</exception>
        /// <exception cref="InvalidOperationException">Object is in invalid state.</exception>
        internal void PlayRingback(ICall call)
        {
            lock (syncObj)
            {
                // Ringback is accepted only in Calling, which follows the state change made in
                // Call.
                CheckState(PhoneState.Calling);
                audioDevices.PlayRingback(call);
                log.Info("Activated ringback.");
            }
        }

        /// <summary>
        /// Stopping does not check the state, so it can run from any state, including after a call
        /// has ended.
        /// </summary>
        internal void StopRingtone()
        {
            lock (syncObj)
            {
                audioDevices.StopRingtone();
                log.Info("Stopped ringtone.");
            }
        }

        internal void StopRingback()
        {
            lock (syncObj)
            {
                audioDevices.StopRingback();
                log.Info("Stopped ringback.");
            }
        }

        /// <summary>
        /// Подключение звуковых устройств к вызову. Позволяет совершать звонки без проигрывания ringtones.
        /// </summary>
        /// <param name="call">Вызов.</param>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет подключить аудио к звонку.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="call"/> is null.</exception>
        internal void ConnectAudioDevices(ICall call)
        {
            // Moves the state from Calling to InCall; DisconnectAudioDevices moves it back.
            if (call == null)
            {
                throw new ArgumentNullException(nameof(call));
            }
            lock (syncObj)
            {
                CheckState(PhoneState.Calling);
                audioDevices.Connect(call);
                State = PhoneState.InCall;
                log.Info("Connected audio devices.");
            }
        }

        public void EnsureMicrophoneMuted(bool muted)
        {
            lock (syncObj)
            {
                // A mute request outside a call is logged and ignored rather than thrown, unlike
                // the other state checks.
                if (State != PhoneState.InCall)
                {
                    log.Warn($"Cannot {(muted ? "mute" : "unmute")} microphone in {State} state.");
                    return;
                }
                audioDevices.EnsureMicrophoneMuted(muted);
                log.InfoFormat("Microphone muted set to {0}", muted);
            }
        }

        /// <summary>
        /// Активация звуковых устройств при совершения звонка. Требует ранее подключения к вызову (см. <see cref="ConnectAudioDevices"/>).
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет активировать аудио.</exception>
        internal void ActivateAudioDevices()
        {
            lock (syncObj)
            {
                // Accepts both Calling and InCall, so the devices can be activated before or after
                // ConnectAudioDevices has attached them.
                CheckState(PhoneState.Calling, PhoneState.InCall);
                audioDevices.Activate();
                log.Info("Activated audio devices.");
            }
        }

        /// <summary>
        /// Завершение разговора. Отключаем от вызова звуковые устройства.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет сбросить соединение.</exception>
        internal void DisconnectAudioDevices()
        {
            lock (syncObj)
            {
                // When no call is attached, this returns before the state check, so it neither
                // throws nor changes state in that case.
                if (!audioDevices.IsAttachedToCall)
                {
                    log.Warn("Cannot disconnect audio devices which are not connected to the call");
                    return;
                }
                CheckState(PhoneState.InCall);
                audioDevices.Disconnect();
                State = PhoneState.Calling;
                log.Info("Disconnected audio devices.");
            }
        }
        /// <summary>
        /// Принять входящий вызов.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет принять вызов.</exception>
        internal void AcceptCall(IncomingPhoneCall incomingCall)
        {
            if (incomingCall == null)
            {
                throw new ArgumentNullException(nameof(incomingCall));
            }
            lock (syncObj)
            {
                // Incoming calls share the Calling state with outgoing ones, so EndCall and the
                // audio methods treat both the same way.
                CheckState(PhoneState.Connected);
                State = PhoneState.Calling;
                log.Info("Accepted incoming call “" + incomingCall.CallId + "” from " + incomingCall.UserName);
            }
        }
        /// <summary>
        /// Завершить звонок.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не позволяет отключиться.</exception>
        internal void EndCall()
        {
            lock (syncObj)
            {
                // EndCall expects Calling, so the audio devices must already have been
                // disconnected (InCall back to Calling) before the call is ended.
                CheckState(PhoneState.Calling);
                State = PhoneState.Connected;
                log.Info("Call ended");
            }
        }
        /// <summary>
        /// Проверяем текущее состояние.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Объект уже был диспоузнут.</exception>
        /// <exception cref="InvalidOperationException">Текущее состояние не является ожидаемым.</exception>
        private void CheckState(params PhoneState[] expectedStates)
        {
            // The Disposed check comes first, so a disposed phone always reports
            // ObjectDisposedException whatever its state.
            if (Disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }
            // For example, Connect while Connected throws with the message "Expected states:
            // Disconnected, actual state: Connected".
            if (State.NotIn(expectedStates))
            {
                throw new InvalidOperationException($"Expected states: {expectedStates.Join(", ", state => state.ToString())}, actual state: {State}");
            }
        }
    }
}
