using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "PromoCodeRequestResult", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class PromoCodeRequestResult
	{
		///<summary>
		/// Промо-код
		///</summary>
		[DataMember(IsRequired = true)]
		public string PromoCode { get; set; }

		///<summary>
		/// Процент начисления бонусов
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal BonusPercent { get; set; }
		
		/// <summary>
		/// Ограничение на сумму заказа, для которой начисляются бонусы
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal MinOrderSumForBonus { get; set; }

		[DataMember(IsRequired = false)]
		public decimal DiscountRatio { get; set; }

		/// <summary>
		/// Подвал к чеку
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ChequeFooterXml { get; set; }

		public override string ToString()
		{
			return string.Format("promo:{0};percent:{1}", PromoCode, BonusPercent);
		}
	}
}
