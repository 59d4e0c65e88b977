/*
 * Identifies an organization by CRM id and serves as the key type of MarketingCampaignsResponse.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "organizationInfo")]
	public class OrganizationInfo
	{
		public OrganizationInfo(string crmId)
		{
			CrmId = crmId;
		}

		[DataMember(Name = "crmId", IsRequired = true)]
		public string CrmId { get; set; }
	}
}
