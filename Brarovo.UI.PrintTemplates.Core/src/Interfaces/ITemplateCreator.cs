using System.Collections.Generic;
using Stimulsoft.Report;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс создателя отчетов Stimulsoft.Report
    /// Нужен для быстрой смены поведения при создании отчетов
    /// </summary>
    public interface ITemplateCreator
    {
        StiReport Create(string name, List<IModelTemplate> model);

        List<StiReport> FillReports(ITemplatePackage package, List<IModelTemplate> models);
    }
}
