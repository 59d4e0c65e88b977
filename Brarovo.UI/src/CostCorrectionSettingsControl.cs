/*
 * Lets the user choose whether cost correction is off, automatic or scheduled. For a schedule, the
 * user edits one of six forms: monthly, weekly, daily at one hour, daily from a start hour in
 * steps, daily at listed hours, or raw cron text. The control converts that form to and from a
 * cron string. Two lists pair enum values with radio buttons, so CorrectionType and ExpressionType
 * are read and written only through which radio is checked. Checking a schedule radio resets every
 * other section and forces the Schedule correction type, while the correction radios enable or
 * disable both schedule panels. Radio switches, editor edits and grid row additions or deletions
 * raise Changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Common.Controls.BrarovoGrid;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Cron;
using Brarovo.UI.Properties;

namespace Brarovo.UI
{
    public partial class CostCorrectionSettingsControl : XtraUserControl
    {
        /// <summary>
        /// Filled once by InitRadioButtonMaps; the CorrectionType getter returns the type of the
        /// first pair whose radio is checked.
        /// </summary>
        private readonly IList<Pair<CostCorrectionType, CheckEdit>> costCorrectionTypeToRadioButtonMap = new List<Pair<CostCorrectionType, CheckEdit>>();

        /// <summary>
        /// One pair per schedule form, with Unknown standing for the raw cron text box. Both
        /// ExpressionType accessors use Single on this list, so each type must appear once and
        /// exactly one radio may be checked when it is read.
        /// </summary>
        private readonly IList<Pair<CronExpressionType, CheckEdit>> expressionTypeToRadioButtonMap = new List<Pair<CronExpressionType, CheckEdit>>();

        /// <summary>
        /// Rows of the hour grid, bound directly as its data source. Each record holds a reference
        /// to this list to compute its 1-based Index, and the grid only shows changes after
        /// RefreshDataSource or RefreshData.
        /// </summary>
        private readonly IList<GridRecord> gridRecords = new List<GridRecord>();

        public CostCorrectionSettingsControl()
        {
            // Order matters after this: the maps must exist before the Init methods and handlers
            // use them. RaiseChangedEvent is attached last, so filling the combos and making the
            // initial radio selection raise no Changed event.
            InitializeComponent();

            // Stops after building the controls when hosted in the designer, so none of the
            // runtime data setup runs there.
            if (Brarovo.Common.VsHelper.IsDesigntime)
                return;

            // Also checks the cron radio. Its handler selects the Schedule correction type, so a
            // new control starts as a schedule with raw cron text.
            InitRadioButtonMaps();
            InitMonthly();
            InitWeekly();
            InitDailySingleTime();
            InitDailyStartTimeAndInc();
            InitDailyTimeList();
            InitChangedEventHandlers();
        }

        #region Data properties

        /// <summary>
        /// Тип коррекции
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CostCorrectionType CorrectionType
        {
            get
            {
                foreach (var pair in costCorrectionTypeToRadioButtonMap)
                {
                    if (pair.Second.Checked)
                        return pair.First;
                }
                // Reached when no correction radio is checked.
                return default(CostCorrectionType);
            }
            set
            {
                // Single throws if value has no pair in the map. Checking the radio runs
                // radioButtonCorrectionType_CheckedChanged, which enables or disables the schedule
                // panels and, for non-Schedule types, unchecks every schedule radio.
                costCorrectionTypeToRadioButtonMap.Single(pair => pair.First == value).Second.Checked = true;
            }
        }

        /// <summary>
        /// Тип расписания (если CorrectionType == CostCorrectionType.Schedule)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private CronExpressionType ExpressionType
        {
            get
            {
                // Other correction types leave every schedule radio unchecked, so the Single below
                // would fail for them.
                if (CorrectionType != CostCorrectionType.Schedule)
                    throw new BrarovoException("Property is not valid for current CorrectionType");

                // Throws unless exactly one schedule radio is checked.
                return expressionTypeToRadioButtonMap.Single(pair => pair.Second.Checked).First;
            }
            set
            {
                // Checking the radio goes through radioButtonExpressionType_CheckedChanged, which
                // resets the other sections and switches CorrectionType to Schedule.
                expressionTypeToRadioButtonMap.Single(pair => pair.First == value).Second.Checked = true;
            }
        }

        /// <summary>
        /// Выражение для автоматического выполнения расчёта себестоимости.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CronExpression
        {
            get
            {
                if (CorrectionType != CostCorrectionType.Schedule)
                    throw new BrarovoException("Property is not valid for current CorrectionType");

                // Validation runs silently here; callers that want the user prompted must call
                // ValidateUi(true) first.
                if (!ValidateUi(false))
                    throw new BrarovoException(@"Some values are not valid. Call ValidateUi(true) before getting CronExpression property.");

                // Following cron conventions, '*' matches every value of its field, and '?' leaves
                // a day field unspecified because only one of day of month and day of week is
                // given.
                var every = new CronToken("*");
                var noSpecificValue = new CronToken("?");
                switch (ExpressionType)
                {
                    case CronExpressionType.Monthly:
                        // Arguments go as hour, day of month, day of week, the same tokens the
                        // setter reads back as HourToken, DayOfMonthToken and DayOfWeekToken. For
                        // example, 03:00 on day 15 gives an hour token 3 and a day-of-month token
                        // 15.
                        return new CronExpression(
                                CronExpressionType.Monthly,
                                SingleValueToken(comboMonthlyTime),
                                SingleValueToken(spinEditMonthlyDay),
                                noSpecificValue)
                            .ToString();

                    case CronExpressionType.Weekly:
                        // Item values are DayOfWeek numbers, Sunday 0 to Saturday 6. Adding one
                        // gives the 1-to-7 numbering used in the token, so Monday and Friday
                        // become 2 and 6. The setter undoes this shift.
                        var intDaysOfWeek = checkedComboWeeklyDays.Properties.Items.GetCheckedValues().Cast<int>().Select(i => i + 1).ToArray();
                        return new CronExpression(
                                CronExpressionType.Weekly,
                                SingleValueToken(comboWeeklyTime),
                                noSpecificValue,
                                new CronToken(intDaysOfWeek))
                            .ToString();

                    case CronExpressionType.DailySingleTime:
                        // The day-of-month token starts at day 1 and steps by the spin value, so
                        // an increment of 3 at 08:00 runs on days 1, 4, 7 and so on at hour 8.
                        return new CronExpression(
                                CronExpressionType.DailySingleTime,
                                SingleValueToken(comboDailySingleTime),
                                new CronToken(1, GetSpinEditValue(spinEditDailySingleIncrement)),
                                noSpecificValue)
                            .ToString();

                    case CronExpressionType.DailyStartTimeAndInc:
                        var startHour = GetComboHour(comboDailyStartFrom);
                        var increment = GetSpinEditValue(spinEditDailyIncrement);
                        // The hour token joins start and step: a start of 2 with a step of 6 fires
                        // at 2, 8, 14 and 20 every day.
                        return new CronExpression(
                                CronExpressionType.DailyStartTimeAndInc,
                                new CronToken(startHour, increment),
                                every,
                                noSpecificValue)
                            .ToString();

                    case CronExpressionType.DailyTimeList:
                        // Duplicate rows collapse and the order is fixed, so grid hours 14, 9, 14
                        // become the list 9, 14. ValidateUi has already ensured at least one row.
                        var intHours = gridRecords.Select(record => record.Hour.Value).Distinct().OrderBy(hour => hour).ToArray();
                        return new CronExpression(CronExpressionType.DailyTimeList, new CronToken(intHours), every, noSpecificValue).ToString();

                    default:
                        // The raw cron section, mapped to Unknown, ends here and returns the typed
                        // text unchanged, without parsing it.
                        return textEditCronExpression.Text;
                }
            }
            set
            {
                var cronExpression = CronExpressionParser.ParseExpression(value);

                // Must come before filling the controls. Checking the radio resets every other
                // section, and its handler makes CorrectionType Schedule, which the ExpressionType
                // read in the switch below requires.
                ExpressionType = cronExpression.ExpressionType;
                switch (ExpressionType)
                {
                    case CronExpressionType.Monthly:
                        // The spin accepts 1 to 31, as set in the designer.
                        spinEditMonthlyDay.Value = cronExpression.DayOfMonthToken.IntValue;
                        SetComboHour(comboMonthlyTime, cronExpression.HourToken.IntValue);
                        break;

                    case CronExpressionType.Weekly:
                        // A single day arrives as a plain value rather than a list, so it is
                        // wrapped in a one-element array for the same check loop.
                        var checkedDaysOfWeek = cronExpression.DayOfWeekToken.IsList
                            ? cronExpression.DayOfWeekToken.ValueList
                            : new[] { cronExpression.DayOfWeekToken.IntValue };
                        // Every item is set explicitly, so days from an earlier value are cleared;
                        // Monday (item value 1) is checked when the list holds 2.
                        foreach (CheckedListBoxItem item in checkedComboWeeklyDays.Properties.Items)
                            item.CheckState = checkedDaysOfWeek.Contains((int)item.Value + 1) ? CheckState.Checked : CheckState.Unchecked;
                        SetComboHour(comboWeeklyTime, cronExpression.HourToken.IntValue);
                        break;

                    case CronExpressionType.DailySingleTime:
                        // Only the step is kept; the getter writes the token's start as 1 in every
                        // case.
                        spinEditDailySingleIncrement.Value = cronExpression.DayOfMonthToken.Increment;
                        SetComboHour(comboDailySingleTime, cronExpression.HourToken.IntValue);
                        break;

                    case CronExpressionType.DailyStartTimeAndInc:
                        SetComboHour(comboDailyStartFrom, cronExpression.HourToken.IntValue);
                        spinEditDailyIncrement.Value = cronExpression.HourToken.Increment;
                        break;

                    case CronExpressionType.DailyTimeList:
                        var intValues = cronExpression.HourToken.IsList
                            ? cronExpression.HourToken.ValueList
                            : new[] { cronExpression.HourToken.IntValue };
                        // Cleared first because each record's Index depends on its position in
                        // this list.
                        gridRecords.Clear();
                        foreach (var hour in intValues)
                            gridRecords.Add(new GridRecord(gridRecords, hour));
                        // The grid is bound to the list itself, so the new rows only appear after
                        // this refresh.
                        gridCustomHours.RefreshDataSource();
                        break;

                    default:
                        // Keeps the given string as typed rather than re-serialising the parsed
                        // expression.
                        textEditCronExpression.Text = value;
                        break;
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised for radio switches, editor edits and added or deleted grid rows; the sender is
        /// always this control.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Returns true for non-schedule types and for forms whose controls cannot hold invalid
        /// values. With showUiMessages it also shows an error and moves the user to the field to
        /// fix.
        /// </summary>
        public bool ValidateUi(bool showUiMessages)
        {
            if (CorrectionType != CostCorrectionType.Schedule)
                return true;

            if (ExpressionType == CronExpressionType.Weekly)
                return ValidateWeekly(showUiMessages);

            if (ExpressionType == CronExpressionType.DailyTimeList)
                return ValidateDailyTimeList(showUiMessages);

            if (ExpressionType == CronExpressionType.Unknown)
                return ValidateCronExpression(showUiMessages);

            return true;
        }

        /// <summary>
        /// Оповещает об изменениях, произошедших в коррекции.
        /// </summary>
        private void RaiseChangedEvent(object sender, EventArgs e)
        {
            // The incoming sender and arguments are dropped, so the button handlers and validation
            // can call this with nulls.
            if (Changed != null)
                Changed(this, new EventArgs());
        }

        private void InitChangedEventHandlers()
        {
            // CheckedChanged fires on both check and uncheck, so switching forms can raise Changed
            // several times.
            new[]
            {
                radioButtonOff,
                radioButtonAuto,
                radioButtonSchedule,
                radioButtonMonthly,
                radioButtonWeekly,
                radioButtonDailySingleTime,
                radioButtonDailyStartTimeAndInc,
                radioButtonDailyTimeList,
                radioButtonCron
            }.ToList().ForEach(
                (radioButton) =>
                {
                    radioButton.CheckedChanged += RaiseChangedEvent;
                });

            // These editors also raise Changed for the resets done by
            // SetupRadiobuttonExpressionTypeSection.
            new[]
            {
                spinEditMonthlyDay,
                comboMonthlyTime,
                checkedComboWeeklyDays,
                comboWeeklyTime,
                spinEditDailySingleIncrement,
                comboDailySingleTime,
                comboDailyStartFrom,
                spinEditDailyIncrement,
                textEditCronExpression
            }.ToList().ForEach(control => { control.EditValueChanged += RaiseChangedEvent; });
        }

        #endregion

        #region Common

        private void InitRadioButtonMaps()
        {
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Off, radioButtonOff));
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Auto, radioButtonAuto));
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Schedule, radioButtonSchedule));

            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Monthly, radioButtonMonthly));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Weekly, radioButtonWeekly));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailySingleTime, radioButtonDailySingleTime));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailyStartTimeAndInc, radioButtonDailyStartTimeAndInc));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailyTimeList, radioButtonDailyTimeList));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Unknown, radioButtonCron));

            // Selects the raw cron section at startup; the handler side effects are described in
            // the constructor.
            ExpressionType = CronExpressionType.Unknown;
        }

        #region Numbers and time literals

        private void InitMonthly()
        {
            // The day of month has its 1 to 31 range set in the designer, so only the hour list
            // needs filling.
            FillComboWithHours(comboMonthlyTime);
        }

        private void InitWeekly()
        {
            // Item values are DayOfWeek keys and item texts are day names; the Weekly cron code
            // and the display-text handler rely on the values being DayOfWeek.
            foreach (KeyValuePair<DayOfWeek, string> dayOfWeek in Brarovo.Common.DateTimeUtils.GetDayNames(false))
            {
                var item = new CheckedListBoxItem(dayOfWeek.Key, dayOfWeek.Value, CheckState.Unchecked);
                checkedComboWeeklyDays.Properties.Items.Add(item);
            }
            FillComboWithHours(comboWeeklyTime);
        }

        private void InitDailySingleTime()
        {
            FillComboWithHours(comboDailySingleTime);
            // Called directly so the unit label matches the spin's initial value before any edit.
            spinEditDailySingleIncrement_EditValueChanged(null, null);
        }

        private void InitDailyStartTimeAndInc()
        {
            FillComboWithHours(comboDailyStartFrom);
            // Called directly so both labels around the step spin start with the right word form.
            spinEditDailyIncrement_EditValueChanged(null, null);
        }

        private void InitDailyTimeList()
        {
            // repositoryItemHour offers the same 24 shared Hour objects as each row's choices.
            gridCustomHours.DataSource = gridRecords;
            repositoryItemHour.Items.AddRange(Hour.All);
        }

        private void FillComboWithHours(ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.AddRange(Hour.All);
            // Selects hour 0, so GetComboHour finds an Hour value from the start.
            comboBox.EditValue = comboBox.Properties.Items[0];
        }

        #endregion

        #region Validation

        private bool ValidateWeekly(bool showUiMessages)
        {
            // With messages on, a failure shows the error and opens the day dropdown so the user
            // can pick a day at once.
            if (!checkedComboWeeklyDays.Properties.Items.GetCheckedValues().Cast<object>().Any())
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionSelectAtLeastOneDayOfWeekError);
                    checkedComboWeeklyDays.Focus();
                    checkedComboWeeklyDays.ShowPopup();
                }
                return false;
            }
            return true;
        }

        private bool ValidateDailyTimeList(bool showUiMessages)
        {
            // With messages on, a failure adds a blank row at hour 0 and opens its editor; the
            // method still returns false, because it decided before the row was added.
            if (!gridRecords.Any())
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionSelectTimeMissedError);
                    buttonAddCustomHour_Click(null, null);
                }
                return false;
            }
            return true;
        }

        private bool ValidateCronExpression(bool showUiMessages)
        {
            // Whitespace-only text counts as empty; cron syntax is not checked here.
            if (string.IsNullOrWhiteSpace(textEditCronExpression.Text))
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionCronExpressionMissedError);
                    textEditCronExpression.Focus();
                }
                return false;
            }
            return true;
        }

        #endregion

        #region Working with controls

        /// <summary>
        /// Возвращает целое число, записанное в combo-строке комбобокса <paramref name="comboBox"/> типа Hour
        /// </summary>
        private static int GetComboHour(ComboBoxEdit comboBox)
        {
            // The cast fails if EditValue is not an Hour; FillComboWithHours and the section
            // resets keep a value selected.
            return ((Hour)comboBox.EditValue).Value;
        }

        /// <summary>
        /// Устанавливает комбо-строку комбобокса поля <paramref name="hour"/> (целого числа) в виде Hour
        /// </summary>
        /// <param name="comboBox">ComboBoxEdit</param>
        /// <param name="hour">Hour как целое число</param>
        private static void SetComboHour(ComboBoxEdit comboBox, int hour)
        {
            // Uses the cached instance, so the value is the same object as one of the combo's
            // items.
            comboBox.EditValue = Hour.Get(hour);
        }

        /// <summary>
        /// Получает целочисленное выражение из комбо-значения COMBO-редактора <paramref name="comboBox"/> типа Hour
        /// </summary>
        private static CronToken SingleValueToken(ComboBoxEdit comboBox)
        {
            return new CronToken(GetComboHour(comboBox));
        }

        /// <summary>
        /// Получает целочисленное выражение из комбо-значения SPIN-редактора <paramref name="spinEdit"/> целого типа
        /// </summary>
        private static CronToken SingleValueToken(SpinEdit spinEdit)
        {
            return new CronToken(GetSpinEditValue(spinEdit));
        }

        private static int GetSpinEditValue(SpinEdit spinEdit)
        {
            // Convert rounds the decimal to the nearest integer; the spins are set to whole
            // numbers, so the value is already integral.
            return Convert.ToInt32(spinEdit.Value);
        }

        /// <summary>
        /// Вид таблицы с настроенными часами расчёта себестоимости
        /// </summary>
        private GridView MainView
        {
            get { return (GridView)gridCustomHours.MainView; }
        }

        /// <summary>
        /// Делает активной соответствующую выбранному пользователем способу задания расписания субразделительную панель
        /// </summary>
        /// <param name="control">CheckEdit (radiobutton), который отвечает, какой именно способ задаёт пользователь</param>
        private void SetupRadiobuttonExpressionTypeSection(CheckEdit control)
        {
            // Each block enables its section for the chosen radio and resets it otherwise, so
            // switching forms discards values entered elsewhere. Spins go back to their minimum of
            // 1, and combos go back to index 0, hour 0.
            var monthly = radioButtonMonthly == control;
            labelMonthlyDay.Enabled = comboMonthlyTime.Enabled = spinEditMonthlyDay.Enabled = labelControl2.Enabled = monthly;
            if (!monthly)
            {
                spinEditMonthlyDay.Value = spinEditMonthlyDay.Properties.MinValue;
                comboMonthlyTime.SelectedIndex = 0;
            }

            var weekly = radioButtonWeekly == control;
            labelControl3.Enabled = comboWeeklyTime.Enabled = checkedComboWeeklyDays.Enabled = weekly;
            if (!weekly)
            {
                // A null edit value unchecks every day.
                checkedComboWeeklyDays.SetEditValue(null);
                comboWeeklyTime.SelectedIndex = 0;
            }

            var dailySingle = radioButtonDailySingleTime == control;
            labelControl5.Enabled = comboDailySingleTime.Enabled = spinEditDailySingleIncrement.Enabled = labelDailySingleIncrement.Enabled = dailySingle;
            if (!dailySingle)
            {
                spinEditDailySingleIncrement.Value = spinEditDailySingleIncrement.Properties.MinValue;
                comboDailySingleTime.SelectedIndex = 0;
            }

            var dailyStartFromAndInc = radioButtonDailyStartTimeAndInc == control;
            labelControl6.Enabled = comboDailyStartFrom.Enabled = labelDailyEvery.Enabled = spinEditDailyIncrement.Enabled = labelDailyIncrement.Enabled = dailyStartFromAndInc;
            if (!dailyStartFromAndInc)
            {
                comboDailyStartFrom.SelectedIndex = 0;
                spinEditDailyIncrement.Value = spinEditDailyIncrement.Properties.MinValue;
            }

            var dailyTimeList = radioButtonDailyTimeList == control;
            gridCustomHours.Enabled = buttonAddCustomHour.Enabled = buttonDeleteCustomHour.Enabled = dailyTimeList;
            if (!dailyTimeList)
            {
                // The grid is bound to this list, so it needs RefreshData to drop the rows.
                gridRecords.Clear();
                gridView1.RefreshData();
            }

            var byHand = radioButtonCron == control;
            textEditCronExpression.Enabled = byHand;
            // Cleared so ValidateCronExpression and the getter start from empty text when this
            // section is chosen again.
            if (!byHand)
                textEditCronExpression.EditValue = null;
        }

        #endregion

        #endregion

        #region Control Event handlers

        private void buttonAddCustomHour_Click(object sender, EventArgs e)
        {
            // The new row defaults to hour 0, and its Index is the new Count.
            gridRecords.Add(new GridRecord(gridRecords));
            gridCustomHours.RefreshDataSource();
            // Grid row changes do not go through EditValueChanged, so Changed is raised by hand.
            RaiseChangedEvent(null, null);

            // Переходим в режим редактирования строки
            var gridView = MainView;
            // The new record is last in the list, and its row handle comes from that list index.
            gridView.FocusedRowHandle = gridView.GetRowHandle(gridRecords.Count - 1);
            gridView.FocusedColumn = columnTime;
            // The hour column uses a combo repository item, so the active editor is a
            // ComboBoxEdit, and its dropdown opens at once.
            gridView.ShowEditor();
            ((ComboBoxEdit)gridView.ActiveEditor).ShowPopup();
        }

        private void buttonDeleteCustomHour_Click(object sender, EventArgs e)
        {
            // Does nothing when no row is focused.
            var record = MainView.GetFocusedRow<GridRecord>();
            if (record != null)
            {
                // Rows after the removed one drop their Index by one, since Index is computed from
                // the list position.
                gridRecords.Remove(record);
                gridCustomHours.RefreshDataSource();
                RaiseChangedEvent(null, null);
            }
        }

        private void spinEditDailySingleIncrement_EditValueChanged(object sender, EventArgs e)
        {
            // Chooses among the resource day word forms by the number in the spin.
            labelDailySingleIncrement.Text = LanguageUtils.SelectWordFormAccordingToCount(GetSpinEditValue(spinEditDailySingleIncrement), Resources.DayWordForms);
        }

        private void checkedComboWeeklyDays_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Shows the checked days as current-culture shortest day names separated by commas, in
            // place of the default text.
            e.DisplayText =
                checkedComboWeeklyDays.Properties.Items.GetCheckedValues()
                    .Cast<DayOfWeek>()
                    .Select(dayOfWeek => System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetShortestDayName(dayOfWeek))
                    .Join(", ");
        }

        private void spinEditDailyIncrement_EditValueChanged(object sender, EventArgs e)
        {
            var count = GetSpinEditValue(spinEditDailyIncrement);
            // The hours label after the spin and the every label before it both change word form
            // with the same count.
            labelDailyIncrement.Text = LanguageUtils.SelectWordFormAccordingToCount(count, Resources.HourWordForms);
            labelDailyEvery.Text = LanguageUtils.SelectWordFormAccordingToCount(count, Resources.EveryWordForms);
        }

        private void radioButtonExpressionType_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (CheckEdit)sender;
            // Unchecking also raises this event; only the newly checked radio does the work.
            if (!radioButton.Checked)
                return;

            // Зануляем для всех остальных контролов
            foreach (var pair in expressionTypeToRadioButtonMap)
            {
                // Radios with the same parent are exclusive through their shared RadioGroupIndex.
                // The schedule radios are split over the top and bottom panels, so the ones in the
                // other panel are unchecked here.
                if (pair.Second.Parent != radioButton.Parent)
                    pair.Second.Checked = false;
            }
            SetupRadiobuttonExpressionTypeSection(radioButton);
            // Choosing a schedule form implies Schedule. This runs
            // radioButtonCorrectionType_CheckedChanged, which finds a form already checked and
            // keeps it.
            CorrectionType = CostCorrectionType.Schedule;
        }

        private void radioButtonCorrectionType_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (CheckEdit)sender;
            if (!radioButton.Checked)
                return;

            // For Schedule, Monthly becomes the default form when none is checked. Other types
            // clear every schedule radio, so ExpressionType cannot be read for them.
            if (CorrectionType == CostCorrectionType.Schedule)
            {
                if (!expressionTypeToRadioButtonMap.Any(pair => pair.Second.Checked))
                    ExpressionType = CronExpressionType.Monthly;
            }
            else
            {
                foreach (var pair in expressionTypeToRadioButtonMap)
                    pair.Second.Checked = false;
            }

            // Disabling a panel also disables all the editors inside it.
            tableLayoutTop.Enabled = CorrectionType == CostCorrectionType.Schedule;
            tableLayoutBottom.Enabled = CorrectionType == CostCorrectionType.Schedule;
        }

        #endregion

        #region Costs

        /// <summary>
        /// Элемент списка Hour
        /// </summary>
        private sealed class Hour
        {
            #region Static and constant fields

            /// <summary>
            /// Twenty-four shared instances, one for each hour 0 to 23, built in the static
            /// constructor.
            /// </summary>
            private static readonly Hour[] all;

            /// <summary>
            /// Non-generic so it can be passed straight to the combo item AddRange calls.
            /// </summary>
            public static ICollection All
            {
                get { return all; }
            }

            public static Hour Get(int hour)
            {
                // Indexes the array, so hours outside 0 to 23 throw IndexOutOfRangeException.
                // Returning the shared instance keeps reference equality with the combo items.
                return all[hour];
            }

            static Hour()
            {
                all = new Hour[24];
                for (var i = 0; i < 24; i++)
                {
                    all[i] = new Hour(i);
                }
            }

            #endregion

            private Hour(int value)
            {
                Value = value;
            }

            public int Value { get; private set; }

            public override string ToString()
            {
                var date = DateTime.Today;
                // Formats the hour on today's date with the culture's short time pattern, so 14
                // shows as 14:00 or 2:00 PM depending on culture.
                return new DateTime(date.Year, date.Month, date.Day, Value, 0, 0).ToString("t");
            }
        }

        /// <summary>
        /// Запись времени корректировки со значением и возможностью редактирования в таблице
        /// </summary>
        private sealed class GridRecord
        {
            /// <summary>
            /// The list holding this record, used only to compute Index.
            /// </summary>
            private readonly IList<GridRecord> ownerCollection;

            public GridRecord(IList<GridRecord> ownerCollection, int hour = 0)
            {
                this.ownerCollection = ownerCollection;
                // New grid rows start at hour 0.
                Hour = Hour.Get(hour);
            }

            public int Index
            {
                // 1-based row number for the read-only column. IndexOf scans the list on each
                // read, and a record no longer in the list gets 0.
                get { return ownerCollection.IndexOf(this) + 1; }
            }

            /// <summary>
            /// Edited through the grid's hour combo; the CronExpression getter reads its Value.
            /// </summary>
            public Hour Hour { get; set; }
        }

        #endregion
    }
}
