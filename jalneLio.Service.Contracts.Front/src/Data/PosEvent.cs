using System;
using System.Runtime.Serialization;
namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "PosEvent", Namespace = "Brarovo.Card.Presentation.DTO")]
	public sealed class PosEvent
	{
		/// <summary>
		/// Итоговый тип события, создаваемое на сервере в соответствии с локальными правилами 
		/// для различных типов событий, полученных с фронта
		/// </summary>
		[DataMember(IsRequired = true)]
		public string EventType { get; set; }

		/// <summary>
		/// Область события в системе: Cash - кассовая система, OpenApi - Система API, Mobile - мобильный клиент и тн
		/// </summary>
		[DataMember(IsRequired = true)]
		public string EventScope { get; set; }

		/// <summary>
		/// Таймштамп - время на клиенте на момент события
		/// </summary>
		[DataMember(IsRequired = true)]
		public DateTimeOffset TimeStamp { get; set; }

		/// <summary>
		/// Длительность исполнения в ms, для метрических событий
		/// </summary>
		[DataMember(IsRequired = true)]
		public long? Duration { get; set; }

		/// <summary>
		/// Источник события - название компонента в со станции
		/// </summary>
		[DataMember(IsRequired = true)]
		public string EventSource { get; set; }

		/// <summary>
		/// Метод в котором породилось событие
		/// </summary>
		[DataMember(IsRequired = true)]
		public string SourceMethodName { get; set; }

		/// <summary>
		/// Тип OC
		/// </summary>
		[DataMember(IsRequired = true)]
		public string OsType { get; set; }

		/// <summary>
		/// Версия ОС
		/// </summary>
		[DataMember(IsRequired = true)]
		public string OsVersion { get; set; }

		/// <summary>
		/// Версия приложения
		/// </summary>
		[DataMember(IsRequired = true)]
		public string AppVersion { get; set; }

		/// <summary>
		/// Версия кассы
		/// </summary>
		[DataMember(IsRequired = true)]
		public string CashVersion { get; set; }

		/// <summary>
		/// Id заказа
		/// </summary>
		[DataMember(IsRequired = true)]
		public string OrderId { get; set; }

		/// <summary>
		/// Id организации
		/// </summary>
		[DataMember(IsRequired = true)]
		public string OrganizationId { get; set; }

		/// <summary>
		/// Id карты
		/// </summary>
		[DataMember(IsRequired = true)]
		public string ExternalId { get; set; }

		/// <summary>
		/// Телефон пользователя
		/// </summary>
		[DataMember(IsRequired = true)]
		public string UserPhone { get; set; }

		/// <summary>
		/// Id пользователя
		/// </summary>
		[DataMember(IsRequired = true)]
		public string UserId { get; set; }
		
		/// <summary>
		/// Параметры запроса
		/// </summary>
		[DataMember(IsRequired = true)]
		public string ServerRequest { get; set; }

		/// <summary>
		/// Параметры ответа
		/// </summary>
		[DataMember(IsRequired = true)]
		public string ServerResponse { get; set; }

		/// <summary>
		/// Код ответа HTTP
		/// </summary>
		[DataMember(IsRequired = true)]
		public int HttpStatusCode { get; set; }

		/// <summary>
		/// Код ошибки
		/// </summary>
		[DataMember(IsRequired = true)]
		public int ErrorCode { get; set; }

		/// <summary>
		/// Стэк вызова из исключения
		/// </summary>
		[DataMember(IsRequired = true)]
		public string StackInfo { get; set; }

		/// <summary>
		/// Уточняющий комментарий или доп информация к псевпгтипу, обмен
		/// </summary>
		[DataMember(IsRequired = true)] 
		public string Message { get; set; }

		/// <summary>
		/// Идентификатор события проведения
		/// </summary>
		[DataMember(IsRequired = true)]
		public int CorrelationId { get; set; }

		public override string ToString()
		{
			return string.Format("{0}: {1}, {2}: {3}, {4}: {5}", 
				nameof(TimeStamp), TimeStamp, 
				nameof(EventType), EventType,
				nameof(EventScope), EventScope);
		}
	}
}
