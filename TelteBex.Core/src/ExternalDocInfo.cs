/*
 * Pairs a document Guid with an item count, set once by the constructor and read back through
 * getter-only properties.
 */
using System;

namespace TelteBex.Core
{
	public class ExternalDocInfo
	{
		public Guid guid;
		public int itemsCount;

		public ExternalDocInfo(Guid guid, int itemsCount)
		{
			this.guid = guid;
			this.itemsCount = itemsCount;
		}

		public Guid Guid
		{
			get { return guid; }
		}

		public int ItemCount
		{
			get { return itemsCount; }
		}
	}
}
