/*
 * Data contract that wraps a user's photo as raw bytes, and deserialization requires the array.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioUserPhoto", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioUserPhoto
	{
		/// <summary>
		/// Фото.
		/// </summary>
		[DataMember(IsRequired = true)]
		public byte[] Photo { get; set; }
	}
}
