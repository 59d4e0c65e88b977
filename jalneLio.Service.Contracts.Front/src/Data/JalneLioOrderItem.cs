using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioOrderItem", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioOrderItem
	{
		///<summary>
		/// Id блюда
		///</summary>
		[DataMember(IsRequired = false)]
		public Guid Id { get; set; }

		///<summary>
		/// Внешний код продуктовой позиции
		///</summary>
		[DataMember(IsRequired = true)]
		public string ProductCode { get; set; }

		///<summary>
		/// Название продуктовой позиции
		///</summary>
		[DataMember(IsRequired = true)]
		public string ProductName { get; set; }

		///<summary>
		/// Количество продуктовой позиции
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal Amount { get; set; }

		///<summary>
		/// Сумма позиции без учета скидок (лежит в RealPrice)
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal Sum { get; set; }

		///<summary>
		/// Сумма позиции после применения скидок (лежит в ResultSum)
		///</summary>
		[DataMember(IsRequired = true)]
		public decimal SumAfterDiscount { get; set; }

		///<summary>
		/// Можно ли оплатить эту позицию с помощью системы лояльности?
		///</summary>
		[DataMember(IsRequired = false)]
		public bool? CanBePayedWithJalneLio { get; set; }

		///<summary>
		/// Комментарий
		///</summary>
		[DataMember(IsRequired = false)]
		public string Comment { get; set; }

		///<summary>
		/// Фиксированная цена за единицу.
		///</summary>
		[DataMember(IsRequired = false)]
		public decimal FixedPrice { get; set; }

		///<summary>
		///Время печати блюда
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTimeOffset? PrintTime { get; set; }

		/// <summary>
		/// Категория блюда (Наименование группы, в которую входит это блюдо).
		/// </summary>
		[DataMember(IsRequired = false)]
		public string ProductCategory { get; set; }

		/// <summary>
		/// Надбавка для позиции
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal Extracharge { get; set; }

		/// <summary>
		/// Фиксированная скидка для позиции
		/// </summary>
		[DataMember(IsRequired = false)]
		public decimal Discount { get; set; }
	}
}
