/*
 * Stands in for the server's "dbMaintenance" service (client: Brarovo.Data's DBMaintenanceService). The
 * stand-in's database is its entity store: a backup writes the store's entities to a file in Backups/
 * beside the program, the backup list is that folder, removing a backup deletes its file, and cleaning
 * events removes the old system events. Tasks that only a database server could do (rebuilding indexes,
 * clearing the log, shrinking, restarting) take their time (the setting maintenanceTaskSeconds, else 3 s) and
 * change nothing. One task runs at a time; GetDBMaintenanceCurrentTask says which.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Brarovo.Data;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace BrarovoServer.Services
{
    [Service("dbMaintenance")]
    public class DBMaintenanceService
    {
        private readonly EntityStore store;
        private readonly string backupFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backups");
        private DBMaintenanceTaskType currentTask = DBMaintenanceTaskType.Nothing;
        private bool lastFullBackupOK = true;

        public DBMaintenanceService(EntityStore store)
        {
            this.store = store;
        }

        public bool IsAutobackupsEnabled()
        {
            return store.Setting("autobackupsEnabled") == "true";
        }

        public DBBackupStatus GetLastBackupStatus()
        {
            // The stand-in makes no differential or log backups, so none of them failed.
            return new DBBackupStatus(lastFullBackupOK, true);
        }

        public Dictionary<string, DBBackupInfo> GetBackupsList()
        {
            Directory.CreateDirectory(backupFolder);
            return new DirectoryInfo(backupFolder).GetFiles("*.bak").OrderBy(f => f.Name).ToDictionary(f => f.Name, f =>
            {
                var parts = Path.GetFileNameWithoutExtension(f.Name).Split('_');
                var mode = parts[3] == "auto" ? BackupMode.Auto : BackupMode.Manual;
                var user = parts.Length > 4 ? store.Get<User>(new Guid(parts[4])) : null;
                return new DBBackupInfo(f.Name, f.LastWriteTime, mode, f.Length, user);
            });
        }

        public Dictionary<DBInfoParameter, string> GetDBInfo()
        {
            var data = Encoding.UTF8.GetByteCount(Dump().ToString());
            return new Dictionary<DBInfoParameter, string>
            {
                { DBInfoParameter.DATABASE_NAME, store.Setting("databaseName") },
                { DBInfoParameter.SERVER_VERSION, "Brarovo server stand-in" },
                { DBInfoParameter.RECOVERY_MODEL, store.Setting("recoveryModel") },
                { DBInfoParameter.DATA_FILE_SIZE, (data / 1024.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " KB" },
                { DBInfoParameter.LOG_FILE_SIZE, (store.Revision / 10.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + " MB" },
                { DBInfoParameter.EVENTS_COUNT, store.All<SystemEvent>().Count().ToString() }
            };
        }

        public DBMaintenanceTaskType GetDBMaintenanceCurrentTask()
        {
            return currentTask;
        }

        public void AutoBackupNow()
        {
            Run(DBMaintenanceTaskType.Backup, () => Backup("auto", null));
        }

        public void ManualBackupNow()
        {
            Run(DBMaintenanceTaskType.Backup, () => Backup("manual", store.Setting("backOfficeUser")));
        }

        public void RestartDB()
        {
            Run(DBMaintenanceTaskType.RestartDB, () => { });
        }

        public void RebuildIndexes(bool online)
        {
            Run(DBMaintenanceTaskType.RebuildIndexes, () => { });
        }

        public void ClearLog(bool switchToSimpleRecoveryModel)
        {
            Run(DBMaintenanceTaskType.ClearLog, () =>
            {
                if (switchToSimpleRecoveryModel)
                    store.SetSetting("recoveryModel", "SIMPLE");
            });
        }

        public void ClearDb()
        {
            Run(DBMaintenanceTaskType.ClearDB, () => { });
        }

        /// <summary>
        /// Removes the system events older than the days kept, at most the configured days of them at once.
        /// </summary>
        public void CleanEvents()
        {
            Run(DBMaintenanceTaskType.CleanEvents, () =>
            {
                var settings = store.All<CafeSetup>().Single().CleanEventsSettings;
                if (settings.EventsDaysToStore == 0)
                    return;
                var keepFrom = DateTime.Today.AddDays(-settings.EventsDaysToStore);
                var old = store.All<SystemEvent>().Where(e => e.DateTimeServer < keepFrom).ToList();
                if (settings.MaxEventDaysToClean > 0 && old.Count > 0)
                {
                    var until = old.Min(e => e.DateTimeServer).Date.AddDays(settings.MaxEventDaysToClean);
                    old = old.Where(e => e.DateTimeServer < until).ToList();
                }
                old.ForEach(e => store.Remove(e.Id));
                SystemService.Log(store, SystemEventType.DB_MAINTENANCE, old.Count + " old system events removed");
            });
        }

        public void SetDbMaintenanceSettings(BackupSettings backupSettings, CleanEventsSettings cleanEventsSettings)
        {
            var cafeSetup = store.All<CafeSetup>().Single();
            cafeSetup.BackupSettings = backupSettings;
            cafeSetup.CleanEventsSettings = cleanEventsSettings;
            store.Save(cafeSetup);
            SystemService.Log(store, SystemEventType.SETTINGS_CHANGED, "DB maintenance settings saved");
        }

        public void RemoveBackup(string fileName)
        {
            var path = Path.Combine(backupFolder, Path.GetFileName(fileName));
            if (!File.Exists(path))
                throw new FileNotFoundException("No backup " + fileName);
            File.Delete(path);
            SystemService.Log(store, SystemEventType.DB_MAINTENANCE, "Backup " + fileName + " removed");
        }

        private void Run(DBMaintenanceTaskType task, Action work)
        {
            if (currentTask != DBMaintenanceTaskType.Nothing)
                throw new InvalidOperationException("The database is busy: " + currentTask);
            currentTask = task;
            var duration = TimeSpan.FromSeconds(double.Parse(store.Setting("maintenanceTaskSeconds") ?? "3", System.Globalization.CultureInfo.InvariantCulture));
            new Thread(() =>
            {
                Thread.Sleep(duration);
                lock (store)
                {
                    try
                    {
                        work();
                        SystemService.Log(store, SystemEventType.DB_MAINTENANCE, task + " done");
                    }
                    catch (Exception ex)
                    {
                        SystemService.Log(store, SystemEventType.ERROR, task + " failed: " + ex.Message);
                    }
                    finally
                    {
                        currentTask = DBMaintenanceTaskType.Nothing;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        private void Backup(string mode, string userId)
        {
            Directory.CreateDirectory(backupFolder);
            var name = "brarovo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + mode + (userId != null ? "_" + userId : string.Empty) + ".bak";
            try
            {
                Dump().Save(Path.Combine(backupFolder, name));
                lastFullBackupOK = true;
            }
            catch (IOException)
            {
                lastFullBackupOK = false;
                throw;
            }
            var backups = new DirectoryInfo(backupFolder).GetFiles("*.bak").OrderByDescending(f => f.Name).ToList();
            var keep = store.All<CafeSetup>().Single().BackupSettings.NumberOfBackups;
            if (keep > 0)
                backups.Skip(keep).ToList().ForEach(f => f.Delete());
        }

        private System.Xml.Linq.XElement Dump()
        {
            return Serializer.ToXml("backup", store.All<Entity>().ToList());
        }
    }
}
