using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOrderInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderInfo
	{
		///<summary>
		///Номер акции
		///</summary>
		[DataMember(IsRequired = false)]
		public string PromoCode { get; set; }

		///<summary>
		/// Внешний номер заказа
		///</summary>
		[DataMember(IsRequired = false)]
		public string OrderId { get; set; }

		///<summary>
		/// Сумма заказа без учета скидок
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal Sum { get; set; }

		///<summary>
		/// Сумма заказа со всеми доп.начислениями и скидками
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal FullSum { get; set; }

		/// <summary>
		/// Внешний id организации заказа
		/// </summary>
		[DataMember(IsRequired = false)]
		public string OrganizationExternalId { get; set; }

		/// <summary>
		/// Информация о доставке. Не пустая, только если это заказ с доставкой.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Delivery Delivery { get; set; }

		///<summary>
		/// Позиции заказа
		///</summary>
		[DataMember(IsRequired = false)]
		public IList<JalneLioOrderItem> Items { get; set; }

		/// <summary>
		/// Оплаты
		/// </summary>
		[DataMember(IsRequired = false)]
		public IList<PaymentItem> PaymentItems { get; set; }

		///<summary>
		/// Имя столовой секции
		///</summary>
		[DataMember(IsRequired = false)]
		public string RestarauntSectionName { get; set; }

		///<summary>
		/// Номер стола
		///</summary>
		[DataMember(IsRequired = false)]
		public int TableNumber { get; set; }

		///<summary>
		/// Счет (этот номер будет отображаться blackbox-е)
		///</summary>
		[DataMember(IsRequired = false)]
		public int Number { get; set; }

		/// <summary>
		/// Порядковый номер чека.
		/// </summary>
		[DataMember(IsRequired = false)]
		public int? FiscalChequeNumber { get; set; }

		///<summary>
		/// Количество гостей
		///</summary>
		[DataMember(IsRequired = false)]
		public int GuestsCount { get; set; }

		///<summary>
		/// Имя официанта
		///</summary>
		[DataMember(IsRequired = false)]
		public string WaiterName { get; set; }

		///<summary>
		/// Имя кассира
		///</summary>
		[DataMember(IsRequired = false)]
		public string CashierName { get; set; }

		///<summary>
		///Время открытия заказа
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTimeOffset OpenTime { get; set; }

		///<summary>
		/// Время предчека
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTimeOffset? PrechequeTime { get; set; }

		///<summary>
		/// Время закрытия
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTimeOffset? CloseTime { get; set; }

		///<summary>
		/// Тип заказа
		///</summary>
		[DataMember(IsRequired = false)]
		public JalneLioOrderType OrderType { get; set; }

		///<summary>
		/// Конценция
		///</summary>
		[DataMember(IsRequired = false)]
		public string Conception { get; set; }

		///<summary>
		/// Информация о применённых скидках с card.discount
		///</summary>
		[DataMember(IsRequired = false)]
		public string DiscountsInfo { get; set; }

		///<summary>
		/// Название точки доставки
		///</summary>
		[DataMember(IsRequired = false)]
		public string OperatorName { get; set; }

		/// <summary>
		/// ID терминала, на котором был создан заказ.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Guid? TerminalId { get; set; }

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string ParentOrderId { get; set; }

		[DataMember(IsRequired = false, EmitDefaultValue = false)]
		public string LegalEntityCode { get; set; }

		[DataMember(IsRequired = false)]
		public decimal PrepaySum { get; set; }

		public override string ToString()
		{
			var parent = !string.IsNullOrEmpty(ParentOrderId) ? ", parent:" + ParentOrderId : "";
			var le = !string.IsNullOrEmpty(LegalEntityCode) ? ", LEC:" + LegalEntityCode : "";

			return string.Format("promo:{0}, orderId:{1}, orderSum:{2}, fullSum:{3}, org:{4}{5}{6}",
				PromoCode, OrderId, Sum, FullSum, OrganizationExternalId, parent, le);
		}
	}
}
