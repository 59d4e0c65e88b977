using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core {
    /// <summary>
    /// A module and a restriction kind: the key of a restriction's state.
    /// </summary>
    [DataContract]
    public sealed class RestrictionKey {
        [DataMember]
        private int moduleId;

        [DataMember]
        private RestrictionId restrictionId;

        public RestrictionKey(int moduleId, RestrictionId restrictionId) {
            this.moduleId = moduleId;
            this.restrictionId = restrictionId;
        }

        public override bool Equals(object obj) {
            var other = obj as RestrictionKey;
            return other != null && other.moduleId == moduleId && other.restrictionId == restrictionId;
        }

        public override int GetHashCode() {
            return moduleId * 397 ^ (int)restrictionId;
        }

        public override string ToString() {
            return "[" + moduleId + ", " + restrictionId + "]";
        }
    }
}
