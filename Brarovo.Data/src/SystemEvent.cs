using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
	public enum SystemEventType
	{
		USER_LOGGED_IN,
		SETTINGS_CHANGED,
		BACKUP_DONE,
		DB_MAINTENANCE,
		FRANCHISE_CHANGED,
		ERROR
	}

	/// <summary>
	/// An event of the server's log: when it happened (server time), of what type and what it says.
	/// </summary>
	public class SystemEvent : Entity
	{
		private DateTime dateTimeServer;
		private SystemEventType eventType;
		private string description;

		protected SystemEvent()
		{
		}

		public SystemEvent(Guid id, DateTime dateTimeServer, SystemEventType eventType, string description) : base(id)
		{
			this.dateTimeServer = dateTimeServer;
			this.eventType = eventType;
			this.description = description;
		}

		public DateTime DateTimeServer
		{
			get { return dateTimeServer; }
		}

		public SystemEventType EventType
		{
			get { return eventType; }
		}

		public string Description
		{
			get { return description; }
		}
	}
}
