using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A store of a department; its code names it to outer accounting systems.
	/// </summary>
	public class Store : CachedEntity
	{
		private string name;
		private string code;
		private DepartmentEntity departmentEntity;

		protected Store()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public string Code
		{
			get { return code; }
		}

		public DepartmentEntity DepartmentEntity
		{
			get { return departmentEntity; }
		}
	}

	/// <summary>
	/// A department (restaurant) of the company.
	/// </summary>
	public class DepartmentEntity : CachedEntity, IDeletable
	{
		private string name;
		private bool deleted;

		protected DepartmentEntity()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}

		public bool Deleted
		{
			get { return deleted; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
