/*
 * Holds one CRM id to request, which only the constructor or the serializer, through the private
 * setter, can set.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "organizationRequestInfo")]
	public class OrganizationRequestInfo
	{
		public OrganizationRequestInfo(string crmId)
		{
			CrmId = crmId;
		}

		[DataMember(Name = "crmId", IsRequired = true)]
		public string CrmId { get; private set; }
	}
}
