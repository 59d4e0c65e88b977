/*
 * Serializable map from a module id to the connection Guid requested for it. The Guid stays stable
 * across calls so a repeated request for a module reuses the same id.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using Brarovo.Framework.Common;

namespace Brarovo.Licensing.Client
{

	/// <summary>Запрошенные конекшны.</summary>
	[DataContract]
	internal sealed class RequestedConnections
	{
		[DataMember]
		private readonly Dictionary<int, Guid> requested = new Dictionary<int, Guid>();

		/// <summary>
		/// The first call for a module creates and stores a new Guid, and later calls return that
		/// same Guid until ResetRequested removes the entry.
		/// </summary>
		public Guid GetRequestedOrRequestNew(int moduleId)
		{
			return requested.GetOrAdd(moduleId, _ => Guid.NewGuid());
		}

		public void ResetRequested(int moduleId)
		{
			requested.Remove(moduleId);
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			foreach (KeyValuePair<int, Guid> keyValuePair in requested)
			{
				builder.AppendLine(string.Format("{0}={1}", keyValuePair.Key, keyValuePair.Value));
			}
			return builder.Length > 0 ? builder.ToString() : "Empty";
		}
	}
}
