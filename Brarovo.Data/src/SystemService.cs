using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
	/// <summary>
	/// The server's log of system events.
	/// </summary>
	public interface ISystemService
	{
		IServiceMethodCall<List<SystemEvent>> GetSystemEvents(DateTime from, DateTime to);
	}

	internal class SystemService : ISystemService
	{
		private readonly RemoteMethodCaller getSystemEventsCaller = new RemoteMethodCaller("system", "getSystemEvents");

		internal SystemService()
		{
			getSystemEventsCaller.AddArg("from", typeof(DateTime));
			getSystemEventsCaller.AddArg("to", typeof(DateTime));
		}

		public IServiceMethodCall<List<SystemEvent>> GetSystemEvents(DateTime from, DateTime to)
		{
			return getSystemEventsCaller.CreateCall<List<SystemEvent>>(from, to);
		}
	}
}
