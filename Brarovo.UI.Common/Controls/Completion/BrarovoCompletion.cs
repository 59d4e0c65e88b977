using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common.Controls.Completion;

namespace Brarovo.UI.Common.Controls.Completion
{
    /// <summary>
    /// The values that a completion editor offers, each shown by its text.
    /// </summary>
    public class CompletionDataModel
    {
        private readonly Func<object, string> getText;

        public CompletionDataModel(IEnumerable<object> values, Func<object, string> getText)
        {
            Values = values.ToList();
            this.getText = getText;
        }

        public IList<object> Values { get; private set; }

        public string GetText(object value)
        {
            return getText(value);
        }
    }

    /// <summary>
    /// The clients' price categories for a completion editor.
    /// </summary>
    public class PriceCategoryModel : CompletionDataModel
    {
        private PriceCategoryModel(IEnumerable<ClientPriceCategory> categories)
            : base(categories, category => ((ClientPriceCategory)category).NameLocal)
        {
        }

        /// <summary>
        /// All the price categories of the entity cache.
        /// </summary>
        public static PriceCategoryModel CreatePriceCategoryModelWithAllOption()
        {
            return new PriceCategoryModel(EntityManager.INSTANCE.GetAllNotDeleted<ClientPriceCategory>());
        }
    }

    /// <summary>
    /// An item of a completion editor's list: a value of its model with the value's text.
    /// </summary>
    internal sealed class CompletionItem
    {
        public CompletionItem(object value, string text)
        {
            Value = value;
            Text = text;
        }

        public object Value { get; private set; }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings of a completion editor: its model (DataModel) fills its list.
    /// </summary>
    public class RepositoryItemBrarovoCompletion : RepositoryItemComboBox
    {
        private CompletionDataModel dataModel;

        public CompletionDataModel DataModel
        {
            get { return dataModel; }
            set
            {
                dataModel = value;
                Items.Clear();
                if (value == null)
                    return;
                var items = value.Values.Select(v => new CompletionItem(v, value.GetText(v)));
                Items.AddRange((SortData ? items.OrderBy(item => item.Text) : items).ToList());
            }
        }

        /// <summary>
        /// The text shown while the editor holds no value.
        /// </summary>
        public string NullText { get; set; }

        public bool SortData { get; set; }

        public bool AddIfNotExists { get; set; }

        public object CurrentObject { get; set; }

        public bool ExactNameDeletedITemsShow { get; set; }

        public int FirstColumnWidth { get; set; }

        public bool HotTrackItems { get; set; }

        public bool ImmediatePopup { get; set; }

        public bool ShowAddButton { get; set; }

        public bool ShowEditButton { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowHeader { get; set; }

        public bool ShowPopupShadow { get; set; }
    }
}

namespace Brarovo.UI.Common
{
    /// <summary>
    /// An editor of a value of its model's: picked from the list, or typed (the first value whose text starts
    /// with the typed text); an empty text is no value.
    /// </summary>
    public class BrarovoCompletion : ComboBoxEdit
    {
        public BrarovoCompletion()
            : base(new RepositoryItemBrarovoCompletion())
        {
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
                    Parent.SelectNextControl(this, true, true, true, true);
            };
        }

        public new RepositoryItemBrarovoCompletion Properties
        {
            get { return (RepositoryItemBrarovoCompletion)base.Properties; }
        }

        /// <summary>
        /// Whether Enter moves the focus to the next control.
        /// </summary>
        public bool EnterMoveNextControl { get; set; }

        protected override bool TextIsValue
        {
            get { return false; }
        }

        protected override object ItemValue(object item)
        {
            return ((CompletionItem)item).Value;
        }

        protected override string FormatValue(object value)
        {
            return value == null ? Properties.NullText ?? string.Empty : base.FormatValue(value);
        }

        protected override string EditText
        {
            get { return EditValue == null ? string.Empty : FormatValue(EditValue); }
        }

        protected override bool TryParseText(string text, out object value)
        {
            var item = Properties.Items.Cast<CompletionItem>().FirstOrDefault(i => i.Text.StartsWith(text.Trim(), StringComparison.CurrentCultureIgnoreCase));
            value = text.Trim().Length == 0 || item == null ? null : item.Value;
            return true;
        }
    }
}
