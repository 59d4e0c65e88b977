/*
 * Carries a login and password pair, used as the argument of the obsolete operations of
 * IConfigurationService.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "restaurateurLoginInfo")]
	public class RestaurateurLoginInfo
	{
		[DataMember(Name = "login", IsRequired = true)]
		public string Login { get; set; }

		[DataMember(Name = "password", IsRequired = true)]
		public string Password { get; set; }
	}
}
