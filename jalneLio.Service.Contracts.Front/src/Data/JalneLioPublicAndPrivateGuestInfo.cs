using jalneLio.Service.Contracts.Front.Data.Guests;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioPublicAndPrivateGuestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioPublicAndPrivateGuestInfo
	{
		///<summary>
		/// Публичная информация о госте
		///</summary>
		[DataMember(IsRequired = true)]
		public JalneLioGuestInfo PublicGuestInfo { get; set; }

		///<summary>
		/// Приватная информация о госте
		///</summary>
		[DataMember(IsRequired = true)]
		public JalneLioPrivateGuestInfo PrivateGuestInfo { get; set; }

		/// <summary>
		/// Баланс
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Balance { get; set; }

		/// <summary>
		/// Скидка (%)
		/// </summary>
		[DataMember(IsRequired = true)]
		public decimal Discount { get; set; }
	}
}
