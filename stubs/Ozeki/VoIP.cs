// Stand-in for the Ozeki VoIP SDK (namespace Ozeki.VoIP): the SIP phone, line and call types that the older
// softphone host (015) uses. Only their shapes: there is no SIP stack here, and nothing makes a soft phone.
using System;
using System.Collections.Generic;
using Ozeki.Media;
using Ozeki.Network;

namespace Ozeki.VoIP
{
    /// <summary>
    /// A call's state; ringing states lie below 70, talking ones from 70 to 120, ended ones above.
    /// </summary>
    public enum CallState
    {
        MakingCall = 10,
        CallingOut = 20,
        CheckingCall = 30,
        AcceptingCall = 40,
        Connecting = 50,
        OnHold = 60,
        InCall = 70,
        Completed = 130
    }

    public static class CallStateEx
    {
        public static bool IsRinging(this CallState state)
        {
            return state < CallState.Connecting;
        }
    }

    public enum CallType
    {
        Audio,
        Video
    }

    public enum RegState
    {
        NotRegistered,
        RegistrationRequested,
        RegistrationSucceeded,
        Error
    }

    public enum RegError
    {
        NoError,
        RegistryFail
    }

    public class VoIPException : Exception
    {
        public VoIPException(string message)
            : base(message)
        {
        }
    }

    public class SIPAccount
    {
    }

    public class PhoneLineConfiguration
    {
        public PhoneLineConfiguration(SIPAccount account)
        {
            Account = account;
        }

        public SIPAccount Account { get; }

        public NatConfiguration NatConfig { get; set; }

        public int ExpirationTime { get; set; }

        public int KeepAliveMode { get; set; }

        public int KeepAliveInterval { get; set; }

        public TransportType TransportType { get; set; }
    }

    public class DialParameters
    {
        public DialParameters(string dialedNumber)
        {
            DialedNumber = dialedNumber;
        }

        public string DialedNumber { get; }

        public CallType CallType { get; set; }
    }

    public class CodecInfo
    {
        public CodecMediaType MediaType { get; set; }

        public bool Enabled { get; set; }

        public int PayloadType { get; set; }
    }

    public class RegistrationInfo
    {
        public RegError Error { get; set; }

        public string ReasonPhrase { get; set; }
    }

    public class SIPUri
    {
        private readonly Dictionary<string, string> parameters = new Dictionary<string, string>();

        public string UserName { get; set; }

        public string Host { get; set; }

        public bool ContactCompare(SIPUri other)
        {
            return other != null && UserName == other.UserName && Host == other.Host;
        }

        public string GetParam(string name)
        {
            return parameters.TryGetValue(name, out var value) ? value : null;
        }
    }

    public class SIPUAInstanceInfo
    {
        public SIPUri Contact { get; set; }
    }

    public class SIPRequestInfo
    {
        public SIPUri RequestURI { get; set; }
    }

    public interface ISourceIdentifier
    {
        bool Identify(SIPUAInstanceInfo instanceInfo, SIPRequestInfo info);
    }

    public class CallParty
    {
        public string UserName { get; set; }

        public string DisplayName { get; set; }

        public string GetFormattedString()
        {
            return string.IsNullOrEmpty(DisplayName) ? UserName : $"{DisplayName} <{UserName}>";
        }
    }

    public class VoIPEventArgs<T> : EventArgs
    {
        public VoIPEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; }
    }

    public class CallStateChangedArgs : EventArgs
    {
        public CallState PrevState { get; set; }

        public CallState State { get; set; }

        public string Reason { get; set; }

        public string Error { get; set; }

        public int StatusCode { get; set; }
    }

    public class RegistrationStateChangedArgs : EventArgs
    {
        public RegState State { get; set; }
    }

    public interface ICall
    {
    }

    public interface IPhoneCall : ICall
    {
        string CallID { get; }

        CallState CallState { get; }

        CallParty OtherParty { get; }

        IPhoneLine PhoneLine { get; }

        event EventHandler<CallStateChangedArgs> CallStateChanged;

        void Start();

        void Answer();

        void Reject();

        void HangUp();
    }

    public interface IPhoneLine : IDisposable
    {
        ISourceIdentifier SourceIdentifier { get; set; }

        RegState RegState { get; }

        RegistrationInfo RegistrationInfo { get; }

        IEnumerable<IPhoneCall> PhoneCalls { get; }

        event EventHandler<RegistrationStateChangedArgs> RegistrationStateChanged;
    }

    public interface ISoftPhone
    {
        IEnumerable<CodecInfo> Codecs { get; }

        event EventHandler<VoIPEventArgs<IPhoneCall>> IncomingCall;

        void EnableCodec(int payloadType);

        IPhoneLine CreatePhoneLine(PhoneLineConfiguration configuration);

        void RegisterPhoneLine(IPhoneLine line);

        void UnregisterPhoneLine(IPhoneLine line);

        IPhoneCall CreateCallObject(IPhoneLine line, DialParameters parameters);

        void Close();
    }

    /// <summary>
    /// Sends a call's audio from a media source (the microphone) to the other party.
    /// </summary>
    public class PhoneCallAudioSender : IDisposable
    {
        public ICall Call { get; private set; }

        public void AttachToCall(ICall call)
        {
            Call = call;
        }

        public void Detach()
        {
            Call = null;
        }

        public void Dispose()
        {
            Detach();
        }
    }

    /// <summary>
    /// Receives a call's audio from the other party for a media sink (the speaker).
    /// </summary>
    public class PhoneCallAudioReceiver : IDisposable
    {
        public ICall Call { get; private set; }

        public void AttachToCall(ICall call)
        {
            Call = call;
        }

        public void Detach()
        {
            Call = null;
        }

        public void Dispose()
        {
            Detach();
        }
    }
}
