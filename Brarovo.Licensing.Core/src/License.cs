using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core {
    /// <summary>
    /// A licence: the hardware id it is issued for and its modules, each with its restrictions.
    /// It comes from the server or from the licence cache; a new one holds no module.
    /// </summary>
    [DataContract]
    public sealed class License {
        [DataMember]
        private string hwId = string.Empty;

        [DataMember]
        private Dictionary<int, List<Restriction>> modules = new Dictionary<int, List<Restriction>>();

        public string HwId {
            get { return hwId; }
        }

        public bool IsModulePresent(int moduleId) {
            return modules.ContainsKey(moduleId);
        }

        /// <summary>
        /// The module's restriction of the given kind, or null.
        /// </summary>
        public Restriction TryGetRestriction(int moduleId, RestrictionId restrictionId) {
            List<Restriction> restrictions;
            return modules.TryGetValue(moduleId, out restrictions) ? restrictions.FirstOrDefault(r => r.Id == restrictionId) : null;
        }

        public override string ToString() {
            var text = "HwId=" + hwId + "; Modules: ";
            return text + (modules.Count == 0
                ? "none"
                : string.Join(", ", modules.Select(m => m.Key + "(" + string.Join(", ", m.Value) + ")")));
        }
    }
}
