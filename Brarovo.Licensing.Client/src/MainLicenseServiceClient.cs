using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Core;

namespace Brarovo.Licensing.Client
{
	/// <summary>
	/// Клиент сервиса лицензий ("license") основного сервера, через транспорт сервисов (RemoteMethodCaller).
	/// Ошибка сервера приходит как ServerFault (BrarovoException), недоступный сервер - как исключение с WebException внутри.
	/// </summary>
	public sealed class MainLicenseServiceClient : IMainLicenseService
	{
		private const string ServiceName = "license";

		private readonly RemoteMethodCaller getConnectionsCaller = new RemoteMethodCaller(ServiceName, "getConnections");
		private readonly RemoteMethodCaller releaseConnectionsCaller = new RemoteMethodCaller(ServiceName, "releaseConnections");
		private readonly RemoteMethodCaller isValidConnectionIdForModuleCaller = new RemoteMethodCaller(ServiceName, "isValidConnectionIdForModule");
		private readonly RemoteMethodCaller getDeveloperSandboxModeInfoCaller = new RemoteMethodCaller(ServiceName, "getDeveloperSandboxModeInfo");
		private readonly RemoteMethodCaller getLicenseAndRestrictionsStateCaller = new RemoteMethodCaller(ServiceName, "getLicenseAndRestrictionsState");

		public MainLicenseServiceClient()
		{
			getConnectionsCaller.AddArg("connectionAndModuleIds", typeof(List<Pair<Guid, int>>));
			releaseConnectionsCaller.AddArg("connectionIds", typeof(List<Guid>));
			isValidConnectionIdForModuleCaller.AddArg("moduleId", typeof(int));
			isValidConnectionIdForModuleCaller.AddArg("connectionId", typeof(Guid));
			getLicenseAndRestrictionsStateCaller.AddArg("licenseHash", typeof(int));
			getLicenseAndRestrictionsStateCaller.AddArg("restrictionsStateHash", typeof(int));
		}

		public GetConnectionsResponse GetConnections(IEnumerable<Pair<Guid, int>> connectionAndModuleIds, TimeSpan? timeout = null)
		{
			return Call<GetConnectionsResponse>(getConnectionsCaller, timeout, connectionAndModuleIds.ToList());
		}

		public void ReleaseConnections(TimeSpan? timeout = null, params Guid[] connectionIds)
		{
			Call<object>(releaseConnectionsCaller, timeout, connectionIds.ToList());
		}

		public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
		{
			return isValidConnectionIdForModuleCaller.CreateCall<bool>(moduleId, connectionId).CallSync();
		}

		public bool GetDeveloperSandboxModeInfo()
		{
			return getDeveloperSandboxModeInfoCaller.CreateCall<bool>().CallSync();
		}

		/// <summary>
		/// Запрашивает у сервера лицензию и состояние ограничений, которых у клиента нет (по его хэшам), и передаёт их клиенту.
		/// </summary>
		public void UpdateLicenseAndRestrictionsState(ILicenseServiceClient client)
		{
			var state = getLicenseAndRestrictionsStateCaller.CreateCall<LicenseAndRestrictionsState>(client.LicenseHash, client.RestrictionsStateHash).CallSync();
			client.SetLicenseAndRestrictionsState(state.LicenseData, state.LicenseHash, state.StateData, state.StateHash, state.ValidTill);
		}

		private static T Call<T>(RemoteMethodCaller caller, TimeSpan? timeout, params object[] args)
		{
			return caller.Call<T>(args, null, timeout).GetAwaiter().GetResult();
		}
	}

	/// <summary>
	/// Лицензия и состояние ограничений от сервера (см. ILicenseServiceClient.SetLicenseAndRestrictionsState):
	/// данные null, если у клиента они актуальны или у сервера их нет.
	/// </summary>
	public sealed class LicenseAndRestrictionsState
	{
		public string LicenseData { get; set; }
		public int LicenseHash { get; set; }
		public string StateData { get; set; }
		public int StateHash { get; set; }
		public DateTime? ValidTill { get; set; }
	}
}
