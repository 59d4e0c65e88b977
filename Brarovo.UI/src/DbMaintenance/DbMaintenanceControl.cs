/*
 * A WinForms user control that edits database backup and event-cleaning settings, shows database
 * information and backup history, and starts server maintenance tasks. On construction it loads
 * the stored settings into the editors through SetScheduleUI, then starts asynchronous requests
 * for database info, the backup list and the current server task. Two timers keep polling the busy
 * state and the last backup result. Editor change handlers funnel into OnChanged, which sets the
 * dirty flag and gates the save buttons through IsCorrectedIntervals. Save turns the editors back
 * into schedule objects and sends both settings sets to the server in one call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using log4net;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Common.ValidatableControl;
using AsyncErrorHandler = Brarovo.Data.AsyncErrorHandler;
using CheckEdit = DevExpress.XtraEditors.CheckEdit;
using ServiceClientFactory = Brarovo.Data.ServiceClientFactory;
using VGridControl = DevExpress.XtraVerticalGrid.VGridControl;

namespace Brarovo.UI.DbMaintenance
{
    public class DbMaintenanceControl : DevExpress.XtraEditors.XtraUserControl, ICheckForClose
    {
        #region Members
        /// <summary>
        /// Dirty flag. OnChanged sets it; a successful Save clears it. The close checker reads it,
        /// and EnableSaveButton uses it to decide whether the save buttons can be pressed.
        /// </summary>
        bool changed;
        /// <summary>
        /// Rows bound to the backup history grid. OnGetBackupsList clears and refills this same
        /// list instance, then refreshes the view, so the grid keeps its data source.
        /// </summary>
        readonly List<DBBackupInfo> backupInfo = new List<DBBackupInfo>();
        static readonly ILog LOG = LogManager.GetLogger(typeof(DbMaintenanceControl));
        /// <summary>
        /// Error text that IsCorrectedIntervals attaches to the log interval label when the
        /// differential interval is not later than the log interval.
        /// </summary>
        static readonly string ERR_INTERVAL = Properties.Resources.DBMaitenanceIntervalOfPartBackupsMustBeGreaterThanLogBackups;
        /// <summary>
        /// Day captions in Monday-first order, so an index here is a day's position in the week
        /// with Monday as 0. SetScheduleUI and Save convert between this index and DayOfWeek, where
        /// Sunday is 0.
        /// </summary>
        readonly string[] days_of_week = {
            Properties.Resources.DBMaitenanceDaysOfWeekMonday,
            Properties.Resources.DBMaitenanceDaysOfWeekTuesday,
            Properties.Resources.DBMaitenanceDaysOfWeekWednesday,
            Properties.Resources.DBMaitenanceDaysOfWeekThursday,
            Properties.Resources.DBMaitenanceDaysOfWeekFriday,
            Properties.Resources.DBMaitenanceDaysOfWeekSaturday,
            Properties.Resources.DBMaitenanceDaysOfWeekSunday
        };
        /// <summary>
        /// Rows bound to the database info grid, refilled in place by OnGetDBInfo.
        /// </summary>
        readonly List<NameValuePair> dbInfo = new List<NameValuePair>();
        /// <summary>
        /// Re-entrancy guards, one slot per request kind: 0 is the backup list, 1 is the database
        /// info, 2 is the timer poll of the current task, and 3 is raised around the synchronous
        /// busy check in areWeWorking. A request whose slot is already set is skipped until its
        /// callback clears the slot.
        /// </summary>
        readonly bool[] inRequest = new bool[4];
        /// <summary>
        /// Stored schedule intervals are compared with these two spans to decide whether the saved
        /// full backup runs daily or weekly.
        /// </summary>
        static readonly TimeSpan oneDay = new TimeSpan(1, 0, 0, 0);
        static readonly TimeSpan week = new TimeSpan(7, 0, 0, 0);

        /// <summary>
        /// Radio items whose values are BackupTimerSchedule members. Code elsewhere casts
        /// rgSchedule.EditValue back to that enum, so every item must carry such a value.
        /// </summary>
        readonly RadioGroupItem rg_item_never = new RadioGroupItem(BackupTimerSchedule.Never, Properties.Resources.DBMaitenanceBackupTimerSheduleNever);
        readonly RadioGroupItem rg_item_one_per_day = new RadioGroupItem(BackupTimerSchedule.OnceADay, Properties.Resources.DBMaitenanceBackupTimerSheduleOnceADay);
        readonly RadioGroupItem rg_item_one_per_week = new RadioGroupItem(BackupTimerSchedule.OnceAWeek, Properties.Resources.DBMaitenanceBackupTimerSheduleOnceAWeek);

        /// <summary>
        /// Read once from the server in the constructor. It decides whether the backup status timer
        /// runs and whether the auto backup button may ever be enabled.
        /// </summary>
        private readonly bool autobackupsEnabled;

        /// <summary>
        /// Times of day for scheduled event cleaning. The vertical grid shows them through
        /// CustomUnboundData. Any add, remove or item change raises ListChanged, which marks the
        /// control dirty.
        /// </summary>
        private readonly BindingList<TimeSpan> eventsCleaningTimesOfDay = new BindingList<TimeSpan>();

        /// <summary>
        /// Handles the unsaved-changes prompt on close. It uses the dirty flag, Save and
        /// IsCorrectedIntervals passed in by the constructor.
        /// </summary>
        private readonly ICheckForClose closeChecker;

        /// <summary>
        /// Controls that are enabled only while both event cleaning and its schedule are switched
        /// on. UpdateCleanEventsControlsState excludes them from the blanket enable pass over the
        /// group.
        /// </summary>
        private readonly Control[] isScheduleActiveDependantControls;
        /// <summary>
        /// Controls that are enabled only while both event cleaning and the maximum-days limit are
        /// switched on.
        /// </summary>
        private readonly Control[] isMaxEventDaysToCleanDependantControls;

        #endregion

        #region Designer fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupScheduleSetup;
        private DevExpress.XtraEditors.LabelControl lblDBState;
        private System.Windows.Forms.Timer timerDBState;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControlFullBackup;
        private DevExpress.XtraEditors.TimeEdit timeSchedule;
        private DevExpress.XtraEditors.RadioGroup rgDayOfWeek;
        private DevExpress.XtraEditors.RadioGroup rgSchedule;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit spinBackupNum;
        private DevExpress.XtraEditors.SimpleButton sbBackupNow;
        private System.Windows.Forms.GroupBox groupService;
        private DevExpress.XtraEditors.SimpleButton sbRebuildIndexes;
        private DevExpress.XtraEditors.SimpleButton sbRestartBD;
        private DevExpress.XtraEditors.SimpleButton sbClearLog;
        private System.Windows.Forms.GroupBox gropuInfo;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid gridInfo;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView gvInfo;
        private DevExpress.XtraGrid.Columns.GridColumn clmnName;
        private DevExpress.XtraGrid.Columns.GridColumn clmnValue;
        private System.Windows.Forms.GroupBox groupBackupHistory;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid gridBackupHistory;
        private Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView gvHistory;
        private DevExpress.XtraGrid.Columns.GridColumn clmnFileName;
        private DevExpress.XtraGrid.Columns.GridColumn clmnDate;
        private DevExpress.XtraGrid.Columns.GridColumn clmnType;
        private DevExpress.XtraGrid.Columns.GridColumn clmnSize;
        private DevExpress.XtraGrid.Columns.GridColumn clmnUser;
        private System.Windows.Forms.PictureBox processPicture;
        private DevExpress.XtraEditors.SimpleButton sbDeleteBackup;
        private DevExpress.XtraEditors.CheckEdit checkRebuildIndexes;
        public DevExpress.XtraEditors.LabelControl labelDays;
        public DevExpress.XtraEditors.SpinEdit spinSaveEventsDays;
        public DevExpress.XtraEditors.LabelControl labelDays1;
        public DevExpress.XtraEditors.CheckEdit checkClearEvents;
        private DevExpress.XtraEditors.LabelControl dbInfoLoadingLabel;
        private DevExpress.XtraEditors.LabelControl labelControlLog;
        private DevExpress.XtraEditors.LabelControl labelControlDifference;
        public DevExpress.XtraEditors.LabelControl labelControlDifferenceHM;
        public DevExpress.XtraEditors.LabelControl labelControlLogHM;
        private DevExpress.XtraEditors.TimeEdit timeEditLog;
        private DevExpress.XtraEditors.TimeEdit timeEditDifference;
        private System.Windows.Forms.ErrorProvider errorProviderInterval;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton sbRefreshBackups;
        private DevExpress.XtraEditors.SimpleButton sbAutoBackupNow;
        private System.Windows.Forms.GroupBox groupBackupStatus;
        private DevExpress.XtraEditors.LabelControl labelBackupStatus;
        private DevExpress.XtraEditors.LabelControl labelFullBackupStatus;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.Timer timerBackupState;
        private DevExpress.XtraEditors.SimpleButton sbClearDb;
        private DevExpress.XtraEditors.SimpleButton sbRefreshDbInfo;
        private System.Windows.Forms.GroupBox groupClearEvents;
        private DevExpress.XtraEditors.CheckEdit chkIsScheduleActive;
        private DevExpress.XtraScheduler.UI.WeekDaysCheckEdit weekDaysCheckEditCleanEvents;
        private DevExpress.XtraVerticalGrid.VGridControl vGridControlCleanEventsTimesOfDay;
        private DevExpress.XtraVerticalGrid.Rows.EditorRow row;
        private DevExpress.XtraEditors.SimpleButton sbCleanEventsNow;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEditCleanEventsTimeOfDay;
        private DevExpress.XtraEditors.SimpleButton sbDeleteCleanEventsTimeOfDay;
        private DevExpress.XtraEditors.SimpleButton sbAddCleanEventsTimeOfDay;
        private Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl buttonsPanelControl1;
        private DevExpress.XtraEditors.CheckEdit chkMaxEventDaysToClean;
        public DevExpress.XtraEditors.SpinEdit spinMaxEventDaysToClean;
        public DevExpress.XtraEditors.LabelControl labelDays2;

        #endregion

        #region constructor

        public DbMaintenanceControl()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so the server is never called and the
            // dependant-control arrays and close checker stay null.
            if (VsHelper.IsDesigntime)
            {
                return;
            }

            isScheduleActiveDependantControls = new Control[]
            {
                sbAddCleanEventsTimeOfDay, sbDeleteCleanEventsTimeOfDay,
                vGridControlCleanEventsTimesOfDay,
                weekDaysCheckEditCleanEvents
            };

            isMaxEventDaysToCleanDependantControls = new Control[]
            {
                labelDays2, spinMaxEventDaysToClean
            };

            // The close checker gets delegates, so it always reads the current dirty state and
            // runs the same Save path as the save buttons.
            closeChecker = new CheckForCloseImpl(
                this,
                () => changed,
                Save,
                IsCorrectedIntervals);

            // Blocking server call. It must finish before the timers and the auto backup button
            // are configured below.
            autobackupsEnabled = ServiceClientFactory.DBMaintenanceService.IsAutobackupsEnabled().CallSync();

            CheckCurrentDBState();
            timerDBState.Start();
            // When autobackups are off, the status timer is not started, and the auto backup
            // button starts disabled. SetUIState later keeps it disabled by using the same flag.
            if (autobackupsEnabled)
                timerBackupState.Enabled = true;
            else
                sbAutoBackupNow.Enabled = false;

            // Radio values are the array indexes 0 to 6, Monday first. This is the numbering that
            // SetScheduleUI writes and Save reads.
            for (var i = 0; i < days_of_week.Length; i++)
            {
                var day = new RadioGroupItem(i, days_of_week[i]);
                rgDayOfWeek.Properties.Items.Add(day);
            }
            // The schedule items must exist before SetScheduleUI assigns rgSchedule.EditValue, and
            // UpdateCurrentBackupState casts that value later on.
            rgSchedule.Properties.Items.Add(rg_item_never);
            rgSchedule.Properties.Items.Add(rg_item_one_per_week);
            rgSchedule.Properties.Items.Add(rg_item_one_per_day);

            SetScheduleUI(true);

            gridInfo.DataSource = dbInfo;
            gridBackupHistory.DataSource = backupInfo;
            vGridControlCleanEventsTimesOfDay.DataSource = eventsCleaningTimesOfDay;

            // These three refreshes run after the editors are loaded. UpdateCurrentBackupState
            // depends on rgSchedule already holding a schedule value.
            UpdateDBInfo();
            UpdateBackupInfo();
            UpdateCurrentBackupState();

            gridInfo.UpdateSettings();
            gridBackupHistory.UpdateSettings();

            // Subscribed only after SetScheduleUI has filled the list, so loading the stored times
            // does not count as a user edit.
            eventsCleaningTimesOfDay.ListChanged += eventsCleaningTimesOfDay_ListChanged;

            // Editor change handlers fired while loading the stored values, so the dirty flag is
            // reset and the save buttons are disabled again.
            changed = false;
            EnableSaveButton();
        }

        ~DbMaintenanceControl()
        {
            Dispose(false);
        }

        public bool CheckForClose()
        {
            return closeChecker.CheckForClose();
        }

        protected override void Dispose(bool disposing)
        {
            // The polling timers are stopped before the components are disposed, so no tick
            // handler runs against controls that are being torn down.
            timerDBState.Stop();
            timerBackupState.Stop();
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            GC.SuppressFinalize(this);
        }
        #endregion constructor

        #region Private methods

        private void OnChanged()
        {
            changed = true;
            EnableSaveButton();
        }

        /// <summary>
        /// The save buttons are enabled only when there are unsaved changes and the interval rule
        /// holds. Calling this also refreshes the interval error marker as a side effect.
        /// </summary>
        private void EnableSaveButton()
        {
            if (changed && IsCorrectedIntervals())
            {
                buttonsPanelControl1.ButtonSaveAndClose.Enabled = buttonsPanelControl1.ButtonSave.Enabled = true;
            }
            else
            {
                buttonsPanelControl1.ButtonSaveAndClose.Enabled = buttonsPanelControl1.ButtonSave.Enabled = false;
            }
        }

        void UpdateBackupInfo()
        {
            // Slot 0 stays set until a callback clears it. Repeated refresh clicks while a request
            // is pending are ignored.
            if (inRequest[0])
                return;
            inRequest[0] = true;
            ServiceClientFactory.DBMaintenanceService.GetBackupsList(OnAsyncGetBackupListError, OnGetBackupsList);
        }

        /// <summary>
        /// Called from the constructor and every tick of the status timer. When autobackups are off
        /// or the schedule is Never, both labels show the "off" text in gray and the server is not
        /// asked. Otherwise it makes a blocking call and colors each label green or dark red.
        /// </summary>
        void UpdateCurrentBackupState()
        {
            if (!autobackupsEnabled || ((BackupTimerSchedule)rgSchedule.EditValue).Equals(BackupTimerSchedule.Never))
            {
                labelFullBackupStatus.Text = Properties.Resources.DBMaintenanceBackupsOff;
                labelFullBackupStatus.ForeColor = Color.Gray;
                labelBackupStatus.Text = Properties.Resources.DBMaintenanceBackupsOff;
                labelBackupStatus.ForeColor = Color.Gray;
                return;
            }
            var backup_state = ServiceClientFactory.DBMaintenanceService.GetLastBackupStatus().CallSync();
            if (backup_state.LastFullBackupOK)
            {
                labelFullBackupStatus.Text = Properties.Resources.DBMaintenanceLastBackupOk;
                labelFullBackupStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                labelFullBackupStatus.Text = Properties.Resources.DBMaintenanceLastBackupError;
                labelFullBackupStatus.ForeColor = System.Drawing.Color.DarkRed;
            }
            if (backup_state.LastPartLogBackupOK)
            {
                labelBackupStatus.Text = Properties.Resources.DBMaintenanceLastBackupOk;
                labelBackupStatus.ForeColor = System.Drawing.Color.Green;
            }
            else
            {
                labelBackupStatus.Text = Properties.Resources.DBMaintenanceLastBackupError;
                labelBackupStatus.ForeColor = System.Drawing.Color.DarkRed;
            }
        }

        /// <summary>
        /// Error callback for the backup list. It clears the request slot and only logs a warning,
        /// so the grid keeps whatever it last showed.
        /// </summary>
        void OnAsyncGetBackupListError(bool error, Exception exception)
        {
            inRequest[0] = false;
            if (error)
            {
                LOG.Warn(Properties.Resources.DBMaitenanceCantGetInfoOfBackupListError);
            }
        }

        /// <summary>
        /// The dictionary keys are not used; each value becomes one grid row. An entry without a
        /// user is shown as automatic. Entries whose conversion throws are skipped, so the
        /// remaining entries still load.
        /// </summary>
        void OnGetBackupsList(Dictionary<string, Brarovo.Data.DBBackupInfo> returnValue)
        {
            if (returnValue != null)
            {
                inRequest[0] = false;
                if (gvHistory != null)
                {
                    backupInfo.Clear();
                    foreach (KeyValuePair<string, Brarovo.Data.DBBackupInfo> pair in returnValue)
                    {
                        try
                        {
                            backupInfo.Add(new DBBackupInfo(pair.Value.FileName,
                                pair.Value.Date.GetValueOrFakeDefault(),
                                pair.Value.Mode.ToString(),
                                pair.Value.FullSize,
                                pair.Value.User != null ? pair.Value.User.NameLocal : Properties.Resources.DBBackupInfoUserAutomatic));
                        }
                        catch
                        {
                        }
                    }
                    gvHistory.RefreshData();
                }
            }
        }

        /// <summary>
        /// The grid is disabled and the loading label shown only on the first load, while no rows
        /// exist yet. Later refreshes leave the old rows visible until new data arrives.
        /// </summary>
        void UpdateDBInfo()
        {
            if (inRequest[1])
                return;
            inRequest[1] = true;
            if (dbInfo.Count == 0)
            {
                gridInfo.Enabled = false;
                dbInfoLoadingLabel.Visible = true;
            }
            ServiceClientFactory.DBMaintenanceService.GetDBInfo(OnAsyncGetDBInfoError, OnGetDBInfo);
        }

        /// <summary>
        /// Rebuilds the info rows from the server result, dropping parameters listed in the visual
        /// configuration as not allowed. The loading label is hidden only if the server returned at
        /// least one parameter. With an empty result the grid is re-enabled but the label stays up.
        /// </summary>
        void OnGetDBInfo(Dictionary<DBInfoParameter, string> returnValue)
        {
            inRequest[1] = false;
            if (gvInfo != null && gridInfo != null) {
                gridInfo.Enabled = true;
                if (returnValue.Count > 0)
                    dbInfoLoadingLabel.Visible = false;
                dbInfo.Clear();
                foreach (KeyValuePair<DBInfoParameter, string> pair in returnValue)
                {
                    if (!VisualConfiguration.INSTANCE.NotAllowedParameters.Contains(pair.Key))
                        dbInfo.Add(new NameValuePair(pair.Key.GetLocalName(), pair.Value));
                }
                gvInfo.RefreshData();
                gridInfo.RefreshDataSource();
                gridInfo.Refresh();
            }
        }

        void OnAsyncGetDBInfoError(bool error, Exception exception)
        {
            inRequest[1] = false;
            if (error)
            {
                LOG.Warn(Properties.Resources.DBMaitenanceCantGetDBInfoError);
            }
        }

        /// <summary>
        /// Fires every 10000 ms, as set in the designer, and reflects the server's current task in
        /// the buttons.
        /// </summary>
        void timerDBState_Tick(object sender, EventArgs e)
        {
            CheckCurrentDBState();
        }

        /// <summary>
        /// Asynchronous poll guarded by slot 2. Both callbacks clear the slot. Only the success
        /// callback updates the UI; a failure just logs a warning.
        /// </summary>
        void CheckCurrentDBState()
        {
            if (inRequest[2])
                return;
            inRequest[2] = true;
            ServiceClientFactory.DBMaintenanceService.GetDBMaintenanceCurrentTask(
                (error, exception) =>
                {
                    inRequest[2] = false;
                    if (error)
                    {
                        LOG.Warn(Properties.Resources.DBMaitenanceCantGetServerStateInfo);
                    }
                }, returnValue =>
                {
                    inRequest[2] = false;
                    SetUIState(returnValue);
                });
        }

        /// <summary>
        /// Blocking check run before starting a task. If the server reports any task other than
        /// Nothing, it shows a message naming that task and returns true, so the caller does not
        /// start another one.
        /// </summary>
        private bool areWeWorking()
        {
            inRequest[3] = true;
            var result = ServiceClientFactory.DBMaintenanceService.GetDBMaintenanceCurrentTask().CallSync(); 
            inRequest[3] = false;
            if (!result.Equals(DBMaintenanceTaskType.Nothing))
            {
                GuiUtil.ShowMessageBox(this, string.Format(Properties.Resources.DBMaitenanceCurrentlyBDPerformsTaskOf, GetCurrentJob(result)),
                    string.Empty, new[] { DialogResult.OK });
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a task kind to its localized caption. Nothing, and any kind not listed here, gives
        /// an empty string.
        /// </summary>
        static string GetCurrentJob(DBMaintenanceTaskType job)
        {
            switch (job)
            {
                case (DBMaintenanceTaskType.Backup):
                    return Properties.Resources.DBMaitenanceBDBackup;
                case (DBMaintenanceTaskType.ClearLog):
                    return Properties.Resources.DBMaitenanceDBLogsCleaning;
                case (DBMaintenanceTaskType.ClearDB):
                    return Properties.Resources.DBMaintenanceDBCleaning;
                case (DBMaintenanceTaskType.RebuildIndexes):
                    return Properties.Resources.DBMaitenanceIndexRestructuring;
                case (DBMaintenanceTaskType.RestartDB):
                    return Properties.Resources.DBMaitenanceDBServerRestart;
                case DBMaintenanceTaskType.CleanEvents:
                    return Properties.Resources.DBMaitenanceOldEventsCleaning;
            }
            return "";
        }

        /// <summary>
        /// While the server is busy, every task button is disabled and the progress picture is
        /// shown. When it is idle, the buttons come back, the auto backup button only if
        /// autobackups are enabled. The clean-events controls are updated last because they read
        /// processPicture.Visible.
        /// </summary>
        void SetUIState(DBMaintenanceTaskType state)
        {
            if (!state.Equals(DBMaintenanceTaskType.Nothing))
            {
                lblDBState.Text = string.Format(Properties.Resources.DBMaitenancePerformed, GetCurrentJob(state));
                sbBackupNow.Enabled = false;
                sbClearLog.Enabled = false;
                sbClearDb.Enabled = false;
                sbRebuildIndexes.Enabled = false;
                sbRestartBD.Enabled = false;
                sbAutoBackupNow.Enabled = false;
                processPicture.Visible = true;
            }
            else
            {
                lblDBState.Text = Properties.Resources.DBMaitenanceBDIsNotBusy;
                EnableSaveButton();
                sbBackupNow.Enabled = true;
                sbClearLog.Enabled = true;
                sbClearDb.Enabled = true;
                sbRebuildIndexes.Enabled = true;
                sbRestartBD.Enabled = true;
                sbAutoBackupNow.Enabled = autobackupsEnabled;
                processPicture.Visible = false;
                
            }

            UpdateCleanEventsControlsState();
        }

        /// <summary>
        /// With init set, it loads every editor from the shared setup and then applies the enable
        /// rules. Without it, only the enable rules for the current schedule choice are reapplied.
        /// The defaults are Never and Monday; they stay in place when no schedule is stored or the
        /// full interval is neither one day nor one week.
        /// </summary>
        private void SetScheduleUI(bool init)
        {
            if (init)
            {
                rgSchedule.EditValue = BackupTimerSchedule.Never;
                rgDayOfWeek.EditValue = 0;
                var now = DateTime.Today;
                var backup_schedule = CafeSetup.INSTANCE.BackupSettings.BackupSchedule;
                if (backup_schedule != null)
                {
                    long val;
                    if (backup_schedule.Intervals.TryGetValue(DatabaseBackupType.DATABASE, out val))
                    {
                        // The base date of the schedule becomes the time shown for the full
                        // backup. When no base date is stored, today at midnight is used.
                        timeSchedule.Time = backup_schedule.BaseDate ?? now;
                        var ts = TimeSpan.FromMilliseconds(val);
                        if (oneDay == ts)
                        {
                            rgSchedule.EditValue = BackupTimerSchedule.OnceADay;
                        }
                        else if (week == ts)
                        {
                            rgSchedule.EditValue = BackupTimerSchedule.OnceAWeek;
                            // Converts DayOfWeek to the Monday-first radio index. For example,
                            // Monday (1) gives (1+6)%7 = 0, and Sunday (0) gives 6.
                            rgDayOfWeek.EditValue = ((int)timeSchedule.Time.DayOfWeek + 6) % 7;
                        }
                    }
                    if (backup_schedule.Intervals.TryGetValue(DatabaseBackupType.DATABASE_DIFFERENTIAL, out val))
                    {
                        // Intervals are stored in milliseconds and shown as a time of day. For
                        // example, 14400000 ms is added to today's midnight, so the editor shows
                        // 04:00.
                        timeEditDifference.EditValue = now.AddMilliseconds(val);
                    }
                    if (backup_schedule.Intervals.TryGetValue(DatabaseBackupType.LOG, out val))
                    {
                        timeEditLog.EditValue = now.AddMilliseconds(val);
                    }
                }
                spinBackupNum.EditValue = CafeSetup.INSTANCE.BackupSettings.NumberOfBackups;
                checkRebuildIndexes.Checked = CafeSetup.INSTANCE.BackupSettings.RebuildIndexes;

                var settings = CafeSetup.INSTANCE.CleanEventsSettings;
                
                // A stored retention of 0 means event cleaning is off, so the checkbox is derived
                // from it.
                checkClearEvents.Checked = settings.EventsDaysToStore != 0;
                spinSaveEventsDays.Value = settings.EventsDaysToStore;

                chkIsScheduleActive.Checked = settings.IsScheduleActive;
                // Times are loaded in ascending order, and this happens before ListChanged is
                // subscribed in the constructor.
                eventsCleaningTimesOfDay.Set(settings.TimesOfDay.OrderBy(t => t));
                weekDaysCheckEditCleanEvents.WeekDays = settings.DaysOfWeek.ToSchedulerWeekDays();

                // A maximum of 0 means no limit, so the checkbox is derived from it.
                chkMaxEventDaysToClean.Checked = settings.MaxEventDaysToClean > 0;
                spinMaxEventDaysToClean.EditValue = settings.MaxEventDaysToClean;

                UpdateCleanEventsControlsState();
            }

            // Never disables every schedule editor. Weekly enables all of them. Daily enables all
            // except the day of week.
            if (((BackupTimerSchedule)rgSchedule.EditValue).Equals(BackupTimerSchedule.Never))
            {
                timeEditDifference.Enabled = false;
                timeEditLog.Enabled = false;
                spinBackupNum.Enabled = false;
                timeSchedule.Enabled = false;
                rgDayOfWeek.Enabled = false;
            }
            else if (((BackupTimerSchedule)rgSchedule.EditValue).Equals(BackupTimerSchedule.OnceAWeek))
            {
                timeEditDifference.Enabled = true;
                timeEditLog.Enabled = true;
                spinBackupNum.Enabled = true;
                timeSchedule.Enabled = true;
                rgDayOfWeek.Enabled = true;
            }
            else if (((BackupTimerSchedule)rgSchedule.EditValue).Equals(BackupTimerSchedule.OnceADay))
            {
                timeEditDifference.Enabled = true;
                timeEditLog.Enabled = true;
                spinBackupNum.Enabled = true;
                timeSchedule.Enabled = true;
                rgDayOfWeek.Enabled = false;
            }
        }

        /// <summary>
        /// Order of rules: the two dependant sets need both their own checkbox and the main
        /// cleaning checkbox. Clean-now also needs no task in progress, shown by the visible
        /// progress picture. Every other child of the group simply follows the main checkbox, which
        /// itself is never disabled here.
        /// </summary>
        private void UpdateCleanEventsControlsState()
        {
            foreach (var control in isScheduleActiveDependantControls)
            {
                control.Enabled = checkClearEvents.Checked && chkIsScheduleActive.Checked;
            }

            foreach (var control in isMaxEventDaysToCleanDependantControls)
            {
                control.Enabled = checkClearEvents.Checked && chkMaxEventDaysToClean.Checked;
            }

            sbCleanEventsNow.Enabled = checkClearEvents.Checked && !processPicture.Visible;

            foreach (var control in groupClearEvents.Controls.Cast<Control>()
                .Except(isScheduleActiveDependantControls)
                .Except(isMaxEventDaysToCleanDependantControls)
                .Except(sbCleanEventsNow.AsSequence())
                .Except(checkClearEvents.AsSequence()))
            {
                control.Enabled = checkClearEvents.Checked;
            }
        }

        /// <summary>
        /// Valid when the schedule is Never, or when the differential interval's time of day is
        /// later than the log interval's. For example, 04:00 against 01:00 passes, and 01:00
        /// against 01:00 fails. The error marker is cleared when the rule passes or when both
        /// editors are empty, and set otherwise.
        /// </summary>
        private bool IsCorrectedIntervals()
        {
            var result = rgSchedule.EditValue as BackupTimerSchedule? == BackupTimerSchedule.Never
                || timeEditDifference.Time.TimeOfDay > timeEditLog.Time.TimeOfDay;
            errorProviderInterval.SetError(labelControlLogHM, result || timeEditDifference.EditValue == null 
                && timeEditLog.EditValue == null ? string.Empty : ERR_INTERVAL);
            return result;
        }

        /// <summary>
        /// Builds the backup schedule from the editors and the clean-events settings, then sends
        /// both to the server. It returns false, leaving the dirty flag set, when the active
        /// cleaning schedule has no days or no times, or when the server call fails. An unexpected
        /// schedule value throws.
        /// </summary>
        private bool Save()
        {
            // Today at midnight, the starting point for the base date.
            var now = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
            long scheduleMsec, differenceMsec, logIntervalMsec;

            var settings = CafeSetup.INSTANCE.BackupSettings;
            switch ((BackupTimerSchedule)rgSchedule.EditValue)
            {
                case BackupTimerSchedule.Never:
                    scheduleMsec = 0;
                    differenceMsec = 0;
                    logIntervalMsec = 0;
                    break;
                case BackupTimerSchedule.OnceADay:
                    // Daily: the base date is yesterday at the chosen time. For example, a time of
                    // 02:30 adds 150 minutes to yesterday's midnight.
                    now = now.AddDays(0 - oneDay.TotalDays);
                    now = now.AddMinutes(timeSchedule.Time.TimeOfDay.TotalMinutes);
                    scheduleMsec = (long)oneDay.TotalMilliseconds;
                    differenceMsec = (long)timeEditDifference.Time.TimeOfDay.TotalMilliseconds;
                    logIntervalMsec = (long)timeEditLog.Time.TimeOfDay.TotalMilliseconds;
                    break;
                case BackupTimerSchedule.OnceAWeek:
                    // Weekly: the radio index plus 1 gives a DayOfWeek number, Monday 1 through
                    // Sunday 7. For example, with today Thursday (4) and Monday chosen (index 0),
                    // day_diff is 4 - 1 = 3. The base date is today minus 7 and then minus 3 more
                    // days, which is the previous week's Monday, at the chosen time.
                    var day_diff = (int)now.DayOfWeek - ((int)rgDayOfWeek.EditValue + 1);
                    now = now.AddDays(0 - week.TotalDays - day_diff);
                    now = now.AddMinutes(timeSchedule.Time.TimeOfDay.TotalMinutes);
                    scheduleMsec = (long)week.TotalMilliseconds;
                    differenceMsec = (long)timeEditDifference.Time.TimeOfDay.TotalMilliseconds;
                    logIntervalMsec = (long)timeEditLog.Time.TimeOfDay.TotalMilliseconds;
                    break;
                default:
                    throw new BrarovoException(Properties.Resources.DBMaitenanceBackupTypeIsNotDefined);
            }
            // A fresh schedule object is created each time, so Intervals.Add starts from an empty
            // collection. All three intervals are always written, as zeros for Never.
            settings.BackupSchedule = new IncrementalBackupSchedule();
            settings.BackupSchedule.BaseDate = now;
            settings.BackupSchedule.Intervals.Add(DatabaseBackupType.DATABASE, scheduleMsec);
            settings.BackupSchedule.Intervals.Add(DatabaseBackupType.DATABASE_DIFFERENTIAL, differenceMsec);
            settings.BackupSchedule.Intervals.Add(DatabaseBackupType.LOG, logIntervalMsec);
            settings.RebuildIndexes = checkRebuildIndexes.Checked;
            settings.NumberOfBackups = (int)spinBackupNum.Value;

            var cleanEventsSettings = BuildCleanEventsSettings();
            // An active schedule needs at least one weekday and one time. Otherwise the user is
            // told and nothing is sent.
            if (cleanEventsSettings.IsScheduleActive)
            {
                if (cleanEventsSettings.DaysOfWeek.Count == 0 || cleanEventsSettings.TimesOfDay.Count == 0)
                {
                    GuiUtil.ShowErrorMessage(
                        this,
                        Properties.Resources
                            .DbMaintenanceControlCleanEventsScheduleIsActiveWhileScheduleItselfIsEmpty);
                    return false;
                }
            }

            // Both settings sets go to the server in one call. AsyncCallHelper waits on it with
            // this control as the owner and reports whether it succeeded.
            var wait = ServiceClientFactory.DBMaintenanceService.SetDbMaintenanceSettings(settings, cleanEventsSettings);
            if (!new AsyncCallHelper(this).Call(wait))
            {
                return false;
            }
            changed = false;
            EnableSaveButton();

            return true;
        }

        /// <summary>
        /// Unchecked options are stored as 0, which SetScheduleUI reads back as "off" or "no
        /// limit". The schedule flag is copied as is, even when cleaning itself is off.
        /// </summary>
        private CleanEventsSettings BuildCleanEventsSettings()
        {
            var settings = new CleanEventsSettings
            {
                EventsDaysToStore = checkClearEvents.Checked ? (int)spinSaveEventsDays.Value : 0,
                MaxEventDaysToClean = chkMaxEventDaysToClean.Checked ? (int)spinMaxEventDaysToClean.Value : 0,
                IsScheduleActive = chkIsScheduleActive.Checked
            };

            settings.TimesOfDay.AddRange(eventsCleaningTimesOfDay);
            settings.DaysOfWeek.AddRange(weekDaysCheckEditCleanEvents.WeekDays.FromSchedulerWeekDays());

            return settings;
        }

        #endregion Private methods

        #region Private controls events

        /// <summary>
        /// Reapplies only the enable rules for the new choice, then marks the control dirty.
        /// </summary>
        private void rgSchedule_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetScheduleUI(false);
            groupScheduleSetup_ChildChanged(this, new EventArgs());
        }

        private void rgDayOfWeek_SelectedIndexChanged(object sender, EventArgs e)
        {
            groupScheduleSetup_ChildChanged(this, new EventArgs());
        }

        /// <summary>
        /// Each task button follows the same order: a blocking busy check, a request to the server,
        /// then an immediate switch of the UI to the busy state. The next timer poll then reflects
        /// what the server really reports.
        /// </summary>
        private void sbAutoBackupNow_Click(object sender, EventArgs e)
        {
            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.AutoBackupNow(null, null);
                SetUIState(DBMaintenanceTaskType.Backup);
            }
        }

        private void sbBackupNow_Click(object sender, EventArgs e)
        {
            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.ManualBackupNow(null, null);
                SetUIState(DBMaintenanceTaskType.Backup);
            }
        }

        private void sbRebuildIndexes_Click(object sender, EventArgs e)
        {
            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.RebuildIndexes(true);
                SetUIState(DBMaintenanceTaskType.RebuildIndexes);
            }
        }

        /// <summary>
        /// The user is asked to confirm first. Cancel returns before the busy check is made.
        /// </summary>
        private void sbClearLog_Click(object sender, EventArgs e)
        {
            if (DialogResult.Cancel == GuiUtil.ShowWarningMessage(this, Properties.Resources.DBMaintenanceSwitchToSimpleRecoveryModelWarning, false))
            {
                return;
            }

            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.ClearLog(true);
                SetUIState(DBMaintenanceTaskType.ClearLog);
            }
        }

        private void sbRestartBD_Click(object sender, EventArgs e)
        {
            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.RestartDB(null, null);
                SetUIState(DBMaintenanceTaskType.RestartDB);
            }
        }

        /// <summary>
        /// Keeps the backup count at 1 or more when spinning down. The spin is marked handled so
        /// the editor does not step further.
        /// </summary>
        void spinBackupNum_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            if (spinBackupNum.Value <= 1 && !e.IsSpinUp)
            {
                spinBackupNum.Value = 1;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The focused row handle is converted to a data source index, so the right backupInfo
        /// entry is picked even when the grid is sorted. The removal is awaited before the list is
        /// requested again.
        /// </summary>
        private void sbDeleteBackup_Click(object sender, EventArgs e)
        {
            var rowHandle = gvHistory.FocusedRowHandle;
            if (rowHandle >= 0)
            {
                new AsyncCallHelper().Call(ServiceClientFactory.DBMaintenanceService.RemoveBackup(backupInfo[gvHistory.GetDataSourceRowIndex(rowHandle)].FileName));
                UpdateBackupInfo();
            }
        }

        /// <summary>
        /// When cleaning is switched on, the spin shows the stored retention, or the default when
        /// the stored value is 0, instead of an empty value.
        /// </summary>
        void checkClearEvents_CheckedChanged(object sender, EventArgs e)
        {
            if (checkClearEvents.Checked)
            {
                int value = CafeSetup.INSTANCE.CleanEventsSettings.EventsDaysToStore;
                spinSaveEventsDays.Value = value > 0 ? value : CleanEventsDefaults.DEFAULT_SETTINGS.EventsDaysToStore;
            }

            OnChanged();
            UpdateCleanEventsControlsState();
        }

        /// <summary>
        /// Same pattern as the retention checkbox, but for the maximum-days limit and its default.
        /// </summary>
        private void chkMaxEventDaysToClean_CheckedChanged(object sender, EventArgs e)
        {
            if (chkMaxEventDaysToClean.Checked)
            {
                int value = CafeSetup.INSTANCE.CleanEventsSettings.MaxEventDaysToClean;
                spinMaxEventDaysToClean.Value = value > 0 ? value : CleanEventsDefaults.DEFAULT_SETTINGS.MaxEventDaysToClean;
            }

            OnChanged();
            UpdateCleanEventsControlsState();
        }

        /// <summary>
        /// Spinning down stops at 0. The editor's own minimum, 1 from the designer, still applies
        /// to typed values.
        /// </summary>
        void spinSaveEventsDays_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            if (spinSaveEventsDays.Value <= 0 && !e.IsSpinUp)
            {
                spinSaveEventsDays.Value = 0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The number is hidden while cleaning is off, so the value still held by the spin is not
        /// shown.
        /// </summary>
        private void spinSaveEventsDays_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (!checkClearEvents.Checked)
            {
                e.DisplayText = string.Empty;
            }
        }

        private void spinMaxEventDaysToClean_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (!chkMaxEventDaysToClean.Checked)
            {
                e.DisplayText = string.Empty;
            }
        }

        /// <summary>
        /// The interval rule is rechecked on validation so the save buttons and the error marker
        /// follow the latest time entry.
        /// </summary>
        private void timeEditLog_Validating(object sender, CancelEventArgs e)
        {
            EnableSaveButton();
        }

        private void timeEditDifference_Validating(object sender, CancelEventArgs e)
        {
            EnableSaveButton();
        }

        /// <summary>
        /// Shared handler wired to most editors' EditValueChanged in the designer. It only marks
        /// the control dirty.
        /// </summary>
        private void groupScheduleSetup_ChildChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void sbRefreshBackups_Click(object sender, EventArgs e)
        {
            UpdateBackupInfo();
        }

        /// <summary>
        /// Fires every 60000 ms, as set in the designer, and only while autobackups are enabled.
        /// </summary>
        private void timerBackupState_Tick(object sender, EventArgs e)
        {
            UpdateCurrentBackupState();
        }

        /// <summary>
        /// Wired to the clear-database button. It follows the same busy check and busy-state
        /// pattern as the other task buttons.
        /// </summary>
        private void sbShrinkDb_Click(object sender, EventArgs e)
        {
            if (!areWeWorking())
            {
                ServiceClientFactory.DBMaintenanceService.ClearDb();
                SetUIState(DBMaintenanceTaskType.ClearDB);
            }
        }

        private void sbRefreshDbInfo_Click(object sender, EventArgs e)
        {
            UpdateDBInfo();
        }

        /// <summary>
        /// Cleaning now runs with the settings stored on the server. If there are unsaved edits
        /// whose clean-events part differs from the shared setup (compared with Equals), the user
        /// must save first. Otherwise the UI switches to busy before the request is sent.
        /// </summary>
        private void sbCleanEventsNow_Click(object sender, EventArgs e)
        {
            if (changed && !Equals(CafeSetup.INSTANCE.CleanEventsSettings, BuildCleanEventsSettings()))
            {
                GuiUtil.ShowErrorMessage(this, Properties.Resources.DBMaitenanceNecessaryToSaveCleanEventsSettingsFirst);
                return;
            }

            SetUIState(DBMaintenanceTaskType.CleanEvents);
            ServiceClientFactory.DBMaintenanceService.CleanEvents();
        }

        private void chkIsScheduleActive_CheckedChanged(object sender, EventArgs e)
        {
            OnChanged();
            UpdateCleanEventsControlsState();
        }

        private void spinMaxEventDaysToClean_EditValueChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// The row is an unbound DateTime, while the list holds TimeSpan. Reading adds the span to
        /// DateTime.MinValue, so 01:30 becomes MinValue plus 90 minutes. Writing keeps only the
        /// time of day. Writing back into the BindingList raises ListChanged, which marks the
        /// control dirty.
        /// </summary>
        private void vGridControlCleanEventsTimesOfDay_CustomUnboundData(object sender, DevExpress.XtraVerticalGrid.Events.CustomDataEventArgs e)
        {
            if (e.IsGetData)
            {
                e.Value = DateTime.MinValue.Add(eventsCleaningTimesOfDay[e.ListSourceRowIndex]);
            }
            if (e.IsSetData)
            {
                eventsCleaningTimesOfDay[e.ListSourceRowIndex] = ((DateTime)e.Value).TimeOfDay;
            }
        }

        private void weekDaysCheckEditCleanEvents_WeekDaysChanged(object sender, EventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// After a successful save, the editors are reloaded from the shared setup. Reloading fires
        /// change handlers, so the dirty flag is cleared again afterwards.
        /// </summary>
        private void buttonsPanelControl_ClickSave(object sender, EventArgs e)
        {
            if(Save())
            {
                SetScheduleUI(true);

                changed = false;
                EnableSaveButton();
            }
        }

        /// <summary>
        /// Closes the tab without the unsaved-changes check, so pending edits are discarded.
        /// </summary>
        private void buttonsPanelControl1_ClickExitWithoutSave(object sender, EventArgs e)
        {
            TabManager.INSTANCE.DeleteCurrentTabWithNoCheck();
        }

        /// <summary>
        /// The tab stays open when Save fails or is refused, so the user can correct the input.
        /// </summary>
        private void buttonsPanelControl_ClickSaveAndClose(object sender, EventArgs e)
        {
            if (Save())
            {
                TabManager.INSTANCE.DeleteCurrentTabWithNoCheck();
            }
        }

        private void eventsCleaningTimesOfDay_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnChanged();
        }

        /// <summary>
        /// Adds a 00:00 entry. The BindingList's ListChanged marks the control dirty, and the grid
        /// is refreshed so the new record appears.
        /// </summary>
        private void sbAddCleanEventsTimeOfDay_Click(object sender, EventArgs e)
        {
            eventsCleaningTimesOfDay.Add(default(TimeSpan));
            vGridControlCleanEventsTimesOfDay.RefreshDataSource();
        }

        /// <summary>
        /// Removes the focused time when there is one. A negative focused record means nothing is
        /// selected and nothing is removed.
        /// </summary>
        private void sbDeleteCleanEventsTimeOfDay_Click(object sender, EventArgs e)
        {
            var focusedIndex = vGridControlCleanEventsTimesOfDay.FocusedRecord;
            if (focusedIndex >= 0)
            {
                eventsCleaningTimesOfDay.RemoveAt(focusedIndex);
            }
        }
        #endregion Private controls events

        #region Private class definition

        /// <summary>
        /// Grid row for one database parameter. The constructor reformats the value: sizes ending
        /// in KB or MB become megabytes, and plain integers get grouped digits.
        /// </summary>
        class NameValuePair
        {
            private string _name;
            private string _value;

            public NameValuePair(string name, string value)
            {
                Name = name;
                Value = value;
                double dvalue = 0;
                // Requires more than two characters, so the two-letter unit can be checked.
                // Parsing then drops the last three characters, the unit plus one separator. For
                // example, "12,50 MB" parses "12,50" as 12.5 after the comma becomes a point, and
                // "2048 KB" becomes 2048/1000 = 2.048 MB. Both are then written with the "N"
                // format in the current culture.
                if (Value.Length > 2)
                {
                    if (Value.Substring(Value.Length - 2, 2) == "KB" || Value.Substring(Value.Length - 2, 2) == "MB")
                    {
                        if (double.TryParse(Value.Substring(0, Value.Length - 3).Replace(',', '.'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out dvalue))
                        {
                            if (Value.Substring(Value.Length - 2, 2) == "KB")
                                dvalue /= 1000;
                            Value = dvalue.ToString("N") + " MB";
                            return;
                        }
                    }
                }
                // Values that are not sizes but parse as whole numbers are grouped in threes. For
                // example, 1234567 becomes "1 234 567". Trim drops the leading spaces left by
                // unused digit placeholders, so 12 becomes "12". Anything else stays as received.
                int intvalue = 0;
                if (int.TryParse(Value.Substring(0, Value.Length), out intvalue))
                {
                    Value = intvalue.ToString("### ### ###").Trim();
                }
            }

            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public string Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        /// <summary>
        /// Grid row for one backup file, built by OnGetBackupsList. The Type and User getters turn
        /// the raw stored strings into display text.
        /// </summary>
        class DBBackupInfo
        {
            private DateTime m_date;

            private string m_file_name, m_type, m_user;

            private long m_full_size;

            public DBBackupInfo(string file_name, DateTime date, string type, long full_size, string user)
            {
                this.m_file_name = file_name;
                this.m_date = date;
                this.m_type = type;
                this.m_full_size = full_size;
                this.m_user = user;
            }

            public string FileName
            {
                get { return m_file_name; }
                set { m_file_name = value; }
            }

            public DateTime Date
            {
                get { return m_date; }
                set { m_date = value; }
            }

            public string Type
            {
                get 
                {
                    // Only the text of BackupMode.Auto counts as automatic. Any other mode text is
                    // shown as manual.
                    if (m_type == BackupMode.Auto.ToString())
                        return Properties.Resources.DBBackupInfoTypeAuto;
                    else
                        return Properties.Resources.DBBackupInfoTypeManual;
                }
                set { m_type = value; }
            }

            public long FullSize
            {
                get { return m_full_size; }
                set { m_full_size = value; }
            }

            public string User
            {
                get
                {
                    // OnGetBackupsList stores the "automatic" caption for backups without a user,
                    // and this getter shows a different caption for them.
                    if (m_user == Properties.Resources.DBBackupInfoUserAutomatic)
                        return Properties.Resources.DBBackupInfoUserNot;
                    else
                        return m_user;
                }
                set { m_user = value; }
            }
        }
        #endregion
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DbMaintenanceControl));
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory2 = new Brarovo.UI.Common.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.groupScheduleSetup = new System.Windows.Forms.GroupBox();
            this.labelControlLogHM = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDifferenceHM = new DevExpress.XtraEditors.LabelControl();
            this.timeEditLog = new DevExpress.XtraEditors.TimeEdit();
            this.timeEditDifference = new DevExpress.XtraEditors.TimeEdit();
            this.labelControlLog = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDifference = new DevExpress.XtraEditors.LabelControl();
            this.checkRebuildIndexes = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.spinBackupNum = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFullBackup = new DevExpress.XtraEditors.LabelControl();
            this.timeSchedule = new DevExpress.XtraEditors.TimeEdit();
            this.rgDayOfWeek = new DevExpress.XtraEditors.RadioGroup();
            this.rgSchedule = new DevExpress.XtraEditors.RadioGroup();
            this.sbAutoBackupNow = new DevExpress.XtraEditors.SimpleButton();
            this.labelDays1 = new DevExpress.XtraEditors.LabelControl();
            this.labelDays = new DevExpress.XtraEditors.LabelControl();
            this.spinSaveEventsDays = new DevExpress.XtraEditors.SpinEdit();
            this.checkClearEvents = new DevExpress.XtraEditors.CheckEdit();
            this.sbBackupNow = new DevExpress.XtraEditors.SimpleButton();
            this.lblDBState = new DevExpress.XtraEditors.LabelControl();
            this.timerDBState = new System.Windows.Forms.Timer(this.components);
            this.groupService = new System.Windows.Forms.GroupBox();
            this.sbClearDb = new DevExpress.XtraEditors.SimpleButton();
            this.processPicture = new System.Windows.Forms.PictureBox();
            this.sbRestartBD = new DevExpress.XtraEditors.SimpleButton();
            this.sbClearLog = new DevExpress.XtraEditors.SimpleButton();
            this.sbRebuildIndexes = new DevExpress.XtraEditors.SimpleButton();
            this.gropuInfo = new System.Windows.Forms.GroupBox();
            this.sbRefreshDbInfo = new DevExpress.XtraEditors.SimpleButton();
            this.dbInfoLoadingLabel = new DevExpress.XtraEditors.LabelControl();
            this.gridInfo = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gvInfo = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.clmnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBackupHistory = new System.Windows.Forms.GroupBox();
            this.sbRefreshBackups = new DevExpress.XtraEditors.SimpleButton();
            this.sbDeleteBackup = new DevExpress.XtraEditors.SimpleButton();
            this.gridBackupHistory = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGrid();
            this.gvHistory = new Brarovo.UI.Common.Controls.BrarovoGrid.BrarovoGridView();
            this.clmnFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clmnUser = new DevExpress.XtraGrid.Columns.GridColumn();
            this.errorProviderInterval = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBackupStatus = new System.Windows.Forms.GroupBox();
            this.labelBackupStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelFullBackupStatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.timerBackupState = new System.Windows.Forms.Timer(this.components);
            this.groupClearEvents = new System.Windows.Forms.GroupBox();
            this.spinMaxEventDaysToClean = new DevExpress.XtraEditors.SpinEdit();
            this.labelDays2 = new DevExpress.XtraEditors.LabelControl();
            this.chkMaxEventDaysToClean = new DevExpress.XtraEditors.CheckEdit();
            this.sbDeleteCleanEventsTimeOfDay = new DevExpress.XtraEditors.SimpleButton();
            this.sbAddCleanEventsTimeOfDay = new DevExpress.XtraEditors.SimpleButton();
            this.sbCleanEventsNow = new DevExpress.XtraEditors.SimpleButton();
            this.vGridControlCleanEventsTimesOfDay = new DevExpress.XtraVerticalGrid.VGridControl();
            this.repositoryItemTimeEditCleanEventsTimeOfDay = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.row = new DevExpress.XtraVerticalGrid.Rows.EditorRow();
            this.weekDaysCheckEditCleanEvents = new DevExpress.XtraScheduler.UI.WeekDaysCheckEdit();
            this.chkIsScheduleActive = new DevExpress.XtraEditors.CheckEdit();
            this.buttonsPanelControl1 = new Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl();
            this.groupScheduleSetup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditDifference.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRebuildIndexes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBackupNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDayOfWeek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveEventsDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkClearEvents.Properties)).BeginInit();
            this.groupService.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processPicture)).BeginInit();
            this.gropuInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInfo)).BeginInit();
            this.groupBackupHistory.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBackupHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInterval)).BeginInit();
            this.groupBackupStatus.SuspendLayout();
            this.groupClearEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxEventDaysToClean.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxEventDaysToClean.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlCleanEventsTimesOfDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEditCleanEventsTimeOfDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDaysCheckEditCleanEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScheduleActive.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupScheduleSetup
            // 
            resources.ApplyResources(this.groupScheduleSetup, "groupScheduleSetup");
            this.groupScheduleSetup.Controls.Add(this.labelControlLogHM);
            this.groupScheduleSetup.Controls.Add(this.labelControlDifferenceHM);
            this.groupScheduleSetup.Controls.Add(this.timeEditLog);
            this.groupScheduleSetup.Controls.Add(this.timeEditDifference);
            this.groupScheduleSetup.Controls.Add(this.labelControlLog);
            this.groupScheduleSetup.Controls.Add(this.labelControlDifference);
            this.groupScheduleSetup.Controls.Add(this.checkRebuildIndexes);
            this.groupScheduleSetup.Controls.Add(this.labelControl1);
            this.groupScheduleSetup.Controls.Add(this.labelControl4);
            this.groupScheduleSetup.Controls.Add(this.spinBackupNum);
            this.groupScheduleSetup.Controls.Add(this.labelControl3);
            this.groupScheduleSetup.Controls.Add(this.labelControl2);
            this.groupScheduleSetup.Controls.Add(this.labelControlFullBackup);
            this.groupScheduleSetup.Controls.Add(this.timeSchedule);
            this.groupScheduleSetup.Controls.Add(this.rgDayOfWeek);
            this.groupScheduleSetup.Controls.Add(this.rgSchedule);
            this.groupScheduleSetup.Name = "groupScheduleSetup";
            this.groupScheduleSetup.TabStop = false;
            // 
            // labelControlLogHM
            // 
            resources.ApplyResources(this.labelControlLogHM, "labelControlLogHM");
            this.labelControlLogHM.Name = "labelControlLogHM";
            // 
            // labelControlDifferenceHM
            // 
            resources.ApplyResources(this.labelControlDifferenceHM, "labelControlDifferenceHM");
            this.labelControlDifferenceHM.Name = "labelControlDifferenceHM";
            // 
            // timeEditLog
            // 
            resources.ApplyResources(this.timeEditLog, "timeEditLog");
            this.timeEditLog.Name = "timeEditLog";
            this.timeEditLog.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.timeEditLog.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditLog.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeEditLog.Properties.Mask.EditMask = resources.GetString("timeEditLog.Properties.Mask.EditMask");
            this.timeEditLog.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            this.timeEditLog.Validating += new System.ComponentModel.CancelEventHandler(this.timeEditLog_Validating);
            // 
            // timeEditDifference
            // 
            resources.ApplyResources(this.timeEditDifference, "timeEditDifference");
            this.timeEditDifference.Name = "timeEditDifference";
            this.timeEditDifference.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.timeEditDifference.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                      new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeEditDifference.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeEditDifference.Properties.Mask.EditMask = resources.GetString("timeEditDifference.Properties.Mask.EditMask");
            this.timeEditDifference.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            this.timeEditDifference.Validating += new System.ComponentModel.CancelEventHandler(this.timeEditDifference_Validating);
            // 
            // labelControlLog
            // 
            resources.ApplyResources(this.labelControlLog, "labelControlLog");
            this.labelControlLog.Name = "labelControlLog";
            // 
            // labelControlDifference
            // 
            resources.ApplyResources(this.labelControlDifference, "labelControlDifference");
            this.labelControlDifference.Name = "labelControlDifference";
            // 
            // checkRebuildIndexes
            // 
            resources.ApplyResources(this.checkRebuildIndexes, "checkRebuildIndexes");
            this.checkRebuildIndexes.Name = "checkRebuildIndexes";
            this.checkRebuildIndexes.Properties.Caption = resources.GetString("checkRebuildIndexes.Properties.Caption");
            this.checkRebuildIndexes.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.Name = "labelControl4";
            // 
            // spinBackupNum
            // 
            resources.ApplyResources(this.spinBackupNum, "spinBackupNum");
            this.spinBackupNum.Name = "spinBackupNum";
            this.spinBackupNum.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinBackupNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                  new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBackupNum.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.spinBackupNum.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinBackupNum_Spin);
            this.spinBackupNum.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // labelControlFullBackup
            // 
            resources.ApplyResources(this.labelControlFullBackup, "labelControlFullBackup");
            this.labelControlFullBackup.Name = "labelControlFullBackup";
            // 
            // timeSchedule
            // 
            resources.ApplyResources(this.timeSchedule, "timeSchedule");
            this.timeSchedule.Name = "timeSchedule";
            this.timeSchedule.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.timeSchedule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                               new DevExpress.XtraEditors.Controls.EditorButton()});
            this.timeSchedule.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.timeSchedule.Properties.Mask.EditMask = resources.GetString("timeSchedule.Properties.Mask.EditMask");
            this.timeSchedule.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            // 
            // rgDayOfWeek
            // 
            resources.ApplyResources(this.rgDayOfWeek, "rgDayOfWeek");
            this.rgDayOfWeek.Name = "rgDayOfWeek";
            this.rgDayOfWeek.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.rgDayOfWeek.SelectedIndexChanged += new System.EventHandler(this.rgDayOfWeek_SelectedIndexChanged);
            // 
            // rgSchedule
            // 
            resources.ApplyResources(this.rgSchedule, "rgSchedule");
            this.rgSchedule.Name = "rgSchedule";
            this.rgSchedule.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.rgSchedule.SelectedIndexChanged += new System.EventHandler(this.rgSchedule_SelectedIndexChanged);
            // 
            // sbAutoBackupNow
            // 
            resources.ApplyResources(this.sbAutoBackupNow, "sbAutoBackupNow");
            this.sbAutoBackupNow.Name = "sbAutoBackupNow";
            this.sbAutoBackupNow.Click += new System.EventHandler(this.sbAutoBackupNow_Click);
            // 
            // labelDays1
            // 
            resources.ApplyResources(this.labelDays1, "labelDays1");
            this.labelDays1.Name = "labelDays1";
            // 
            // labelDays
            // 
            resources.ApplyResources(this.labelDays, "labelDays");
            this.labelDays.Name = "labelDays";
            // 
            // spinSaveEventsDays
            // 
            resources.ApplyResources(this.spinSaveEventsDays, "spinSaveEventsDays");
            this.spinSaveEventsDays.Name = "spinSaveEventsDays";
            this.spinSaveEventsDays.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinSaveEventsDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                      new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinSaveEventsDays.Properties.Mask.EditMask = resources.GetString("spinSaveEventsDays.Properties.Mask.EditMask");
            this.spinSaveEventsDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinSaveEventsDays.Properties.Mask.IgnoreMaskBlank")));
            this.spinSaveEventsDays.Properties.MaxLength = 3;
            this.spinSaveEventsDays.Properties.MaxValue = new decimal(new int[] {
                                                                                    366,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.spinSaveEventsDays.Properties.MinValue = new decimal(new int[] {
                                                                                    1,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.spinSaveEventsDays.Properties.ValidateOnEnterKey = true;
            this.spinSaveEventsDays.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinSaveEventsDays_Spin);
            this.spinSaveEventsDays.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            this.spinSaveEventsDays.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.spinSaveEventsDays_CustomDisplayText);
            // 
            // checkClearEvents
            // 
            resources.ApplyResources(this.checkClearEvents, "checkClearEvents");
            this.checkClearEvents.Name = "checkClearEvents";
            this.checkClearEvents.Properties.Caption = resources.GetString("checkClearEvents.Properties.Caption");
            this.checkClearEvents.CheckedChanged += this.checkClearEvents_CheckedChanged;
            this.checkClearEvents.EditValueChanged += new System.EventHandler(this.groupScheduleSetup_ChildChanged);
            // 
            // sbBackupNow
            // 
            resources.ApplyResources(this.sbBackupNow, "sbBackupNow");
            this.sbBackupNow.Name = "sbBackupNow";
            this.sbBackupNow.Click += new System.EventHandler(this.sbBackupNow_Click);
            // 
            // lblDBState
            // 
            this.lblDBState.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblDBState.Appearance.Font")));
            resources.ApplyResources(this.lblDBState, "lblDBState");
            this.lblDBState.Name = "lblDBState";
            // 
            // timerDBState
            // 
            this.timerDBState.Enabled = true;
            this.timerDBState.Interval = 10000;
            this.timerDBState.Tick += new System.EventHandler(this.timerDBState_Tick);
            // 
            // groupService
            // 
            resources.ApplyResources(this.groupService, "groupService");
            this.groupService.Controls.Add(this.sbAutoBackupNow);
            this.groupService.Controls.Add(this.sbClearDb);
            this.groupService.Controls.Add(this.processPicture);
            this.groupService.Controls.Add(this.sbBackupNow);
            this.groupService.Controls.Add(this.sbRestartBD);
            this.groupService.Controls.Add(this.sbClearLog);
            this.groupService.Controls.Add(this.lblDBState);
            this.groupService.Controls.Add(this.sbRebuildIndexes);
            this.groupService.Name = "groupService";
            this.groupService.TabStop = false;
            // 
            // sbClearDb
            // 
            resources.ApplyResources(this.sbClearDb, "sbClearDb");
            this.sbClearDb.Name = "sbClearDb";
            this.sbClearDb.Click += new System.EventHandler(this.sbShrinkDb_Click);
            // 
            // processPicture
            // 
            resources.ApplyResources(this.processPicture, "processPicture");
            this.processPicture.Name = "processPicture";
            this.processPicture.TabStop = false;
            // 
            // sbRestartBD
            // 
            resources.ApplyResources(this.sbRestartBD, "sbRestartBD");
            this.sbRestartBD.Name = "sbRestartBD";
            this.sbRestartBD.Click += new System.EventHandler(this.sbRestartBD_Click);
            // 
            // sbClearLog
            // 
            resources.ApplyResources(this.sbClearLog, "sbClearLog");
            this.sbClearLog.Name = "sbClearLog";
            this.sbClearLog.Click += new System.EventHandler(this.sbClearLog_Click);
            // 
            // sbRebuildIndexes
            // 
            resources.ApplyResources(this.sbRebuildIndexes, "sbRebuildIndexes");
            this.sbRebuildIndexes.Name = "sbRebuildIndexes";
            this.sbRebuildIndexes.Click += new System.EventHandler(this.sbRebuildIndexes_Click);
            // 
            // gropuInfo
            // 
            resources.ApplyResources(this.gropuInfo, "gropuInfo");
            this.gropuInfo.Controls.Add(this.sbRefreshDbInfo);
            this.gropuInfo.Controls.Add(this.dbInfoLoadingLabel);
            this.gropuInfo.Controls.Add(this.gridInfo);
            this.gropuInfo.Name = "gropuInfo";
            this.gropuInfo.TabStop = false;
            // 
            // sbRefreshDbInfo
            // 
            resources.ApplyResources(this.sbRefreshDbInfo, "sbRefreshDbInfo");
            this.sbRefreshDbInfo.Name = "sbRefreshDbInfo";
            this.sbRefreshDbInfo.Click += new System.EventHandler(this.sbRefreshDbInfo_Click);
            // 
            // dbInfoLoadingLabel
            // 
            resources.ApplyResources(this.dbInfoLoadingLabel, "dbInfoLoadingLabel");
            this.dbInfoLoadingLabel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dbInfoLoadingLabel.Appearance.BackColor")));
            this.dbInfoLoadingLabel.Name = "dbInfoLoadingLabel";
            // 
            // gridInfo
            // 
            resources.ApplyResources(this.gridInfo, "gridInfo");
            this.gridInfo.ColumnsRemovingAvailable = true;
            this.gridInfo.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridInfo.MainView = this.gvInfo;
            this.gridInfo.MenuItemsFactory = defaultMenuItemsFactory1;
            this.gridInfo.Name = "gridInfo";
            this.gridInfo.RestoreLayout = true;
            this.gridInfo.ShowAddMenuItem = false;
            this.gridInfo.ShowClipboardMenu = false;
            this.gridInfo.ShowContextMenu = false;
            this.gridInfo.ShowDeleteMenuItem = false;
            this.gridInfo.ShowEditMenuItem = false;
            this.gridInfo.UseMultyColumnSortHelper = false;
            this.gridInfo.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                  this.gvInfo});
            // 
            // gvInfo
            // 
            this.gvInfo.AllowCopy = false;
            this.gvInfo.AllowCut = false;
            this.gvInfo.AllowPaste = false;
            this.gvInfo.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.FocusedCell.BackColor")));
            this.gvInfo.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.FocusedCell.ForeColor")));
            this.gvInfo.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvInfo.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvInfo.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.FocusedRow.BackColor")));
            this.gvInfo.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.FocusedRow.ForeColor")));
            this.gvInfo.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvInfo.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvInfo.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.HideSelectionRow.BackColor")));
            this.gvInfo.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.HideSelectionRow.ForeColor")));
            this.gvInfo.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvInfo.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvInfo.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.HorzLine.BackColor")));
            this.gvInfo.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.HorzLine.ForeColor")));
            this.gvInfo.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvInfo.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvInfo.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.OddRow.BackColor")));
            this.gvInfo.Appearance.OddRow.Options.UseBackColor = true;
            this.gvInfo.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.SelectedRow.BackColor")));
            this.gvInfo.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvInfo.Appearance.SelectedRow.ForeColor")));
            this.gvInfo.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvInfo.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvInfo.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                                                                                          this.clmnName,
                                                                                          this.clmnValue});
            this.gvInfo.GridControl = this.gridInfo;
            this.gvInfo.Name = "gvInfo";
            this.gvInfo.OptionsCustomization.AllowColumnMoving = false;
            this.gvInfo.OptionsCustomization.AllowFilter = false;
            this.gvInfo.OptionsCustomization.AllowGroup = false;
            this.gvInfo.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvInfo.OptionsFilter.AllowFilterEditor = false;
            this.gvInfo.OptionsFilter.AllowMRUFilterList = false;
            this.gvInfo.OptionsMenu.EnableColumnMenu = false;
            this.gvInfo.OptionsMenu.EnableFooterMenu = false;
            this.gvInfo.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvInfo.OptionsView.EnableAppearanceOddRow = true;
            this.gvInfo.OptionsView.ShowColumnHeaders = false;
            this.gvInfo.OptionsView.ShowDetailButtons = false;
            this.gvInfo.OptionsView.ShowGroupPanel = false;
            this.gvInfo.OptionsView.ShowIndicator = false;
            this.gvInfo.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                                                                                                   new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.clmnName, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // clmnName
            // 
            resources.ApplyResources(this.clmnName, "clmnName");
            this.clmnName.FieldName = "Name";
            this.clmnName.Name = "clmnName";
            this.clmnName.OptionsColumn.AllowEdit = false;
            this.clmnName.OptionsColumn.AllowMove = false;
            this.clmnName.OptionsFilter.AllowAutoFilter = false;
            this.clmnName.OptionsFilter.AllowFilter = false;
            this.clmnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // clmnValue
            // 
            resources.ApplyResources(this.clmnValue, "clmnValue");
            this.clmnValue.FieldName = "Value";
            this.clmnValue.Name = "clmnValue";
            this.clmnValue.OptionsColumn.AllowEdit = false;
            this.clmnValue.OptionsFilter.AllowAutoFilter = false;
            this.clmnValue.OptionsFilter.AllowFilter = false;
            // 
            // groupBackupHistory
            // 
            resources.ApplyResources(this.groupBackupHistory, "groupBackupHistory");
            this.groupBackupHistory.Controls.Add(this.sbRefreshBackups);
            this.groupBackupHistory.Controls.Add(this.sbDeleteBackup);
            this.groupBackupHistory.Controls.Add(this.gridBackupHistory);
            this.groupBackupHistory.Name = "groupBackupHistory";
            this.groupBackupHistory.TabStop = false;
            // 
            // sbRefreshBackups
            // 
            resources.ApplyResources(this.sbRefreshBackups, "sbRefreshBackups");
            this.sbRefreshBackups.Name = "sbRefreshBackups";
            this.sbRefreshBackups.Click += new System.EventHandler(this.sbRefreshBackups_Click);
            // 
            // sbDeleteBackup
            // 
            resources.ApplyResources(this.sbDeleteBackup, "sbDeleteBackup");
            this.sbDeleteBackup.Name = "sbDeleteBackup";
            this.sbDeleteBackup.Click += new System.EventHandler(this.sbDeleteBackup_Click);
            // 
            // gridBackupHistory
            // 
            resources.ApplyResources(this.gridBackupHistory, "gridBackupHistory");
            this.gridBackupHistory.ColumnsRemovingAvailable = true;
            this.gridBackupHistory.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridBackupHistory.MainView = this.gvHistory;
            this.gridBackupHistory.MenuItemsFactory = defaultMenuItemsFactory2;
            this.gridBackupHistory.Name = "gridBackupHistory";
            this.gridBackupHistory.RestoreLayout = true;
            this.gridBackupHistory.ShowAddMenuItem = false;
            this.gridBackupHistory.ShowClipboardMenu = false;
            this.gridBackupHistory.ShowContextMenu = false;
            this.gridBackupHistory.ShowDeleteMenuItem = false;
            this.gridBackupHistory.ShowEditMenuItem = false;
            this.gridBackupHistory.UseMultyColumnSortHelper = false;
            this.gridBackupHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                                                                                                             this.gvHistory});
            // 
            // gvHistory
            // 
            this.gvHistory.AllowCopy = false;
            this.gvHistory.AllowCut = false;
            this.gvHistory.AllowPaste = false;
            this.gvHistory.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedCell.BackColor")));
            this.gvHistory.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedCell.BackColor2")));
            this.gvHistory.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedCell.ForeColor")));
            this.gvHistory.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvHistory.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvHistory.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedRow.BackColor")));
            this.gvHistory.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedRow.BackColor2")));
            this.gvHistory.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.FocusedRow.ForeColor")));
            this.gvHistory.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvHistory.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvHistory.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.HideSelectionRow.BackColor")));
            this.gvHistory.Appearance.HideSelectionRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.HideSelectionRow.BackColor2")));
            this.gvHistory.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.HideSelectionRow.ForeColor")));
            this.gvHistory.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvHistory.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvHistory.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.HorzLine.BackColor")));
            this.gvHistory.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.HorzLine.ForeColor")));
            this.gvHistory.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvHistory.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvHistory.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.OddRow.BackColor")));
            this.gvHistory.Appearance.OddRow.Options.UseBackColor = true;
            this.gvHistory.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.SelectedRow.BackColor")));
            this.gvHistory.Appearance.SelectedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.SelectedRow.BackColor2")));
            this.gvHistory.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvHistory.Appearance.SelectedRow.ForeColor")));
            this.gvHistory.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvHistory.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                                                                                             this.clmnFileName,
                                                                                             this.clmnDate,
                                                                                             this.clmnType,
                                                                                             this.clmnSize,
                                                                                             this.clmnUser});
            this.gvHistory.GridControl = this.gridBackupHistory;
            this.gvHistory.Name = "gvHistory";
            this.gvHistory.OptionsCustomization.AllowColumnMoving = false;
            this.gvHistory.OptionsCustomization.AllowFilter = false;
            this.gvHistory.OptionsCustomization.AllowGroup = false;
            this.gvHistory.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvHistory.OptionsFilter.AllowFilterEditor = false;
            this.gvHistory.OptionsFilter.AllowMRUFilterList = false;
            this.gvHistory.OptionsMenu.EnableColumnMenu = false;
            this.gvHistory.OptionsMenu.EnableFooterMenu = false;
            this.gvHistory.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvHistory.OptionsView.EnableAppearanceOddRow = true;
            this.gvHistory.OptionsView.ShowDetailButtons = false;
            this.gvHistory.OptionsView.ShowGroupPanel = false;
            this.gvHistory.OptionsView.ShowIndicator = false;
            // 
            // clmnFileName
            // 
            resources.ApplyResources(this.clmnFileName, "clmnFileName");
            this.clmnFileName.FieldName = "FileName";
            this.clmnFileName.Name = "clmnFileName";
            this.clmnFileName.OptionsColumn.AllowEdit = false;
            this.clmnFileName.OptionsColumn.AllowMove = false;
            this.clmnFileName.OptionsFilter.AllowAutoFilter = false;
            this.clmnFileName.OptionsFilter.AllowFilter = false;
            // 
            // clmnDate
            // 
            resources.ApplyResources(this.clmnDate, "clmnDate");
            this.clmnDate.DisplayFormat.FormatString = "g";
            this.clmnDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.clmnDate.FieldName = "Date";
            this.clmnDate.Name = "clmnDate";
            this.clmnDate.OptionsColumn.AllowEdit = false;
            this.clmnDate.OptionsFilter.AllowAutoFilter = false;
            this.clmnDate.OptionsFilter.AllowFilter = false;
            // 
            // clmnType
            // 
            resources.ApplyResources(this.clmnType, "clmnType");
            this.clmnType.FieldName = "Type";
            this.clmnType.Name = "clmnType";
            this.clmnType.OptionsColumn.AllowEdit = false;
            this.clmnType.OptionsFilter.AllowAutoFilter = false;
            this.clmnType.OptionsFilter.AllowFilter = false;
            // 
            // clmnSize
            // 
            resources.ApplyResources(this.clmnSize, "clmnSize");
            this.clmnSize.FieldName = "FullSize";
            this.clmnSize.Name = "clmnSize";
            this.clmnSize.OptionsColumn.AllowEdit = false;
            this.clmnSize.OptionsFilter.AllowAutoFilter = false;
            this.clmnSize.OptionsFilter.AllowFilter = false;
            // 
            // clmnUser
            // 
            resources.ApplyResources(this.clmnUser, "clmnUser");
            this.clmnUser.FieldName = "User";
            this.clmnUser.Name = "clmnUser";
            this.clmnUser.OptionsColumn.AllowEdit = false;
            this.clmnUser.OptionsColumn.AllowFocus = false;
            this.clmnUser.OptionsFilter.AllowAutoFilter = false;
            // 
            // errorProviderInterval
            // 
            this.errorProviderInterval.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProviderInterval.ContainerControl = this;
            // 
            // groupBackupStatus
            // 
            resources.ApplyResources(this.groupBackupStatus, "groupBackupStatus");
            this.groupBackupStatus.Controls.Add(this.labelBackupStatus);
            this.groupBackupStatus.Controls.Add(this.labelFullBackupStatus);
            this.groupBackupStatus.Controls.Add(this.labelControl6);
            this.groupBackupStatus.Controls.Add(this.labelControl5);
            this.groupBackupStatus.Name = "groupBackupStatus";
            this.groupBackupStatus.TabStop = false;
            // 
            // labelBackupStatus
            // 
            resources.ApplyResources(this.labelBackupStatus, "labelBackupStatus");
            this.labelBackupStatus.Name = "labelBackupStatus";
            // 
            // labelFullBackupStatus
            // 
            resources.ApplyResources(this.labelFullBackupStatus, "labelFullBackupStatus");
            this.labelFullBackupStatus.Name = "labelFullBackupStatus";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // timerBackupState
            // 
            this.timerBackupState.Enabled = true;
            this.timerBackupState.Interval = 60000;
            this.timerBackupState.Tick += new System.EventHandler(this.timerBackupState_Tick);
            // 
            // groupClearEvents
            // 
            resources.ApplyResources(this.groupClearEvents, "groupClearEvents");
            this.groupClearEvents.Controls.Add(this.spinMaxEventDaysToClean);
            this.groupClearEvents.Controls.Add(this.labelDays2);
            this.groupClearEvents.Controls.Add(this.chkMaxEventDaysToClean);
            this.groupClearEvents.Controls.Add(this.sbDeleteCleanEventsTimeOfDay);
            this.groupClearEvents.Controls.Add(this.sbAddCleanEventsTimeOfDay);
            this.groupClearEvents.Controls.Add(this.sbCleanEventsNow);
            this.groupClearEvents.Controls.Add(this.vGridControlCleanEventsTimesOfDay);
            this.groupClearEvents.Controls.Add(this.weekDaysCheckEditCleanEvents);
            this.groupClearEvents.Controls.Add(this.chkIsScheduleActive);
            this.groupClearEvents.Controls.Add(this.checkClearEvents);
            this.groupClearEvents.Controls.Add(this.labelDays);
            this.groupClearEvents.Controls.Add(this.spinSaveEventsDays);
            this.groupClearEvents.Controls.Add(this.labelDays1);
            this.groupClearEvents.Name = "groupClearEvents";
            this.groupClearEvents.TabStop = false;
            // 
            // spinMaxEventDaysToClean
            // 
            resources.ApplyResources(this.spinMaxEventDaysToClean, "spinMaxEventDaysToClean");
            this.spinMaxEventDaysToClean.Name = "spinMaxEventDaysToClean";
            this.spinMaxEventDaysToClean.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinMaxEventDaysToClean.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                                                                                                  new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMaxEventDaysToClean.Properties.Mask.EditMask = resources.GetString("spinMaxEventDaysToClean.Properties.Mask.EditMask");
            this.spinMaxEventDaysToClean.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinMaxEventDaysToClean.Properties.Mask.IgnoreMaskBlank")));
            this.spinMaxEventDaysToClean.Properties.MaxLength = 3;
            this.spinMaxEventDaysToClean.Properties.MaxValue = new decimal(new int[] {
                                                                                    366,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.spinMaxEventDaysToClean.Properties.MinValue = new decimal(new int[] {
                                                                                    1,
                                                                                    0,
                                                                                    0,
                                                                                    0});
            this.spinMaxEventDaysToClean.Properties.ValidateOnEnterKey = true;
            this.spinMaxEventDaysToClean.EditValueChanged += new System.EventHandler(this.spinMaxEventDaysToClean_EditValueChanged);
            this.spinMaxEventDaysToClean.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.spinMaxEventDaysToClean_CustomDisplayText);
            // 
            // labelDays2
            // 
            resources.ApplyResources(this.labelDays2, "labelDays2");
            this.labelDays2.Name = "labelDays2";
            // 
            // chkMaxEventDaysToClean
            // 
            resources.ApplyResources(this.chkMaxEventDaysToClean, "chkMaxEventDaysToClean");
            this.chkMaxEventDaysToClean.Name = "chkMaxEventDaysToClean";
            this.chkMaxEventDaysToClean.Properties.Caption = resources.GetString("chkMaxEventDaysToClean.Properties.Caption");
            this.chkMaxEventDaysToClean.CheckedChanged += this.chkMaxEventDaysToClean_CheckedChanged;
            // 
            // sbDeleteCleanEventsTimeOfDay
            // 
            resources.ApplyResources(this.sbDeleteCleanEventsTimeOfDay, "sbDeleteCleanEventsTimeOfDay");
            this.sbDeleteCleanEventsTimeOfDay.Name = "sbDeleteCleanEventsTimeOfDay";
            this.sbDeleteCleanEventsTimeOfDay.Click += new System.EventHandler(this.sbDeleteCleanEventsTimeOfDay_Click);
            // 
            // sbAddCleanEventsTimeOfDay
            // 
            resources.ApplyResources(this.sbAddCleanEventsTimeOfDay, "sbAddCleanEventsTimeOfDay");
            this.sbAddCleanEventsTimeOfDay.Name = "sbAddCleanEventsTimeOfDay";
            this.sbAddCleanEventsTimeOfDay.Click += new System.EventHandler(this.sbAddCleanEventsTimeOfDay_Click);
            // 
            // sbCleanEventsNow
            // 
            resources.ApplyResources(this.sbCleanEventsNow, "sbCleanEventsNow");
            this.sbCleanEventsNow.Name = "sbCleanEventsNow";
            this.sbCleanEventsNow.Click += new System.EventHandler(this.sbCleanEventsNow_Click);
            // 
            // vGridControlCleanEventsTimesOfDay
            // 
            resources.ApplyResources(this.vGridControlCleanEventsTimesOfDay, "vGridControlCleanEventsTimesOfDay");
            this.vGridControlCleanEventsTimesOfDay.Name = "vGridControlCleanEventsTimesOfDay";
            this.vGridControlCleanEventsTimesOfDay.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTimeEditCleanEventsTimeOfDay});
            this.vGridControlCleanEventsTimesOfDay.Rows.AddRange(new DevExpress.XtraVerticalGrid.Rows.BaseRow[] {
            this.row});
            this.vGridControlCleanEventsTimesOfDay.CustomUnboundData += new DevExpress.XtraVerticalGrid.Events.CustomDataEventHandler(this.vGridControlCleanEventsTimesOfDay_CustomUnboundData);
            // 
            // repositoryItemTimeEditCleanEventsTimeOfDay
            // 
            resources.ApplyResources(this.repositoryItemTimeEditCleanEventsTimeOfDay, "repositoryItemTimeEditCleanEventsTimeOfDay");
            this.repositoryItemTimeEditCleanEventsTimeOfDay.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemTimeEditCleanEventsTimeOfDay.Buttons"))))});
            this.repositoryItemTimeEditCleanEventsTimeOfDay.DisplayFormat.FormatString = "HH:mm:ss";
            this.repositoryItemTimeEditCleanEventsTimeOfDay.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTimeEditCleanEventsTimeOfDay.EditFormat.FormatString = "HH:mm:ss";
            this.repositoryItemTimeEditCleanEventsTimeOfDay.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTimeEditCleanEventsTimeOfDay.Mask.EditMask = resources.GetString("repositoryItemTimeEditCleanEventsTimeOfDay.Mask.EditMask");
            this.repositoryItemTimeEditCleanEventsTimeOfDay.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemTimeEditCleanEventsTimeOfDay.Mask.MaskType")));
            this.repositoryItemTimeEditCleanEventsTimeOfDay.Name = "repositoryItemTimeEditCleanEventsTimeOfDay";
            // 
            // row
            // 
            resources.ApplyResources(this.row, "row");
            this.row.Properties.Caption = resources.GetString("row.Properties.Caption");
            this.row.Properties.FieldName = "TimeOfDay";
            this.row.Properties.RowEdit = this.repositoryItemTimeEditCleanEventsTimeOfDay;
            this.row.Properties.UnboundExpression = "{0}";
            this.row.Properties.UnboundType = DevExpress.Data.UnboundColumnType.DateTime;
            // 
            // weekDaysCheckEditCleanEvents
            // 
            resources.ApplyResources(this.weekDaysCheckEditCleanEvents, "weekDaysCheckEditCleanEvents");
            this.weekDaysCheckEditCleanEvents.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("weekDaysCheckEditCleanEvents.Appearance.BackColor")));
            this.weekDaysCheckEditCleanEvents.Appearance.Options.UseBackColor = true;
            this.weekDaysCheckEditCleanEvents.Name = "weekDaysCheckEditCleanEvents";
            this.weekDaysCheckEditCleanEvents.WeekDaysChanged += new System.EventHandler(this.weekDaysCheckEditCleanEvents_WeekDaysChanged);
            // 
            // chkIsScheduleActive
            // 
            resources.ApplyResources(this.chkIsScheduleActive, "chkIsScheduleActive");
            this.chkIsScheduleActive.Name = "chkIsScheduleActive";
            this.chkIsScheduleActive.Properties.Caption = resources.GetString("chkIsScheduleActive.Properties.Caption");
            this.chkIsScheduleActive.CheckedChanged += this.chkIsScheduleActive_CheckedChanged;
            // 
            // buttonsPanelControl1
            // 
            resources.ApplyResources(this.buttonsPanelControl1, "buttonsPanelControl1");
            this.buttonsPanelControl1.ButtonApply.Enabled = true;
            this.buttonsPanelControl1.ButtonApply.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Apply;
            this.buttonsPanelControl1.ButtonApply.Visible = false;
            this.buttonsPanelControl1.ButtonCancel.Enabled = true;
            this.buttonsPanelControl1.ButtonCancel.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Cancel;
            this.buttonsPanelControl1.ButtonCancel.Visible = false;
            this.buttonsPanelControl1.ButtonClose.Enabled = true;
            this.buttonsPanelControl1.ButtonClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Close;
            this.buttonsPanelControl1.ButtonClose.Visible = false;
            this.buttonsPanelControl1.ButtonExitWithoutSave.Enabled = true;
            this.buttonsPanelControl1.ButtonExitWithoutSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.ExitWithoutSave;
            this.buttonsPanelControl1.ButtonExitWithoutSave.Visible = true;
            this.buttonsPanelControl1.ButtonOk.Enabled = true;
            this.buttonsPanelControl1.ButtonOk.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Ok;
            this.buttonsPanelControl1.ButtonOk.Visible = false;
            this.buttonsPanelControl1.ButtonRefresh.Enabled = true;
            this.buttonsPanelControl1.ButtonRefresh.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Refresh;
            this.buttonsPanelControl1.ButtonRefresh.Visible = false;
            this.buttonsPanelControl1.ButtonSave.Enabled = true;
            this.buttonsPanelControl1.ButtonSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Save;
            this.buttonsPanelControl1.ButtonSave.Visible = true;
            this.buttonsPanelControl1.ButtonSaveAndClose.Enabled = true;
            this.buttonsPanelControl1.ButtonSaveAndClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.SaveAndClose;
            this.buttonsPanelControl1.ButtonSaveAndClose.Visible = true;
            this.buttonsPanelControl1.Name = "buttonsPanelControl1";
            this.buttonsPanelControl1.ClickExitWithoutSave += new System.EventHandler(this.buttonsPanelControl1_ClickExitWithoutSave);
            this.buttonsPanelControl1.ClickSave += new System.EventHandler(this.buttonsPanelControl_ClickSave);
            this.buttonsPanelControl1.ClickSaveAndClose += new System.EventHandler(this.buttonsPanelControl_ClickSaveAndClose);
            // 
            // DbMaintenanceControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.buttonsPanelControl1);
            this.Controls.Add(this.groupClearEvents);
            this.Controls.Add(this.groupBackupStatus);
            this.Controls.Add(this.groupBackupHistory);
            this.Controls.Add(this.gropuInfo);
            this.Controls.Add(this.groupService);
            this.Controls.Add(this.groupScheduleSetup);
            this.Name = "DbMaintenanceControl";
            this.groupScheduleSetup.ResumeLayout(false);
            this.groupScheduleSetup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeEditDifference.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRebuildIndexes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBackupNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgDayOfWeek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSaveEventsDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkClearEvents.Properties)).EndInit();
            this.groupService.ResumeLayout(false);
            this.groupService.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.processPicture)).EndInit();
            this.gropuInfo.ResumeLayout(false);
            this.gropuInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvInfo)).EndInit();
            this.groupBackupHistory.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBackupHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderInterval)).EndInit();
            this.groupBackupStatus.ResumeLayout(false);
            this.groupBackupStatus.PerformLayout();
            this.groupClearEvents.ResumeLayout(false);
            this.groupClearEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinMaxEventDaysToClean.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMaxEventDaysToClean.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vGridControlCleanEventsTimesOfDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEditCleanEventsTimeOfDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.weekDaysCheckEditCleanEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsScheduleActive.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
