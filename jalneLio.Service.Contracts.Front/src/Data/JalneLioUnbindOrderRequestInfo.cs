/*
 * Data contract that identifies an order by its id together with its organization's external id;
 * deserialization requires both.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioUnbindOrderRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUnbindOrderRequestInfo
	{
		///<summary>
		/// Id организации
		///</summary>
		[DataMember(IsRequired = true)]
		public string OrganizationExternalId { get; set; }

		///<summary>
		/// Id заказа
		///</summary>
		[DataMember(IsRequired = true)]
		public string OrderId { get; set; }

		public override string ToString()
		{
			// Plain concatenation turns a null field into empty text, so for example a missing
			// organization gives org:, orderId:42.
			return "org:" + OrganizationExternalId + ", orderId:" + OrderId;
		}
	}
}
