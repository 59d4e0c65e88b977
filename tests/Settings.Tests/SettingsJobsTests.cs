using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.UI.Common.Managers;
using Brarovo.UI.DbMaintenance;
using Brarovo.UI.Franchise;
using Data.Tests;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using Xunit;
using static Settings.Tests.Screens;

namespace Settings.Tests
{
    /// <summary>
    /// The settings screens of 014, opened from the start program's main window, against the server stand-in
    /// and the data of its Seed.txt; the start program's start while the server is down.
    /// </summary>
    public class SettingsJobsTests
    {
        private static void Click(object owner, string button)
        {
            Field<SimpleButton>(owner, button).PerformClick();
        }

        [Fact]
        public void SystemSettingsAreSavedAndComeBackOnReopening()
        {
            using (var screens = new Screens())
            {
                var page = screens.Open<SystemSettings>(new SystemSettingsTab("System"));
                Assert.Equal(30m, Field<SpinEdit>(page, "spinPeriodLengthDays").Value);
                Assert.Equal(180m, Field<SpinEdit>(page, "spinPeriodLogsDay").Value);
                Field<SpinEdit>(page, "spinPeriodLengthDays").Value = 45;
                Field<SpinEdit>(page, "spinPeriodLogsDay").Value = 200;
                Field<CheckEdit>(page, "checkDailyCacheSaving").Checked = true;
                Field<SpinEdit>(page, "spinEditCacheDays").Value = 12;
                var holder = Field<PropertyGrid>(page, "propertyGridSettings").SelectedObject;
                TypeDescriptor.GetProperties(holder)["smtp-port"].SetValue(holder, 2525);
                Field<ButtonsPanelControl>(page, "buttonsPanelControl").ButtonSaveAndClose.PerformClick();

                Assert.Equal(45, screens.Run.Store.All<CafeSetup>().Single().PeriodLengthDays);
                Assert.Equal("200", screens.Run.Store.Setting("max-log-file-age-days"));
                Assert.True(File.Exists(Path.Combine(screens.Home, "config.xml")));
                page = screens.Open<SystemSettings>(new SystemSettingsTab("System"));
                Assert.Equal(45m, Field<SpinEdit>(page, "spinPeriodLengthDays").Value);
                Assert.Equal(200m, Field<SpinEdit>(page, "spinPeriodLogsDay").Value);
                Assert.Equal(12m, Field<SpinEdit>(page, "spinEditCacheDays").Value);
                holder = Field<PropertyGrid>(page, "propertyGridSettings").SelectedObject;
                Assert.Equal(2525, TypeDescriptor.GetProperties(holder)["smtp-port"].GetValue(holder));
            }
        }

        [Fact]
        public void CostCorrectionScheduleIsStoredAsCronReadsBackAndAnInvalidOneIsRefused()
        {
            using (var screens = new Screens())
            {
                var page = screens.Open<SystemSettings>(new SystemSettingsTab("System"));
                var control = Field<CostCorrectionSettingsControl>(page, "costCorrectionSettingsControl");
                Assert.Equal(CostCorrectionType.WorkDay, control.CorrectionType);
                control.CorrectionType = CostCorrectionType.Schedule;
                control.CronExpression = "0 0 3 ? * 2,4";
                Field<ButtonsPanelControl>(page, "buttonsPanelControl").ButtonSaveAndClose.PerformClick();
                var stored = screens.Run.Store.All<CostCorrectionSettings>().Single();
                Assert.True(stored.DistributeCostCorrections);
                Assert.Equal("0 0 3 ? * 2,4", stored.CostCorrectionCron);

                page = screens.Open<SystemSettings>(new SystemSettingsTab("System"));
                control = Field<CostCorrectionSettingsControl>(page, "costCorrectionSettingsControl");
                Assert.Equal(CostCorrectionType.Schedule, control.CorrectionType);
                Assert.True(Field<CheckEdit>(control, "radioButtonWeekly").Checked);
                Assert.Equal("0 0 3 ? * 2,4", control.CronExpression);

                Field<CheckEdit>(control, "radioButtonCron").Checked = true;
                var messages = Answering(DialogResult.OK, () => Field<ButtonsPanelControl>(page, "buttonsPanelControl").ButtonSave.PerformClick());
                Assert.Contains("Введите выражение cron", messages);
                Assert.Equal("0 0 3 ? * 2,4", stored.CostCorrectionCron);

                control.CorrectionType = CostCorrectionType.DontDistribute;
                Field<ButtonsPanelControl>(page, "buttonsPanelControl").ButtonSave.PerformClick();
                Assert.False(stored.DistributeCostCorrections);
                Assert.Equal(string.Empty, stored.CostCorrectionCron);
            }
        }

        [Fact]
        public void DbMaintenanceSavesItsSchedulesAndItsTasksRunOnTheServer()
        {
            using (var screens = new Screens())
            {
                var service = ServiceClientFactory.DBMaintenanceService;
                var page = screens.Open<DbMaintenanceControl>(new DbMaintenanceTab("DB"));
                Field<RadioGroup>(page, "rgSchedule").EditValue = BackupTimerSchedule.OnceADay;
                Field<TimeEdit>(page, "timeSchedule").Time = DateTime.Today.AddHours(2);
                Field<TimeEdit>(page, "timeEditDifference").Time = DateTime.Today.AddHours(1);
                Field<TimeEdit>(page, "timeEditLog").Time = DateTime.Today.AddMinutes(30);
                Field<CheckEdit>(page, "checkClearEvents").Checked = true;
                Field<ButtonsPanelControl>(page, "buttonsPanelControl1").ButtonSave.PerformClick();
                var setup = screens.Run.Store.All<CafeSetup>().Single();
                Assert.Equal(86400000L, setup.BackupSettings.BackupSchedule.Intervals[DatabaseBackupType.DATABASE]);
                Assert.Equal(3600000L, setup.BackupSettings.BackupSchedule.Intervals[DatabaseBackupType.DATABASE_DIFFERENTIAL]);
                Assert.Equal(1800000L, setup.BackupSettings.BackupSchedule.Intervals[DatabaseBackupType.LOG]);
                Assert.Equal(90, setup.CleanEventsSettings.EventsDaysToStore);

                Func<string, bool> logged = text =>
                {
                    lock (screens.Run.Store)
                    {
                        return screens.Run.Store.All<SystemEvent>().Any(e => e.Description == text);
                    }
                };
                Action<Action, string> run = (action, done) =>
                {
                    page.GetType().GetMethod("CheckCurrentDBState", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(page, null);
                    PumpUntil(() => Field<SimpleButton>(page, "sbBackupNow").Enabled);
                    action();
                    Assert.False(Field<SimpleButton>(page, "sbBackupNow").Enabled);
                    PumpUntil(() => logged(done) && service.GetDBMaintenanceCurrentTask().CallSync() == DBMaintenanceTaskType.Nothing);
                };
                var history = Field<GridView>(page, "gvHistory");
                run(() =>
                {
                    Click(page, "sbBackupNow");
                    Assert.Equal("Выполняется: Бэкап БД", Field<LabelControl>(page, "lblDBState").Text);
                }, "Backup done");
                Click(page, "sbRefreshBackups");
                PumpUntil(() => history.RowCount == 1);
                Assert.Equal("Maria Ivanova", history.GetRowCellValue(0, history.Columns["User"]));
                var file = (string)history.GetRowCellValue(0, history.Columns["FileName"]);
                history.FocusedRowHandle = 0;
                Click(page, "sbDeleteBackup");
                PumpUntil(() => history.RowCount == 0);
                Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backups", file)));

                run(() => Click(page, "sbRebuildIndexes"), "RebuildIndexes done");
                run(() => Answering(DialogResult.OK, () => Click(page, "sbClearLog")), "ClearLog done");
                Assert.Equal("SIMPLE", screens.Run.Store.Setting("recoveryModel"));
                run(() => Click(page, "sbClearDb"), "ClearDB done");
                run(() => Click(page, "sbCleanEventsNow"), "CleanEvents done");
                Assert.True(logged("3 old system events removed"));
                Assert.False(logged("Nightly backup made"));

                Field<CheckEdit>(page, "checkClearEvents").Checked = false;
                RemoteMethodCaller.ServerAddress = "http://127.0.0.1:" + ServerRun.FreePort() + "/";
                var buttons = Field<ButtonsPanelControl>(page, "buttonsPanelControl1");
                Assert.Contains("did not reach the server", Answering(DialogResult.OK, buttons.ButtonSave.PerformClick).Single());
                Assert.True(buttons.ButtonSave.Enabled);
            }
        }

        [Fact]
        public void FranchiseGroupsAreCreatedEditedDeletedRestoredAndPinged()
        {
            using (var screens = new Screens())
            {
                var page = screens.Open<FranchiseSettingsManager>(new FranchiseSettingsTab("Franchise"));
                var view = Field<GridView>(page, "gvFranchises");
                Assert.Equal(2, view.RowCount);
                view.FocusedRowHandle = 0;
                Click(page, "btnDeleteOrRestore");
                var refused = Answering(DialogResult.OK, () => Field<BarButtonItem>(page, "barButtonItemPingFranchise").PerformClick());
                Assert.EndsWith("Connection group Franchise Centre is not pinged from here", refused.Single());
                Click(page, "btnDeleteOrRestore");
                var department = EntityManager.INSTANCE.GetAll<DepartmentEntity>().First(d => d.NameLocal == "North restaurant");
                var messages = Answering(form =>
                {
                    var dialog = form as FranchiseConnectionGroupDialog;
                    if (dialog == null)
                    {
                        form.DialogResult = DialogResult.OK;
                        return;
                    }
                    var ok = Field<ButtonsPanelControl>(dialog, "buttonsPanel").ButtonOk;
                    ok.PerformClick();
                    Field<BrarovoTextEdit>(dialog, "txtName").Text = "West";
                    ok.PerformClick();
                    Field<CheckedCorporationObjectControl>(dialog, "chkDepartments").CheckItems(new object[] { department });
                    ok.PerformClick();
                }, () => Click(page, "btnCreate"));
                Assert.Equal(new[] { "Имя должно быть определено!", "Должен быть отмечен как минимум один отдел!" }, messages);
                Assert.Equal(3, view.RowCount);
                var west = screens.Run.Store.All<ConnectionGroup>().Single(g => g.Name == "West");
                Assert.Equal(new[] { department.Id }, west.Departments.Select(d => d.Id));

                view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).Single(h => ((ConnectionGroup)view.GetRow(h)).Name == "West");
                Click(page, "btnDeleteOrRestore");
                Assert.True(west.Deleted);
                Assert.Equal("Восстановить", Field<SimpleButton>(page, "btnDeleteOrRestore").Text);
                Click(page, "btnDeleteOrRestore");
                Assert.False(west.Deleted);

                messages = Answering(DialogResult.OK, () => Field<BarButtonItem>(page, "barButtonItemPingFranchise").PerformClick());
                Assert.Equal(new[] { "Сообщение отослано" }, messages);
                var tabs = Field<XtraTabControl>(page, "xtraTabControl");
                tabs.SelectedTabPage = Field<XtraTabPage>(page, "xtraTabPagePingMessages");
                var tree = Field<TreeList>(page, "treeListPingMessages");
                Assert.Equal("West", tree.Rows[0].Cells[2].Value);
                var period = Field<PeriodControl>(page, "periodControlPingMessages");
                period.DateFrom = new DateTime(2024, 5, 1);
                period.DateTo = new DateTime(2024, 5, 31);
                Click(page, "btnRefreshPingMessages");
                Assert.Equal(new object[] { "Ping", "Pong" }, tree.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value));
            }
        }

        [Fact]
        public void SystemEventsLoadForThePeriodAndTheSearchBoxFiltersThem()
        {
            using (var screens = new Screens())
            {
                screens.Run.Store.Save(new SystemEvent(Guid.NewGuid(), DateTime.Now, SystemEventType.ERROR, "Kitchen printer is off"));
                screens.Run.Store.Save(new SystemEvent(Guid.NewGuid(), DateTime.Now, SystemEventType.USER_LOGGED_IN, "Ivan Petrov logged in"));
                var page = screens.Open<SystemEventsPage>(new SystemEventsPageTab("Events"));
                var view = Field<GridView>(page, "gridEventsView");
                Assert.Equal(2, view.RowCount);
                Field<SearchTextEdit>(page, "searchTextEdit").Text = "PRINTER";
                Assert.Equal(1, view.RowCount);
                Assert.Equal("Ошибка", view.GetRowCellValue(0, view.Columns["Type"]));
                Field<SearchTextEdit>(page, "searchTextEdit").Text = string.Empty;
                Assert.Equal(2, view.RowCount);
            }
        }

        private sealed class RestartRecorder : AppManager
        {
            public bool Restarted { get; private set; }

            protected override void RestartProcess()
            {
                Restarted = true;
            }
        }

        [Fact]
        public void EntityCacheIsClearedWithARestartAndOldCacheFoldersGo()
        {
            using (var screens = new Screens())
            {
                EntityManager.INSTANCE = new RMSEntityManager();
                Assert.NotNull(CafeSetup.INSTANCE);
                var cache = RMSEntityManager.GetCacheFilePath();
                Assert.True(File.Exists(cache));
                var old = Path.Combine(Path.GetDirectoryName(cache), "2020-01-01");
                var recent = Path.Combine(Path.GetDirectoryName(cache), DateTime.Today.ToString("yyyy-MM-dd"));
                foreach (var folder in new[] { old, recent })
                {
                    Directory.CreateDirectory(folder);
                    File.Copy(cache, Path.Combine(folder, "entities.xml"));
                }
                Directory.SetLastWriteTime(old, DateTime.Now.AddDays(-40));
                EntitiesCacheCleaner.ClearOldCache();
                Assert.False(Directory.Exists(old));
                Assert.True(Directory.Exists(recent));

                var app = new RestartRecorder();
                AppManager.Instance = app;
                Answering(DialogResult.No, EntitiesCacheCleaner.Clear);
                Assert.True(File.Exists(cache));
                Assert.False(app.Restarted);
                Answering(DialogResult.Yes, EntitiesCacheCleaner.Clear);
                Assert.False(File.Exists(cache));
                Assert.True(app.Restarted);

                EntityManager.INSTANCE = new EntityManager();
                Assert.Throws<BrarovoException>(() => EntitiesCacheCleaner.Clear());
            }
        }

        [Fact]
        public void WhileTheServerIsDownTheProgramSaysItCannotReachItAndEnds()
        {
            using (new Screens())
            {
                RemoteMethodCaller.ServerAddress = "http://127.0.0.1:" + ServerRun.FreePort() + "/";
                var main = typeof(MainForm).Assembly.GetType("Brarovo.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                var messages = Answering(DialogResult.OK, () => main.Invoke(null, null));
                Assert.Contains("did not reach the server", Assert.Single(messages));
            }
        }
    }
}
