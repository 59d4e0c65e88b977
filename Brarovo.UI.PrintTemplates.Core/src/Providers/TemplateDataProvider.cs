using System.Collections.Generic;

using Brarovo.Common;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Entity;
using Brarovo.UI.PrintTemplates.Models.Reports.Common;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>Темплейтовый класс, обеспечивающиеий типовую работу объекта, предоставляющего данные для шаблонов печати.</summary>
    public abstract class TemplateDataProvider<TRecord, TProperties> : ITemplateDataProvider
        where TRecord : class
        where TProperties : class
    {
        #region Private fields

        /// <summary>Словарь соответствия записей к свойствам документа.</summary>
        protected Dictionary<List<TRecord>, TProperties> Containers { get; set; }

        /// <summary>Количество моделей печати.</summary>
        public int ModelCount => Containers.Count;

        #endregion

        #region Public methods
        
        /// <summary>Конструктор.</summary>
        /// <param name="items">Список записей документа.</param>
        /// <param name="properties">Свойства документа.</param>
        protected TemplateDataProvider(List<TRecord> items, TProperties properties)
        {
            Containers = new Dictionary<List<TRecord>, TProperties>();

            if (items != null && properties != null)
            {
                Containers.Add(items, properties);
            }
        }

        /// <summary>Преобразовывает записи в модели для печати.</summary>
        public abstract List<IModelTemplate> ConvertToModels();
        
        #endregion
    }
}
