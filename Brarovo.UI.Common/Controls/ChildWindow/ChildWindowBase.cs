using System;
using System.Windows.Forms;

namespace Brarovo.UI.Common.Controls.ChildWindow
{
    /// <summary>
    /// How the closing of a child window ended.
    /// </summary>
    public enum CloseDecision
    {
        Yes,
        No,
        Cancel
    }

    /// <summary>
    /// A window that the main window opens for one object (its id): it says whether the object was changed,
    /// checks before it closes, and tells when it saved the object.
    /// </summary>
    public class ChildWindowBase : Form
    {
        protected ChildWindowBase()
        {
        }

        public ChildWindowBase(Guid id)
        {
            Id = id;
        }

        public Guid Id { get; private set; }

        public virtual bool IsModify
        {
            get { return false; }
        }

        /// <summary>
        /// Whether the last closing went through (Yes) or was cancelled.
        /// </summary>
        public CloseDecision Decision { get; private set; }

        public event EventHandler Saving;

        /// <summary>
        /// Closes the window after its checks; true when it closed.
        /// </summary>
        public virtual bool CloseWithCheck()
        {
            Close();
            return Decision == CloseDecision.Yes;
        }

        public void SetToFront()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                WindowState = FormWindowState.Normal;
            }
            Activate();
            BringToFront();
        }

        /// <summary>
        /// The window's checks before it closes; setting Cancel keeps it open.
        /// </summary>
        protected virtual void OnFormClosingProcess(FormClosingEventArgs e)
        {
        }

        protected void RaiseSavingEvent()
        {
            Saving?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                OnFormClosingProcess(e);
            }
            Decision = e.Cancel ? CloseDecision.Cancel : CloseDecision.Yes;
        }
    }
}
