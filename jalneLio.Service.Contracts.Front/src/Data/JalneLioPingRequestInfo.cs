/*
 * Data contract for a ping request that carries the sender's computer name, which deserialization
 * requires, and an optional organization external id.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioPingRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPingRequestInfo
	{
		///<summary>
		/// Имя компьютера
		///</summary>
		[DataMember(IsRequired = true)]
		public string ComputerName { get; set; }

		///<summary>
		/// Id организации
		///</summary>
		[DataMember(IsRequired = false)]
		public string OrganizationExternalId { get; set; }
	}
}
