using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// The departments of the corporation, as the entity cache holds them.
    /// </summary>
    public class MultiDepartments
    {
        private static readonly MultiDepartments instance = new MultiDepartments();

        public static MultiDepartments Instance
        {
            get { return instance; }
        }

        public IEnumerable<DepartmentEntity> NotDeletedDepartments
        {
            get { return EntityManager.INSTANCE.GetAllNotDeleted<DepartmentEntity>(); }
        }

        /// <summary>
        /// The department of a single restaurant; null in a chain of them.
        /// </summary>
        public DepartmentEntity ChainOrRmsSingleDepartment
        {
            get
            {
                var departments = NotDeletedDepartments.Take(2).ToList();
                return departments.Count == 1 ? departments[0] : null;
            }
        }
    }
}
