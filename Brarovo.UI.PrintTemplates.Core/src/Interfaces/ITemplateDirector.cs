using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Interfaces
{
    /// <summary>
    /// Интерфейс директора
    /// В директоре происходит вся работа с шаблонами
    /// </summary>
    public interface ITemplateDirector
    {
        ITemplateRepository Repository { get; }

        ITemplateCreator Creator { get; }

        TemplatePackage Invoke(List<IModelTemplate> model, string name);
    }
}
