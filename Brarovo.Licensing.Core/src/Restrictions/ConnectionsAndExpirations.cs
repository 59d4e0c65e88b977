using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core.Restrictions {
    /// <summary>
    /// The threshold of the ConnectionsAndExpirations restriction: periods, each with its number of connections.
    /// </summary>
    [DataContract]
    public sealed class ConnectionsAndExpirations {
        [DataMember]
        private List<ConnectionsAndExpiration> list = new List<ConnectionsAndExpiration>();

        public IReadOnlyList<ConnectionsAndExpiration> List {
            get { return list; }
        }

        public override string ToString() {
            return string.Join("; ", list);
        }
    }

    /// <summary>
    /// A period (open at either end when a date is missing) and the connections allowed in it.
    /// </summary>
    [DataContract]
    public sealed class ConnectionsAndExpiration {
        [DataMember]
        private DateTime? from;

        [DataMember]
        private DateTime? to;

        [DataMember]
        private int connectionsCount;

        public DateTime? From {
            get { return from; }
        }

        public DateTime? To {
            get { return to; }
        }

        public int ConnectionsCount {
            get { return connectionsCount; }
        }

        public override string ToString() {
            return from + "-" + to + ": " + connectionsCount;
        }
    }
}
