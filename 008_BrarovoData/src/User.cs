using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A user, courier or waiter.
	/// </summary>
	[DataClass("User")]
	public class User : CachedEntity
	{
		private string name;
		private bool representsFranchiseConnectionGroup;

		protected User()
		{
		}

		public User(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}

		public string NameLocal
		{
			get { return name; }
		}

		/// <summary>
		/// Whether this supplier stands for a franchise connection group of another office.
		/// </summary>
		public bool RepresentsFranchiseConnectionGroup
		{
			get { return representsFranchiseConnectionGroup; }
		}
	}
}
