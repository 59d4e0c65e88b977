using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
	public enum DatabaseBackupType
	{
		DATABASE,
		DATABASE_DIFFERENTIAL,
		LOG
	}

	public enum BackupTimerSchedule
	{
		Never,
		OnceADay,
		OnceAWeek
	}

	/// <summary>
	/// When backups of each kind are made: from BaseDate on, every interval (in milliseconds) of its kind.
	/// </summary>
	public class IncrementalBackupSchedule
	{
		private DateTime? baseDate;
		private Dictionary<DatabaseBackupType, long> intervals = new Dictionary<DatabaseBackupType, long>();

		public DateTime? BaseDate
		{
			get { return baseDate; }
			set { baseDate = value; }
		}

		public IDictionary<DatabaseBackupType, long> Intervals
		{
			get { return intervals; }
		}
	}

	/// <summary>
	/// The database's backup schedule and what is done with backups.
	/// </summary>
	public class BackupSettings
	{
		private IncrementalBackupSchedule backupSchedule;
		private int numberOfBackups;
		private bool rebuildIndexes;

		public IncrementalBackupSchedule BackupSchedule
		{
			get { return backupSchedule; }
			set { backupSchedule = value; }
		}

		/// <summary>
		/// How many backups are kept.
		/// </summary>
		public int NumberOfBackups
		{
			get { return numberOfBackups; }
			set { numberOfBackups = value; }
		}

		/// <summary>
		/// Whether the indexes are rebuilt along with the scheduled backup.
		/// </summary>
		public bool RebuildIndexes
		{
			get { return rebuildIndexes; }
			set { rebuildIndexes = value; }
		}
	}
}
