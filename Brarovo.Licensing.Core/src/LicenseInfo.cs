/*
 * Declares two enums: license plans with fixed values, and restriction identifiers that a
 * data-contract serializer writes as numbers in text form.
 */
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core {
    /// <summary>
    /// Values start at 1, so default(LicensePlan), which is 0, names no member.
    /// </summary>
    public enum LicensePlan {
        Lifetime = 1,
        BraratroCloud2017 = 2,
        BraratroLite = 3,
        Evotor = 4,
        BraratroCloud2019Start = 5,
        BraratroCloud2019Enterprise = 6,
        BraratroCloud2019Pro = 7
    }

    [DataContract]
    public enum RestrictionId {
        /// <summary>
        /// Each EnumMember value repeats the member's integer as text, so serialized data holds
        /// "1101" and not "MaxRevenueForDemo". A changed number must be changed in both places.
        /// </summary>
        [EnumMember(Value = "0")]
        MaxConnections = 0,

        [EnumMember(Value = "1")]
        ExpireDate = 1,

        [EnumMember(Value = "2")]
        ConnectionsAndExpirations = 2,

        [EnumMember(Value = "3")]
        GetConnectionsCount = 3,

        [EnumMember(Value = "1000")]
        Edition = 1000,

        [EnumMember(Value = "1100")]
        Demo = 1100,

        [EnumMember(Value = "1101")]
        MaxRevenueForDemo = 1101,

        [EnumMember(Value = "1102")]
        CheckRevenuePeriodForDemo = 1102,

        [EnumMember(Value = "1200")]
        RegionalFeatures = 1200
    }
}
