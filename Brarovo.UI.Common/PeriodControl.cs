using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common
{
    public enum DatePeriod
    {
        CurrentDay,
        CurrentWeek,
        CurrentMonth
    }

    /// <summary>
    /// A period picked as its first and last day (and times, with ShowTime), side by side or one above the
    /// other (VerticalLayout). A period set by SetPeriod runs from the first moment of its first day to the
    /// last moment of its last day.
    /// </summary>
    public class PeriodControl : XtraUserControl
    {
        private readonly DateTimePicker from = new DateTimePicker { Format = DateTimePickerFormat.Custom };
        private readonly DateTimePicker to = new DateTimePicker { Format = DateTimePickerFormat.Custom };
        private readonly TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill };
        private DateTime dateFrom;
        private DateTime dateTo;
        private bool showTime;
        private bool verticalLayout;

        public PeriodControl()
        {
            from.ValueChanged += (s, e) => dateFrom = from.Value;
            to.ValueChanged += (s, e) => dateTo = to.Value;
            Controls.Add(layout);
            Size = new Size(330, 24);
            ShowTime = false;
            VerticalLayout = false;
        }

        public DateTime DateFrom
        {
            get { return dateFrom; }
            set { dateFrom = value; Show(from, value); }
        }

        public DateTime DateTo
        {
            get { return dateTo; }
            set { dateTo = value; Show(to, value); }
        }

        public bool DateFromEnabled
        {
            get { return from.Enabled; }
            set { from.Enabled = value; }
        }

        public bool DateToEnabled
        {
            get { return to.Enabled; }
            set { to.Enabled = value; }
        }

        public DateTime DateFromMinValue { get; set; }

        public DateTime DateFromMaxValue { get; set; }

        public DateTime DateToMinValue { get; set; }

        public DateTime DateToMaxValue { get; set; }

        public bool CurrentPeriodOnly { get; set; }

        public bool CustomPeriodsVisible { get; set; }

        public bool PeriodLabelVisible { get; set; }

        public bool ShowCurrentPeriod { get; set; }

        public bool ShowTime
        {
            get { return showTime; }
            set
            {
                showTime = value;
                from.CustomFormat = to.CustomFormat = value ? "dd.MM.yyyy HH:mm" : "dd.MM.yyyy";
            }
        }

        public bool VerticalLayout
        {
            get { return verticalLayout; }
            set
            {
                verticalLayout = value;
                layout.Controls.Clear();
                layout.ColumnStyles.Clear();
                layout.ColumnCount = value ? 2 : 4;
                layout.RowCount = value ? 2 : 1;
                AddRow(Resources.PeriodFrom, from, 0);
                AddRow(Resources.PeriodTo, to, 1);
            }
        }

        public void SetPeriod(DatePeriod period)
        {
            var today = DateTime.Today;
            var first = period == DatePeriod.CurrentDay ? today
                : period == DatePeriod.CurrentWeek ? today.AddDays(-(((int)today.DayOfWeek + 6) % 7))
                : new DateTime(today.Year, today.Month, 1);
            var next = period == DatePeriod.CurrentDay ? first.AddDays(1) : period == DatePeriod.CurrentWeek ? first.AddDays(7) : first.AddMonths(1);
            DateFrom = first;
            DateTo = next.AddSeconds(-1);
        }

        /// <summary>
        /// Keeps the dates from being emptied.
        /// </summary>
        public void DenyNullInput()
        {
            from.ShowCheckBox = to.ShowCheckBox = false;
        }

        private void AddRow(string caption, Control picker, int index)
        {
            var label = new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left };
            picker.Width = showTime ? 130 : 100;
            layout.Controls.Add(label, verticalLayout ? 0 : index * 2, verticalLayout ? index : 0);
            layout.Controls.Add(picker, verticalLayout ? 1 : index * 2 + 1, verticalLayout ? index : 0);
        }

        private static void Show(DateTimePicker picker, DateTime value)
        {
            if (value >= DateTimePicker.MinimumDateTime && value <= DateTimePicker.MaximumDateTime)
                picker.Value = value;
        }
    }
}
