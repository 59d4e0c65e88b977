using System;

namespace Brarovo.Data
{
	public enum BackupMode
	{
		Auto,
		Manual
	}

	/// <summary>
	/// What the database server is busy with.
	/// </summary>
	public enum DBMaintenanceTaskType
	{
		Nothing,
		Backup,
		ClearLog,
		ClearDB,
		RebuildIndexes,
		RestartDB,
		CleanEvents
	}

	/// <summary>
	/// A figure of the database that the maintenance screen lists.
	/// </summary>
	public enum DBInfoParameter
	{
		DATABASE_NAME,
		SERVER_VERSION,
		RECOVERY_MODEL,
		DATA_FILE_SIZE,
		LOG_FILE_SIZE,
		EVENTS_COUNT
	}

	/// <summary>
	/// One backup file of the database.
	/// </summary>
	public class DBBackupInfo
	{
		private string fileName;
		private DateTime? date;
		private BackupMode mode;
		private long fullSize;
		private User user;

		protected DBBackupInfo()
		{
		}

		public DBBackupInfo(string fileName, DateTime? date, BackupMode mode, long fullSize, User user)
		{
			this.fileName = fileName;
			this.date = date;
			this.mode = mode;
			this.fullSize = fullSize;
			this.user = user;
		}

		public string FileName
		{
			get { return fileName; }
		}

		public DateTime? Date
		{
			get { return date; }
		}

		public BackupMode Mode
		{
			get { return mode; }
		}

		/// <summary>
		/// The size in bytes of the backup with the backups it rests on.
		/// </summary>
		public long FullSize
		{
			get { return fullSize; }
		}

		/// <summary>
		/// Who made the backup; null for an automatic one.
		/// </summary>
		public User User
		{
			get { return user; }
		}
	}

	/// <summary>
	/// Whether the last scheduled backups succeeded.
	/// </summary>
	public class DBBackupStatus
	{
		private bool lastFullBackupOK;
		private bool lastPartLogBackupOK;

		protected DBBackupStatus()
		{
		}

		public DBBackupStatus(bool lastFullBackupOK, bool lastPartLogBackupOK)
		{
			this.lastFullBackupOK = lastFullBackupOK;
			this.lastPartLogBackupOK = lastPartLogBackupOK;
		}

		public bool LastFullBackupOK
		{
			get { return lastFullBackupOK; }
		}

		/// <summary>
		/// Whether the last differential and log backups succeeded.
		/// </summary>
		public bool LastPartLogBackupOK
		{
			get { return lastPartLogBackupOK; }
		}
	}
}
