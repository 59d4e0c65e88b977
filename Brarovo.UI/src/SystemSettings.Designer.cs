namespace Brarovo.UI
{
    partial class SystemSettings
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupMaxLogDays;
        public DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.SpinEdit spinPeriodLogsDay;
        private System.Windows.Forms.GroupBox groupCostCorrection;
        private CostCorrectionSettingsControl costCorrectionSettingsControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl buttonsPanelControl;
        private System.Windows.Forms.PropertyGrid propertyGridSettings;
        private System.Windows.Forms.GroupBox groupPeriodLength;
        public DevExpress.XtraEditors.LabelControl lblPeriodLengthDays;
        public DevExpress.XtraEditors.LabelControl lblPeriodLengthDaysSave;
        public DevExpress.XtraEditors.SpinEdit spinPeriodLengthDays;
        private System.Windows.Forms.GroupBox groupBoxBackOfficeMaintenance;
        private System.Windows.Forms.GroupBox groupBoxCacheWorking;
        public DevExpress.XtraEditors.LabelControl labelControlCacheTimeFormat;
        private DevExpress.XtraEditors.TimeSpanEdit timeSpanEditCacheTime;
        private DevExpress.XtraEditors.LabelControl labelControlCacheTime;
        public DevExpress.XtraEditors.LabelControl labelControlCacheDays;
        private DevExpress.XtraEditors.CheckEdit checkDailyCacheSaving;
        private DevExpress.XtraEditors.LabelControl labelControlCaheDaysCaption;
        private DevExpress.XtraEditors.SpinEdit spinEditCacheDays;
        private DevExpress.XtraEditors.SimpleButton btnClearCache;
        private DevExpress.XtraEditors.SimpleButton btnClearLayouts;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettings));
            this.groupMaxLogDays = new System.Windows.Forms.GroupBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriodLogsDay = new DevExpress.XtraEditors.SpinEdit();
            this.groupCostCorrection = new System.Windows.Forms.GroupBox();
            this.costCorrectionSettingsControl = new CostCorrectionSettingsControl();
            this.buttonsPanelControl = new Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl();
            this.propertyGridSettings = new System.Windows.Forms.PropertyGrid();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupPeriodLength = new System.Windows.Forms.GroupBox();
            this.lblPeriodLengthDays = new DevExpress.XtraEditors.LabelControl();
            this.lblPeriodLengthDaysSave = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriodLengthDays = new DevExpress.XtraEditors.SpinEdit();
            this.groupBoxBackOfficeMaintenance = new System.Windows.Forms.GroupBox();
            this.groupBoxCacheWorking = new System.Windows.Forms.GroupBox();
            this.labelControlCacheTimeFormat = new DevExpress.XtraEditors.LabelControl();
            this.timeSpanEditCacheTime = new DevExpress.XtraEditors.TimeSpanEdit();
            this.labelControlCacheTime = new DevExpress.XtraEditors.LabelControl();
            this.labelControlCacheDays = new DevExpress.XtraEditors.LabelControl();
            this.checkDailyCacheSaving = new DevExpress.XtraEditors.CheckEdit();
            this.labelControlCaheDaysCaption = new DevExpress.XtraEditors.LabelControl();
            this.spinEditCacheDays = new DevExpress.XtraEditors.SpinEdit();
            this.btnClearCache = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearLayouts = new DevExpress.XtraEditors.SimpleButton();
            this.groupMaxLogDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLogsDay.Properties)).BeginInit();
            this.groupCostCorrection.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.groupPeriodLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLengthDays.Properties)).BeginInit();
            this.groupBoxBackOfficeMaintenance.SuspendLayout();
            this.groupBoxCacheWorking.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEditCacheTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDailyCacheSaving.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCacheDays.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupMaxLogDays
            // 
            resources.ApplyResources(this.groupMaxLogDays, "groupMaxLogDays");
            this.groupMaxLogDays.Controls.Add(this.labelControl1);
            this.groupMaxLogDays.Controls.Add(this.labelControl2);
            this.groupMaxLogDays.Controls.Add(this.spinPeriodLogsDay);
            this.groupMaxLogDays.Name = "groupMaxLogDays";
            this.groupMaxLogDays.TabStop = false;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // spinPeriodLogsDay
            // 
            resources.ApplyResources(this.spinPeriodLogsDay, "spinPeriodLogsDay");
            this.spinPeriodLogsDay.Name = "spinPeriodLogsDay";
            this.spinPeriodLogsDay.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinPeriodLogsDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriodLogsDay.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinPeriodLogsDay.Properties.Mask.EditMask = resources.GetString("spinPeriodLogsDay.Properties.Mask.EditMask");
            this.spinPeriodLogsDay.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinPeriodLogsDay.Properties.Mask.IgnoreMaskBlank")));
            this.spinPeriodLogsDay.Properties.MaxLength = 3;
            this.spinPeriodLogsDay.Properties.MaxValue = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.spinPeriodLogsDay.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinPeriodLogsDay.Properties.ValidateOnEnterKey = true;
            this.spinPeriodLogsDay.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            // 
            // groupCostCorrection
            // 
            resources.ApplyResources(this.groupCostCorrection, "groupCostCorrection");
            this.groupCostCorrection.Controls.Add(this.costCorrectionSettingsControl);
            this.groupCostCorrection.Name = "groupCostCorrection";
            this.groupCostCorrection.TabStop = false;
            // 
            // costCorrectionSettingsControl
            // 
            resources.ApplyResources(this.costCorrectionSettingsControl, "costCorrectionSettingsControl");
            this.costCorrectionSettingsControl.Name = "costCorrectionSettingsControl";
            this.costCorrectionSettingsControl.Changed += new System.EventHandler(this.OnCostCorrectionSettingsChanged);
            // 
            // buttonsPanelControl
            // 
            resources.ApplyResources(this.buttonsPanelControl, "buttonsPanelControl");
            this.buttonsPanelControl.ButtonApply.Enabled = true;
            this.buttonsPanelControl.ButtonApply.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Apply;
            this.buttonsPanelControl.ButtonApply.Visible = false;
            this.buttonsPanelControl.ButtonCancel.Enabled = true;
            this.buttonsPanelControl.ButtonCancel.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Cancel;
            this.buttonsPanelControl.ButtonCancel.Visible = false;
            this.buttonsPanelControl.ButtonClose.Enabled = true;
            this.buttonsPanelControl.ButtonClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Close;
            this.buttonsPanelControl.ButtonClose.Visible = false;
            this.buttonsPanelControl.ButtonExitWithoutSave.Enabled = true;
            this.buttonsPanelControl.ButtonExitWithoutSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.ExitWithoutSave;
            this.buttonsPanelControl.ButtonExitWithoutSave.Visible = true;
            this.buttonsPanelControl.ButtonOk.Enabled = true;
            this.buttonsPanelControl.ButtonOk.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Ok;
            this.buttonsPanelControl.ButtonOk.Visible = false;
            this.buttonsPanelControl.ButtonRefresh.Enabled = true;
            this.buttonsPanelControl.ButtonRefresh.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Refresh;
            this.buttonsPanelControl.ButtonRefresh.Visible = false;
            this.buttonsPanelControl.ButtonSave.Enabled = true;
            this.buttonsPanelControl.ButtonSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Save;
            this.buttonsPanelControl.ButtonSave.Visible = true;
            this.buttonsPanelControl.ButtonSaveAndClose.Enabled = true;
            this.buttonsPanelControl.ButtonSaveAndClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.SaveAndClose;
            this.buttonsPanelControl.ButtonSaveAndClose.Visible = true;
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.ClickExitWithoutSave += new System.EventHandler(this.buttonsPanelControl_ClickExitWithoutSave);
            this.buttonsPanelControl.ClickSave += new System.EventHandler(this.buttonsPanelControl1_ClickSave);
            this.buttonsPanelControl.ClickSaveAndClose += new System.EventHandler(this.buttonsPanelControl_ClickSaveAndClose);
            // 
            // propertyGridSettings
            // 
            resources.ApplyResources(this.propertyGridSettings, "propertyGridSettings");
            this.propertyGridSettings.Name = "propertyGridSettings";
            this.propertyGridSettings.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridSettings.ToolbarVisible = false;
            // 
            // tableLayoutPanel
            // 
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.groupPeriodLength, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.groupBoxBackOfficeMaintenance, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.groupMaxLogDays, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.groupCostCorrection, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.buttonsPanelControl, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.propertyGridSettings, 0, 5);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // groupPeriodLength
            // 
            resources.ApplyResources(this.groupPeriodLength, "groupPeriodLength");
            this.groupPeriodLength.Controls.Add(this.lblPeriodLengthDays);
            this.groupPeriodLength.Controls.Add(this.lblPeriodLengthDaysSave);
            this.groupPeriodLength.Controls.Add(this.spinPeriodLengthDays);
            this.groupPeriodLength.Name = "groupPeriodLength";
            this.groupPeriodLength.TabStop = false;
            // 
            // lblPeriodLengthDays
            // 
            resources.ApplyResources(this.lblPeriodLengthDays, "lblPeriodLengthDays");
            this.lblPeriodLengthDays.Name = "lblPeriodLengthDays";
            // 
            // lblPeriodLengthDaysSave
            // 
            resources.ApplyResources(this.lblPeriodLengthDaysSave, "lblPeriodLengthDaysSave");
            this.lblPeriodLengthDaysSave.Name = "lblPeriodLengthDaysSave";
            // 
            // spinPeriodLengthDays
            // 
            resources.ApplyResources(this.spinPeriodLengthDays, "spinPeriodLengthDays");
            this.spinPeriodLengthDays.Name = "spinPeriodLengthDays";
            this.spinPeriodLengthDays.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinPeriodLengthDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriodLengthDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinPeriodLengthDays.Properties.Mask.EditMask = resources.GetString("spinPeriodLengthDays.Properties.Mask.EditMask");
            this.spinPeriodLengthDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinPeriodLengthDays.Properties.Mask.IgnoreMaskBlank")));
            this.spinPeriodLengthDays.Properties.MaxLength = 3;
            this.spinPeriodLengthDays.Properties.MaxValue = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.spinPeriodLengthDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPeriodLengthDays.Properties.ValidateOnEnterKey = true;
            this.spinPeriodLengthDays.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            this.spinPeriodLengthDays.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.spinPeriodLengthDays_EditValueChanging);
            // 
            // groupBoxBackOfficeMaintenance
            // 
            resources.ApplyResources(this.groupBoxBackOfficeMaintenance, "groupBoxBackOfficeMaintenance");
            this.groupBoxBackOfficeMaintenance.Controls.Add(this.groupBoxCacheWorking);
            this.groupBoxBackOfficeMaintenance.Controls.Add(this.btnClearLayouts);
            this.groupBoxBackOfficeMaintenance.Name = "groupBoxBackOfficeMaintenance";
            this.groupBoxBackOfficeMaintenance.TabStop = false;
            // 
            // groupBoxCacheWorking
            // 
            resources.ApplyResources(this.groupBoxCacheWorking, "groupBoxCacheWorking");
            this.groupBoxCacheWorking.Controls.Add(this.labelControlCacheTimeFormat);
            this.groupBoxCacheWorking.Controls.Add(this.timeSpanEditCacheTime);
            this.groupBoxCacheWorking.Controls.Add(this.labelControlCacheTime);
            this.groupBoxCacheWorking.Controls.Add(this.labelControlCacheDays);
            this.groupBoxCacheWorking.Controls.Add(this.checkDailyCacheSaving);
            this.groupBoxCacheWorking.Controls.Add(this.labelControlCaheDaysCaption);
            this.groupBoxCacheWorking.Controls.Add(this.spinEditCacheDays);
            this.groupBoxCacheWorking.Controls.Add(this.btnClearCache);
            this.groupBoxCacheWorking.Name = "groupBoxCacheWorking";
            this.groupBoxCacheWorking.TabStop = false;
            // 
            // labelControlCacheTimeFormat
            // 
            resources.ApplyResources(this.labelControlCacheTimeFormat, "labelControlCacheTimeFormat");
            this.labelControlCacheTimeFormat.Name = "labelControlCacheTimeFormat";
            // 
            // timeSpanEditCacheTime
            // 
            resources.ApplyResources(this.timeSpanEditCacheTime, "timeSpanEditCacheTime");
            this.timeSpanEditCacheTime.Name = "timeSpanEditCacheTime";
            this.timeSpanEditCacheTime.Properties.AllowEditDays = false;
            this.timeSpanEditCacheTime.Properties.AllowEditSeconds = false;
            this.timeSpanEditCacheTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("timeSpanEditCacheTime.Properties.Buttons"))))});
            this.timeSpanEditCacheTime.Properties.Mask.EditMask = resources.GetString("timeSpanEditCacheTime.Properties.Mask.EditMask");
            this.timeSpanEditCacheTime.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("timeSpanEditCacheTime.Properties.Mask.UseMaskAsDisplayFormat")));
            this.timeSpanEditCacheTime.Properties.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.SpinButtons;
            this.timeSpanEditCacheTime.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            // 
            // labelControlCacheTime
            // 
            resources.ApplyResources(this.labelControlCacheTime, "labelControlCacheTime");
            this.labelControlCacheTime.Name = "labelControlCacheTime";
            // 
            // labelControlCacheDays
            // 
            resources.ApplyResources(this.labelControlCacheDays, "labelControlCacheDays");
            this.labelControlCacheDays.Name = "labelControlCacheDays";
            // 
            // checkDailyCacheSaving
            // 
            resources.ApplyResources(this.checkDailyCacheSaving, "checkDailyCacheSaving");
            this.checkDailyCacheSaving.Name = "checkDailyCacheSaving";
            this.checkDailyCacheSaving.Properties.AutoWidth = true;
            this.checkDailyCacheSaving.Properties.Caption = resources.GetString("checkDailyCacheSaving.Properties.Caption");
            this.checkDailyCacheSaving.CheckedChanged += new System.EventHandler(this.checkEditDailyCacheSaving_CheckedChanged);
            // 
            // labelControlCaheDaysCaption
            // 
            resources.ApplyResources(this.labelControlCaheDaysCaption, "labelControlCaheDaysCaption");
            this.labelControlCaheDaysCaption.Name = "labelControlCaheDaysCaption";
            // 
            // spinEditCacheDays
            // 
            resources.ApplyResources(this.spinEditCacheDays, "spinEditCacheDays");
            this.spinEditCacheDays.Name = "spinEditCacheDays";
            this.spinEditCacheDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinEditCacheDays.Properties.Buttons"))))});
            this.spinEditCacheDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinEditCacheDays.Properties.Mask.EditMask = resources.GetString("spinEditCacheDays.Properties.Mask.EditMask");
            this.spinEditCacheDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditCacheDays.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditCacheDays.Properties.MaxLength = 2;
            this.spinEditCacheDays.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.spinEditCacheDays.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinEditCacheDays.Properties.ValidateOnEnterKey = true;
            this.spinEditCacheDays.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            this.spinEditCacheDays.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.spinEditCacheDays_EditValueChanging);
            // 
            // btnClearCache
            // 
            resources.ApplyResources(this.btnClearCache, "btnClearCache");
            this.btnClearCache.Name = "btnClearCache";
            this.btnClearCache.Click += new System.EventHandler(this.btnClearCache_Click);
            // 
            // btnClearLayouts
            // 
            resources.ApplyResources(this.btnClearLayouts, "btnClearLayouts");
            this.btnClearLayouts.Name = "btnClearLayouts";
            this.btnClearLayouts.Click += new System.EventHandler(this.btnClearLayouts_Click);
            // 
            // SystemSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SystemSettings";
            this.groupMaxLogDays.ResumeLayout(false);
            this.groupMaxLogDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLogsDay.Properties)).EndInit();
            this.groupCostCorrection.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.groupPeriodLength.ResumeLayout(false);
            this.groupPeriodLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLengthDays.Properties)).EndInit();
            this.groupBoxBackOfficeMaintenance.ResumeLayout(false);
            this.groupBoxCacheWorking.ResumeLayout(false);
            this.groupBoxCacheWorking.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanEditCacheTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDailyCacheSaving.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditCacheDays.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
