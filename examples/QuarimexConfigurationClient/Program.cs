/*
 * Example caller of the back-office configuration service (IConfigurationService of part 001):
 * calls each operation through a WCF ChannelFactory at the address from App.config or the first
 * argument, and prints what comes back.
 */
using System;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;

namespace Examples.Quarimex
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			var address = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Address"];
			var service = new ChannelFactory<IConfigurationService>(new BasicHttpBinding(), address).CreateChannel();
			var request = new MidaRex1CredentialsRequest(new[] { new OrganizationRequestInfo("1001"), new OrganizationRequestInfo("1002"), new OrganizationRequestInfo("9999") }, DateTime.UtcNow.Ticks);

			var generated = service.CheckSettings(request);
			Print("CheckSettingsWithCrmId", generated);
			var credentials = generated.RestaurantCredentials[0];
			CheckLogin(service, credentials.CrmId, credentials.Password);
			CheckLogin(service, credentials.CrmId, "wrong");

			Print("Reconnect", service.Reconnect(new MidaRex1CredentialsRequest(new[] { new OrganizationRequestInfo("1001") })));
			CheckLogin(service, credentials.CrmId, credentials.Password);
			Print("CheckSettingsWithCrmId", service.CheckSettings(new MidaRex1CredentialsRequest(new[] { new OrganizationRequestInfo("") })));

			credentials = service.CheckSettings(new MidaRex1CredentialsRequest(new[] { new OrganizationRequestInfo("1001") })).RestaurantCredentials[0];
			var login = new RestaurateurLoginInfo { Login = credentials.CrmId, Password = credentials.Password };
			foreach (var campaign in service.GetMarketingCampaigns(login))
				Console.WriteLine("GetMarketingCampaigns({0}): {1} ({2}, {3}) from {4} to {5}", login.Login, campaign.Name, campaign.ProgramName, campaign.ProgramType, campaign.Start, campaign.End ?? "-");

			var campaigns = service.GetMarketingCampaigns(request);
			foreach (var organization in campaigns.MarketingCampaigns)
				Console.WriteLine("GetMarketingCampaignsWithCrmId: {0}: {1}", organization.Key.CrmId, string.Join(", ", organization.Value.Select(c => c.Name)));
			Console.WriteLine("GetMarketingCampaignsWithCrmId: not found: {0}", string.Join(", ", campaigns.NotFoundCrmIds));
		}

		private static void CheckLogin(IConfigurationService service, string login, string password)
		{
			try
			{
				service.CheckSettings(new RestaurateurLoginInfo { Login = login, Password = password });
				Console.WriteLine("CheckSettingWithCredentials({0}, {1}): accepted", login, password);
			}
			catch (FaultException e)
			{
				Console.WriteLine("CheckSettingWithCredentials({0}, {1}): fault: {2}", login, password, e.Message);
			}
		}

		private static void Print(string operation, MidaRex1GeneratedCredentials generated)
		{
			foreach (var credentials in generated.RestaurantCredentials ?? new RestaurantCredentials[0])
				Console.WriteLine("{0}: {1} password {2} generated {3:u}", operation, credentials.CrmId, credentials.Password, new DateTime(credentials.WhenPasswordGenerated));
			if (generated.Error != null)
				Console.WriteLine("{0}: error {1}: {2}", operation, generated.Error, generated.ErrorMessage);
			foreach (var warning in generated.Warnings ?? new MidaRex1GeneratedCredentials.Warning[0])
				Console.WriteLine("{0}: warning {1}: {2}", operation, warning.Code, warning.Message);
		}
	}
}
