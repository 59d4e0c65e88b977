using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>
    /// Интерфейс провайдера данных. 
    /// </summary>
    public interface ITemplateDataProvider
    {
        /// <summary>
        /// Количество моделей провайдера.
        /// </summary>
        int ModelCount { get; }

        /// <summary>
        /// Конвертировать в модели, предназначенные для отчетов.
        /// </summary>
        List<IModelTemplate> ConvertToModels();
    }
}
