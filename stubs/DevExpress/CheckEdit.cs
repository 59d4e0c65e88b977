// Stand-in for DevExpress CheckEdit (a check box, or a radio button of a group) and its repository item.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    public enum StyleIndeterminate
    {
        Unchecked,
        Checked,
        Grayed,
        Inactive
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = string.Empty;
        private CheckStyles checkStyle;

        public RepositoryItemCheckEdit()
        {
            RadioGroupIndex = -1;
        }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; OnPropertiesChanged(); }
        }

        public bool AutoWidth { get; set; }

        public StyleIndeterminate NullStyle { get; set; }

        public CheckStyles CheckStyle
        {
            get { return checkStyle; }
            set { checkStyle = value; OnPropertiesChanged(); }
        }

        /// <summary>
        /// Radio check edits with the same index inside one parent form a group: checking one unchecks the others.
        /// </summary>
        public int RadioGroupIndex { get; set; }

        public override BaseEdit CreateEditor()
        {
            return new CheckEdit(this);
        }
    }
}

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        private ButtonBase box;

        public CheckEdit()
            : this(new RepositoryItemCheckEdit())
        {
        }

        protected internal CheckEdit(RepositoryItemCheckEdit properties)
            : base(properties)
        {
            base.EditValue = false;
            Size = new Size(75, 19);
            UpdateDisplay();
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)base.Properties; }
        }

        public bool Checked
        {
            get { return true.Equals(EditValue); }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        protected override void OnEditValueChanged()
        {
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (var other in Parent.Controls.OfType<CheckEdit>().Where(c => c != this
                    && c.Properties.CheckStyle == CheckStyles.Radio && c.Properties.RadioGroupIndex == Properties.RadioGroupIndex).ToList())
                {
                    other.Checked = false;
                }
            }
            base.OnEditValueChanged();
            if (CheckedChanged != null)
                CheckedChanged(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            var radio = Properties.CheckStyle == CheckStyles.Radio;
            if (box == null || box is RadioButton != radio)
            {
                if (box != null)
                {
                    Controls.Remove(box);
                    box.Dispose();
                }
                box = radio ? (ButtonBase)new RadioButton { AutoCheck = false } : new CheckBox { AutoCheck = false };
                box.Dock = DockStyle.Fill;
                box.TabStop = TabStop;
                box.Click += (s, e) => { if (!Properties.ReadOnly) Checked = radio || !Checked; };
                Controls.Add(box);
            }
            box.Text = Properties.Caption;
            if (box is RadioButton)
                ((RadioButton)box).Checked = Checked;
            else
                ((CheckBox)box).Checked = Checked;
            if (Properties.AutoWidth)
                Width = TextRenderer.MeasureText(Properties.Caption, Font).Width + 24;
        }
    }
}
