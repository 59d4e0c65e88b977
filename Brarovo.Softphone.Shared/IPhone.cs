using System;

namespace Brarovo.Softphone.Shared
{
    public interface IPhone
    {
        PhoneState State { get; }

        IObservable<IIncomingPhoneCall> IncomingCalls { get; }

        IObservable<bool> MicrophoneMutedChanged { get; }

        void Connect();

        void Disconnect(TimeSpan timeout);

        IOutcomingPhoneCall Call(string number);

        void EnsureMicrophoneMuted(bool muted);
    }

    /// <summary>
    /// A call; disposing it hangs up (or rejects) it.
    /// </summary>
    public interface IPhoneCall : IDisposable
    {
        IObservable<CallState> StateChanges { get; }

        string Party { get; }

        string UserName { get; }

        string CallId { get; }
    }

    public interface IIncomingPhoneCall : IPhoneCall
    {
        void Accept();
    }

    public interface IOutcomingPhoneCall : IPhoneCall
    {
    }
}
