/*
 * Names the organizations, by CRM id, that a credentials or campaigns call is about, along with an
 * optional tick count.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "midaRex1CredentialsRequest")]
	public class MidaRex1CredentialsRequest
	{
		public MidaRex1CredentialsRequest(OrganizationRequestInfo[] organizationRequestInfos)
		{
			OrganizationRequestInfos = organizationRequestInfos;
		}

		public MidaRex1CredentialsRequest(OrganizationRequestInfo[] organizationRequestInfos, long utcTicks)
		{
			OrganizationRequestInfos = organizationRequestInfos;
			UtcTicks = utcTicks;
		}

		[DataMember(Name = "organizationRequestInfos", IsRequired = true)]
		public OrganizationRequestInfo[] OrganizationRequestInfos { get; private set; }

		/// <summary>
		/// This stays 0 when the one-argument constructor is used, and it reads as 0 when a payload
		/// omits it, since it is not required.
		/// </summary>
		[DataMember(Name = "utcTicks", IsRequired = false)]
		public long UtcTicks { get; private set; }
	}
}
