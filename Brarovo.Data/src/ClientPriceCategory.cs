using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	/// <summary>
	/// A category of clients with prices of their own.
	/// </summary>
	public class ClientPriceCategory : CachedEntity
	{
		private string name;
		private string code;
		private bool assignableManually;

		protected ClientPriceCategory()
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

		public bool AssignableManually
		{
			get { return assignableManually; }
		}
	}
}
