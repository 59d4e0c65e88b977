using Brarovo.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// How the company's server is set up.
    /// </summary>
    public static class CompanySetup
    {
        private static bool? replicationConfigured;

        /// <summary>
        /// Whether the office replicates with a web archive (the server property "replication-configured"):
        /// then the settings that the archive owns are not edited here.
        /// </summary>
        public static bool IsReplicationConfigured
        {
            get
            {
                if (replicationConfigured == null)
                    replicationConfigured = ServiceClientFactory.BrarovoSetupService.GetServerProperty("replication-configured").CallSync() == "true";
                return replicationConfigured.Value;
            }
        }
    }
}
