/*
 * Shows and edits system-wide settings: accounting period length, server log retention,
 * metadata-driven settings in a property grid, local daily cache saving and cost correction
 * distribution. LoadData fills the controls and must run before the user edits anything.
 * suppressEvents starts true, so the EditValueChanged events raised while LoadData fills the
 * controls do not enable Save. Each editor's change event routes to OnDirtyChanged, which enables
 * the Save buttons. SaveData writes a copy of CafeSetup, the local config, the log retention
 * server property and, when replication is not configured, the cost correction settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Common.Repository;
using Brarovo.UI.Properties;

namespace Brarovo.UI
{
    public partial class SystemSettings : XtraUserControl
    {
        #region Константы

        /// <summary>
        /// Максимальная длина периода в днях
        /// </summary>
        private const int MaxPeriodLengthDays = 999999;

        #endregion

        #region Поля

        /// <summary>
        /// Created only when the metadata call in LoadData succeeds, and then shown in the property
        /// grid; its DirtyChanged event enables Save.
        /// </summary>
        private SettingsHolder settingsHolder;

        /// <summary>
        /// Read once when the control is constructed. A null value means no settings are stored,
        /// which LoadCostCorrectionSettings handles.
        /// </summary>
        private readonly CostCorrectionSettings costCorrectionSettings =
            Framework.Data.EntityManager.INSTANCE.GetSingleton<CostCorrectionSettings>();

        /// <summary>
        /// Maps each metadata item to its server value, or to null when the server has no entry
        /// with that name. SaveData reads the values back from this dictionary by item name.
        /// </summary>
        private readonly Dictionary<SettingsItem, object> settings = new Dictionary<SettingsItem, object>();

        private bool suppressEvents = true;
        /// <summary>
        /// Set when the user changes cost correction, or when nothing was stored.
        /// SaveCostCorrectionSettings sends nothing while it is false.
        /// </summary>
        private bool costCorrectionSettingsChanged;

        #endregion

        #region Конструкторы

        public SystemSettings()
        {
            InitializeComponent();

            // Fills the placeholder in the resource caption.
            groupBoxBackOfficeMaintenance.Text = string.Format(groupBoxBackOfficeMaintenance.Text, "braratroOffice");
            // With replication configured, both groups are disabled, and SaveData neither
            // validates nor saves cost correction.
            groupCostCorrection.Enabled = groupPeriodLength.Enabled = !Brarovo.Common.CompanySetup.IsReplicationConfigured;
        }

        #endregion

        #region Внутренние методы

        /// <summary>
        /// Returns false if the log retention property cannot be read, and otherwise the result of
        /// LoadCostCorrectionSettings, which returns true in every branch. A failed metadata call
        /// only skips the property grid; loading continues.
        /// </summary>
        internal bool LoadData()
        {
            spinPeriodLengthDays.Value = CafeSetup.INSTANCE.PeriodLengthDays.Value;

            var settingsCall = new AsyncCallHelper<List<SettingsItem>>(this);
            var getSettingsMetaDataCall = ServiceClientFactory.BrarovoSetupService.GetSettingsMetaData();

            if (settingsCall.Call(getSettingsMetaDataCall))
            {
                var serverSettings = CafeSetup.INSTANCE.Settings;
                // Clearing first lets LoadData run again, because Dictionary.Add throws on a
                // duplicate key.
                settings.Clear();
                foreach (var settingsItem in settingsCall.Value)
                {
                    object value = null;
                    if (serverSettings.ContainsKey(settingsItem.Name))
                    {
                        value = serverSettings[settingsItem.Name];
                    }
                    settings.Add(settingsItem, value);
                }

                settingsHolder = new SettingsHolder(settings);
                settingsHolder.DirtyChanged += OnDirtyChanged;
                propertyGridSettings.SelectedObject = settingsHolder;
            }

            string serverPropertyValue;
            if (!GetServerProperty("max-log-file-age-days", out serverPropertyValue))
            {
                return false;
            }
            // int.Parse throws if the server returns text that is not an integer.
            spinPeriodLogsDay.Value = int.Parse(serverPropertyValue);

            LoadCacheSettings();

            // The form opens with nothing to save, so both Save buttons start disabled.
            buttonsPanelControl.ButtonSave.Enabled = buttonsPanelControl.ButtonSaveAndClose.Enabled = false;

            var costCorrectionSettingsLoaded = LoadCostCorrectionSettings();
            // Events are enabled only after every control is filled, so real user edits mark the
            // form dirty.
            suppressEvents = false;
            return costCorrectionSettingsLoaded;
        }

        private void LoadCacheSettings()
        {
            checkDailyCacheSaving.Checked = Brarovo.Common.Config.DailyCacheSaving;
            spinEditCacheDays.Enabled = checkDailyCacheSaving.Checked;
            spinEditCacheDays.Value = Brarovo.Common.Config.CacheSavingPeriod;
            // The config stores minutes since midnight; for example, 90 shows as 01:30.
            timeSpanEditCacheTime.TimeSpan =
                TimeSpan.FromMinutes(Brarovo.Common.Config.CacheSavingMinutesTime);
            timeSpanEditCacheTime.Enabled = checkDailyCacheSaving.Checked;
        }

        /// <summary>
        /// Picks the control's mode from the stored entity. No entity gives WorkDay and marks the
        /// settings changed, so the first save writes them. DistributeCostCorrections false gives
        /// DontDistribute, an empty cron gives WorkDay, and any other cron gives Schedule.
        /// </summary>
        private bool LoadCostCorrectionSettings()
        {
            // Не было в базе настроек
            if (costCorrectionSettings == null)
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.WorkDay;
                costCorrectionSettingsChanged = true;
                return true;
            }

            // Явно указали, что не раскидывать коррекции по складам
            if (costCorrectionSettings.DistributeCostCorrections == false)
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.DontDistribute;
                return true;
            }

            // Должны раскидывать по рабочему дню, но не было задано выражение, поэтому по умолчанию
            if (costCorrectionSettings.CostCorrectionCron == string.Empty)
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.WorkDay;
                return true;
            }

            //Загрузили и выражение должно быть не пустым
            costCorrectionSettingsControl.CorrectionType = CostCorrectionType.Schedule;
            costCorrectionSettingsControl.CronExpression = costCorrectionSettings.CostCorrectionCron;

            return true;
        }

        /// <summary>
        /// Загружает настройку сервера, логгируя и отображая в случае неуспешного выполнения
        /// </summary>
        /// <param name="propertyName">Свойство для загрузки</param>
        /// <param name="propertyValue">Значение свойства, если оно загружено</param>
        private bool GetServerProperty(string propertyName, out string propertyValue)
        {
            return ServerPropertiesRepository.Instance.TryGetServerPropertyWithReCache(propertyName, out propertyValue, false, this);
        }

        private bool SaveData()
        {
            // Если коррекция себестоимостей настроена - проверяем корректность UI
            // В противном случае, несколько сообщений подряд будет задалбывать
            if (!Brarovo.Common.CompanySetup.IsReplicationConfigured && !costCorrectionSettingsControl.ValidateUi(true))
            {
                return false;
            }

            // Works on a copy, so the shared instance is not changed before the update call.
            var cafeSetupForUpdate = (CafeSetup)CafeSetup.INSTANCE.CreateCopy();
            var settingsCopy = new Dictionary<string, object>();
            foreach (var setting in settings)
            {
                // Turns item keys back into names, the reverse of the lookup in LoadData.
                settingsCopy.Add(setting.Key.Name, setting.Value);
            }
            cafeSetupForUpdate.Settings.Clear();
            cafeSetupForUpdate.Settings.AddRange(settingsCopy);
            cafeSetupForUpdate.PeriodLengthDays = Convert.ToInt32(spinPeriodLengthDays.Value);
            EntityUpdateUtil.UpdateCafeSetup(cafeSetupForUpdate);

            SaveCacheSettings();

            // Сделано нарочно отдельным вызовом, чтобы он выполнился в любом случае, если будет нажата кнопка "Сохранить"
            var call = new AsyncCallHelper();
            var setServerPropertyCall = ServiceClientFactory.BrarovoSetupService.SetServerProperty(
                "max-log-file-age-days", Convert.ToString(spinPeriodLogsDay.Value), true, true);
            call.Call(setServerPropertyCall);

            // Коррекция себестоимостей
            // Не сохраняем настройки коррекции себестоимостей, если оффис работает с веб-архивом
            if (Brarovo.Common.CompanySetup.IsReplicationConfigured == false)
            {
                SaveCostCorrectionSettings();
            }

            return true;
        }

        private void SaveCacheSettings()
        {
            // The enabled flag is always written. The period and time are written only while the
            // box is checked, so unchecking keeps their previous saved values.
            Brarovo.Common.Config.DailyCacheSaving = checkDailyCacheSaving.Checked;
            Brarovo.Common.EntitiesCacheArchiver.Instance.DailyCacheSavingEnabled = checkDailyCacheSaving.Checked;
            if (checkDailyCacheSaving.Checked)
            {
                Brarovo.Common.Config.CacheSavingPeriod = Convert.ToInt32(spinEditCacheDays.Value);
                // Seconds cannot be edited, so TotalMinutes is whole; 01:30 is stored as 90.
                Brarovo.Common.Config.CacheSavingMinutesTime = Convert.ToInt32(timeSpanEditCacheTime.TimeSpan.TotalMinutes);
                Brarovo.Common.EntitiesCacheArchiver.Instance.CacheSavingTime = timeSpanEditCacheTime.TimeSpan;
            }
            Brarovo.Common.Config.Save();
        }

        private void SaveCostCorrectionSettings()
        {
            // Skips the server call when the user did not touch cost correction and settings
            // already existed.
            if (costCorrectionSettingsChanged == false)
            {
                return;
            }

            var changeCostCorrectionSettingsCall = new AsyncCallHelper();
            // Distribution is on unless DontDistribute. The cron is sent only for Schedule and is
            // empty otherwise, which LoadCostCorrectionSettings reads back as WorkDay.
            var costDistributionCall =
                ServiceClientFactory.BrarovoSetupService.SetCostCorrectionSettings(
                    costCorrectionSettingsControl.CorrectionType != CostCorrectionType.DontDistribute,
                    costCorrectionSettingsControl.CorrectionType != CostCorrectionType.Schedule
                        ? string.Empty
                        : costCorrectionSettingsControl.CronExpression);

            changeCostCorrectionSettingsCall.Call(costDistributionCall);
        }

        #endregion

        #region Обработчики событий

        /// <summary>
        /// Shared by the editors, the settings holder and the other handlers. It only ever enables
        /// Save; a successful save disables it again.
        /// </summary>
        private void OnDirtyChanged(object sender, EventArgs e)
        {
            if (suppressEvents)
            {
                return;
            }
            buttonsPanelControl.ButtonSave.Enabled = buttonsPanelControl.ButtonSaveAndClose.Enabled = true;
        }

        private void OnCostCorrectionSettingsChanged(object sender, EventArgs e)
        {
            OnDirtyChanged(sender, e);
            // The flag is set even while suppressEvents is true, because only OnDirtyChanged
            // checks that flag.
            costCorrectionSettingsChanged = true;
        }

        private void spinPeriodLengthDays_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // While loading, any value is accepted.
            if (suppressEvents)
            {
                return;
            }

            var periodLength = 0;
            // The new value is parsed from its text. Anything that is not an integer, or lies
            // outside 1 to MaxPeriodLengthDays, is rejected; for example, "0" or "abc" cancels the
            // edit.
            if (!int.TryParse(e.NewValue.ToString(), out periodLength) ||
                periodLength < 1 || periodLength > MaxPeriodLengthDays)
            {
                e.Cancel = true;
            }
        }

        private void buttonsPanelControl1_ClickSave(object sender, EventArgs e)
        {
            // Save stays enabled if validation fails, so the user can correct the input and try
            // again.
            buttonsPanelControl.ButtonSave.Enabled = buttonsPanelControl.ButtonSaveAndClose.Enabled = !SaveData();
        }

        private void buttonsPanelControl_ClickSaveAndClose(object sender, EventArgs e)
        {
            // The tab closes only after a successful save.
            if (SaveData())
            {
                TabManager.INSTANCE.DeleteCurrentTab();
            }
        }

        private void buttonsPanelControl_ClickExitWithoutSave(object sender, EventArgs e)
        {
            // Closes the tab without writing any edits.
            TabManager.INSTANCE.DeleteCurrentTab();
        }

        private void btnClearCache_Click(object sender, EventArgs e)
        {
            EntitiesCacheCleaner.Clear();
        }

        private void btnClearLayouts_Click(object sender, EventArgs e)
        {
            var layoutDirectory = RMSLayoutSaveHelper.GetSaveDir();
            // Any answer other than Yes, including Cancel, leaves the layouts in place.
            var dialogResult = GuiUtil.ShowYesNоCancelMessageBox(  
                this, string.Format(Properties.Resources.SystemSettingsClearLayoutsWarning, layoutDirectory));
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            RMSLayoutSaveHelper.DeleteSaveDir(layoutDirectory);
            GuiUtil.ShowInfoMessage(this, Properties.Resources.SystemSettingsClearLayoutsSuccess);
        }

        private void checkEditDailyCacheSaving_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the editors keeps their values, and SaveCacheSettings ignores them while
            // the box is unchecked.
            spinEditCacheDays.Enabled = checkDailyCacheSaving.Checked;
            timeSpanEditCacheTime.Enabled = checkDailyCacheSaving.Checked;
            OnDirtyChanged(sender, e);
        }

        private void spinEditCacheDays_EditValueChanging(object sender, ChangingEventArgs e)
        {
            // Only the upper bound is checked here, and it is checked even during loading. The
            // lower bound comes from the editor's MinValue.
            if (Convert.ToDecimal(e.NewValue) > spinEditCacheDays.Properties.MaxValue)
            {
                e.Cancel = true;
            }
        }

        #endregion
    }
}
