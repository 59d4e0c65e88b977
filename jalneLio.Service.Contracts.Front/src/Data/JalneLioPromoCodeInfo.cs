using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioPromoCodeInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	/// <summary>
	/// Информация по коду (посетителя)
	/// </summary>
	public class JalneLioPromoCodeInfo
	{
		///<summary>
		///Номер акции
		///</summary>
		[DataMember(IsRequired = false)]
		public string PromoCode { get; set; }

		///<summary>
		/// Состояние кода
		///</summary>
		[DataMember(IsRequired = false)]
		public JalneLioPromoCodeState PromoCodeState { get; set; }

		///<summary>
		/// Смс отправлено без проверки телефона?
		///</summary>
		[DataMember(IsRequired = false)]
		public bool IsJustActivated { get; set; }

		/// <summary>
		/// Заказ, для которого запрашивается состояние промо-кода оплачен в кассовой системе (не в мобильном App)
		/// </summary>
		[DataMember(IsRequired = false)]
		public bool OrderIsPaidInCashSystem { get; set; }
	}
}
