// Stand-in for the DevExpress scheduler's week days (DevExpress.XtraScheduler.WeekDays and the
// WeekDaysCheckEdit control): seven check boxes over a set of day flags.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    [Flags]
    public enum WeekDays
    {
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64,
        WorkDays = Monday | Tuesday | Wednesday | Thursday | Friday,
        WeekendDays = Sunday | Saturday,
        EveryDay = WorkDays | WeekendDays
    }
}

namespace DevExpress.XtraScheduler.UI
{
    public class WeekDaysCheckEdit : UserControl, ISupportInitialize
    {
        private static readonly WeekDays[] order =
        {
            WeekDays.Monday, WeekDays.Tuesday, WeekDays.Wednesday, WeekDays.Thursday, WeekDays.Friday, WeekDays.Saturday, WeekDays.Sunday
        };

        private readonly CheckBox[] boxes = new CheckBox[7];
        private bool updating;

        public WeekDaysCheckEdit()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => { if (!Appearance.BackColor.IsEmpty) BackColor = Appearance.BackColor; };
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = true };
            for (var i = 0; i < order.Length; i++)
            {
                var day = (DayOfWeek)((i + 1) % 7);
                boxes[i] = new CheckBox { Text = CultureInfo.CurrentUICulture.DateTimeFormat.GetAbbreviatedDayName(day), AutoSize = true };
                boxes[i].CheckedChanged += (s, e) => { if (!updating) OnWeekDaysChanged(); };
                panel.Controls.Add(boxes[i]);
            }
            Controls.Add(panel);
        }

        public event EventHandler WeekDaysChanged;

        public AppearanceObject Appearance { get; private set; }

        public WeekDays WeekDays
        {
            get
            {
                var days = (WeekDays)0;
                for (var i = 0; i < order.Length; i++)
                {
                    if (boxes[i].Checked)
                        days |= order[i];
                }
                return days;
            }
            set
            {
                if (value == WeekDays)
                    return;
                updating = true;
                try
                {
                    for (var i = 0; i < order.Length; i++)
                        boxes[i].Checked = (value & order[i]) == order[i];
                }
                finally
                {
                    updating = false;
                }
                OnWeekDaysChanged();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void OnWeekDaysChanged()
        {
            if (WeekDaysChanged != null)
                WeekDaysChanged(this, EventArgs.Empty);
        }
    }
}
