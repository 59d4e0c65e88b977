/*
 * Returns a settings result as a string body, or sets IsError with ErrorText. Both error members
 * are optional, so IsError reads false when omitted.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "midaRexSettingsResponse")]
	public class MidaRexSettingsResponse
	{
		[DataMember(Name = "responseBody")]
		public string ResponseBody { get; set; }

		[DataMember(Name = "isError", IsRequired = false)]
		public bool IsError { get; set; }

		[DataMember(Name = "errorText", IsRequired = false)]
		public string ErrorText { get; set; }
	}
}
