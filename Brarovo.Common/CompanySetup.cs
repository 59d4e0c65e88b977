using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// How the company's server is set up.
    /// </summary>
    public class CompanySetup
    {
        public static readonly CompanySetup INSTANCE = new CompanySetup();

        private static bool? replicationConfigured;

        /// <summary>
        /// The corporation that the company's legal persons belong to, as the entity cache holds it.
        /// </summary>
        public static CorporatedEntity Corporation
        {
            get { return EntityManager.INSTANCE.GetSingleton<CorporatedEntity>(); }
        }

        /// <summary>
        /// The company's legal name (the server property "legal-name").
        /// </summary>
        public string LegalName
        {
            get { return ServiceClientFactory.BrarovoSetupService.GetServerProperty("legal-name").CallSync(); }
        }

        /// <summary>
        /// The name of the company's office (the server property "officeName").
        /// </summary>
        public string OrgDevelopment
        {
            get { return ServiceClientFactory.BrarovoSetupService.GetServerProperty("officeName").CallSync(); }
        }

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
