using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A kind of print model that a template was made for, with the version of the model.
	/// </summary>
	public class TemplateReportModelType
	{
		private string name;
		private int version;

		protected TemplateReportModelType()
		{
		}

		public TemplateReportModelType(string name, int version)
		{
			this.name = name;
			this.version = version;
		}

		public string Name
		{
			get { return name; }
		}

		public int Version
		{
			get { return version; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as TemplateReportModelType;
			return other != null && other.name == name && other.version == version;
		}

		public override int GetHashCode()
		{
			return name.GetHashCode() ^ version;
		}
	}

	/// <summary>
	/// A print template kept on the server: its report (packed) and the kinds of models it is made for.
	/// </summary>
	public class TemplateReportItem : CachedEntity
	{
		private string name;
		private string data;
		private int version;
		private List<TemplateReportModelType> modelTypes = new List<TemplateReportModelType>();
		private bool deleted;
		private DateTime modified;
		private User userModify;

		protected TemplateReportItem()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Data
		{
			get { return data; }
			set { data = value; }
		}

		public int Version
		{
			get { return version; }
			set { version = value; }
		}

		public List<TemplateReportModelType> ModelTypes
		{
			get { return modelTypes; }
			set { modelTypes = value; }
		}

		public bool Deleted
		{
			get { return deleted; }
			set { deleted = value; }
		}

		public DateTime Modified
		{
			get { return modified; }
			set { modified = value; }
		}

		public User UserModify
		{
			get { return userModify; }
			set { userModify = value; }
		}

		public TemplateReportItem(Guid id, LocalizableValue name, string data, int version) : base(id)
		{
			this.name = name.Local;
			this.data = data;
			this.version = version;
		}

		public LocalizableValue Name
		{
			set { name = value.Local; }
		}
	}
}
