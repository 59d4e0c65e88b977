using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Commands;
using Brarovo.UI.PrintTemplates.Core.Forms;
using Brarovo.UI.PrintTemplates.Core.Interfaces;
using Brarovo.UI.PrintTemplates.Core.Repository;

namespace Brarovo
{
    /// <summary>
    /// The print-template manager: the templates that the server keeps (016's RepositoryServer), created with
    /// FormCreateTemplate, edited in TemplateEditorWindow, renamed, deleted and restored, saved to and loaded from
    /// files (RepositoryFile), and printed with a document or report of their kind (PrintSourceForm).
    /// </summary>
    public class PrintTemplatesForm : Form
    {
        private readonly ListView list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly TemplateDirector director;
        private readonly RepositoryFile files = new RepositoryFile();

        public PrintTemplatesForm()
        {
            Text = "Print templates";
            WindowState = FormWindowState.Maximized;
            director = new TemplateDirector(this);
            list.Columns.Add("Name", 200);
            list.Columns.Add("Models", 260);
            list.Columns.Add("Modified", 130);
            list.Columns.Add("By", 110);
            list.Columns.Add("Deleted", 60);
            var tools = new ToolStrip();
            tools.Items.Add("Create", null, (s, e) => Create());
            tools.Items.Add("Edit", null, (s, e) => Selected.ForEach(Edit));
            tools.Items.Add("Rename", null, (s, e) => Selected.Take(1).ToList().ForEach(Rename));
            tools.Items.Add("Delete", null, (s, e) => Change(package => director.Repository.Delete(package)));
            tools.Items.Add("Restore", null, (s, e) => Change(package => director.Repository.Restore(package)));
            tools.Items.Add("Print", null, (s, e) => Print(Selected));
            tools.Items.Add("Save to file", null, (s, e) => SaveToFiles(Selected));
            tools.Items.Add("Load from file", null, (s, e) => LoadFromFiles());
            list.DoubleClick += (s, e) => Selected.ForEach(Edit);
            Controls.Add(list);
            Controls.Add(tools);
            Load += (s, e) => Reload();
        }

        private List<TemplatePackage> Selected
        {
            get { return list.SelectedItems.Cast<ListViewItem>().Select(item => (TemplatePackage)item.Tag).ToList(); }
        }

        public void Reload()
        {
            list.Items.Clear();
            foreach (var package in director.Repository.LoadAll().OrderBy(package => package.Name))
            {
                list.Items.Add(new ListViewItem(new[]
                {
                    package.Name, package.GetModelsAsText(), package.Modify.Stamp.ToString("g"), package.Modify.UserName, package.Deleted ? "yes" : string.Empty
                }) { Tag = package, ForeColor = package.Deleted ? Color.Gray : list.ForeColor });
            }
        }

        private void Create()
        {
            using (var form = new FormCreateTemplate(director))
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    Reload();
                }
            }
        }

        private void Edit(TemplatePackage package)
        {
            var window = new TemplateEditorWindow(package) { MdiParent = MdiParent };
            window.Saving += (s, e) => Reload();
            window.Show();
        }

        private void Rename(TemplatePackage package)
        {
            var name = PrintSourceForm.AskText(this, "Rename", "New name of " + package.Name, package.Name);
            if (name != null)
            {
                director.Repository.Rename(package, name);
                Reload();
            }
        }

        private void Change(Func<TemplatePackage, bool> change)
        {
            Selected.ForEach(package => change(package));
            Reload();
        }

        /// <summary>
        /// Prints with the templates: one command for one template, a compound one for several.
        /// </summary>
        public void Print(List<TemplatePackage> packages)
        {
            if (packages.Count == 0)
            {
                return;
            }
            using (var source = new PrintSourceForm(packages[0].Models.Select(model => model.Type).ToList()))
            {
                if (source.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                var data = packages.Select(package => new TemplatePresenterData(package, director.Creator, presenterData => source.CreateProvider())).ToList();
                ITemplateCommand command = data.Count == 1 ? (ITemplateCommand)new TemplateCommandBase(data[0]) : new TemplateCommandCompound(data);
                command.Execute();
            }
        }

        private void SaveToFiles(List<TemplatePackage> packages)
        {
            packages.ForEach(package => files.Save(package));
            GuiUtil.ShowInfoMessage(this, string.Format("{0} template(s) saved in {1}", packages.Count, files.SaveDir));
        }

        private void LoadFromFiles()
        {
            var packages = PrintSourceForm.Choose(this, "Load from file", files.LoadAll().Where(package => !package.Deleted).ToList());
            packages.ForEach(package => director.Repository.Save(package));
            Reload();
        }
    }
}
