using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    /// <summary>
    /// Интерфейс провайдера для отчетов по списку документов. 
    /// </summary>
    public interface IDocumentTemplateDataProvider : ITemplateDataProvider
    {
        /// <summary>
        /// Установить записи.
        /// </summary>
        void SetServerRecords(List<AbstractDocumentListRecord> records);

        /// <summary>
        /// Заполняет данные. Вызывается определяющим отчет по ресурсам (ResourceReportTemplateDetector).
        /// </summary>
        void FillData();

        /// <summary>
        /// Количество серверных записей.
        /// </summary>
        int ServerRecordsCount { get; }

        /// <summary>
        /// Является ли выгружаемый документ сохранённым на сервере.
        /// </summary>
        bool IsSavedDocument { get; }
    }
}
