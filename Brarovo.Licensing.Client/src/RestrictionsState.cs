/*
 * Immutable-style map of restriction values keyed by module id and restriction id. It is built
 * empty, from a server dictionary, or by PutState, which copies the map into a new instance
 * instead of changing the current one.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Licensing.Core;

using System.Runtime.Serialization;

namespace Brarovo.Licensing.Client
{
	/// <summary>Состояние ресторитинов.</summary>
	[DataContract]
	public sealed class RestrictionsState
	{
		/// <summary>
		/// Short item, key and value names keep the serialized form compact.
		/// </summary>
		[CollectionDataContract(ItemName = "i", KeyName = "k", IsReference = false, Name = "States", Namespace = "", ValueName = "v")]
		private sealed class States : Dictionary<RestrictionKey, object>
		{
			public States() { }

			public States(IDictionary<RestrictionKey, object> dictionary) : base(dictionary) { }
		}

		[DataMember]
		private readonly States states;

		internal RestrictionsState()
		{
			states = new States();
		}

		/// <summary>Конструктор для получения состояния ресторитингов от сервера.</summary>
		public RestrictionsState(Dictionary<Pair, object> serverState)
		{
			if (serverState == null) throw new ArgumentNullException("serverState");

			states = new States();
			foreach (var pair in serverState)
			{
				// Each server key's First becomes the module id and Second the restriction id; Add
				// throws on a repeated key.
				states.Add(new RestrictionKey((int)pair.Key.First, (RestrictionId)pair.Key.Second), pair.Value);
			}
		}

		/// <summary>
		/// Wraps an already built map without copying it, so PutState can hand over its fresh copy.
		/// </summary>
		private RestrictionsState(States states)
		{
			if (states == null) throw new ArgumentNullException("states");

			this.states = states;
		}

		public bool IsStatePresent(int moduleId, RestrictionId restrictionId)
		{
			return states.ContainsKey(new RestrictionKey(moduleId, restrictionId));
		}

		public T GetStateSafe<T>(int moduleId, RestrictionId restrictionId, T defaultValue)
		{
			// The stored object is cast to T, so a value of a different type throws
			// InvalidCastException rather than returning defaultValue.
			return (T)states.GetOrDefault(new RestrictionKey(moduleId, restrictionId), defaultValue);
		}

		public RestrictionsState PutState(int moduleId, RestrictionId restrictionId, object value)
		{
			// The indexer assignment adds the key or overwrites an existing value in the copy,
			// leaving this instance unchanged.
			var newStates = new States(states)
			{
				[new RestrictionKey(moduleId, restrictionId)] = value
			};
			return new RestrictionsState(newStates);
		}

		public override string ToString()
		{
			if (states.Count == 0) return "Empty";
			StringBuilder builder = new StringBuilder();
			foreach (var state in states)
			{
				builder.AppendFormat("{0}={1}", state.Key, state.Value).AppendLine();
			}
			return builder.ToString();
		}
	}
}
