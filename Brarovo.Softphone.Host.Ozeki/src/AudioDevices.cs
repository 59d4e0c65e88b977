/*
 * Owns the default microphone and speaker and routes call audio between them through one
 * MediaConnector. The microphone feeds a call audio sender, a call audio receiver feeds the
 * speaker, and two wave players built from embedded resources are wired straight to the speaker.
 * IsAttachedToCall gates the operations: tones and Activate are allowed only while no call is
 * attached, and muting only while one is. Connect and Disconnect must alternate, and Dispose tears
 * down the players, the devices and the connector.
 */
using System;
using System.Reactive.Linq;
using System.Threading;

using log4net;

using Ozeki.Common;
using Ozeki.Media;
using Ozeki.VoIP;

using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Exceptions;

namespace Brarovo.Softphone.Host
{
    internal sealed class AudioDevices : IDisposable
    {
        private readonly ILog log;

        private readonly Microphone microphone;
        private readonly Speaker speaker;
        private WaveStreamPlayback ringtonePlayer;
        private WaveStreamPlayback ringbackPlayer;

        /// <summary>
        /// Single connector shared by every route, so the cleanup helpers can ask it which links
        /// exist before disconnecting them.
        /// </summary>
        private readonly MediaConnector connector = new MediaConnector();

        private readonly PhoneCallAudioSender mediaSender = new PhoneCallAudioSender();
        private readonly PhoneCallAudioReceiver mediaReceiver = new PhoneCallAudioReceiver();

        public AudioDevices(CancellationToken token, ILog log)
        {
            this.log = log;

            // Each device is started as soon as it is connected, and cancellation is checked after
            // each one so a cancelled startup stops before the next device is touched.
            try
            {
                microphone = Microphone.GetDefaultDevice();
                if (microphone == null)
                    throw new DeviceNotFoundException("Default microphone not found.", DeviceType.Microphone);
                connector.Connect(microphone, mediaSender);
                microphone.Start();
                token.ThrowIfCancellationRequested();

                speaker = Speaker.GetDefaultDevice();
                if (speaker == null)
                    throw new DeviceNotFoundException("Default speaker not found.", DeviceType.Speaker);
                connector.Connect(mediaReceiver, speaker);
                speaker.Start();
                token.ThrowIfCancellationRequested();
            }
            catch (Exception)
            {
                // Handles partial construction: a device field still null, because its lookup
                // failed or was never reached, is skipped by the helpers, and the original
                // exception is rethrown.
                DisposeMicrophoneIfNeeded();
                DisposeSpeakerIfNeeded();
                throw;
            }
            log.InfoFormat("Using “{0}” as default microphone and “{1}” as default speaker",
                microphone.DeviceInfo.ProductName, speaker.DeviceInfo.ProductName);

            // The players are connected to the speaker, so they are created only after both
            // devices were found and started.
            InitRingtones();
        }

        private void InitRingtones()
        {
            var ringbackStream = typeof(AudioDevices).Assembly.GetManifestResourceStream("Brarovo.Softphone.Host.Resources.ringback.wav");
            ringbackPlayer = new WaveStreamPlayback(ringbackStream, true, false);
            connector.Connect(ringbackPlayer, speaker);

            var ringtoneStream = typeof(AudioDevices).Assembly.GetManifestResourceStream("Brarovo.Softphone.Host.Resources.ringback.wav");
            ringtonePlayer = new WaveStreamPlayback(ringtoneStream, true, false);
            connector.Connect(ringtonePlayer, speaker);
        }

        public void PlayRingtone(ICall call)
        {
            if (call == null)
                throw new ArgumentNullException(nameof(call));
            // Tones are refused once call audio is attached; a repeated request while the player
            // is already streaming is ignored rather than restarted.
            if (IsAttachedToCall)
                throw new InvalidOperationException();

            if (ringtonePlayer.IsStreaming)
                return;

            ringtonePlayer.Start();
        }

        public void StopRingtone()
        {
            // Stopping does nothing when the player is not streaming, so repeated stop calls are
            // harmless.
            if (!ringtonePlayer.IsStreaming)
                return;

            ringtonePlayer.Stop();
        }

        public void PlayRingback(ICall call)
        {
            if (call == null)
                throw new ArgumentNullException(nameof(call));
            if (IsAttachedToCall)
                throw new InvalidOperationException();

            if (ringbackPlayer.IsStreaming)
                return;

            ringbackPlayer.Start();
        }

        public void StopRingback()
        {
            if (!ringbackPlayer.IsStreaming)
                return;

            ringbackPlayer.Stop();
        }

        /// <summary>
        /// Only a device found in the Stopped state is restarted, so calling this while both run
        /// changes nothing.
        /// </summary>
        public void Activate()
        {
            if (IsAttachedToCall)
                throw new InvalidOperationException();

            try
            {
                if (microphone.State == CaptureState.Stopped)
                    microphone.Start();
                if (speaker.State == PlaybackState.Stopped)
                    speaker.Start();
            }
            catch (Ozeki.Common.MediaException ex)
            {
                log.WarnFormat("Can't activate audio devices: {0}.", ex.Message);
                // Ozeki media failures are logged and rethrown as the shared MediaException, which
                // carries only the message.
                throw new Shared.Exceptions.MediaException(ex.Message);
            }
        }

        public void Connect(ICall call)
        {
            if (call == null)
                throw new ArgumentNullException(nameof(call));
            if (IsAttachedToCall)
                throw new InvalidOperationException();

            // Both directions are attached before the flag is set; calling Connect twice, or
            // Disconnect without Connect, throws.
            mediaSender.AttachToCall(call);
            mediaReceiver.AttachToCall(call);
            IsAttachedToCall = true;
        }

        public void Disconnect()
        {
            if (!IsAttachedToCall)
                throw new InvalidOperationException();

            mediaSender.Detach();
            mediaReceiver.Detach();
            IsAttachedToCall = false;
        }

        public void EnsureMicrophoneMuted(bool muted)
        {
            if (!IsAttachedToCall)
                throw new InvalidOperationException();

            microphone.Muted = muted;
            // The event fires on every call, even when the muted value does not change, and
            // carries the value read back from the microphone.
            OnMicrophoneMutedChanged();
        }

        private event EventHandler<MutedChangedEventArgs> MicrophoneMutedChanged;

        private void OnMicrophoneMutedChanged()
        {
            MicrophoneMutedChanged?.Invoke(this, new MutedChangedEventArgs(microphone.Muted));
        }

        public IObservable<bool> MicrophoneMutedChangedObservable
        {
            // Each subscription adds its own handler to the private event and removes it when
            // disposed; the conversion reduces the event args to the bare Muted flag.
            get { return Observable.FromEvent<EventHandler<MutedChangedEventArgs>, bool>(handler => (_, e) => handler(e.Muted), handler => MicrophoneMutedChanged += handler, handler => MicrophoneMutedChanged -= handler); }
        }

        public bool IsAttachedToCall
        {
            get;
            private set;
        }

        public void Dispose()
        {
            // Players go first, then each device is unlinked and disposed, and the connector and
            // call audio endpoints last.
            ringtonePlayer.Dispose();
            ringbackPlayer.Dispose();
            DisposeMicrophoneIfNeeded();
            DisposeSpeakerIfNeeded();
            connector.Dispose();
            mediaSender.Dispose();
            mediaReceiver.Dispose();
        }

        private void DisposeMicrophoneIfNeeded()
        {
            if (microphone == null)
                return;
            // Disconnect is issued only for a link that exists, since construction may have failed
            // before that device was connected.
            if (connector.IsConnected(microphone, mediaSender))
                connector.Disconnect(microphone, mediaSender);
            microphone.Dispose();
        }

        private void DisposeSpeakerIfNeeded()
        {
            if (speaker == null)
                return;
            if (connector.IsConnected(mediaReceiver, speaker))
                connector.Disconnect(mediaReceiver, speaker);
            speaker.Dispose();
        }
    }
}
