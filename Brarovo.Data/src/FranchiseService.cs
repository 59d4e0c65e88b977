using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// The franchise connection groups and the messages between franchise offices.
	/// </summary>
	public interface IFranchiseService
	{
		IServiceMethodCall<ConnectionGroup> CreateOrUpdateConnectionGroup(ByValue<ConnectionGroup> connectionGroup);

		IServiceMethodCall<object> DeleteOrRestoreConnectionGroup(Guid connectionGroupId, bool delete);

		/// <summary>
		/// Sends a ping message to the group's office.
		/// </summary>
		IServiceMethodCall<object> Ping(Guid connectionGroupId);

		IServiceMethodCall<List<PingMessageRecord>> GetPingMessages(DateTime from, DateTime to);

		/// <summary>
		/// Whether the server takes part in a franchise (its replication is on).
		/// </summary>
		IServiceMethodCall<bool> IsFranchiseEnabled();
	}

	internal class FranchiseService : IFranchiseService
	{
		private readonly RemoteMethodCaller createOrUpdateConnectionGroupCaller = new RemoteMethodCaller("franchise", "createOrUpdateConnectionGroup");
		private readonly RemoteMethodCaller deleteOrRestoreConnectionGroupCaller = new RemoteMethodCaller("franchise", "deleteOrRestoreConnectionGroup");
		private readonly RemoteMethodCaller pingCaller = new RemoteMethodCaller("franchise", "ping");
		private readonly RemoteMethodCaller getPingMessagesCaller = new RemoteMethodCaller("franchise", "getPingMessages");
		private readonly RemoteMethodCaller isFranchiseEnabledCaller = new RemoteMethodCaller("franchise", "isFranchiseEnabled");

		internal FranchiseService()
		{
			createOrUpdateConnectionGroupCaller.AddArg("connectionGroup", typeof(ByValue<ConnectionGroup>));
			deleteOrRestoreConnectionGroupCaller.AddArg("connectionGroupId", typeof(Guid));
			deleteOrRestoreConnectionGroupCaller.AddArg("delete", typeof(bool));
			pingCaller.AddArg("connectionGroupId", typeof(Guid));
			getPingMessagesCaller.AddArg("from", typeof(DateTime));
			getPingMessagesCaller.AddArg("to", typeof(DateTime));
		}

		public IServiceMethodCall<ConnectionGroup> CreateOrUpdateConnectionGroup(ByValue<ConnectionGroup> connectionGroup)
		{
			return createOrUpdateConnectionGroupCaller.CreateCall<ConnectionGroup>(connectionGroup);
		}

		public IServiceMethodCall<object> DeleteOrRestoreConnectionGroup(Guid connectionGroupId, bool delete)
		{
			return deleteOrRestoreConnectionGroupCaller.CreateCall<object>(connectionGroupId, delete);
		}

		public IServiceMethodCall<object> Ping(Guid connectionGroupId)
		{
			return pingCaller.CreateCall<object>(connectionGroupId);
		}

		public IServiceMethodCall<List<PingMessageRecord>> GetPingMessages(DateTime from, DateTime to)
		{
			return getPingMessagesCaller.CreateCall<List<PingMessageRecord>>(from, to);
		}

		public IServiceMethodCall<bool> IsFranchiseEnabled()
		{
			return isFranchiseEnabledCaller.CreateCall<bool>();
		}
	}
}
