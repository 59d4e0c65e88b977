/*
 * Carries the microphone muted flag that AudioDevices raises whenever muting is set.
 */
using System;

namespace Brarovo.Softphone.Host
{
    [Serializable]
    public sealed class MutedChangedEventArgs : EventArgs
    {
        public bool Muted { get; }

        public MutedChangedEventArgs(bool muted)
        {
            Muted = muted;
        }
    }
}
