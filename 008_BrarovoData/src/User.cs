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
	}
}
