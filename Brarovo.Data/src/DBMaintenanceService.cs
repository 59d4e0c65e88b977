using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
	/// <summary>
	/// The database's maintenance: its figures, backups, schedules and the tasks that the server runs on it.
	/// The task methods without a result start the task and return at once; the task's progress shows in
	/// GetDBMaintenanceCurrentTask.
	/// </summary>
	public interface IDBMaintenanceService
	{
		IServiceMethodCall<bool> IsAutobackupsEnabled();

		IServiceMethodCall<DBBackupStatus> GetLastBackupStatus();

		void GetBackupsList(AsyncErrorHandler errorHandler, Action<Dictionary<string, DBBackupInfo>> resultHandler);

		void GetDBInfo(AsyncErrorHandler errorHandler, Action<Dictionary<DBInfoParameter, string>> resultHandler);

		IServiceMethodCall<DBMaintenanceTaskType> GetDBMaintenanceCurrentTask();

		void GetDBMaintenanceCurrentTask(AsyncErrorHandler errorHandler, Action<DBMaintenanceTaskType> resultHandler);

		/// <summary>
		/// Makes the scheduled kind of backup now.
		/// </summary>
		void AutoBackupNow(AsyncErrorHandler errorHandler, Action resultHandler);

		void ManualBackupNow(AsyncErrorHandler errorHandler, Action resultHandler);

		void RestartDB(AsyncErrorHandler errorHandler, Action resultHandler);

		void RebuildIndexes(bool online);

		/// <summary>
		/// Shrinks the database's log, switching it to the simple recovery model when asked to.
		/// </summary>
		void ClearLog(bool switchToSimpleRecoveryModel);

		void ClearDb();

		/// <summary>
		/// Removes the old system events as the cafe setup's clean events settings say.
		/// </summary>
		void CleanEvents();

		IServiceMethodCall<object> SetDbMaintenanceSettings(BackupSettings backupSettings, CleanEventsSettings cleanEventsSettings);

		IServiceMethodCall<object> RemoveBackup(string fileName);
	}

	internal class DBMaintenanceService : IDBMaintenanceService
	{
		private const string Service = "dbMaintenance";

		private readonly RemoteMethodCaller isAutobackupsEnabledCaller = new RemoteMethodCaller(Service, "isAutobackupsEnabled");
		private readonly RemoteMethodCaller getLastBackupStatusCaller = new RemoteMethodCaller(Service, "getLastBackupStatus");
		private readonly RemoteMethodCaller getBackupsListCaller = new RemoteMethodCaller(Service, "getBackupsList");
		private readonly RemoteMethodCaller getDBInfoCaller = new RemoteMethodCaller(Service, "getDBInfo");
		private readonly RemoteMethodCaller getDBMaintenanceCurrentTaskCaller = new RemoteMethodCaller(Service, "getDBMaintenanceCurrentTask");
		private readonly RemoteMethodCaller autoBackupNowCaller = new RemoteMethodCaller(Service, "autoBackupNow");
		private readonly RemoteMethodCaller manualBackupNowCaller = new RemoteMethodCaller(Service, "manualBackupNow");
		private readonly RemoteMethodCaller restartDBCaller = new RemoteMethodCaller(Service, "restartDB");
		private readonly RemoteMethodCaller rebuildIndexesCaller = new RemoteMethodCaller(Service, "rebuildIndexes");
		private readonly RemoteMethodCaller clearLogCaller = new RemoteMethodCaller(Service, "clearLog");
		private readonly RemoteMethodCaller clearDbCaller = new RemoteMethodCaller(Service, "clearDb");
		private readonly RemoteMethodCaller cleanEventsCaller = new RemoteMethodCaller(Service, "cleanEvents");
		private readonly RemoteMethodCaller setDbMaintenanceSettingsCaller = new RemoteMethodCaller(Service, "setDbMaintenanceSettings");
		private readonly RemoteMethodCaller removeBackupCaller = new RemoteMethodCaller(Service, "removeBackup");

		internal DBMaintenanceService()
		{
			rebuildIndexesCaller.AddArg("online", typeof(bool));
			clearLogCaller.AddArg("switchToSimpleRecoveryModel", typeof(bool));
			setDbMaintenanceSettingsCaller.AddArg("backupSettings", typeof(BackupSettings));
			setDbMaintenanceSettingsCaller.AddArg("cleanEventsSettings", typeof(CleanEventsSettings));
			removeBackupCaller.AddArg("fileName", typeof(string));
		}

		public IServiceMethodCall<bool> IsAutobackupsEnabled()
		{
			return isAutobackupsEnabledCaller.CreateCall<bool>();
		}

		public IServiceMethodCall<DBBackupStatus> GetLastBackupStatus()
		{
			return getLastBackupStatusCaller.CreateCall<DBBackupStatus>();
		}

		public void GetBackupsList(AsyncErrorHandler errorHandler, Action<Dictionary<string, DBBackupInfo>> resultHandler)
		{
			getBackupsListCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public void GetDBInfo(AsyncErrorHandler errorHandler, Action<Dictionary<DBInfoParameter, string>> resultHandler)
		{
			getDBInfoCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public IServiceMethodCall<DBMaintenanceTaskType> GetDBMaintenanceCurrentTask()
		{
			return getDBMaintenanceCurrentTaskCaller.CreateCall<DBMaintenanceTaskType>();
		}

		public void GetDBMaintenanceCurrentTask(AsyncErrorHandler errorHandler, Action<DBMaintenanceTaskType> resultHandler)
		{
			getDBMaintenanceCurrentTaskCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public void AutoBackupNow(AsyncErrorHandler errorHandler, Action resultHandler)
		{
			autoBackupNowCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public void ManualBackupNow(AsyncErrorHandler errorHandler, Action resultHandler)
		{
			manualBackupNowCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public void RestartDB(AsyncErrorHandler errorHandler, Action resultHandler)
		{
			restartDBCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
		}

		public void RebuildIndexes(bool online)
		{
			rebuildIndexesCaller.CallAsync(new object[] { online }, null, null, null);
		}

		public void ClearLog(bool switchToSimpleRecoveryModel)
		{
			clearLogCaller.CallAsync(new object[] { switchToSimpleRecoveryModel }, null, null, null);
		}

		public void ClearDb()
		{
			clearDbCaller.CallAsync(new object[0], null, null, null);
		}

		public void CleanEvents()
		{
			cleanEventsCaller.CallAsync(new object[0], null, null, null);
		}

		public IServiceMethodCall<object> SetDbMaintenanceSettings(BackupSettings backupSettings, CleanEventsSettings cleanEventsSettings)
		{
			return setDbMaintenanceSettingsCaller.CreateCall<object>(backupSettings, cleanEventsSettings);
		}

		public IServiceMethodCall<object> RemoveBackup(string fileName)
		{
			return removeBackupCaller.CreateCall<object>(fileName);
		}
	}
}
