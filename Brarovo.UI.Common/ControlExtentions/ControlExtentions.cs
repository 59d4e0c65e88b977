using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using System;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common.ControlExtentions
{
    public static class ControlExtentions
    {
        /// <summary>
        /// Strikes the appearance's text out where the condition holds.
        /// </summary>
        public static void StrikeOutIf(this AppearanceObject appearance, bool condition)
        {
            if (condition)
                appearance.Font = new Font(appearance.Font ?? Control.DefaultFont, FontStyle.Strikeout);
        }

        /// <summary>
        /// Strikes the cell's text out where its row is deleted.
        /// </summary>
        public static void StrikeOutDeletable(this RowCellCustomDrawEventArgs e, IDeletable record)
        {
            e.Appearance.StrikeOutIf(record != null && record.Deleted);
        }

        /// <summary>
        /// Calls the handler, on the control's thread, for each change of an entity of type T in the entity cache,
        /// until the control is disposed.
        /// </summary>
        public static void SubscribeEntityListener<T>(this Control owner, Action<T, EntityEventType> handler) where T : class
        {
            var manager = EntityManager.INSTANCE;
            EntityEventHandler listener = (entity, eventType) =>
            {
                var changed = entity as T;
                if (changed == null || owner.IsDisposed)
                    return;
                if (owner.InvokeRequired)
                    owner.BeginInvoke(new Action(() => handler(changed, eventType)));
                else
                    handler(changed, eventType);
            };
            manager.EntityChanged += listener;
            owner.Disposed += (s, e) => manager.EntityChanged -= listener;
        }

        /// <summary>
        /// Shows the menu under the anchor control, a child of parent.
        /// </summary>
        public static void PopupUnder(this PopupMenu menu, Control parent, Control anchor)
        {
            menu.ShowPopup(parent.PointToScreen(new Point(anchor.Left, anchor.Bottom)));
        }
    }
}
