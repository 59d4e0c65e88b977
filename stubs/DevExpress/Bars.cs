// Stand-in for the DevExpress bars (DevExpress.XtraBars: BarManager, Bar, BarItem, PopupMenu): a popup menu shown
// as a ContextMenuStrip of its items.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Component
    {
        public BarItem()
        {
            Enabled = true;
            Caption = string.Empty;
        }

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }

        public string Name { get; set; }

        public int Id { get; set; }

        public bool Enabled { get; set; }

        public void PerformClick()
        {
            if (Enabled && ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this));
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItems : List<BarItem>
    {
    }

    public class BarDockControl : Control
    {
    }

    public class BarDockControls : List<BarDockControl>
    {
    }

    public enum BarCanDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Floating,
        All
    }

    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }

        public bool DrawDragBorder { get; set; }

        public bool UseWholeRow { get; set; }
    }

    /// <summary>
    /// A bar of a bar manager; the stand-in keeps its settings and shows nothing.
    /// </summary>
    public class Bar
    {
        public Bar()
        {
            OptionsBar = new BarOptions();
        }

        public string BarName { get; set; }

        public string Text { get; set; }

        public BarCanDockStyle CanDockStyle { get; set; }

        public BarDockStyle DockStyle { get; set; }

        public int DockCol { get; set; }

        public int DockRow { get; set; }

        public BarOptions OptionsBar { get; private set; }
    }

    public class Bars : List<Bar>
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager()
        {
            DockControls = new BarDockControls();
            Items = new BarItems();
            Bars = new Bars();
        }

        public BarManager(IContainer container) : this()
        {
            container.Add(this);
        }

        public Bars Bars { get; private set; }

        public BarDockControls DockControls { get; private set; }

        public BarItems Items { get; private set; }

        public Control Form { get; set; }

        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; private set; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
    }

    /// <summary>
    /// A menu of bar items. ShowPopup raises BeforePopup, which may cancel it, then shows the items.
    /// </summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip strip;

        public PopupMenu()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public PopupMenu(IContainer container) : this()
        {
            container.Add(this);
        }

        public event CancelEventHandler BeforePopup;

        public LinksInfo LinksPersistInfo { get; private set; }

        public BarManager Manager { get; set; }

        public string Name { get; set; }

        public bool Visible
        {
            get { return strip != null && strip.Visible; }
        }

        public void ShowPopup(Point screenPoint)
        {
            var args = new CancelEventArgs();
            if (BeforePopup != null)
                BeforePopup(this, args);
            if (args.Cancel)
                return;
            if (strip != null)
                strip.Dispose();
            strip = new ContextMenuStrip();
            foreach (var link in LinksPersistInfo)
            {
                var item = link.Item;
                strip.Items.Add(new ToolStripMenuItem(item.Caption, null, (s, e) => item.PerformClick()) { Enabled = item.Enabled });
            }
            strip.Show(screenPoint);
        }

        public void HidePopup()
        {
            if (strip != null)
                strip.Close();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
