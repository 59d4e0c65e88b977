/*
 * Lists campaign program kinds, which serialize by member name, with Money as the zero value.
 */
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data.Response
{
	[DataContract(Name = "programType")]
	public enum ProgramType
	{
		[EnumMember]
		Money,

		[EnumMember]
		Bonus,

		[EnumMember]
		Product,

		[EnumMember]
		Discount,

		[EnumMember]
		Certificate
	}
}
