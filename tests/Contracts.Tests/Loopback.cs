using System.Net;
using System.Net.Sockets;

namespace Contracts.Tests
{
    internal static class Loopback
    {
        // An address on a free port of this machine, so that tests hosting stand-ins side by side don't meet.
        public static string Address()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port + "/";
        }
    }
}
