/*
 * Stand-in for the Quarimex back office's configuration service (IConfigurationService of part
 * 001), which can't be had here. It keeps organizations by CRM id with their marketing campaigns in
 * memory, generates restaurant credentials (the CRM id as login and a random password) and checks
 * them when a restaurateur logs in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;
using Quarimex.BackOffice.Contracts.Data.Response;

namespace Stubs.Quarimex
{
	// Mono sends a plain FaultException's message to the client only with the exception detail on.
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
	public class ConfigurationService : IConfigurationService
	{
		private readonly Dictionary<string, MarketingCampaign[]> campaigns = new Dictionary<string, MarketingCampaign[]>
		{
			["1001"] = new[]
			{
				Campaign("Happy hours", "Bonus club", ProgramType.Bonus, "2026-01-01", null, true, false),
				Campaign("Lunch discount", "Lunch", ProgramType.Discount, "2026-03-01", "2026-12-31", false, true)
			},
			["1002"] = new[] { Campaign("Gift certificate", "Certificates", ProgramType.Certificate, "2026-06-01", null, true, false) }
		};

		private readonly Dictionary<string, RestaurantCredentials> credentials = new Dictionary<string, RestaurantCredentials>();

		public void CheckSettings(RestaurateurLoginInfo restaurateurLoginInfo)
		{
			LogIn(restaurateurLoginInfo);
		}

		public MidaRex1GeneratedCredentials CheckSettings(MidaRex1CredentialsRequest credentialsRequest)
		{
			return Credentials(credentialsRequest, false);
		}

		public MidaRex1GeneratedCredentials Reconnect(MidaRex1CredentialsRequest credentialsRequest)
		{
			return Credentials(credentialsRequest, true);
		}

		public MarketingCampaign[] GetMarketingCampaigns(RestaurateurLoginInfo restaurateurLoginInfo)
		{
			return campaigns[LogIn(restaurateurLoginInfo)];
		}

		public MarketingCampaignsResponse GetMarketingCampaigns(MidaRex1CredentialsRequest credentialsRequest)
		{
			var response = new MarketingCampaignsResponse();
			foreach (var crmId in credentialsRequest.OrganizationRequestInfos.Select(o => o.CrmId))
			{
				if (crmId != null && campaigns.TryGetValue(crmId, out var found))
					response.MarketingCampaigns.Add(new OrganizationInfo(crmId), found);
				else
					response.NotFoundCrmIds.Add(crmId);
			}
			return response;
		}

		// Gives each known organization its credentials, new ones when asked to regenerate or when it has none yet.
		private MidaRex1GeneratedCredentials Credentials(MidaRex1CredentialsRequest request, bool regenerate)
		{
			var found = new List<RestaurantCredentials>();
			var warnings = new List<MidaRex1GeneratedCredentials.Warning>();
			foreach (var crmId in request.OrganizationRequestInfos.Select(o => o.CrmId))
			{
				if (string.IsNullOrEmpty(crmId))
				{
					warnings.Add(new MidaRex1GeneratedCredentials.Warning(MidaRex1GeneratedCredentials.ErrorCode.CrmIdNotSet, "CRM id is not set"));
				}
				else if (!campaigns.ContainsKey(crmId))
				{
					warnings.Add(new MidaRex1GeneratedCredentials.Warning(MidaRex1GeneratedCredentials.ErrorCode.NoOrganizationFoundByCrmId, "No organization found by CRM id " + crmId));
				}
				else
				{
					if (regenerate || !credentials.ContainsKey(crmId))
						credentials[crmId] = new RestaurantCredentials(crmId, NewPassword(), DateTime.UtcNow.Ticks);
					found.Add(credentials[crmId]);
				}
			}
			Console.WriteLine("{0}: {1} credentials given, {2} warnings", regenerate ? "Reconnect" : "CheckSettingsWithCrmId", found.Count, warnings.Count);
			return found.Count == 0 && warnings.Count > 0
				? new MidaRex1GeneratedCredentials(warnings)
				: new MidaRex1GeneratedCredentials(found.ToArray(), warnings);
		}

		// Returns the CRM id of the organization whose generated credentials the login carries.
		private string LogIn(RestaurateurLoginInfo login)
		{
			var known = login?.Login != null && credentials.TryGetValue(login.Login, out var expected) && expected.Password == login.Password;
			Console.WriteLine("Login {0}: {1}", login?.Login, known ? "accepted" : "refused");
			if (!known)
				throw new FaultException("Wrong login or password");
			return login.Login;
		}

		private static string NewPassword()
		{
			var bytes = new byte[9];
			using (var random = RandomNumberGenerator.Create())
				random.GetBytes(bytes);
			return Convert.ToBase64String(bytes);
		}

		private static MarketingCampaign Campaign(string name, string program, ProgramType type, string start, string end, bool payment, bool discount)
		{
			return new MarketingCampaign
			{
				Id = Guid.NewGuid(), Name = name, ProgramName = program, ProgramType = type, Description = name + " of the " + program + " program",
				Start = start, End = end, ContainsPaymentAction = payment, ContainsDiscountAction = discount
			};
		}
	}
}
