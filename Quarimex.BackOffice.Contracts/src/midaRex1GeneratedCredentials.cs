/*
 * Returns the result of a credentials call: either an array of restaurant credentials, optionally
 * with warnings, or a failure built from a list of warnings. The constructor that is used decides
 * which members get set, and the others stay null.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Quarimex.BackOffice.Contracts.Data
{
	[DataContract(Name = "midaRex1GeneratedCredentials")]
	public class MidaRex1GeneratedCredentials
	{
		[DataContract(Name = "errorCode")]
		public enum ErrorCode 
		{
			/// <summary>
			/// Numbering starts at 1, and the lack of an error is shown by a null Error rather than
			/// by 0.
			/// </summary>
			[EnumMember]
			CrmIdNotSet = 1,

			[EnumMember]
			NoOrganizationFoundByCrmId = 2
		}

		[DataContract(Name = "warning")]
		public class Warning
		{
			public Warning(ErrorCode code, string message)
			{
				Code = code;
				Message = message;
			}

			[DataMember(Name = "code", IsRequired = true)]
			public ErrorCode Code { get; private set; }

			[DataMember(Name = "Message", IsRequired = true)]
			public string Message { get; private set; }
		}

		public MidaRex1GeneratedCredentials(RestaurantCredentials[] restaurantCredentials)
		{
			RestaurantCredentials = restaurantCredentials;
		}

		public MidaRex1GeneratedCredentials(RestaurantCredentials[] restaurantCredentials, ICollection<Warning> warnings)
		{
			RestaurantCredentials = restaurantCredentials;
			Warnings = warnings.ToArray();
		}

		/// <summary>
		/// The first warning supplies Error and ErrorMessage, and all the warnings are copied into
		/// Warnings. An empty collection makes First throw InvalidOperationException, and
		/// RestaurantCredentials stays null.
		/// </summary>
		public MidaRex1GeneratedCredentials(ICollection<Warning> warnings)
		{
			var firstWarning = warnings.First();
			Error = firstWarning.Code;
			ErrorMessage = firstWarning.Message;
			Warnings = warnings.ToArray();
		}

		[DataMember(Name = "restaurantCredentials", IsRequired = true)]
		public RestaurantCredentials[] RestaurantCredentials { get; set; }

		[DataMember(Name = "error", IsRequired = true)]
		public ErrorCode? Error { get; private set; }

		[DataMember(Name = "errorMessage", IsRequired = true)]
		public string ErrorMessage { get; private set; }

		[DataMember(Name = "warnings", IsRequired = true)]
		public Warning[] Warnings { get; private set; }
	}
}
