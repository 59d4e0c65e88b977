using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A product.
	/// </summary>
	[DataClass("Product")]
	public class Product : CachedEntity
	{
		private string name;

		protected Product()
		{
		}

		public Product(System.Guid id, string name) : base(id)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}
}
