using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common.Helpers
{
    /// <summary>
    /// The back office's message boxes.
    /// </summary>
    public static class GuiUtil
    {
        public static DialogResult ShowYesNоCancelMessageBox(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }

        public static DialogResult ShowOkCancelMessageBox(IWin32Window owner, string text)
        {
            return MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// A question with the given caption, answered by the button named yesCaption (Yes) or by Cancel (No).
        /// </summary>
        public static DialogResult ShowConfirmationDialog(IWin32Window owner, string question, string caption, string yesCaption)
        {
            using (var form = new Form { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(380, 110) })
            {
                var yes = new Button { Text = yesCaption, DialogResult = DialogResult.Yes, Location = new Point(212, 76) };
                var no = new Button { Text = Resources.ButtonCancel, DialogResult = DialogResult.No, Location = new Point(293, 76) };
                form.Controls.AddRange(new Control[] { new Label { Text = question, Location = new Point(12, 12), Size = new Size(356, 56) }, yes, no });
                form.AcceptButton = yes;
                form.CancelButton = no;
                return form.ShowDialog(owner);
            }
        }

        public static void ShowInfoMessage(Control owner, string text)
        {
            MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowErrorMessage(Control owner, string text)
        {
            MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A warning that the user confirms (OK) or declines (Cancel); Cancel is the default button where asked.
        /// </summary>
        public static DialogResult ShowWarningMessage(Control owner, string text, bool cancelByDefault)
        {
            return MessageBox.Show(owner, text, Resources.MessageCaption, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning,
                cancelByDefault ? MessageBoxDefaultButton.Button2 : MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// A message with the given buttons (OK; OK and Cancel; Yes and No; Yes, No and Cancel).
        /// </summary>
        public static DialogResult ShowMessageBox(Control owner, string text, string caption, DialogResult[] buttons)
        {
            var kind = buttons.Contains(DialogResult.Yes)
                ? (buttons.Contains(DialogResult.Cancel) ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo)
                : (buttons.Contains(DialogResult.Cancel) ? MessageBoxButtons.OKCancel : MessageBoxButtons.OK);
            return MessageBox.Show(owner, text, string.IsNullOrEmpty(caption) ? Resources.MessageCaption : caption, kind);
        }
    }

    public static class LanguageUtils
    {
        /// <summary>
        /// The form of a word that goes with a number, by the Russian rule: forms are "one|few|many"
        /// ("день|дня|дней": 1 день, 3 дня, 5 дней, 11 дней, 21 день).
        /// </summary>
        public static string SelectWordFormAccordingToCount(int count, string forms)
        {
            var words = forms.Split('|');
            var n = System.Math.Abs(count);
            if (n % 100 >= 11 && n % 100 <= 14)
                return words[2];
            if (n % 10 == 1)
                return words[0];
            return n % 10 >= 2 && n % 10 <= 4 ? words[1] : words[2];
        }
    }
}
