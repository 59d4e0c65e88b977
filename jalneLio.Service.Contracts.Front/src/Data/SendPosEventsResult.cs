using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	/// <summary>
	/// Результат обработки событий
	/// </summary>
	[DataContract(Name = "PosEventsHandleResult", Namespace = "jalneLio.Service.Contracts.Front.Data")]
	public class SendPosEventsResult
	{
		/// <summary>
		/// Код результата обработки событий
		/// </summary>
		[DataMember(IsRequired = true)]
		public string ResultCode { get; set; }

		/// <summary>
		/// Сообщение
		/// </summary>
		[DataMember(IsRequired = true)]
		public string Message { get; set; }
	}
}
