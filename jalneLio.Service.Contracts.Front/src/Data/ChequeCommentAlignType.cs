/*
 * Data-contract enum for left, right or center alignment; it is marked obsolete, so any reference
 * to it draws a compiler warning.
 */
using System.Runtime.Serialization;

namespace jalneLio.Service.Contracts.Front.Data
{
	[DataContract(Name = "ChequeCommentAlignType", Namespace = "Brarovo.Card.Presentation.DTO")]
	[System.Obsolete("From version 3.0.3")]
	public enum ChequeCommentAlignType
	{
		[EnumMember]
		Left,
        
		[EnumMember]
		Right,
        
		[EnumMember]
		Center
	}
}
