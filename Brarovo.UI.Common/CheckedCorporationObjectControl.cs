using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.Data;
using Brarovo.UI.Common.Controls.BrarovoGrid;

namespace Brarovo.UI.Common
{
    public enum BrarovoDataViewState
    {
        CreateNew,
        Edit,
        View
    }

    public enum BrarovoDataViewImageDirection
    {
        CenterCenter,
        Left,
        Right
    }

    /// <summary>
    /// A checked list of the corporation's objects of the available types (departments and the like) from
    /// the entity cache, deleted ones left out. Without MultiCheck, checking an object unchecks the others.
    /// </summary>
    public class CheckedCorporationObjectControl : UserControl, ISupportInitialize
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        private List<Type> availableTypes = new List<Type>();

        public CheckedCorporationObjectControl()
        {
            list.ItemCheck += (s, e) =>
            {
                if (!MultiCheck && e.NewValue == CheckState.Checked)
                {
                    for (var i = 0; i < list.Items.Count; i++)
                    {
                        if (i != e.Index)
                            list.SetItemChecked(i, false);
                    }
                }
            };
            Controls.Add(list);
        }

        public bool MultiCheck { get; set; }

        public List<Type> AvailableTypes
        {
            get { return availableTypes; }
            set
            {
                availableTypes = value;
                list.Items.Clear();
                list.Items.AddRange(EntityManager.INSTANCE.GetAllNotDeleted<CachedEntity>(e => value.Any(t => t.IsInstanceOfType(e)))
                    .OrderBy(e => e.ToString()).Cast<object>().ToArray());
            }
        }

        public object[] CheckedItems
        {
            get { return list.CheckedItems.Cast<object>().ToArray(); }
        }

        public bool ColumnsRemovingAvailable { get; set; }

        public BrarovoDataViewState DataViewState { get; set; }

        public BrarovoDataViewImageDirection ImageDirection { get; set; }

        public DefaultMenuItemsFactory MenuItemsFactory { get; set; }

        public bool NeedContextMenuBuild { get; set; }

        public bool OnlyWorkingDepartments { get; set; }

        public bool RestoreLayout { get; set; }

        public bool ShowAddMenuItem { get; set; }

        public bool ShowClipboardMenu { get; set; }

        public bool ShowContextMenu { get; set; }

        public bool ShowDeleteMenuItem { get; set; }

        public bool ShowEditMenuItem { get; set; }

        public bool UseMultyColumnSortHelper { get; set; }

        public void CheckAll()
        {
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, true);
        }

        public void CheckItems(IEnumerable<object> items)
        {
            var wanted = items.ToList();
            for (var i = 0; i < list.Items.Count; i++)
                list.SetItemChecked(i, wanted.Contains(list.Items[i]));
        }

        public IEnumerable<T> GetCheckedItems<T>()
        {
            return list.CheckedItems.OfType<T>();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
