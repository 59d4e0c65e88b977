namespace Brarovo.Data
{
	public enum SettingsItemType
	{
		Int,
		String,
		Password,
		Boolean
	}

	/// <summary>
	/// Describes one of the server's settings (CafeSetup.Settings): its name, what it is called and means,
	/// its category and its type.
	/// </summary>
	public class SettingsItem
	{
		private string name;
		private string friendlyName;
		private string description;
		private string categoryName;
		private SettingsItemType type;

		protected SettingsItem()
		{
		}

		public SettingsItem(string name, string friendlyName, string description, string categoryName, SettingsItemType type)
		{
			this.name = name;
			this.friendlyName = friendlyName;
			this.description = description;
			this.categoryName = categoryName;
			this.type = type;
		}

		public string Name
		{
			get { return name; }
		}

		public string FriendlyName
		{
			get { return friendlyName; }
		}

		public string Description
		{
			get { return description; }
		}

		public string CategoryName
		{
			get { return categoryName; }
		}

		public SettingsItemType Type
		{
			get { return type; }
		}
	}
}
