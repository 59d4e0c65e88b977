/*
 * Command that prints one report package: Text shows the package name, and Execute wraps the
 * stored presenter data in a one-item list for a new TemplatePresenter and calls GetReport(true).
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core.Commands
{
    /// <summary>
    /// Реализация стандартной команды печати одного отчета. 
    /// </summary>
    public class TemplateCommandBase : ITemplateCommand
    {
        public TemplateCommandBase(TemplatePresenterData presenterData)
        {
            PresenterData = presenterData;
        }

        public string Text
        {
            // Reads through Package, so presenter data with a null package throws here.
            get { return PresenterData.Package.Name; }
        }

        public TemplatePresenterData PresenterData { get; private set; }

        public void Execute()
        {
            var presenter = new TemplatePresenter(new List<TemplatePresenterData> { PresenterData });
            presenter.GetReport(true);
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
