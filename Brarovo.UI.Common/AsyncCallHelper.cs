using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Makes a service call in the background while a wait window (with Message and a Cancel button) holds
    /// the user; a failure is shown (after ErrorMessage), a cancel too (CancelMessage). After a call that
    /// went through, the entity cache takes in what the call changed on the server.
    /// </summary>
    public class AsyncCallHelper
    {
        private static readonly TimeSpan quietWait = TimeSpan.FromMilliseconds(300);

        private readonly Control owner;

        public AsyncCallHelper()
            : this(null)
        {
        }

        public AsyncCallHelper(Control owner)
        {
            this.owner = owner;
        }

        public string Message { get; set; }

        public string ErrorMessage { get; set; }

        public string CancelMessage { get; set; }

        /// <summary>
        /// Makes the call; false where it failed or the user cancelled it.
        /// </summary>
        public bool Call<T>(IServiceMethodCall<T> call)
        {
            var task = Task.Run(() => call.CallSync());
            try
            {
                if (!task.Wait(quietWait) && !WaitFor(task))
                {
                    if (!string.IsNullOrEmpty(CancelMessage))
                        GuiUtil.ShowInfoMessage(owner, CancelMessage);
                    return false;
                }
                OnResult(task.Result);
                EntityManager.INSTANCE.Refresh();
                return true;
            }
            catch (Exception ex)
            {
                var error = ex is AggregateException ? ((AggregateException)ex).InnerException : ex;
                GuiUtil.ShowErrorMessage(owner, (ErrorMessage ?? Resources.AsyncCallFailed) + Environment.NewLine + error.Message);
                return false;
            }
        }

        protected virtual void OnResult(object result)
        {
        }

        private bool WaitFor(Task task)
        {
            using (var form = new Form
            {
                Text = Resources.MessageCaption,
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
                ClientSize = new Size(320, 90),
                ControlBox = false,
                ShowInTaskbar = false
            })
            {
                form.Controls.Add(new Label { Text = Message ?? Resources.AsyncCallWait, Location = new Point(12, 12), Size = new Size(296, 40) });
                var cancel = new Button { Text = Resources.ButtonCancel, DialogResult = DialogResult.Cancel, Location = new Point(233, 56) };
                form.Controls.Add(cancel);
                form.CancelButton = cancel;
                form.Shown += (s, e) => task.ContinueWith(t => form.BeginInvoke(new Action(() => form.DialogResult = DialogResult.OK)));
                var parent = owner != null ? owner.FindForm() : null;
                return (parent != null ? form.ShowDialog(parent) : form.ShowDialog()) == DialogResult.OK;
            }
        }
    }

    public class AsyncCallHelper<T> : AsyncCallHelper
    {
        public AsyncCallHelper()
        {
        }

        public AsyncCallHelper(Control owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The result of the last call that went through.
        /// </summary>
        public T Value { get; private set; }

        protected override void OnResult(object result)
        {
            Value = (T)result;
        }
    }
}
