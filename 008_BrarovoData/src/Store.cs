using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A store of a department; its code names it to outer accounting systems.
	/// </summary>
	public class Store : CachedEntity, INamed
	{
		private string name;
		private string code;
		private DepartmentEntity departmentEntity;
		private string description;
		private User representativeSupplier;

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

		public string Description
		{
			get { return description; }
		}

		/// <summary>
		/// The supplier that stands for the store in invoices between departments.
		/// </summary>
		public User RepresentativeSupplier
		{
			get { return representativeSupplier; }
		}

		public DepartmentEntity GetDepartment()
		{
			return departmentEntity;
		}

		public DepartmentEntity GetDepartmentEntity()
		{
			return departmentEntity;
		}

		public override string ToString()
		{
			return name;
		}
	}

	/// <summary>
	/// A department (restaurant) of the company.
	/// </summary>
	public class DepartmentEntity : CachedEntity, IDeletable, INamed
	{
		private string name;
		private bool deleted;
		private string description;
		private string registrationNumber;
		private JurPerson jurPerson;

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

		public string Description
		{
			get { return description; }
		}

		public string RegistrationNumber
		{
			get { return registrationNumber; }
		}

		/// <summary>
		/// The legal person that the department belongs to.
		/// </summary>
		public JurPerson GetJurPerson()
		{
			return jurPerson;
		}
	}
}
