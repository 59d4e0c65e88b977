/*
 * Serializable record joining a module id to a connection id; the private setters leave only the
 * constructor and deserialization able to assign them.
 */
using System;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Client
{
	/// <summary>Полученный конекшн.</summary>
	[DataContract]
	internal sealed class ObtainedConnection
	{
		[DataMember]
		public Guid ConnectionId { get; private set; }

		[DataMember]
		public int ModuleId { get; private set; }

		public ObtainedConnection(int moduleId, Guid connectionId)
		{
			ModuleId = moduleId;
			ConnectionId = connectionId;
		}
	}
}
