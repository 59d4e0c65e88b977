// Stand-in for DevExpress SpinEdit (a number editor with spin buttons) and its repository item.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp)
        {
            IsSpinUp = isSpinUp;
        }

        public bool IsSpinUp { get; private set; }

        public bool Handled { get; set; }
    }

    public delegate void SpinEventHandler(object sender, SpinEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit()
        {
            IsFloatValue = true;
            Increment = 1;
        }

        /// <summary>
        /// The range that typed and spun values keep to; none where both are 0.
        /// </summary>
        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }

        public bool IsFloatValue { get; set; }

        public decimal Increment { get; set; }

        public override BaseEdit CreateEditor()
        {
            return new SpinEdit(this);
        }

        internal decimal Fit(decimal value)
        {
            if (!IsFloatValue)
                value = decimal.Truncate(value);
            if (MinValue == 0 && MaxValue == 0)
                return value;
            return Math.Max(MinValue, Math.Min(MaxValue, value));
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// A number editor. Value is a decimal; a value set by code is kept as it is, a typed or spun one keeps to
    /// MinValue..MaxValue. Spin is raised before a spin button changes the value and may handle it instead.
    /// </summary>
    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
            : this(new RepositoryItemSpinEdit())
        {
        }

        protected internal SpinEdit(RepositoryItemSpinEdit properties)
            : base(properties)
        {
            EditValue = 0m;
        }

        public event SpinEventHandler Spin;

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)base.Properties; }
        }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value == null ? null : (object)Convert.ToDecimal(value); }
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
            return value == null ? string.Empty : Convert.ToDecimal(value).ToString(Properties.IsFloatValue ? "0.##" : "0", CultureInfo.CurrentCulture);
        }

        protected override string EditText
        {
            get { return FormatValue(EditValue); }
        }

        protected override bool TryParseText(string text, out object value)
        {
            decimal number;
            value = null;
            if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                return false;
            value = Properties.Fit(number);
            return true;
        }

        protected override IEnumerable<Control> CreateButtons()
        {
            var buttons = new SpinButtons { Dock = DockStyle.Right, Width = 16 };
            buttons.MouseDown += (s, e) => DoSpin(e.Y < buttons.Height / 2);
            yield return buttons;
        }

        private void DoSpin(bool up)
        {
            if (Properties.ReadOnly || !Enabled)
                return;
            var args = new SpinEventArgs(up);
            if (Spin != null)
                Spin(this, args);
            if (!args.Handled)
                Value = Properties.Fit(Value + (up ? Properties.Increment : -Properties.Increment));
        }

        /// <summary>
        /// The up and down buttons, as the upper and lower half of one control.
        /// </summary>
        private sealed class SpinButtons : Control
        {
            protected override void OnPaint(PaintEventArgs e)
            {
                var half = Height / 2;
                ControlPaint.DrawButton(e.Graphics, 0, 0, Width, half, ButtonState.Normal);
                ControlPaint.DrawButton(e.Graphics, 0, half, Width, Height - half, ButtonState.Normal);
                var x = Width / 2;
                e.Graphics.FillPolygon(System.Drawing.Brushes.Black, new[] { new System.Drawing.Point(x - 3, half - 3), new System.Drawing.Point(x + 4, half - 3), new System.Drawing.Point(x, half - 7) });
                e.Graphics.FillPolygon(System.Drawing.Brushes.Black, new[] { new System.Drawing.Point(x - 3, half + 3), new System.Drawing.Point(x + 4, half + 3), new System.Drawing.Point(x, half + 7) });
            }
        }
    }
}
