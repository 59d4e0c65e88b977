using System;

namespace Brarovo.Licensing.Core {
    /// <summary>
    /// A connection obtained for a module: from the main service, or local (given offline).
    /// </summary>
    public sealed class ConnectionInfo {
        public ConnectionInfo(int moduleId, Guid connectionId, bool isLocal) {
            ModuleId = moduleId;
            ConnectionId = connectionId;
            IsLocal = isLocal;
        }

        public int ModuleId { get; private set; }

        public Guid ConnectionId { get; private set; }

        public bool IsLocal { get; private set; }
    }
}
