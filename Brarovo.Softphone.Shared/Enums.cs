namespace Brarovo.Softphone.Shared
{
    /// <summary>
    /// The state of a call: ringing states lie below 70, talking states from 70 to 120, ended ones above 120.
    /// </summary>
    public enum CallState
    {
        MakingCall = 10,
        CallingOut = 20,
        CheckingCall = 30,
        AcceptingCall = 40,
        Connecting = 50,
        OnHold = 60,
        Confirmed = 70,
        Disconnected = 130
    }

    public enum PhoneState
    {
        Faulted,
        Disconnected,
        Connecting,
        Connected,
        Disconnecting,
        Calling,
        InCall
    }

    public enum TransportProtocol
    {
        Udp,
        Tcp,
        UdpAndTcp,
        Tls
    }

    public enum NatTraversalMethod
    {
        None,
        Stun,
        Turn
    }
}
