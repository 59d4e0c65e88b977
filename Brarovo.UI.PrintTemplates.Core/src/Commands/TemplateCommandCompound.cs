/*
 * Command that prints several report packages at once: Text joins their names, and Execute hands
 * the whole sequence to one TemplatePresenter and calls GetReport(true).
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.UI.PrintTemplates.Core.Interfaces;

namespace Brarovo.UI.PrintTemplates.Core.Commands
{
    /// <summary>
    /// Реализация составной команды печати - сразу нескольких отчетов. 
    /// </summary>
    public class TemplateCommandCompound : ITemplateCommand
    {
        private readonly IEnumerable<TemplatePresenterData> presenterData;

        public TemplateCommandCompound(IEnumerable<TemplatePresenterData> presenterData)
        {
            this.presenterData = presenterData;
        }

        public string Text
        {
            // Two packages named A and B give the text "A, B"; the stored sequence is enumerated
            // again on each read.
            get { return string.Join(", ", presenterData.Select(data => data.Package.Name)); }
        }

        public void Execute()
        {
            var presenter = new TemplatePresenter(presenterData);
            presenter.GetReport(true);
        }
    }
}
