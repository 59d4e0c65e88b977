using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A category of clients with prices of their own.
	/// </summary>
	public class ClientPriceCategory : CachedEntity
	{
		private string name;

		protected ClientPriceCategory()
		{
		}

		public string NameLocal
		{
			get { return name; }
		}
	}
}
