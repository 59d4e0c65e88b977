using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;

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
        /// Shows the menu under the anchor control, a child of parent.
        /// </summary>
        public static void PopupUnder(this PopupMenu menu, Control parent, Control anchor)
        {
            menu.ShowPopup(parent.PointToScreen(new Point(anchor.Left, anchor.Bottom)));
        }
    }
}
