/*
 * Declares the WCF operations for checking settings, generating credentials and fetching
 * campaigns, each of which lets a client transaction flow in. Operations marked obsolete take a
 * login and password, and they sit beside newer ones that take CRM ids.
 */
using System;
using System.ServiceModel;
using Quarimex.BackOffice.Contracts.Data;

namespace Quarimex.BackOffice.Contracts
{
	[ServiceContract(SessionMode = SessionMode.Allowed)]
	public interface IConfigurationService
	{
		/// <summary>
		/// WCF needs operation names that are unique within a contract, so each C# overload gets
		/// its own Name, and changing these names changes what clients must call.
		/// </summary>
		[Obsolete("Compatibility with RMS 4.4.X and 5.0")]
		[OperationContract(Name = "CheckSettingWithCredentials")]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void CheckSettings(RestaurateurLoginInfo restaurateurLoginInfo);

		[Obsolete("Compatibility with RMS 5.1 and 5.2 before RMS-43668")]
		[OperationContract(Name = "CheckSettingsWithCrmId")]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		MidaRex1GeneratedCredentials CheckSettings(MidaRex1CredentialsRequest credentialsRequest);

		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		MidaRex1GeneratedCredentials Reconnect(MidaRex1CredentialsRequest credentialsRequest);

		[Obsolete("Compatibility with RMS 4.4.X and 5.0")]
		[OperationContract]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		MarketingCampaign[] GetMarketingCampaigns(RestaurateurLoginInfo restaurateurLoginInfo);

		[OperationContract(Name = "GetMarketingCampaignsWithCrmId")]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		MarketingCampaignsResponse GetMarketingCampaigns(MidaRex1CredentialsRequest credentialsRequest);
	}
}
