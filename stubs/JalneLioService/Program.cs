/*
 * Stand-in host for the jalneLio loyalty service (IJalneLioService and IPingService of part 005):
 * serves JalneLioService over BasicHttpBinding at <address>JalneLioService and <address>PingService,
 * the address coming from App.config (appSettings "Address") or the first argument, until the
 * process is stopped.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using jalneLio.Service.Contracts.Front;

namespace Stubs.JalneLio
{
	public static class Program
	{
		private static void Main(string[] args)
		{
			var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
			using (Open(address))
			{
				Console.WriteLine("IJalneLioService and IPingService stand-in listens at " + address);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public static ServiceHost Open(string address)
		{
			var host = new ServiceHost(new JalneLioService());
			host.AddServiceEndpoint(typeof(IJalneLioService), new BasicHttpBinding(), address + "JalneLioService");
			host.AddServiceEndpoint(typeof(IPingService), new BasicHttpBinding(), address + "PingService");
			host.Open();
			return host;
		}
	}
}
