using System.Collections.Generic;
using System.Linq;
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

		/// <summary>
		/// The legal person of the store's department.
		/// </summary>
		public JurPerson GetJurPerson()
		{
			return departmentEntity.GetJurPerson();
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
		private string address;
		private string accountingReasonCode;

		/// <summary>
		/// The name that stands for all the departments of the corporation.
		/// </summary>
		public const string ALL_DEPARTMENT_ENTITIES = "All departments";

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

		public string Address
		{
			get { return address; }
		}

		public string AccountingReasonCode
		{
			get { return accountingReasonCode; }
		}

		/// <summary>
		/// The stores of the department, as the entity cache holds them.
		/// </summary>
		public IEnumerable<Store> GetDepartmentStoresByHierarchy()
		{
			return EntityManager.INSTANCE.GetAll<Store>().Where(store => Equals(store.GetDepartmentEntity()));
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
