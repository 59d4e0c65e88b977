/*
 * Holds a generated password for one organization's CRM id, which only the constructor or the
 * serializer can set.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "restaurantCredentials")]
	public class RestaurantCredentials
	{
		public RestaurantCredentials(string crmId, string password, long whenPasswordGenerated)
		{
			Password = password;
			WhenPasswordGenerated = whenPasswordGenerated;
			CrmId = crmId;
		}

		[DataMember(Name = "crmId", IsRequired = true)]
		public string CrmId { get; private set; }

		[DataMember(Name = "password", IsRequired = true)]
		public string Password { get; private set; }

		/// <summary>
		/// This member is optional on the wire, so a payload without it reads as 0.
		/// </summary>
		[DataMember(Name = "whenPasswordGenerated", IsRequired = false)]
		public long WhenPasswordGenerated { get; private set; }
	}
}
