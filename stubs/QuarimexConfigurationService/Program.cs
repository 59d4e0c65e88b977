/*
 * Stand-in host for the Quarimex back office's configuration service (IConfigurationService of
 * part 001): serves ConfigurationService over BasicHttpBinding at the address from App.config
 * (appSettings "Address") or from the first argument, until the process is stopped.
 */
using System;
using System.Configuration;
using System.ServiceModel;
using System.Threading;
using Quarimex.BackOffice.Contracts;

namespace Stubs.Quarimex
{
	public static class Program
	{
		private static void Main(string[] args)
		{
			var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
			using (Open(address))
			{
				Console.WriteLine("IConfigurationService stand-in listens at " + address);
				Thread.Sleep(Timeout.Infinite);
			}
		}

		public static ServiceHost Open(string address)
		{
			var host = new ServiceHost(new ConfigurationService());
			host.AddServiceEndpoint(typeof(IConfigurationService), new BasicHttpBinding(), address);
			host.Open();
			return host;
		}
	}
}
