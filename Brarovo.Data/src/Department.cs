namespace Brarovo.Data
{
	/// <summary>
	/// A restaurant: a department that sells to guests.
	/// </summary>
	public class Department : DepartmentEntity
	{
		protected Department()
		{
		}
	}
}
