// Stand-in for DevExpress RadioGroup (one value picked among radio items) and its repository item.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }

        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal event EventHandler Changed;

        public new void Add(RadioGroupItem item)
        {
            base.Add(item);
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup()
        {
            Items = new RadioGroupItemCollection();
            Items.Changed += (s, e) => OnPropertiesChanged();
        }

        public RadioGroupItemCollection Items { get; private set; }

        public BorderStyles BorderStyle { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Radio buttons, one per item; EditValue is the value of the checked item. SelectedIndexChanged follows
    /// every change of the checked item, by the user or by code.
    /// </summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill };
        private int selectedIndex = -1;

        public RadioGroup()
            : base(new RepositoryItemRadioGroup())
        {
            Controls.Add(panel);
            Size = new Size(100, 96);
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)base.Properties; }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var index = Properties.Items.FindIndex(i => Equals(i.Value, EditValue));
            if (index != selectedIndex)
            {
                selectedIndex = index;
                UpdateDisplay();
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        protected internal override void OnPropertiesChanged()
        {
            selectedIndex = Properties.Items.FindIndex(i => Equals(i.Value, EditValue));
            panel.SuspendLayout();
            panel.Controls.Clear();
            var count = Properties.Items.Count;
            var vertical = Height >= count * 20;
            panel.ColumnCount = vertical ? 1 : Math.Max(count, 1);
            panel.RowCount = vertical ? Math.Max(count, 1) : 1;
            panel.ColumnStyles.Clear();
            panel.RowStyles.Clear();
            for (var i = 0; i < panel.ColumnCount; i++)
                panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / panel.ColumnCount));
            for (var i = 0; i < panel.RowCount; i++)
                panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / panel.RowCount));
            for (var i = 0; i < count; i++)
            {
                var item = Properties.Items[i];
                var button = new RadioButton { Text = item.Description, AutoCheck = false, Dock = DockStyle.Fill, Margin = Padding.Empty };
                button.Click += (s, e) => { if (!Properties.ReadOnly) EditValue = item.Value; };
                panel.Controls.Add(button, vertical ? 0 : i, vertical ? i : 0);
            }
            panel.ResumeLayout();
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            for (var i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = i == selectedIndex;
        }
    }
}
