/*
 * Wraps a settings operation as a type tag plus a string body for one organization.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	public enum SettingsRequestType
	{
		SyncOrganizationSettings
	}

	[DataContract(Name = "midaRexSettingsRequest")]
	public class MidaRexSettingsRequest
	{
		[DataMember(Name = "requestType")]
		public SettingsRequestType RequestType { get; set; }

		[DataMember(Name = "requestBody")]
		public string RequestBody { get; set; }

		/// <summary>
		/// This goes out as clientId on the wire, even though the property is named CrmId.
		/// </summary>
		[DataMember(Name = "clientId")]
		public string CrmId { get; set; }
	}
}
