/*
 * Defines the payloads of an organization settings exchange: a response with face-authorization
 * and guest-verification switches plus a password, and a request with a minimum denomination.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data.Response
{
	/// <summary>
	/// The DataContract attribute has no Name, so the contract name is the class name. No member is
	/// required, so absent fields read as false, null or 0.
	/// </summary>
	[DataContract]
	public class OrganizationSettingsResponse
	{
		[DataMember(Name = "findFaceAuthorizationEnabled")]
		public bool FindFaceAuthorizationEnabled { get; set; }

		[DataMember(Name = "findFaceAuthorizationToken")]
		public string FindFaceAuthorizationToken { get; set; }

		[DataMember(Name = "findFaceOrganizationFolder")]
		public string FindFaceOrganizationFolder { get; set; }

		[DataMember(Name = "findFaceIdentificationThreshold")]
		public decimal FindFaceIdentificationThreshold { get; set; }

		[DataMember(Name = "requireGuestVerification")]
		public bool RequireGuestVerification { get; set; }

		[DataMember(Name = "requireCreateGuestVerification")]
		public bool RequireCreateGuestVerification { get; set; }

		[DataMember(Name = "denyAuthorizationOnVerificationFail")]
		public bool DenyAuthorizationOnVerificationFail { get; set; }

		[DataMember(Name = "password")]
		public string Password { get; set; }
	}

	[DataContract]
	public class OrganizationSettingsRequest
	{
		[DataMember(Name = "minimumDenomination")]
		public decimal MinimumDenomination { get; set; }
	}
}
