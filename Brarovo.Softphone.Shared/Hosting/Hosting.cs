using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

namespace Brarovo.Softphone.Shared.Hosting
{
    /// <summary>
    /// The host process's side: makes phones for the parent program, and ends itself.
    /// </summary>
    public interface IPhoneHost
    {
        IPhone Create(PhoneSettings settings);

        void Shutdown();
    }

    /// <summary>
    /// The parent program's side: the host process hands itself on to it when it has started.
    /// </summary>
    public interface IPhoneHostingService
    {
        void Connect(IPhoneHost host, int pid);
    }

    /// <summary>
    /// A remoted object that lives until it is disposed, and is then cut off from its remote users.
    /// </summary>
    public abstract class DisconnectableMarshalByRefObject : MarshalByRefObject, IDisposable
    {
        protected bool Disposed { get; private set; }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public virtual void Dispose()
        {
            Disposed = true;
            RemotingServices.Disconnect(this);
        }
    }

    public static class RemotingHelper
    {
        public static string GetChannelName(string name, int pid)
        {
            return $"{name}_{pid}";
        }

        /// <summary>
        /// Registers an IPC channel that both serves this process's objects and calls other processes' ones.
        /// </summary>
        public static IChannel CreateAndRegisterIpcChannel(string channelName, bool ensureSecurity)
        {
            var properties = new Hashtable { ["portName"] = channelName, ["name"] = channelName };
            var serverProvider = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
            var channel = new IpcChannel(properties, new BinaryClientFormatterSinkProvider(), serverProvider);
            ChannelServices.RegisterChannel(channel, ensureSecurity);
            return channel;
        }
    }
}
