using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core;
using Brarovo.UI.PrintTemplates.Core.Forms;
using Brarovo.UI.PrintTemplates.Core.Repository;
using Brarovo.UI.PrintTemplates.Models.Common;
using Stimulsoft.Report;
using Stimulsoft.Report.Design;
using Xunit;

namespace PrintTemplates.Tests
{
    /// <summary>
    /// Templates made, edited and kept (016) as the start program's print-template manager does it, against the
    /// server stand-in.
    /// </summary>
    public class TemplateTests : IDisposable
    {
        private readonly PrintRun run = new PrintRun();
        private readonly TemplateDirector director = new TemplateDirector(null);

        public void Dispose()
        {
            run.Dispose();
        }

        internal static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        internal static List<IModelTemplate> Models(params TemplateModelType[] types)
        {
            return TemplateModelTypes.GetModels().Cast<IModelTemplate>().Where(model => types.Contains(model.Type)).ToList();
        }

        private FormCreateTemplate OpenCreateForm(string name, params TemplateModelType[] types)
        {
            var form = new FormCreateTemplate(director);
            form.Show();
            Find<Control>(form, "textEditName").Text = name;
            var models = Find<CheckedListBox>(form, "listBoxModels");
            for (var i = 0; i < models.Items.Count; i++)
            {
                models.SetItemChecked(i, types.Contains(((IModelTemplate)models.Items[i]).Type));
            }
            return form;
        }

        [Fact]
        public void CreatedTemplateIsStoredOnTheServerWithTheBusinessObjectsOfItsModels()
        {
            using (var form = OpenCreateForm("Transfers", TemplateModelType.InternalTransfer, TemplateModelType.Disassemble))
            {
                Find<Button>(form, "buttonOk").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                var item = run.Store.All<TemplateReportItem>().Single();
                Assert.Equal("Transfers", item.NameLocal);
                Assert.Equal(new[] { "InternalTransfer", "Disassemble" }, item.ModelTypes.Select(type => type.Name));
                Assert.Equal("Maria Ivanova", item.UserModify.NameLocal);
                var report = new StiReport().LoadPackedReportFromString(item.Data);
                var properties = report.Dictionary.BusinessObjects["Properties"];
                var items = report.Dictionary.BusinessObjects["Items"];
                // The business objects of both kinds merged: the disassembly's product line, the transfer's store balances.
                Assert.NotNull(properties.BusinessObjects["ProductInfo"]);
                Assert.NotNull(properties.BusinessObjects["StoreFrom"].BusinessObjects["DepartmentEntity"]);
                Assert.Contains(items.Columns, column => column.Name == "AmountFrom");
                Assert.Contains(items.Columns, column => column.Name == "SumTotal" && column.Type == typeof(decimal));
                Assert.NotNull(items.BusinessObjects["Product"].BusinessObjects["MainUnit"]);
            }
        }

        [Fact]
        public void CreatingRefusesAnEmptyNameOrNoKindAndAsksBeforeOverwritingATemplateOfTheSameName()
        {
            using (var form = OpenCreateForm(string.Empty, TemplateModelType.Writeoff))
            {
                Find<Button>(form, "buttonOk").PerformClick();
            }
            using (var form = OpenCreateForm("Write-offs"))
            {
                Find<Button>(form, "buttonOk").PerformClick();
            }
            Assert.Equal(new[] { "Укажите имя шаблона", "Выберите тип отчета в который будет сохранен шаблон." }, run.Messages);
            Assert.Empty(run.Store.All<TemplateReportItem>());

            var first = director.Invoke(Models(TemplateModelType.Writeoff), "Write-offs");
            run.Answer(DialogResult.No, DialogResult.Yes);
            using (var form = OpenCreateForm("Write-offs", TemplateModelType.Writeoff))
            {
                Find<Button>(form, "buttonOk").PerformClick();
                Assert.Single(run.Store.All<TemplateReportItem>());
                Find<Button>(form, "buttonOk").PerformClick();
            }

            Assert.Equal("Шаблон с именем Write-offs уже существует.\nВы хотите его перезаписать?", run.Messages.Last());
            var items = run.Store.All<TemplateReportItem>().ToList();
            Assert.Equal(2, items.Count);
            Assert.True(items.Single(item => item.Id == first.Guid).Deleted);
            Assert.False(items.Single(item => item.Id != first.Guid).Deleted);
        }

        [Fact]
        public void EditedTemplateIsSavedToTheServerAndClosingAsksToSaveChangesAndToFixErrors()
        {
            var package = director.Invoke(Models(TemplateModelType.InternalTransfer), "Transfer");
            var window = new TemplateEditorWindow(package);
            window.Show();
            var designer = Find<StiRibbonDesignerControl>(window, "stiRibbonDesignerControl");
            var page = designer.Controls.OfType<TextBox>().Single();
            Func<string[]> storedLines = () => new StiReport().LoadPackedReportFromString(run.Store.Get<TemplateReportItem>(package.Guid).Data)
                .Pages[0].Components.Select(text => text.Text).ToArray();

            page.Text = "Transfer {Properties.Number}";
            designer.Save();
            Assert.Equal(new[] { "Transfer {Properties.Number}" }, storedLines());
            Assert.StartsWith("Шаблон сохранен на сервере.", run.Messages.Single());

            page.Lines = new[] { "Transfer {Properties.Number}", "{Items.Nothing}" };
            run.Answer(DialogResult.No);
            window.Close();
            Assert.False(window.IsDisposed);
            Assert.Equal("Устраните ошибки в отчете Transfer.", run.Messages.Last());
            Assert.True(designer.Controls.OfType<ListBox>().Single().Visible);

            page.Lines = new[] { "Transfer {Properties.Number}", "{Items.Product.Name}" };
            run.Answer(DialogResult.Yes);
            window.Close();
            Assert.True(window.IsDisposed);
            Assert.Equal("Шаблон Transfer был изменен, сохранить?", run.Messages[run.Messages.Count - 2]);
            Assert.Equal(new[] { "Transfer {Properties.Number}", "{Items.Product.Name}" }, storedLines());
        }

        [Fact]
        public void TemplatesAreRenamedDeletedAndRestoredOnTheServerAndKeptInFiles()
        {
            var package = director.Invoke(Models(TemplateModelType.SalesInvoice), "Sales");
            var repository = director.Repository;

            Assert.True(repository.Rename(package, "Sales of the day"));
            Assert.True(repository.Delete(package));
            Assert.False(repository.IsPresent("Sales of the day"));
            var deleted = repository.LoadAll().Single();
            Assert.Equal("Sales of the day", deleted.Name);
            Assert.True(deleted.Deleted);
            Assert.Equal("Акт реализации (v1)", deleted.GetModelsAsText());
            Assert.True(repository.Restore(package));
            Assert.True(repository.IsPresent("Sales of the day"));

            var files = new RepositoryFile { SaveDir = Path.Combine(Path.GetTempPath(), "templates-" + Guid.NewGuid()) };
            try
            {
                files.Save(package);
                files.Rename(package, "Sales again");
                var loaded = files.LoadAll().OrderBy(file => file.Name).ToList();
                Assert.Equal(new[] { "Sales again", "Sales of the day" }, loaded.Select(file => file.Name));
                Assert.False(loaded[0].Deleted);
                Assert.True(loaded[1].Deleted);
                Assert.Equal(package.Data, loaded[0].Data);
                Assert.Equal(TemplateModelType.SalesInvoice, loaded[0].Models.Single().Type);
            }
            finally
            {
                Directory.Delete(files.SaveDir, true);
            }
        }
    }
}
