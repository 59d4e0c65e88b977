namespace Brarovo.Data
{
	/// <summary>
	/// A text in the program's local language.
	/// </summary>
	public class LocalizableValue
	{
		private string local;

		protected LocalizableValue()
		{
		}

		public LocalizableValue(string local)
		{
			this.local = local;
		}

		public string Local
		{
			get { return local; }
		}

		public override string ToString()
		{
			return local;
		}
	}
}
