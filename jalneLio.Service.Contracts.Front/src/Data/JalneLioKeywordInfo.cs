/*
 * Serializable data contract that carries a keyword and an optional expiration date, and gives a
 * compact text form through ToString.
 */
using System;
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "JalneLioKeywordInfo", Namespace = "Brarovo.Card.Presentation.DTO")]
	public class JalneLioKeywordInfo
	{
		///<summary>
		/// Keyword
		///</summary>
		[DataMember(IsRequired = false)]
		public string Keyword { get; set; }

		///<summary>
		/// ExpirationDate
		///</summary>
		[DataMember(IsRequired = false)]
		public DateTime? ExpirationDate { get; set; }

		public override string ToString()
		{
			// A null ExpirationDate formats as empty text, so keyword x with no date yields
			// word:x,exp: with nothing after the colon.
			return string.Format("word:{0},exp:{1}", Keyword, ExpirationDate);
		}
	}
}
