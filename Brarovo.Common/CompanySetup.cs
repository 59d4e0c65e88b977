using System.Drawing;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// How the company's server is set up, and the company.
    /// </summary>
    public class CompanySetup
    {
        public static readonly CompanySetup INSTANCE = new CompanySetup();

        private static bool? replicationConfigured;

        /// <summary>
        /// The icon of the program's windows.
        /// </summary>
        public static Icon AppIcon
        {
            get { return SystemIcons.Application; }
        }

        /// <summary>
        /// The company's legal person: the first of the corporation's in the entity cache.
        /// </summary>
        public JurPerson JurPerson
        {
            get { return EntityManager.INSTANCE.GetAll<JurPerson>().FirstOrDefault(person => Equals(person.Parent, Corporation)); }
        }

        /// <summary>
        /// The department of the company's legal person.
        /// </summary>
        public DepartmentEntity Department
        {
            get
            {
                var jurPerson = JurPerson;
                return EntityManager.INSTANCE.GetAll<DepartmentEntity>().FirstOrDefault(department => jurPerson != null && Equals(department.GetJurPerson(), jurPerson));
            }
        }

        public string LegalAddress
        {
            get { return JurPerson?.Address; }
        }

        public string TaxId
        {
            get { return JurPerson?.Inn; }
        }

        /// <summary>
        /// The names of the company's leader and accountant (the server properties "leaderName" and "accountantName").
        /// </summary>
        public string LeaderName
        {
            get { return ServiceClientFactory.BrarovoSetupService.GetServerProperty("leaderName").CallSync(); }
        }

        public string AccountantName
        {
            get { return ServiceClientFactory.BrarovoSetupService.GetServerProperty("accountantName").CallSync(); }
        }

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
        /// The company's name (the server property "companyName").
        /// </summary>
        public string CompanyName
        {
            get { return ServiceClientFactory.BrarovoSetupService.GetServerProperty("companyName").CallSync(); }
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
