using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOrderMobilePaymentInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderMobilePaymentInfo
	{
		///<summary>
		/// Id заказа
		///</summary>
		[DataMember(IsRequired = true)]
		public string OrderId { get; set; }

		///<summary>
		/// Сумма оплаты
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal PaymentSum { get; set; }

		///<summary>
		/// Дата оплаты
		///</summary>
		[DataMember(IsRequired = true)]
		public DateTime PaymentDate { get; set; }
	}
}
