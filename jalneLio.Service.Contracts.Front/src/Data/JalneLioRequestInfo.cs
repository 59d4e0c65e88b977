using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioRequestInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioRequestInfo : JalneLioOrderInfo
	{
		/// <summary>
		/// Номер карты (палки) гостя
		/// </summary>
		[DataMember(IsRequired = true)]
		public string CardExternalId { get; set; }

		/// <summary>
		/// Тип внешнего номера карты (палки)
		/// </summary>
		[DataMember(IsRequired = false)]
		public JalneLioExternalIdType CardExternalIdType { get; set; }

		#region Проведение внутренней операции из кассы в разрезе кошельков (назначения оплат)

		/// <summary>
		/// Код кошелька = назначения оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public string PaymentTypeCode { get; set; }

		/// <summary>
		/// ID кошелька = назначения оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid WalletId { get; set; }

		#endregion

		/// <summary>
		/// Внешний код транзакции
		/// </summary>
		[DataMember]
		public Guid? ExternalTransactionId { get; set; }

		public override string ToString()
		{
			return string.Format("{0}, extId:{1}, extIdType:{2}",
				base.ToString(),
				CardExternalIdType == JalneLioExternalIdType.MagnetCard ? Util.Mask(CardExternalId) : CardExternalId,
				CardExternalIdType);
		}
	}
}
