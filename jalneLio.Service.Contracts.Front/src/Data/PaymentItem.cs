using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Внешняя единица оплаты
	/// </summary>
	[DataContract(Name = "PaymentItem", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class PaymentItem
	{
		/// <summary>
		/// Id оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid Id { get; set; }

		/// <summary>
		/// Код типа оплаты
		/// </summary>
		[DataMember(IsRequired = true)]
		public string PaymentTypeCode { get; set; }

		/// <summary>
		/// Сумма оплаты
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Sum { get; set; }

		/// <summary>
		/// Пришла ли эта оплата из внешнего источника?
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool IsReceived { get; set; }

		/// <summary>
		/// Данные о карте
		/// </summary>
		[DataMember(IsRequired = false)]
		public ExternalCardInformation ExternalCardInformation { get; set; }

		public override string ToString()
		{
			return string.Format("Id: {0}, PaymentTypeCode: {1}, Sum: {2}, IsReceived: {3}, ExternalCardInformation: {4}", Id, PaymentTypeCode, Sum, IsReceived, ExternalCardInformation);
		}
	}
}
