using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOrganizationMaxPaymentRequest", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrganizationMaxPaymentRequest
	{
		///<summary>
		/// Сумма заказа со всеми начислениями и скидками
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal OrderFullSum { get; set; }

		///<summary>
		/// Id организации
		///</summary>
		[DataMember(IsRequired = true)]
		public string JalneLioOrganizationId { get; set; }
	}
}
