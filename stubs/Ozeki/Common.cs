// Stand-in for the Ozeki VoIP SDK (namespaces Ozeki.Common, Ozeki.Network, Ozeki.Media): the members that
// the older softphone host (015) calls. There are no sound devices here, so no default microphone or speaker.
using System;
using System.Collections.Generic;
using System.IO;

namespace Ozeki.Common
{
    public class MediaException : Exception
    {
        public MediaException(string message)
            : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class NotNullAttribute : Attribute
    {
    }
}

namespace Ozeki.Network
{
    public enum TransportType
    {
        Udp,
        Tcp,
        Tls
    }

    public class NatConfiguration
    {
        public NatConfiguration(Enum method, string serverAddress = null, bool autoDetect = false)
        {
            Method = method;
            ServerAddress = serverAddress;
            AutoDetect = autoDetect;
        }

        public Enum Method { get; }

        public string ServerAddress { get; }

        public bool AutoDetect { get; }
    }
}

namespace Ozeki.Media
{
    public enum CodecMediaType
    {
        Audio,
        Video
    }

    public enum CaptureState
    {
        Stopped,
        Started
    }

    public enum PlaybackState
    {
        Stopped,
        Started
    }

    public class DeviceInfo
    {
        public string ProductName { get; set; }
    }

    public class Microphone : IDisposable
    {
        public static Microphone GetDefaultDevice()
        {
            return null;
        }

        public DeviceInfo DeviceInfo { get; } = new DeviceInfo();

        public CaptureState State { get; private set; }

        public bool Muted { get; set; }

        public void Start()
        {
            State = CaptureState.Started;
        }

        public void Dispose()
        {
            State = CaptureState.Stopped;
        }
    }

    public class Speaker : IDisposable
    {
        public static Speaker GetDefaultDevice()
        {
            return null;
        }

        public DeviceInfo DeviceInfo { get; } = new DeviceInfo();

        public PlaybackState State { get; private set; }

        public void Start()
        {
            State = PlaybackState.Started;
        }

        public void Dispose()
        {
            State = PlaybackState.Stopped;
        }
    }

    public class WaveStreamPlayback : IDisposable
    {
        private readonly Stream stream;

        public WaveStreamPlayback(Stream stream, bool repeat, bool cacheStream)
        {
            this.stream = stream;
        }

        public bool IsStreaming { get; private set; }

        public void Start()
        {
            IsStreaming = true;
        }

        public void Stop()
        {
            IsStreaming = false;
        }

        public void Dispose()
        {
            stream?.Dispose();
        }
    }

    /// <summary>
    /// Keeps which media source feeds which sink.
    /// </summary>
    public class MediaConnector : IDisposable
    {
        private readonly HashSet<Tuple<object, object>> connections = new HashSet<Tuple<object, object>>();

        public void Connect(object source, object sink)
        {
            connections.Add(Tuple.Create(source, sink));
        }

        public void Disconnect(object source, object sink)
        {
            connections.Remove(Tuple.Create(source, sink));
        }

        public bool IsConnected(object source, object sink)
        {
            return connections.Contains(Tuple.Create(source, sink));
        }

        public void Dispose()
        {
            connections.Clear();
        }
    }
}
