using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Brarovo.Data;
using BrarovoServer;
using Xunit;

// The transport's server address is one setting of the process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Data.Tests
{
    /// <summary>
    /// Joins 008 as the start program does and starts the server stand-in, with the data of its Seed.txt,
    /// on a free port that the transport is pointed at.
    /// </summary>
    internal sealed class ServerRun : IDisposable
    {
        private readonly Server server;

        public ServerRun()
        {
            DeliveryServiceClientFactory.Register();
            DeliveryEntitiesRegistry.RegisterClasses();
            Store = new EntityStore();
            Store.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Seed.txt"));
            var port = FreePort();
            server = new Server(Store, port);
            server.Start();
            RemoteMethodCaller.ServerAddress = "http://127.0.0.1:" + port + "/";
        }

        public EntityStore Store { get; private set; }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static Guid Id(int kind, int number)
        {
            return new Guid(string.Format("00000000-0000-0000-{0:0000}-{1:000000000000}", kind, number));
        }

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
