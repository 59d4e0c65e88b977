/*
 * Serializable data contract recording the license hash, restrictions-state hash and validity end
 * date, with a one-line text form for logging.
 */
using System;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Client
{
	[DataContract]
	internal sealed class LicenseServiceClientState
	{
		[DataMember]
		public int LicenseHash { get; set; }

		[DataMember]
		public int RestrictionsStateHash { get; set; }

		[DataMember]
		public DateTime ValidTill { get; set; }

		public override string ToString()
		{
			return String.Format("LicenseHash={0} RestrictionsStateHash={1} VaidTill={2}", LicenseHash, RestrictionsStateHash, ValidTill);
		}
	}
}
