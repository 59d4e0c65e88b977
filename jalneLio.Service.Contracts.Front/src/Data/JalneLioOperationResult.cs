using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOperationResult", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOperationResult
	{
		///<summary>
		/// Внешний номер карты
		///</summary>
		[DataMember(IsRequired = false)]
		public string CardExternalId { get; set; }

		///<summary>
		/// Текущий баланс
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal CurrentBalance { get; set; }

		///<summary>
		/// Процент начисления бонусов
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal BonusPercent { get; set; }

		///<summary>
		/// Id операции
		///</summary>
		[DataMember(IsRequired = true)]
		public Guid OperationId { get; set; }

		///<summary>
		/// Сумма операции
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal OperationSum { get; set; }

		/// <summary>
		/// Подвал к чеку
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ChequeFooterXml { get; set; }
	}
}
