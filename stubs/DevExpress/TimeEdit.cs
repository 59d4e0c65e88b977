// Stand-in for the DevExpress time and date editors (TimeEdit, TimeSpanEdit) and their repository items
// (including RepositoryItemDateEdit): text editors that show and parse a time after their mask.
using System;
using System.Globalization;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Repository
{
    public enum TimeEditStyle
    {
        SpinButtons,
        TouchUI
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public TimeEditStyle TimeEditStyle { get; set; }

        public override BaseEdit CreateEditor()
        {
            return new TimeEdit(this);
        }

        /// <summary>
        /// The format a time is shown and typed in: the edit mask, else the edit format, else short time.
        /// </summary>
        internal string TimeFormat
        {
            get
            {
                return !string.IsNullOrEmpty(Mask.EditMask) ? Mask.EditMask
                    : !string.IsNullOrEmpty(EditFormat.FormatString) ? EditFormat.FormatString : "t";
            }
        }
    }

    public class RepositoryItemTimeSpanEdit : RepositoryItemTimeEdit
    {
        public bool AllowEditDays { get; set; }

        public bool AllowEditSeconds { get; set; }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemDateEdit()
        {
            CalendarTimeProperties = new RepositoryItemTimeEdit();
        }

        public DefaultBoolean AllowDropDownWhenReadOnly { get; set; }

        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A time editor: EditValue is a DateTime, shown and typed after the mask (HH:mm and the like).
    /// </summary>
    public class TimeEdit : ButtonEdit
    {
        public TimeEdit()
            : this(new RepositoryItemTimeEdit())
        {
        }

        protected internal TimeEdit(RepositoryItemTimeEdit properties)
            : base(properties)
        {
        }

        public new RepositoryItemTimeEdit Properties
        {
            get { return (RepositoryItemTimeEdit)base.Properties; }
        }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override bool TextIsValue
        {
            get { return false; }
        }

        protected override bool ButtonsFromProperties
        {
            get { return false; }
        }

        protected override string FormatValue(object value)
        {
            return value is DateTime ? ((DateTime)value).ToString(Properties.TimeFormat, CultureInfo.CurrentCulture) : string.Empty;
        }

        protected override string EditText
        {
            get { return FormatValue(EditValue); }
        }

        protected override bool TryParseText(string text, out object value)
        {
            DateTime time;
            value = null;
            if (!DateTime.TryParseExact(text.Trim(), Properties.TimeFormat, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
                return false;
            value = (EditValue is DateTime ? ((DateTime)EditValue).Date : DateTime.Today).Add(time.TimeOfDay);
            return true;
        }

        protected override System.Collections.Generic.IEnumerable<System.Windows.Forms.Control> CreateButtons()
        {
            yield break;
        }
    }

    /// <summary>
    /// A time span editor (hours and minutes): EditValue is a TimeSpan.
    /// </summary>
    public class TimeSpanEdit : TimeEdit
    {
        public TimeSpanEdit()
            : base(new RepositoryItemTimeSpanEdit())
        {
            EditValue = TimeSpan.Zero;
        }

        public new RepositoryItemTimeSpanEdit Properties
        {
            get { return (RepositoryItemTimeSpanEdit)base.Properties; }
        }

        public TimeSpan TimeSpan
        {
            get { return EditValue is TimeSpan ? (TimeSpan)EditValue : TimeSpan.Zero; }
            set { EditValue = value; }
        }

        protected override string FormatValue(object value)
        {
            return value is TimeSpan ? DateTime.MinValue.Add((TimeSpan)value).ToString(Properties.TimeFormat, CultureInfo.CurrentCulture) : string.Empty;
        }

        protected override bool TryParseText(string text, out object value)
        {
            DateTime time;
            value = null;
            if (!DateTime.TryParseExact(text.Trim(), Properties.TimeFormat, CultureInfo.CurrentCulture, DateTimeStyles.NoCurrentDateDefault, out time))
                return false;
            value = time.TimeOfDay;
            return true;
        }
    }
}
