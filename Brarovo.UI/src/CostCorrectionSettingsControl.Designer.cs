namespace Brarovo.UI
{
    partial class CostCorrectionSettingsControl
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCorrectionSettingsControl));
            this.tableLayoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonWeekly = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonMonthly = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditMonthlyDay = new DevExpress.XtraEditors.SpinEdit();
            this.labelMonthlyDay = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboMonthlyTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboWeeklyTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkedComboWeeklyDays = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.radioButtonDailySingleTime = new DevExpress.XtraEditors.CheckEdit();
            this.labelDailySingleIncrement = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.comboDailySingleTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditDailySingleIncrement = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonCron = new DevExpress.XtraEditors.CheckEdit();
            this.buttonDeleteCustomHour = new DevExpress.XtraEditors.SimpleButton();
            this.gridCustomHours = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHour = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.radioButtonDailyTimeList = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonDailyStartTimeAndInc = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboDailyStartFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDailyEvery = new DevExpress.XtraEditors.LabelControl();
            this.spinEditDailyIncrement = new DevExpress.XtraEditors.SpinEdit();
            this.labelDailyIncrement = new DevExpress.XtraEditors.LabelControl();
            this.buttonAddCustomHour = new DevExpress.XtraEditors.SimpleButton();
            this.textEditCronExpression = new DevExpress.XtraEditors.TextEdit();
            this.radioButtonOff = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonAuto = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonSchedule = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonWeekly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMonthly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonthlyDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMonthlyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWeeklyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboWeeklyDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailySingleTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailySingleTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailySingleIncrement.Properties)).BeginInit();
            this.tableLayoutBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonCron.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyTimeList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyStartTimeAndInc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailyStartFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailyIncrement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCronExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSchedule.Properties)).BeginInit();
            this.tableLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutTop
            // 
            resources.ApplyResources(this.tableLayoutTop, "tableLayoutTop");
            this.tableLayoutTop.Controls.Add(this.radioButtonWeekly, 0, 1);
            this.tableLayoutTop.Controls.Add(this.radioButtonMonthly, 0, 0);
            this.tableLayoutTop.Controls.Add(this.spinEditMonthlyDay, 1, 0);
            this.tableLayoutTop.Controls.Add(this.labelMonthlyDay, 2, 0);
            this.tableLayoutTop.Controls.Add(this.labelControl2, 3, 0);
            this.tableLayoutTop.Controls.Add(this.comboMonthlyTime, 4, 0);
            this.tableLayoutTop.Controls.Add(this.comboWeeklyTime, 4, 1);
            this.tableLayoutTop.Controls.Add(this.labelControl3, 3, 1);
            this.tableLayoutTop.Controls.Add(this.checkedComboWeeklyDays, 1, 1);
            this.tableLayoutTop.Controls.Add(this.radioButtonDailySingleTime, 0, 2);
            this.tableLayoutTop.Controls.Add(this.labelDailySingleIncrement, 2, 2);
            this.tableLayoutTop.Controls.Add(this.labelControl5, 3, 2);
            this.tableLayoutTop.Controls.Add(this.comboDailySingleTime, 4, 2);
            this.tableLayoutTop.Controls.Add(this.spinEditDailySingleIncrement, 1, 2);
            this.tableLayoutTop.Name = "tableLayoutTop";
            // 
            // radioButtonWeekly
            // 
            resources.ApplyResources(this.radioButtonWeekly, "radioButtonWeekly");
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.Properties.AutoWidth = true;
            this.radioButtonWeekly.Properties.Caption = resources.GetString("radioButtonWeekly.Properties.Caption");
            this.radioButtonWeekly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonWeekly.Properties.RadioGroupIndex = 1;
            this.radioButtonWeekly.TabStop = false;
            this.radioButtonWeekly.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // radioButtonMonthly
            // 
            resources.ApplyResources(this.radioButtonMonthly, "radioButtonMonthly");
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.Properties.AutoWidth = true;
            this.radioButtonMonthly.Properties.Caption = resources.GetString("radioButtonMonthly.Properties.Caption");
            this.radioButtonMonthly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonMonthly.Properties.RadioGroupIndex = 1;
            this.radioButtonMonthly.TabStop = false;
            this.radioButtonMonthly.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // spinEditMonthlyDay
            // 
            resources.ApplyResources(this.spinEditMonthlyDay, "spinEditMonthlyDay");
            this.spinEditMonthlyDay.Name = "spinEditMonthlyDay";
            this.spinEditMonthlyDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMonthlyDay.Properties.IsFloatValue = false;
            this.spinEditMonthlyDay.Properties.Mask.EditMask = resources.GetString("spinEditMonthlyDay.Properties.Mask.EditMask");
            this.spinEditMonthlyDay.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.spinEditMonthlyDay.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelMonthlyDay
            // 
            resources.ApplyResources(this.labelMonthlyDay, "labelMonthlyDay");
            this.labelMonthlyDay.Name = "labelMonthlyDay";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // comboMonthlyTime
            // 
            resources.ApplyResources(this.comboMonthlyTime, "comboMonthlyTime");
            this.comboMonthlyTime.Name = "comboMonthlyTime";
            this.comboMonthlyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboMonthlyTime.Properties.Buttons"))))});
            this.comboMonthlyTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // comboWeeklyTime
            // 
            resources.ApplyResources(this.comboWeeklyTime, "comboWeeklyTime");
            this.comboWeeklyTime.Name = "comboWeeklyTime";
            this.comboWeeklyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboWeeklyTime.Properties.Buttons"))))});
            this.comboWeeklyTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // checkedComboWeeklyDays
            // 
            resources.ApplyResources(this.checkedComboWeeklyDays, "checkedComboWeeklyDays");
            this.tableLayoutTop.SetColumnSpan(this.checkedComboWeeklyDays, 2);
            this.checkedComboWeeklyDays.Name = "checkedComboWeeklyDays";
            this.checkedComboWeeklyDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboWeeklyDays.Properties.Buttons"))))});
            this.checkedComboWeeklyDays.Properties.DropDownRows = 8;
            this.checkedComboWeeklyDays.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.checkedComboWeeklyDays_CustomDisplayText);
            // 
            // radioButtonDailySingleTime
            // 
            resources.ApplyResources(this.radioButtonDailySingleTime, "radioButtonDailySingleTime");
            this.radioButtonDailySingleTime.Name = "radioButtonDailySingleTime";
            this.radioButtonDailySingleTime.Properties.AutoWidth = true;
            this.radioButtonDailySingleTime.Properties.Caption = resources.GetString("radioButtonDailySingleTime.Properties.Caption");
            this.radioButtonDailySingleTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailySingleTime.Properties.RadioGroupIndex = 1;
            this.radioButtonDailySingleTime.TabStop = false;
            this.radioButtonDailySingleTime.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // labelDailySingleIncrement
            // 
            resources.ApplyResources(this.labelDailySingleIncrement, "labelDailySingleIncrement");
            this.labelDailySingleIncrement.Name = "labelDailySingleIncrement";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // comboDailySingleTime
            // 
            resources.ApplyResources(this.comboDailySingleTime, "comboDailySingleTime");
            this.comboDailySingleTime.Name = "comboDailySingleTime";
            this.comboDailySingleTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboDailySingleTime.Properties.Buttons"))))});
            this.comboDailySingleTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // spinEditDailySingleIncrement
            // 
            resources.ApplyResources(this.spinEditDailySingleIncrement, "spinEditDailySingleIncrement");
            this.spinEditDailySingleIncrement.Name = "spinEditDailySingleIncrement";
            this.spinEditDailySingleIncrement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDailySingleIncrement.Properties.IsFloatValue = false;
            this.spinEditDailySingleIncrement.Properties.Mask.EditMask = resources.GetString("spinEditDailySingleIncrement.Properties.Mask.EditMask");
            this.spinEditDailySingleIncrement.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
            this.spinEditDailySingleIncrement.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditDailySingleIncrement.EditValueChanged += new System.EventHandler(this.spinEditDailySingleIncrement_EditValueChanged);
            // 
            // tableLayoutBottom
            // 
            resources.ApplyResources(this.tableLayoutBottom, "tableLayoutBottom");
            this.tableLayoutBottom.Controls.Add(this.radioButtonCron, 0, 4);
            this.tableLayoutBottom.Controls.Add(this.buttonDeleteCustomHour, 3, 2);
            this.tableLayoutBottom.Controls.Add(this.gridCustomHours, 1, 1);
            this.tableLayoutBottom.Controls.Add(this.radioButtonDailyTimeList, 0, 1);
            this.tableLayoutBottom.Controls.Add(this.radioButtonDailyStartTimeAndInc, 0, 0);
            this.tableLayoutBottom.Controls.Add(this.labelControl6, 1, 0);
            this.tableLayoutBottom.Controls.Add(this.comboDailyStartFrom, 2, 0);
            this.tableLayoutBottom.Controls.Add(this.labelDailyEvery, 3, 0);
            this.tableLayoutBottom.Controls.Add(this.spinEditDailyIncrement, 4, 0);
            this.tableLayoutBottom.Controls.Add(this.labelDailyIncrement, 5, 0);
            this.tableLayoutBottom.Controls.Add(this.buttonAddCustomHour, 3, 1);
            this.tableLayoutBottom.Controls.Add(this.textEditCronExpression, 1, 4);
            this.tableLayoutBottom.Name = "tableLayoutBottom";
            // 
            // radioButtonCron
            // 
            resources.ApplyResources(this.radioButtonCron, "radioButtonCron");
            this.radioButtonCron.Name = "radioButtonCron";
            this.radioButtonCron.Properties.AutoWidth = true;
            this.radioButtonCron.Properties.Caption = resources.GetString("radioButtonCron.Properties.Caption");
            this.radioButtonCron.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonCron.Properties.RadioGroupIndex = 1;
            this.radioButtonCron.TabStop = false;
            this.radioButtonCron.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // buttonDeleteCustomHour
            // 
            this.tableLayoutBottom.SetColumnSpan(this.buttonDeleteCustomHour, 3);
            resources.ApplyResources(this.buttonDeleteCustomHour, "buttonDeleteCustomHour");
            this.buttonDeleteCustomHour.Name = "buttonDeleteCustomHour";
            this.buttonDeleteCustomHour.Click += new System.EventHandler(this.buttonDeleteCustomHour_Click);
            // 
            // gridCustomHours
            // 
            resources.ApplyResources(this.gridCustomHours, "gridCustomHours");
            this.tableLayoutBottom.SetColumnSpan(this.gridCustomHours, 2);
            this.gridCustomHours.MainView = this.gridView1;
            this.gridCustomHours.Name = "gridCustomHours";
            this.gridCustomHours.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHour});
            this.tableLayoutBottom.SetRowSpan(this.gridCustomHours, 2);
            this.gridCustomHours.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnIndex,
            this.columnTime});
            this.gridView1.GridControl = this.gridCustomHours;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // columnIndex
            // 
            resources.ApplyResources(this.columnIndex, "columnIndex");
            this.columnIndex.FieldName = "Index";
            this.columnIndex.MaxWidth = 30;
            this.columnIndex.MinWidth = 30;
            this.columnIndex.Name = "columnIndex";
            this.columnIndex.OptionsColumn.AllowEdit = false;
            this.columnIndex.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // columnTime
            // 
            resources.ApplyResources(this.columnTime, "columnTime");
            this.columnTime.ColumnEdit = this.repositoryItemHour;
            this.columnTime.FieldName = "Hour";
            this.columnTime.Name = "columnTime";
            // 
            // repositoryItemHour
            // 
            resources.ApplyResources(this.repositoryItemHour, "repositoryItemHour");
            this.repositoryItemHour.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemHour.Buttons"))))});
            this.repositoryItemHour.Name = "repositoryItemHour";
            this.repositoryItemHour.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // radioButtonDailyTimeList
            // 
            resources.ApplyResources(this.radioButtonDailyTimeList, "radioButtonDailyTimeList");
            this.radioButtonDailyTimeList.Name = "radioButtonDailyTimeList";
            this.radioButtonDailyTimeList.Properties.AutoWidth = true;
            this.radioButtonDailyTimeList.Properties.Caption = resources.GetString("radioButtonDailyTimeList.Properties.Caption");
            this.radioButtonDailyTimeList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailyTimeList.Properties.RadioGroupIndex = 1;
            this.radioButtonDailyTimeList.TabStop = false;
            this.radioButtonDailyTimeList.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // radioButtonDailyStartTimeAndInc
            // 
            resources.ApplyResources(this.radioButtonDailyStartTimeAndInc, "radioButtonDailyStartTimeAndInc");
            this.radioButtonDailyStartTimeAndInc.Name = "radioButtonDailyStartTimeAndInc";
            this.radioButtonDailyStartTimeAndInc.Properties.AutoWidth = true;
            this.radioButtonDailyStartTimeAndInc.Properties.Caption = resources.GetString("radioButtonDailyStartTimeAndInc.Properties.Caption");
            this.radioButtonDailyStartTimeAndInc.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailyStartTimeAndInc.Properties.RadioGroupIndex = 1;
            this.radioButtonDailyStartTimeAndInc.TabStop = false;
            this.radioButtonDailyStartTimeAndInc.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // comboDailyStartFrom
            // 
            resources.ApplyResources(this.comboDailyStartFrom, "comboDailyStartFrom");
            this.comboDailyStartFrom.Name = "comboDailyStartFrom";
            this.comboDailyStartFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboDailyStartFrom.Properties.Buttons"))))});
            this.comboDailyStartFrom.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // labelDailyEvery
            // 
            resources.ApplyResources(this.labelDailyEvery, "labelDailyEvery");
            this.labelDailyEvery.Name = "labelDailyEvery";
            // 
            // spinEditDailyIncrement
            // 
            resources.ApplyResources(this.spinEditDailyIncrement, "spinEditDailyIncrement");
            this.spinEditDailyIncrement.Name = "spinEditDailyIncrement";
            this.spinEditDailyIncrement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDailyIncrement.Properties.IsFloatValue = false;
            this.spinEditDailyIncrement.Properties.Mask.EditMask = resources.GetString("spinEditDailyIncrement.Properties.Mask.EditMask");
            this.spinEditDailyIncrement.Properties.MaxValue = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.spinEditDailyIncrement.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditDailyIncrement.EditValueChanged += new System.EventHandler(this.spinEditDailyIncrement_EditValueChanged);
            // 
            // labelDailyIncrement
            // 
            resources.ApplyResources(this.labelDailyIncrement, "labelDailyIncrement");
            this.labelDailyIncrement.Name = "labelDailyIncrement";
            // 
            // buttonAddCustomHour
            // 
            this.tableLayoutBottom.SetColumnSpan(this.buttonAddCustomHour, 3);
            resources.ApplyResources(this.buttonAddCustomHour, "buttonAddCustomHour");
            this.buttonAddCustomHour.Name = "buttonAddCustomHour";
            this.buttonAddCustomHour.Click += new System.EventHandler(this.buttonAddCustomHour_Click);
            // 
            // textEditCronExpression
            // 
            this.tableLayoutBottom.SetColumnSpan(this.textEditCronExpression, 4);
            resources.ApplyResources(this.textEditCronExpression, "textEditCronExpression");
            this.textEditCronExpression.Name = "textEditCronExpression";
            // 
            // radioButtonOff
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonOff, 2);
            resources.ApplyResources(this.radioButtonOff, "radioButtonOff");
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Properties.AutoWidth = true;
            this.radioButtonOff.Properties.Caption = resources.GetString("radioButtonOff.Properties.Caption");
            this.radioButtonOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonOff.Properties.RadioGroupIndex = 2;
            this.radioButtonOff.TabStop = false;
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // radioButtonAuto
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonAuto, 2);
            resources.ApplyResources(this.radioButtonAuto, "radioButtonAuto");
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Properties.AutoWidth = true;
            this.radioButtonAuto.Properties.Caption = resources.GetString("radioButtonAuto.Properties.Caption");
            this.radioButtonAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonAuto.Properties.RadioGroupIndex = 2;
            this.radioButtonAuto.TabStop = false;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // radioButtonSchedule
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonSchedule, 2);
            resources.ApplyResources(this.radioButtonSchedule, "radioButtonSchedule");
            this.radioButtonSchedule.Name = "radioButtonSchedule";
            this.radioButtonSchedule.Properties.AutoWidth = true;
            this.radioButtonSchedule.Properties.Caption = resources.GetString("radioButtonSchedule.Properties.Caption");
            this.radioButtonSchedule.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonSchedule.Properties.RadioGroupIndex = 2;
            this.radioButtonSchedule.TabStop = false;
            this.radioButtonSchedule.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // tableLayoutMain
            // 
            resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
            this.tableLayoutMain.Controls.Add(this.radioButtonOff, 0, 0);
            this.tableLayoutMain.Controls.Add(this.tableLayoutBottom, 1, 5);
            this.tableLayoutMain.Controls.Add(this.radioButtonSchedule, 0, 2);
            this.tableLayoutMain.Controls.Add(this.tableLayoutTop, 1, 3);
            this.tableLayoutMain.Controls.Add(this.radioButtonAuto, 0, 1);
            this.tableLayoutMain.Name = "tableLayoutMain";
            // 
            // CostCorrectionSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutMain);
            this.Name = "CostCorrectionSettingsControl";
            this.tableLayoutTop.ResumeLayout(false);
            this.tableLayoutTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonWeekly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMonthly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonthlyDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMonthlyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWeeklyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboWeeklyDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailySingleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailySingleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailySingleIncrement.Properties)).EndInit();
            this.tableLayoutBottom.ResumeLayout(false);
            this.tableLayoutBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonCron.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyTimeList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyStartTimeAndInc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailyStartFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailyIncrement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCronExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSchedule.Properties)).EndInit();
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutTop;
        private DevExpress.XtraEditors.CheckEdit radioButtonMonthly;
        private DevExpress.XtraEditors.CheckEdit radioButtonWeekly;
        private DevExpress.XtraEditors.SpinEdit spinEditMonthlyDay;
        private DevExpress.XtraEditors.LabelControl labelMonthlyDay;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboMonthlyTime;
        private DevExpress.XtraEditors.ComboBoxEdit comboWeeklyTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboWeeklyDays;
        private DevExpress.XtraEditors.SpinEdit spinEditDailySingleIncrement;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailySingleTime;
        private DevExpress.XtraEditors.LabelControl labelDailySingleIncrement;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit comboDailySingleTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottom;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailyStartTimeAndInc;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit comboDailyStartFrom;
        private DevExpress.XtraEditors.LabelControl labelDailyEvery;
        private DevExpress.XtraEditors.SpinEdit spinEditDailyIncrement;
        private DevExpress.XtraEditors.LabelControl labelDailyIncrement;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailyTimeList;
        private DevExpress.XtraGrid.GridControl gridCustomHours;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.CheckEdit radioButtonOff;
        private DevExpress.XtraEditors.CheckEdit radioButtonAuto;
        private DevExpress.XtraEditors.CheckEdit radioButtonSchedule;
        private DevExpress.XtraGrid.Columns.GridColumn columnTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemHour;
        private DevExpress.XtraEditors.SimpleButton buttonDeleteCustomHour;
        private DevExpress.XtraEditors.SimpleButton buttonAddCustomHour;
        private DevExpress.XtraEditors.CheckEdit radioButtonCron;
        private DevExpress.XtraEditors.TextEdit textEditCronExpression;
        private DevExpress.XtraGrid.Columns.GridColumn columnIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;
    }
}
