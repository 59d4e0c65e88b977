using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Shared;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo
{
    /// <summary>
    /// The parent side of the softphone host: serves IPhoneHostingService on the IPC channel of the parent's pid,
    /// starts Brarovo.Softphone.Host.exe, and hands on the host that connects back.
    /// </summary>
    public sealed class PhoneHostingService : MarshalByRefObject, IPhoneHostingService, IDisposable
    {
        private const string HostFileName = "Brarovo.Softphone.Host.exe";

        private readonly int parentPid;
        private readonly IChannel channel;

        public PhoneHostingService(int parentPid)
        {
            this.parentPid = parentPid;
            channel = RemotingHelper.CreateAndRegisterIpcChannel(RemotingHelper.GetChannelName(nameof(IPhoneHostingService), parentPid), false);
            RemotingServices.Marshal(this, $"v{typeof(IPhoneHost).Assembly.GetName().Version}/HostingService");
        }

        public event EventHandler<EventArgs<IPhoneHost>> Connected;

        /// <summary>
        /// Starts the host with its logs and its ringtone file under the given folder.
        /// </summary>
        public Process StartHost(string directory)
        {
            var logDirectory = Path.Combine(directory, "Logs");
            Directory.CreateDirectory(logDirectory);
            var hostPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HostFileName);
            return Process.Start(new ProcessStartInfo(hostPath, $"-l \"{logDirectory}\" -p {parentPid} -r \"{directory}\"")
            {
                UseShellExecute = false
            });
        }

        public void Connect(IPhoneHost host, int pid)
        {
            Connected?.Invoke(this, new EventArgs<IPhoneHost>(host));
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(this);
            ChannelServices.UnregisterChannel(channel);
        }

        /// <summary>
        /// The phone's account and ports, from the program's settings (Softphone.* in appSettings).
        /// </summary>
        public static PhoneSettings ReadPhoneSettings()
        {
            var settings = ConfigurationManager.AppSettings;
            return new PhoneSettings
            {
                ServerAddress = settings["Softphone.ServerAddress"],
                Port = int.Parse(settings["Softphone.Port"]),
                Login = settings["Softphone.Login"],
                Password = settings["Softphone.Password"],
                MinPort = int.Parse(settings["Softphone.MinPort"]),
                MaxPort = int.Parse(settings["Softphone.MaxPort"]),
                TransportProtocol = (TransportProtocol)Enum.Parse(typeof(TransportProtocol), settings["Softphone.TransportProtocol"]),
                ConnectionTimeout = TimeSpan.Parse(settings["Softphone.ConnectionTimeout"])
            };
        }
    }
}
