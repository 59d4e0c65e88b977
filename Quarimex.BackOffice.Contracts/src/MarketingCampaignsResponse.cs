/*
 * Pairs each organization with its campaigns and lists the CRM ids that matched no organization,
 * with both collections started empty by the constructor.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "marketingCampaignsResponse")]
	public class MarketingCampaignsResponse
	{
		public MarketingCampaignsResponse()
		{
			// OrganizationInfo defines no equality, so keys compare by reference and two instances
			// with the same CrmId stay separate entries.
			MarketingCampaigns = new Dictionary<OrganizationInfo, MarketingCampaign[]>();
			NotFoundCrmIds = new List<string>();
		}

		[DataMember(Name = "marketingCampaigns", IsRequired = true)]
		public Dictionary<OrganizationInfo, MarketingCampaign[]> MarketingCampaigns { get; private set; }

		[DataMember(Name = "notFoundCrmIds", IsRequired = true)]
		public IList<string> NotFoundCrmIds { get; private set; }
	}
}
