using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common
{
    public enum ActiveButtonType
    {
        None,
        Refresh
    }

    /// <summary>
    /// A button of a known kind (Refresh, ...), which gives its text; the controls subscribed to it are
    /// those that it acts on.
    /// </summary>
    public class ActiveButton : SimpleButton
    {
        private ActiveButtonType type;

        public Control[] SubscribedControls { get; set; }

        public ActiveButtonType Type
        {
            get { return type; }
            set
            {
                type = value;
                if (value == ActiveButtonType.Refresh)
                    Text = Resources.ButtonRefresh;
            }
        }
    }
}
