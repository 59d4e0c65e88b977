/*
 * Declares the contracts for client-side licensing: ILicenseServiceClient exposes license data,
 * restriction states, module presence and connection acquisition and release, and
 * IMainLicenseService is the connection-granting service that a client receives through
 * SetMainLicenseService. Connections are identified by Guid and tied to integer module ids.
 */
using System;
using System.Collections.Generic;

using Brarovo.Framework.Common;
using Brarovo.Licensing.Core;


namespace Brarovo.Licensing.Client
{
	/// <summary>Сервис с лицензированием.</summary>
	public interface ILicenseServiceClient
	{
		int LicenseHash { get; }
		int RestrictionsStateHash { get; }
		void SetMainLicenseService(IMainLicenseService mainService);

		License GetLicense();

		/// <summary>
		/// Takes the license and restriction state as serialized strings, each paired with its own
		/// hash, plus an optional validity end date.
		/// </summary>
		void SetLicenseAndRestrictionsState(string licenseData, int licenseHash, string stateData, int stateHash, DateTime? validTill);

		/// <summary>
		/// The caller's defaultValue is the fallback for a restriction state that is not available.
		/// </summary>
		T GetRestrictionStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue);

		(int maxAllowedConnections, GetConnectionsResponse.ResponseStatus moduleStatus) GetMaxAllowedConnections(int moduleId, DateTime checkOnDate);

		bool IsModulePresent(int moduleId);
		bool IsDeveloperSandboxMode();
		DateTime? GetModuleExpireDate(int moduleId);

		GetConnectionsResponse GetSingularConnections(params int[] moduleIds);

		GetConnectionsResponse GetPluralConnection(int moduleId, Guid clientId, bool isOffline = false);

		bool TryReleaseConnections(params int[] moduleIds);
		bool TryReleaseConnection(Guid connectionId);
		void TryReleaseObtainedConnections();
		bool IsValidConnectionIdForModule(int moduleId, Guid connectionId);

		ConnectionInfo[] GetObtainedConnections();
		bool IsRegionalFeatureEnabled(int featureIndex, bool defaultValue);

		void DeleteObtainedConnections(ConnectionInfo[] connections);

		void AddObtainedConnections(ConnectionInfo[] connections);
	}

	/// <summary>Сервис, передающий соединения</summary>
	public interface IMainLicenseService
	{
		/// <summary>
		/// Each pair in the request joins a connection id with a module id, and the optional
		/// timeout bounds the call.
		/// </summary>
		GetConnectionsResponse GetConnections(IEnumerable<Pair<Guid, int>> connectionAndModuleIds, TimeSpan? timeout = null);
		/// <summary>
		/// The timeout comes first because params must be the last parameter, so the connection ids
		/// can be passed as a plain list.
		/// </summary>
		void ReleaseConnections(TimeSpan? timeout = null, params Guid[] connectionIds);
		bool IsValidConnectionIdForModule(int moduleId, Guid connectionId);
		bool GetDeveloperSandboxModeInfo();
	}
}
