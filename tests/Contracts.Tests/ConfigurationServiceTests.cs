using System;
using System.Linq;
using System.ServiceModel;
using Quarimex.BackOffice.Contracts;
using Quarimex.BackOffice.Contracts.Data;
using Xunit;

namespace Contracts.Tests
{
    public sealed class ConfigurationServiceTests : IDisposable
    {
        private readonly ServiceHost host;
        private readonly IConfigurationService service;

        public ConfigurationServiceTests()
        {
            var address = Loopback.Address() + "ConfigurationService";
            host = Stubs.Quarimex.Program.Open(address);
            service = new ChannelFactory<IConfigurationService>(new BasicHttpBinding(), address).CreateChannel();
        }

        public void Dispose()
        {
            host.Close();
        }

        private static MidaRex1CredentialsRequest Request(params string[] crmIds)
        {
            return new MidaRex1CredentialsRequest(crmIds.Select(id => new OrganizationRequestInfo(id)).ToArray());
        }

        private static RestaurateurLoginInfo Login(RestaurantCredentials credentials)
        {
            return new RestaurateurLoginInfo { Login = credentials.CrmId, Password = credentials.Password };
        }

        [Fact]
        public void CheckSettingsGivesCredentialsThatTheLoginCheckAccepts()
        {
            var generated = service.CheckSettings(Request("1001", "9999"));
            var credentials = Assert.Single(generated.RestaurantCredentials);
            Assert.Null(generated.Error);
            Assert.Equal(MidaRex1GeneratedCredentials.ErrorCode.NoOrganizationFoundByCrmId, Assert.Single(generated.Warnings).Code);
            Assert.Equal(credentials.Password, service.CheckSettings(Request("1001")).RestaurantCredentials[0].Password);

            service.CheckSettings(Login(credentials));
            Assert.ThrowsAny<FaultException>(() => service.CheckSettings(new RestaurateurLoginInfo { Login = "1001", Password = "wrong" }));
        }

        [Fact]
        public void ReconnectGeneratesNewCredentialsAndRefusesTheOldOnes()
        {
            var old = service.CheckSettings(Request("1001")).RestaurantCredentials[0];
            var renewed = service.Reconnect(Request("1001")).RestaurantCredentials[0];
            Assert.NotEqual(old.Password, renewed.Password);

            service.CheckSettings(Login(renewed));
            Assert.ThrowsAny<FaultException>(() => service.CheckSettings(Login(old)));
        }

        [Fact]
        public void GetMarketingCampaignsListsTheCampaignsOfEachOrganization()
        {
            Assert.ThrowsAny<FaultException>(() => service.GetMarketingCampaigns(new RestaurateurLoginInfo { Login = "1001", Password = "" }));
            var credentials = service.CheckSettings(Request("1001")).RestaurantCredentials[0];
            Assert.Equal(2, service.GetMarketingCampaigns(Login(credentials)).Length);

            var response = service.GetMarketingCampaigns(Request("1001", "1002", "9999"));
            Assert.Equal(new[] { "1001:2", "1002:1" }, response.MarketingCampaigns.Select(p => p.Key.CrmId + ":" + p.Value.Length).OrderBy(s => s));
            Assert.Equal("9999", Assert.Single(response.NotFoundCrmIds));
        }
    }
}
