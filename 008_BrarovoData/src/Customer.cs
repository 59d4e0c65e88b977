using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A delivery customer.
	/// </summary>
	[DataClass("Customer")]
	public class Customer : CachedEntity
	{
		private string name;

		protected Customer()
		{
		}

		public Customer(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
