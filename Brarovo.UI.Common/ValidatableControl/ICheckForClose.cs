using System;
using System.Windows.Forms;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Common.Properties;

namespace Brarovo.UI.Common.ValidatableControl
{
    /// <summary>
    /// A screen that is asked before it closes.
    /// </summary>
    public interface ICheckForClose
    {
        /// <summary>
        /// True where the screen may close.
        /// </summary>
        bool CheckForClose();
    }

    /// <summary>
    /// Asks whether to save a changed screen before it closes: Yes saves (where the data may be saved) and
    /// closes when the save went through, No closes without saving, Cancel stays.
    /// </summary>
    public class CheckForCloseImpl : ICheckForClose
    {
        private readonly Control owner;
        private readonly Func<bool> isChanged;
        private readonly Func<bool> save;
        private readonly Func<bool> canSave;

        public CheckForCloseImpl(Control owner, Func<bool> isChanged, Func<bool> save, Func<bool> canSave)
        {
            this.owner = owner;
            this.isChanged = isChanged;
            this.save = save;
            this.canSave = canSave;
        }

        public bool CheckForClose()
        {
            if (!isChanged())
                return true;
            switch (GuiUtil.ShowYesNоCancelMessageBox(owner, Resources.SaveChangesQuestion))
            {
                case DialogResult.Yes:
                    return canSave() && save();
                case DialogResult.No:
                    return true;
                default:
                    return false;
            }
        }
    }
}
