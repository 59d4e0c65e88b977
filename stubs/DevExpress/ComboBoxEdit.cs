// Stand-in for the DevExpress combo editors (ComboBoxEdit, ImageComboBoxEdit, CheckedComboBoxEdit), their
// repository items and item collections: button editors that drop a list down.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// The items of a combo editor; a change tells the editors that show them.
    /// </summary>
    public class ComboBoxItemCollection : CollectionBase
    {
        internal event EventHandler Changed;

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void AddRange(ICollection items)
        {
            foreach (var item in items)
                InnerList.Add(item);
            OnChanged();
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }

        public bool Contains(object item)
        {
            return List.Contains(item);
        }

        protected override void OnClearComplete()
        {
            OnChanged();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            OnChanged();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex)
        {
            Description = description;
            Value = value;
            ImageIndex = imageIndex;
        }

        public string Description { get; set; }

        public object Value { get; set; }

        public int ImageIndex { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
    }

    public class CheckedListBoxItem
    {
        private CheckState checkState;

        public CheckedListBoxItem(object value, string description, CheckState checkState)
        {
            Value = value;
            Description = description;
            this.checkState = checkState;
        }

        internal event EventHandler CheckStateChanged;

        public object Value { get; set; }

        public string Description { get; set; }

        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value)
                    return;
                checkState = value;
                if (CheckStateChanged != null)
                    CheckStateChanged(this, EventArgs.Empty);
            }
        }

        public override string ToString()
        {
            return Description;
        }
    }

    public class CheckedListBoxItemCollection : ComboBoxItemCollection
    {
        public int Add(CheckedListBoxItem item)
        {
            item.CheckStateChanged += (s, e) => OnChanged();
            return base.Add(item);
        }

        public new CheckedListBoxItem this[int index]
        {
            get { return (CheckedListBoxItem)base[index]; }
        }

        public List<object> GetCheckedValues()
        {
            return InnerList.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList();
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox()
        {
            Items = CreateItems();
            Items.Changed += (s, e) => OnPropertiesChanged();
            DropDownRows = 7;
        }

        public ComboBoxItemCollection Items { get; private set; }

        public int DropDownRows { get; set; }

        protected virtual ComboBoxItemCollection CreateItems()
        {
            return new ComboBoxItemCollection();
        }

        public override BaseEdit CreateEditor()
        {
            return new ComboBoxEdit(this);
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items
        {
            get { return (ImageComboBoxItemCollection)base.Items; }
        }

        public object SmallImages { get; set; }

        public object LargeImages { get; set; }

        protected override ComboBoxItemCollection CreateItems()
        {
            return new ImageComboBoxItemCollection();
        }

        public override BaseEdit CreateEditor()
        {
            return new ImageComboBoxEdit(this);
        }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemComboBox
    {
        public new CheckedListBoxItemCollection Items
        {
            get { return (CheckedListBoxItemCollection)base.Items; }
        }

        protected override ComboBoxItemCollection CreateItems()
        {
            return new CheckedListBoxItemCollection();
        }

        public override BaseEdit CreateEditor()
        {
            return new CheckedComboBoxEdit(this);
        }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// An editor whose value is picked from a dropped-down list of items (or typed, with the standard text style).
    /// </summary>
    public class ComboBoxEdit : ButtonEdit
    {
        private ToolStripDropDown popup;

        public ComboBoxEdit()
            : this(new RepositoryItemComboBox())
        {
        }

        protected internal ComboBoxEdit(RepositoryItemComboBox properties)
            : base(properties)
        {
            TextBox.Click += (s, e) => { if (!AllowTextInput) ShowPopup(); };
        }

        public event ClosedEventHandler Closed;

        public event EventHandler SelectedValueChanged;

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)base.Properties; }
        }

        /// <summary>
        /// The value; it is set only to null or to a value that one of the items equals.
        /// </summary>
        public object SelectedItem
        {
            get { return EditValue; }
            set
            {
                if (value == null || IndexOfValue(value) >= 0)
                    EditValue = value;
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedValueChanged != null)
                SelectedValueChanged(this, EventArgs.Empty);
        }

        public bool IsPopupOpen
        {
            get { return popup != null && popup.Visible; }
        }

        /// <summary>
        /// The index of the value among the items; setting an index out of the items' range leaves the value.
        /// </summary>
        public int SelectedIndex
        {
            get { return IndexOfValue(EditValue); }
            set
            {
                if (value == -1)
                    EditValue = null;
                else if (value >= 0 && value < Properties.Items.Count)
                    EditValue = ItemValue(Properties.Items[value]);
            }
        }

        protected virtual object ItemValue(object item)
        {
            return item;
        }

        protected int IndexOfValue(object value)
        {
            for (var i = 0; i < Properties.Items.Count; i++)
            {
                if (Equals(ItemValue(Properties.Items[i]), value))
                    return i;
            }
            return -1;
        }

        protected override string FormatValue(object value)
        {
            var index = IndexOfValue(value);
            return index >= 0 ? Convert.ToString(Properties.Items[index]) : base.FormatValue(value);
        }

        public void ShowPopup()
        {
            if (!Enabled || Properties.ReadOnly)
                return;
            ClosePopup();
            var list = CreatePopupList();
            list.Width = Math.Max(Width, 60);
            list.Height = Math.Min(Properties.Items.Count, Math.Max(Properties.DropDownRows, 1)) * list.ItemHeight + 4;
            popup = new ToolStripDropDown { AutoSize = true, Padding = Padding.Empty };
            popup.Items.Add(new ToolStripControlHost(list) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = list.Size });
            popup.Closed += (s, e) => OnPopupClosed();
            popup.Show(this, 0, Height);
            list.Focus();
        }

        public void ClosePopup()
        {
            if (IsPopupOpen)
                popup.Close();
        }

        protected virtual ListBox CreatePopupList()
        {
            var list = new ListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None, Font = Font };
            foreach (var item in Properties.Items)
                list.Items.Add(item);
            list.SelectedIndex = SelectedIndex;
            list.Click += (s, e) => { SelectedIndex = list.SelectedIndex; ClosePopup(); };
            list.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { SelectedIndex = list.SelectedIndex; ClosePopup(); } };
            return list;
        }

        protected virtual void OnPopupClosed()
        {
            if (Closed != null)
                Closed(this, new ClosedEventArgs());
        }

        protected override void OnButtonClick()
        {
            if (IsPopupOpen)
                ClosePopup();
            else
                ShowPopup();
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public ImageComboBoxEdit()
            : this(new RepositoryItemImageComboBox())
        {
        }

        protected internal ImageComboBoxEdit(RepositoryItemImageComboBox properties)
            : base(properties)
        {
        }

        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)base.Properties; }
        }

        protected override object ItemValue(object item)
        {
            var imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }
    }

    /// <summary>
    /// An editor whose dropped-down list has a check box for each item; its value is the checked items'
    /// values, joined by ", ", and follows the items' check states.
    /// </summary>
    public class CheckedComboBoxEdit : ComboBoxEdit
    {
        private const string Separator = ", ";

        public CheckedComboBoxEdit()
            : this(new RepositoryItemCheckedComboBoxEdit())
        {
        }

        protected internal CheckedComboBoxEdit(RepositoryItemCheckedComboBoxEdit properties)
            : base(properties)
        {
        }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                var text = Convert.ToString(value);
                var values = text.Length == 0 ? new string[0] : text.Split(new[] { Separator }, StringSplitOptions.None);
                foreach (CheckedListBoxItem item in Properties.Items)
                    item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
                SyncEditValue();
            }
        }

        public void SetEditValue(object value)
        {
            EditValue = value;
        }

        protected override string FormatValue(object value)
        {
            return string.Join(Separator, Properties.Items.Cast<CheckedListBoxItem>()
                .Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description));
        }

        protected internal override void OnPropertiesChanged()
        {
            SyncEditValue();
            base.OnPropertiesChanged();
        }

        protected override ListBox CreatePopupList()
        {
            var list = new CheckedListBox { IntegralHeight = false, BorderStyle = System.Windows.Forms.BorderStyle.None, CheckOnClick = true };
            foreach (CheckedListBoxItem item in Properties.Items)
                list.Items.Add(item, item.CheckState);
            list.ItemCheck += (s, e) => ((CheckedListBoxItem)list.Items[e.Index]).CheckState = e.NewValue;
            return list;
        }

        private void SyncEditValue()
        {
            var value = string.Join(Separator, Properties.Items.GetCheckedValues());
            SetEditValueCore(value.Length == 0 ? null : value);
        }
    }
}
