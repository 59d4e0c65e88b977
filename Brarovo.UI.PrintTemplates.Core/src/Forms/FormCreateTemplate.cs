/*
 * Shows a dialog that collects a package name and one or more checked template models, then asks
 * the supplied director to build a TemplatePackage from them. On load, the checklist is filled
 * from TemplateModelTypes.GetModels(). OK, or Return in the name box, runs validation and then
 * creation. The dialog closes with DialogResult.OK only when a package came back, and that package
 * is left in Package for the caller.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Forms
{
    public partial class FormCreateTemplate : DevExpress.XtraEditors.XtraForm
    {
        public FormCreateTemplate(ITemplateDirector director)
        {
            InitializeComponent();
            Director = director;
        }
    
        ITemplateDirector Director { get; set; }

        /// <summary>
        /// Rebuilt from the checked items on every read. An item that is not an IModelTemplate
        /// becomes a null entry rather than being dropped.
        /// </summary>
        System.Collections.Generic.List<IModelTemplate> SelectedModels
        {
            get
            {
                return
                    listBoxModels.CheckedItems.Cast<object>()
                        .Select(item => item as IModelTemplate)
                        .ToList();
            }
        }

        string PackageName
        {
            get { return textEditName.Text; }
        }

        public TemplatePackage Package { get; set; }

        void FormLoad(object sender, EventArgs e)
        {
            listBoxModels.DataSource = TemplateModelTypes.GetModels();
        }

        /// <summary>
        /// Stops at the first failure and shows one error. The name is checked before the models. A
        /// whitespace-only name passes, because only null or empty is rejected.
        /// </summary>
        bool DoValidate()
        {
            if (string.IsNullOrEmpty(PackageName))
            {
                GuiUtil.ShowErrorMessage(this, Resources.EnterTemplateName);
                return false;
            }
            if (SelectedModels == null || !SelectedModels.Any())
            {
                GuiUtil.ShowErrorMessage(this, Resources.SelectTemplateModel);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null in two cases: the user declines to overwrite, which shows no error, or the
        /// director returns null, which shows ErrorTemplateCreate.
        /// </summary>
        TemplatePackage CreateTemplate(string packageName)
        {
            if (Director.Repository.IsPresent(packageName))
            {
                var msg = string.Format(Resources.ErrorTemplateAlreadyPresent, packageName);
                if (GuiUtil.ShowYesNoMessageBox(this, msg) != DialogResult.Yes)
                {
                    return null;
                }
                // On Yes, every non-deleted package with that exact name is passed to the
                // repository's Delete. The new package is then created alongside those packages
                // rather than replacing them in place.
                Director.Repository.LoadAll().Where(x => !x.Deleted && x.Name == packageName).ToList().ForEach(x => Director.Repository.Delete(x));
            }
            Package = Director.Invoke(SelectedModels, packageName);
            if (Package == null)
            {
                GuiUtil.ShowErrorMessage(this, Resources.ErrorTemplateCreate);
            }
            return Package;
        }

        void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        void buttonOk_Click(object sender, EventArgs e)
        {
            if (!DoValidate()) return;
            if (CreateTemplate(PackageName) == null) return;
            // Set before Close so the ShowDialog caller sees OK. Cancel gets its result from the
            // designer instead.
            DialogResult = DialogResult.OK;
            Close();
        }

        void textEditName_KeyUp(object sender, KeyEventArgs e)
        {
            // Return and Escape go through the button handlers, so the keyboard uses the same
            // validation and close path as the mouse. Other keys are ignored.
            switch (e.KeyCode)
            {
                case Keys.Return:
                    buttonOk_Click(this, new EventArgs());
                    break;
                case Keys.Escape:
                    buttonCancel_Click(this, new EventArgs());
                    break;
            }
        }
    }
}
