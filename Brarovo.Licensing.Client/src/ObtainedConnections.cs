/*
 * Serializable set of obtained connections with an identity Guid and a revision counter. Entries
 * are kept in a plain list, so lookups return the first match and AddRange does not reject
 * duplicates. The nested list type only renames each serialized item to GetConnectionResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Common;

namespace Brarovo.Licensing.Client
{
	/// <summary>Полученные конекшны.</summary>
	[DataContract]
	internal sealed class ObtainedConnections
	{
		[CollectionDataContract(ItemName = "GetConnectionResult")]
		private sealed class ObtainedConnectionsList : List<ObtainedConnection>
		{
		}

		[DataMember]
		private readonly ObtainedConnectionsList obtainedConnections = new ObtainedConnectionsList();

		[DataMember]
		private Guid id = Guid.Empty;

		[DataMember]
		private long revision = 0;

		/// <summary>
		/// Acts only when both fields are still at their defaults, so a deserialized instance keeps
		/// its id. For example, an empty id with revision 0 becomes a new Guid with revision 1.
		/// </summary>
		public void InitialaizeIdAndRevisionIfDefault()
		{
			if (id.IsEmpty() && revision == 0L)
			{
				id = Guid.NewGuid();
				revision = 1L;
			}
		}

		/// <summary>
		/// Nothing here calls this, so each change that should be counted must call it separately.
		/// </summary>
		public void IncrementRevision()
		{
			++revision;
		}

		public ObtainedConnection TryGet(int moduleId)
		{
			return obtainedConnections.FirstOrDefault(res => res.ModuleId == moduleId);
		}

		/// <summary>
		/// The second argument is compared with ConnectionId, and both values must match.
		/// </summary>
		public ObtainedConnection TryGet(int moduleId, Guid clientId)
		{
			return obtainedConnections.FirstOrDefault(x => x.ModuleId == moduleId && x.ConnectionId == clientId);
		}

		public ObtainedConnection TryGet(Guid connectionId)
		{
			return obtainedConnections.FirstOrDefault(res => res.ConnectionId == connectionId);
		}

		public void AddRange(IEnumerable<ObtainedConnection> connectionResults)
		{
			obtainedConnections.AddRange(connectionResults);
		}

		public void RemoveRange(IEnumerable<ObtainedConnection> connectionResults)
		{
			obtainedConnections.Remove(connectionResults);
		}

		public override string ToString()
		{
			string res = string.Format("Id: {0}; Revision: {1}; ", id, revision);
			res += obtainedConnections.Count > 0 ? obtainedConnections.Select(c => string.Format("({0}, {1})", c.ModuleId, c.ConnectionId)).Join(", ") : "Empty";
			return res;
		}

		/// <summary>
		/// Returns the internal list itself rather than a copy, so callers observe later adds and
		/// removes.
		/// </summary>
		public IEnumerable<ObtainedConnection> GetConnections()
		{
			return obtainedConnections;
		}
	}
}
