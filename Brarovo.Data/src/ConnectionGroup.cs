using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A franchise connection group: departments that exchange data with another office as one franchise.
	/// An outer group is one that the other office made; its representative suppliers stand for it there.
	/// </summary>
	public class ConnectionGroup : CachedEntity, IDeletable
	{
		private string name;
		private HashSet<DepartmentEntity> departments = new HashSet<DepartmentEntity>();
		private bool outer;
		private bool deleted;
		private List<User> representativeSuppliers;

		protected ConnectionGroup()
		{
		}

		public ConnectionGroup(Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public HashSet<DepartmentEntity> Departments
		{
			get { return departments; }
			set { departments = value; }
		}

		public bool Outer
		{
			get { return outer; }
			set { outer = value; }
		}

		public bool Deleted
		{
			get { return deleted; }
			set { deleted = value; }
		}

		public List<User> RepresentativeSuppliers
		{
			get { return representativeSuppliers; }
		}
	}

	/// <summary>
	/// A message between franchise offices (a ping and the answers to it, which name it as their parent).
	/// </summary>
	public class PingMessageRecord : Entity
	{
		private Guid? parentId;
		private DateTime date;
		private string sourceName;
		private string targetName;
		private string text;

		protected PingMessageRecord()
		{
		}

		public PingMessageRecord(Guid id, Guid? parentId, DateTime date, string sourceName, string targetName, string text) : base(id)
		{
			this.parentId = parentId;
			this.date = date;
			this.sourceName = sourceName;
			this.targetName = targetName;
			this.text = text;
		}

		public Guid? ParentId
		{
			get { return parentId; }
		}

		public DateTime Date
		{
			get { return date; }
		}

		public string SourceName
		{
			get { return sourceName; }
		}

		public string TargetName
		{
			get { return targetName; }
		}

		public string Text
		{
			get { return text; }
		}
	}
}
