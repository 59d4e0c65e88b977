using System.Runtime.Serialization;
using Brarovo.Licensing.Core.Restrictions;

namespace Brarovo.Licensing.Core {
    /// <summary>
    /// A restriction of a licensed module: its kind and its threshold (a date for ExpireDate,
    /// ConnectionsAndExpirations for ConnectionsAndExpirations, a hex string for RegionalFeatures).
    /// </summary>
    [DataContract]
    [KnownType(typeof(ConnectionsAndExpirations))]
    public sealed class Restriction {
        [DataMember]
        private RestrictionId id;

        [DataMember]
        private object threshold;

        public RestrictionId Id {
            get { return id; }
        }

        public object Threshold {
            get { return threshold; }
        }

        public override string ToString() {
            return id + "=" + threshold;
        }
    }
}
