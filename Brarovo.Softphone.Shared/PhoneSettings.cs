using System;

namespace Brarovo.Softphone.Shared
{
    /// <summary>
    /// What the phone registers with and how; handed to the host by value.
    /// </summary>
    [Serializable]
    public sealed class PhoneSettings
    {
        public string ServerAddress { get; set; }

        public int Port { get; set; }

        public string Login { get; set; }

        public string Password { get; set; }

        public int MinPort { get; set; }

        public int MaxPort { get; set; }

        public TransportProtocol TransportProtocol { get; set; }

        public NatTraversalMethod NatTraversalMethod { get; set; }

        public string NatTraversalServerAddress { get; set; }

        public bool UseAutoNatDetect { get; set; }

        public bool EnableOzekiLog { get; set; }

        public TimeSpan ConnectionTimeout { get; set; }

        public int ExpirationTime { get; set; }

        public int KeepAliveMode { get; set; }

        public int KeepAliveInterval { get; set; }
    }
}
